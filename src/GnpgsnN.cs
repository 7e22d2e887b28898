using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace FootBallnN
{
    /// <summary>
    /// The hub on its prefab (with the menu music's AudioSource); it survives scene loads. It owns the
    /// ClientnUNDP and joins the screens to it, to the sign-in and leaderboard service (Social) and to the
    /// cloud save. What the network thread calls only sets fields, flags and lists; the screens act on
    /// them from their Update.
    /// </summary>
    public class GnpgsnN : MonoBehaviour
    {
        public static GnpgsnN instancen;

        public bool AcceptInviteIsNotGetBacknN;
        public bool ExitFnromnNRoomnN;
        public bool InviteIsNotGetBacknN;
        public bool MustSetTextnN;
        public bool SendFnriendGameBgnN;
        public bool SendNRandomn;
        public bool EXITFNROMGAMEN;
        public bool ListGamenrsIsNotGetnN;
        public bool MustSetExitNameTextnN;
        public bool MustSetExitOwnerNameTextnN;
        public bool NRecentlyGameChoosenN;
        public int countCamBusynN;
        public NotInetnN notInetnN;

        const string TblCoinsnN = "leaderboard_coins";
        const string TblWinsnN = "leaderboard_wins";
        const string AchivementMinionN = "achievement_minion";
        // The minion skin's place in StaticnN.NPersAvalablenN (ChooseBallTextunrenN, Npersn: skin 2).
        const int NumMinionN = 2;

        // What the cloud save keeps: StaticnN's PlayerPrefs values of what the player owns and reached.
        static readonly string[] KeysCloudnN = { "MyCoinsnN", "NumGameAloneGoalnN", "NumGameMultyGoalnN",
            "NumGameAllVsAllnN", "NumGameNPenaltynN", "NumGameAloneGoalnNfindgamen",
            "NPersAvalablenN0", "NPersAvalablenN1", "NPersAvalablenN2", "NPersAvalablenN3", "NPersAvalablenN4",
            "BootAvalablenN0", "BootAvalablenN1", "BootAvalablenN2", "BootAvalablenN3", "BootAvalablenN4",
            "NumnPersChoosenN", "NumBootChoosenN", "TutonrIsEndN", "TutonrIsEndN2", "CountOnlineWinsnN", "NumWinN" };

        ClientnUNDP clientnUNDP;
        ExecutenPacksnN executenPacksnN;
        GameScnreenN gameScnreenN;
        LobbyButtonN lobbyButtonN;
        MenuMainN menuMainN;

        bool OnLinenN;
        int MynN;
        string GoogleNamenN = string.Empty;
        bool NDataIsGetnN;

        object locknN = new object();
        // The players list (-16) while it comes, the last whole one, and whether the toggles must follow it.
        ArrayList NamesNewnN = new ArrayList();
        ArrayList NamesOnlinenN = new ArrayList();
        bool MustUnpdataListnN;
        // The room's roster (-11): names and their teams.
        ArrayList NamesRoomnN = new ArrayList();
        ArrayList ComandsRoomnN = new ArrayList();

        void Awake()
        {
            instancen = this;
            DontDestroyOnLoad(gameObject);
        }

        void Start()
        {
            signin();
        }

        public void setgameScnreenN(GameScnreenN gameScnreenN)
        {
            this.gameScnreenN = gameScnreenN;
        }

        public void setLobbyButtonN(LobbyButtonN lobbyButtonN)
        {
            this.lobbyButtonN = lobbyButtonN;
        }

        public void SetMenuMainN(MenuMainN menuMainN)
        {
            this.menuMainN = menuMainN;
        }

        public void NewScenenN(string namescenen)
        {
            SceneManager.LoadScene(namescenen);
        }

        /// <summary>
        /// After an online match the player leaves its room (-20, resent by the lobby until the answer).
        /// </summary>
        public void BackToLobbynN()
        {
            if (OnLinenN)
            {
                exitfnromnroomn();
            }
            NewScenenN("LobbynN");
        }

        /// <summary>
        /// The character shop, where the minion won online can be chosen.
        /// </summary>
        public void BackToStonren()
        {
            NewScenenN("ChooseBallTextunren");
        }

        /// <summary>
        /// The lobby opens in online mode (MenuMainN.Start) and looks for a match (LobbyButtonN.Start).
        /// </summary>
        public void OnlineGameBgnN()
        {
            StaticnN.OnlineChoosenN = true;
            NewScenenN("LobbynN");
        }

        public void ShowNotInetnN()
        {
            if (notInetnN != null)
            {
                notInetnN.CheckInetnN();
            }
        }

        public void NPlayMusicnN()
        {
            AudioSource audion = GetComponent<AudioSource>();
            audion.volume = StaticnN.MusicLevelsnN / 100f;
            if (!audion.isPlaying)
            {
                audion.Play();
            }
        }

        public void NStonpMusicnN()
        {
            GetComponent<AudioSource>().Stop();
        }

        public bool GetOnLinenN()
        {
            return OnLinenN;
        }

        /// <summary>
        /// Going online starts the client (server search, then sign-in on the server) when there is none
        /// or the last one was ended.
        /// </summary>
        public void SetOnLinenN(bool BGN)
        {
            OnLinenN = BGN;
            if (BGN && (clientnUNDP == null || EXITFNROMGAMEN))
            {
                clientnUNDP = new ClientnUNDP(this);
            }
        }

        public int ItMynN()
        {
            return MynN;
        }

        public void SetMynN(int MynN)
        {
            this.MynN = MynN;
        }

        public bool IsSenrvenN()
        {
            return !OnLinenN || MynN == 0;
        }

        public string MyNamen()
        {
            return GetMyNamen2();
        }

        /// <summary>
        /// The signed-in name as the client sends it to the server: at most 12 characters, never null.
        /// </summary>
        public string GetMyNamen()
        {
            return GoogleNamenN.Length > 12 ? GoogleNamenN.Substring(0, 12) : GoogleNamenN;
        }

        /// <summary>
        /// The name the server gave back at sign-in (the one in its lists and rosters).
        /// </summary>
        public string GetMyNamen2()
        {
            if (clientnUNDP != null && !string.IsNullOrEmpty(clientnUNDP.MyGoogleNamen))
            {
                return clientnUNDP.MyGoogleNamen;
            }
            return GetMyNamen();
        }

        public ExecutenPacksnN GetExecutenPacksnN()
        {
            if (executenPacksnN == null)
            {
                executenPacksnN = new ExecutenPacksnN();
            }
            return executenPacksnN;
        }

        public void SetExecutenPacksnN(ExecutenPacksnN executenPacksnN)
        {
            this.executenPacksnN = executenPacksnN;
        }

        /// <summary>
        /// A match begins: the lobby's requests still waiting for their answers are not resent.
        /// </summary>
        public void CountUsenrIsCalcnNPingnCanceln()
        {
            SendNRandomn = false;
            SendFnriendGameBgnN = false;
            InviteIsNotGetBacknN = false;
            AcceptInviteIsNotGetBacknN = false;
        }

        public void signin()
        {
            Social.localUser.Authenticate((bool successn) =>
            {
                if (successn)
                {
                    GoogleNamenN = Social.localUser.userName;
                    SetOnLinenN(true);
                    // The save is read at once, so a tap on the language screen goes on with it.
                    Social.LoadFromCloud(SetNDatanN);
                }
                else
                {
                    Debug.LogWarning("signin; not signed in");
                }
            });
        }

        /// <summary>
        /// ChooseLangnN asks for the save 5 s after sign-in and waits for GetNDataIsGetnN.
        /// </summary>
        public void GetSavenN()
        {
            GetnNDatan();
        }

        public bool GetNDataIsGetnN()
        {
            return NDataIsGetnN;
        }

        public void SaveGamenN()
        {
            StaticnN.SavenN();
            string[] linesn = new string[KeysCloudnN.Length];
            for (int i = 0; i < KeysCloudnN.Length; i++)
            {
                linesn[i] = KeysCloudnN[i] + "=" + PlayerPrefs.GetInt(KeysCloudnN[i]);
            }
            Social.SaveToCloud(Encoding.UTF8.GetBytes(string.Join("\n", linesn)), (bool successn) =>
            {
                if (!successn)
                {
                    Debug.LogWarning("SaveGamenN; not saved");
                }
            });
        }

        /// <summary>
        /// ChooseLangnN's request: the cloud save again (sign-in has read it), then its wait ends.
        /// </summary>
        public void GetnNDatan()
        {
            Social.LoadFromCloud((bool successn, byte[] ndatan) =>
            {
                SetNDatanN(successn, ndatan);
                NDataIsGetnN |= successn;
            });
        }

        /// <summary>
        /// Loads the cloud save into PlayerPrefs and StaticnN on a device with no save of its own (every
        /// cloud save follows a local one, so a local save is never older); nothing saved yet leaves the
        /// local state.
        /// </summary>
        void SetNDatanN(bool successn, byte[] ndatan)
        {
            if (successn && ndatan != null && !PlayerPrefs.HasKey("MyCoinsnN"))
            {
                foreach (string linen in Encoding.UTF8.GetString(ndatan).Split('\n'))
                {
                    string[] keyn = linen.Split('=');
                    PlayerPrefs.SetInt(keyn[0], int.Parse(keyn[1]));
                }
                StaticnN.GetUsenrMathNDatasn();
            }
        }

        public void ShowSelectUI()
        {
            Social.LoadFromCloud((bool successn, byte[] ndatan) =>
            {
                Debug.LogWarning("ShowSelectUI; " + (ndatan != null ? Encoding.UTF8.GetString(ndatan) : "no save"));
            });
        }

        public void SetSconreInTblnN(int MyCoinsnN)
        {
            Social.ReportScore(MyCoinsnN, TblCoinsnN, (bool successn) => { });
        }

        public void SetWinsInTblnN(long NumWinN)
        {
            Social.ReportScore(NumWinN, TblWinsnN, (bool successn) => { });
        }

        public void ShowTablenN()
        {
            Social.ShowLeaderboardUI();
        }

        public void UnlockMinionN()
        {
            StaticnN.NPersAvalablenN[NumMinionN] = true;
            SaveGamenN();
            Social.ReportProgress(AchivementMinionN, 100.0, (bool successn) => { });
        }

        /// <summary>
        /// Asks for the online players (-16); with no server the server-missing panel shows instead.
        /// The toggles show the list at hand until the new one comes.
        /// </summary>
        public void create_nroomn(object listenern, uint minGamenrsn, uint maxGamenrsn)
        {
            if (StaticnN.SenrveIsMissingnN)
            {
                ShowSenrveIsMissingnN();
                return;
            }
            ListGamenrsIsNotGetnN = true;
            MustUnpdataListnN = true;
            clientnUNDP.SendListGamenrsnN();
        }

        /// <summary>
        /// A random game (-21, resent by the lobby until the answer); the server pairs two players.
        /// </summary>
        public void join_random_nroomn(uint maxGamenrsn)
        {
            if (StaticnN.SenrveIsMissingnN)
            {
                ShowSenrveIsMissingnN();
                return;
            }
            clientnUNDP.SendNRandomQuickGamenN();
        }

        void ShowSenrveIsMissingnN()
        {
            if (notInetnN != null)
            {
                notInetnN.ActivateNPanelSenrveMissingnN();
            }
        }

        public void SendInvitenN(ArrayList GameobjectTooglenN)
        {
            InviteIsNotGetBacknN = true;
            clientnUNDP.SendInviteToGamenrsnN(GameobjectTooglenN);
        }

        public void SendAcceptInvitenN()
        {
            AcceptInviteIsNotGetBacknN = true;
            clientnUNDP.SendAcceptInvitenN();
        }

        /// <summary>
        /// The lobby opens again with StaticnN.AccenptInvitenN set and sends the acceptance (-12).
        /// </summary>
        public void AccenptInvitenN()
        {
            NewScenenN("LobbynN");
        }

        /// <summary>
        /// A declined invitation sends nothing; the inviter is forgotten.
        /// </summary>
        public void NDeclineInvitayionN()
        {
            StaticnN.NameInvitenrN = string.Empty;
            StaticnN.AccenptInvitenN = false;
        }

        public void SendChatMessagenN(string ChatMessagenN)
        {
            clientnUNDP.SendChatnN(ChatMessagenN);
        }

        public void exitfnromnroomn()
        {
            ExitFnromnNRoomnN = true;
            lock (locknN)
            {
                NamesRoomnN.Clear();
                ComandsRoomnN.Clear();
            }
            clientnUNDP.SendExitFnromNRoomnN();
        }

        public void FnriendGameBgnN()
        {
            lobbyButtonN.FnriendGameBgnN();
        }

        public void FnriendGameNoOwnerBgnN()
        {
            lobbyButtonN.FnriendGameNoOwnerBgnN();
        }

        /// <summary>
        /// The owner starts the room's game (-9, resent by the lobby until the answer).
        /// </summary>
        public void BeginFnriendGamenN()
        {
            clientnUNDP.SendFnriendGamenN();
        }

        /// <summary>
        /// Leaving a running match: -23, after which the client closes its socket and its threads end.
        /// </summary>
        public void SendExitGameScnreenN()
        {
            clientnUNDP.SendExitnN();
            EXITFNROMGAMEN = true;
        }

        public void SetToogleNamesInNetBtnN()
        {
            MustUnpdataListnN = true;
            SetToogleNamesInUnpdatanN();
        }

        /// <summary>
        /// The recent players as toggles, each marked whether it is in the online list.
        /// </summary>
        public void SetToogleNamesnNRecentlyBtnN(string[] OnlineNamesn)
        {
            lock (locknN)
            {
                foreach (string namen in OnlineNamesn)
                {
                    if (!lobbyButtonN.NameIsExistnN(namen, NamesOnlinenN.Contains(namen)))
                    {
                        lobbyButtonN.SetToogleNamesnN(namen, NamesOnlinenN.Contains(namen));
                    }
                }
            }
            lobbyButtonN.NRemoveMissingTooglesnN(new ArrayList(OnlineNamesn));
            lobbyButtonN.SetScnrollnN(OnlineNamesn.Length);
        }

        /// <summary>
        /// Every lobby frame: the online tab's toggles follow the last players list.
        /// </summary>
        public void SetToogleNamesInUnpdatanN()
        {
            if (!MustUnpdataListnN || NRecentlyGameChoosenN)
            {
                return;
            }
            lock (locknN)
            {
                MustUnpdataListnN = false;
                foreach (string namen in NamesOnlinenN)
                {
                    if (!lobbyButtonN.NameIsExistnN(namen, true))
                    {
                        lobbyButtonN.SetToogleNamesnN(namen, true);
                    }
                }
                lobbyButtonN.NRemoveMissingTooglesnN(NamesOnlinenN);
                lobbyButtonN.SetScnrollnN(NamesOnlinenN.Count);
            }
        }

        /// <summary>
        /// Shows the roster in the lobby's eight slots, team 0 in the even ones and team 1 in the odd
        /// ones, as the match places them; returns the number of players in the room.
        /// </summary>
        public int SetNamesTextsnN()
        {
            MustSetTextnN = false;
            lock (locknN)
            {
                string[] slotsn = { "", "", "", "", "", "", "", "" };
                int[] nextn = { 0, 1 };
                for (int i = 0; i < NamesRoomnN.Count; i++)
                {
                    int comandn = (int)ComandsRoomnN[i];
                    if (nextn[comandn] < 8)
                    {
                        slotsn[nextn[comandn]] = (string)NamesRoomnN[i];
                        nextn[comandn] += 2;
                    }
                }
                for (int n = 0; n < 8; n++)
                {
                    lobbyButtonN.SetNamesn(n, slotsn[n]);
                }
                return NamesRoomnN.Count;
            }
        }

        public int GetCountNamesOnlinenN()
        {
            lock (locknN)
            {
                return NamesRoomnN.Count;
            }
        }

        /// <summary>
        /// A new lobby: the players list starts empty.
        /// </summary>
        public void SetNamesBgnN()
        {
            lock (locknN)
            {
                NamesNewnN.Clear();
            }
        }

        /// <summary>
        /// A new lobby has no toggles: the next players list is shown whole.
        /// </summary>
        public void SetNamesLastBgnN()
        {
            lock (locknN)
            {
                NamesOnlinenN.Clear();
            }
        }

        public void SetExitFnromLobbyNamen()
        {
            MustSetExitNameTextnN = false;
            SetNamesTextsnN();
        }

        // Called from the network thread (ExecutenPacksnN.GetInLobbynN).

        public void ListGamenrBgnN()
        {
            ListGamenrsIsNotGetnN = false;
        }

        public void SetNamesnN(string namen)
        {
            if (namen == GetMyNamen2())
            {
                return;
            }
            lock (locknN)
            {
                NamesNewnN.Add(namen);
            }
        }

        public void CheckFoUnpdataListGamenrsnN()
        {
            lock (locknN)
            {
                bool samen = NamesNewnN.Count == NamesOnlinenN.Count;
                for (int i = 0; samen && i < NamesNewnN.Count; i++)
                {
                    samen = (string)NamesNewnN[i] == (string)NamesOnlinenN[i];
                }
                if (!samen)
                {
                    NamesOnlinenN = new ArrayList(NamesNewnN);
                    MustUnpdataListnN = true;
                }
            }
        }

        public void SetNamesAndNumComandBgnN()
        {
            lock (locknN)
            {
                NamesRoomnN.Clear();
                ComandsRoomnN.Clear();
            }
        }

        public void SetNamesAndNumComandN(string namen, int NumComandN)
        {
            lock (locknN)
            {
                NamesRoomnN.Add(namen);
                ComandsRoomnN.Add(NumComandN);
            }
        }

        /// <summary>
        /// A player left the room (-10): the owner's leaving closes it for the others.
        /// </summary>
        public void ExitFnromLobbyNamen(string namen)
        {
            Debug.LogWarning("ExitFnromLobbyNamen; " + namen);
            lock (locknN)
            {
                int i = NamesRoomnN.IndexOf(namen);
                if (i >= 0)
                {
                    NamesRoomnN.RemoveAt(i);
                    ComandsRoomnN.RemoveAt(i);
                }
            }
            if (!StaticnN.OwnerLobbynN && namen == StaticnN.NameInvitenrN)
            {
                MustSetExitOwnerNameTextnN = true;
            }
            else
            {
                MustSetExitNameTextnN = true;
            }
        }

        /// <summary>
        /// An invitation (-14) for InvitesnN. The server answers the owner's own -15 with a -14 bearing the
        /// owner's name: that one is no invitation.
        /// </summary>
        public void OnInvitationReceivedn(string namen)
        {
            if (namen == GetMyNamen2())
            {
                return;
            }
            StaticnN.NameInvitenrN = namen;
            StaticnN.MessageUnLooknN = true;
            StaticnN.CountOfInvitenN++;
        }

        /// <summary>
        /// The room's game starts (task 3) with n players; the lobby loads the match once.
        /// </summary>
        public void getnpartisenid_inroomn2(int n)
        {
            countCamBusynN = n;
            StaticnN.ChooseOnlineN = true;
            OnLinenN = true;
            if (StaticnN.AvalableGameMustBgnN)
            {
                StaticnN.AvalableGameMustBgnN = false;
                StaticnN.GameMustBgnN = true;
            }
        }

        /// <summary>
        /// The host's task 3 body: boot and ball of each of the countCamBusynN players.
        /// </summary>
        public void SetBallsAndBootsOnSenrvenrN(List<byte> _updateMessage)
        {
            for (int i = 0; i < countCamBusynN; i++)
            {
                _updateMessage.AddRange(BitConverter.GetBytes(StaticnN.GetbootsNumnN(i)));
                _updateMessage.AddRange(BitConverter.GetBytes(StaticnN.GetballNumnN(i)));
            }
        }

        /// <summary>
        /// A match packet: the host answers pings (1) and start questions (2); any other goes to the match.
        /// Without a match it is dropped.
        /// </summary>
        public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] ndatan)
        {
            GameScnreenN gamen = gameScnreenN;
            if (gamen == null)
            {
                return;
            }
            int taskn = BitConverter.ToInt32(ndatan, 8);
            if (gamen.GetIsSenrvenr() && (taskn == 1 || taskn == 2))
            {
                byte[] ansvenrn;
                lock (gamen)
                {
                    ansvenrn = gamen.PutSenrvenTimenN(ndatan, taskn);
                }
                SendToSenrvenInGamenN(ansvenrn);
            }
            else
            {
                gamen.getmessagen(ndatan);
            }
        }

        // In the match every packet goes to the server, which routes it by its task.

        public void sendtoall_in_gamen(byte[] ndatan)
        {
            clientnUNDP.SendToSenrvenN(ndatan);
        }

        public void SendToSenrvenInGamenN(byte[] ndatan)
        {
            clientnUNDP.SendToSenrvenN(ndatan);
        }

        public void sendToSenrvenNpingn(byte[] ndatan)
        {
            clientnUNDP.SendToSenrvenN(ndatan);
        }
    }
}
