/*
 * Drives the lobby screen. Awake sets flags on StaticnN, creates the GnpgsnN prefab if none
 * exists, registers itself with GnpgsnN.instancen, hides the panels and fills every label in
 * Russian or English. Start either begins a random-game search or accepts a pending invite. Each
 * frame, Update polls flags on GnpgsnN.instancen. It re-sends any invite, accept, exit, search or
 * friend-game request that is still unanswered after 2 or 3 seconds, refreshes the player-count
 * text every 3 seconds and loads the game scene once StaticnN.GameMustBgnN is set. Player rows are
 * kept in two parallel lists and placed at a running vertical offset.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
namespace FootBallnN
{
	public class LobbyButtonN : MonoBehaviour
	{
		[SerializeField]
		private GameObject prefab;
		[SerializeField]
		private GameObject ToggleGamenrNamen;
		[SerializeField]
		private GameObject NPanelNamesn;
		[SerializeField]
		private GameObject NPanelChooseComandN;
		[SerializeField]
		private GameObject NpanelLobbynN;
		/// <summary>
		/// GameobjectTooglenN and ToogleNamesn are parallel: entry n of each is one row's
		/// GameObject and its TextNameGamenrnN. Rows are added to and removed from both lists
		/// together, so their indexes stay aligned.
		/// </summary>
		ArrayList GameobjectTooglenN = new ArrayList();
		/// <summary>
		/// Y offset handed to the next row. It starts at 50 and drops by 85 per row, so rows get
		/// 50, -35, -120 and so on. Each removed row raises it by 85, and cancelling resets it to
		/// 50.
		/// </summary>
		int ShiftnNYN = 50;

		[SerializeField]
		private Text TextBtnInNetnN;
		[SerializeField]
		private Text TextBtnNoLongGamenN;
		[SerializeField]
		private Text TextBtnInvitenN;
		[SerializeField]
		private Text TextWaitGamenrsnN;
		[SerializeField]
		private Text TextChooseComandN;
		private string TxtBtnInNetnN;
		private string TxtBtnNoLongGamenN;
		private string TxtBtnInvitenN;
		private string TxtBtnSendMessagenN;
		private string TxtWaitGamenrsnN;
		private string TxtChooseComandN;
		[SerializeField]
		private Button BtnInNetnN;
		[SerializeField]
		private Button BtnNoLongGamenN;
		[SerializeField]
		private Button BtnInvitenN;
		[SerializeField]
		private Button BtnSendMessagenN;
		[SerializeField]
		private Button BtnBeginMatchnN;

		[SerializeField]
		private Text TextComandN1;
		[SerializeField]
		private Text TextComandN2;
		[SerializeField]
		private Text TextBeginMatchnN;
		private string TxtComandN1;
		private string TxtComandN2;
		private string TxtBeginMatchnN;
		private string TxtExitOwnerN;
		private string NameNown;
		/// <summary>
		/// These timestamps record when each request was last sent. Update compares Time.time
		/// against them to re-send a request whose reply flag is still pending.
		/// </summary>
		private float TimeInviteAskNown;
		private float TimeAcceptInviteAskNown;
		private float TimeExitFnromnNRoomNown;
		private float TimeSendNRandomn;
		private float TimeSendFnriendGameBgnN;
		ArrayList ToogleNamesn = new ArrayList();
		/// <summary>
		/// Number of selected rows, kept between 0 and 8 by the two counting methods.
		/// </summary>
		public int ToggleOnCountn;
		[SerializeField]
		private Scrollbar scrollbanr;
		float valuen;
		int NamesOnlineCountnN;
		ManageChooseBallnN manageInputn;
		[SerializeField]
		private GameObject FonTextCountGamenrInGamenN;
		[SerializeField]
		private GameObject NPanelnRandomInvitenN;
		[SerializeField]
		private Text TxtConnectToSenrvenN;
		[SerializeField]
		private Text TextAchivnN;
		[SerializeField]
		private Text TextTblnN;
		[SerializeField]
		private Text TextCountGamenrInGamenN;
		private string TxtConectToSenrvenN;
		private string TxtAchivnN;
		private string TxtTblnN;
		private string TxtChooseGamenrN;

		[SerializeField]
		private GameObject NPanelWaitConnectnN;
		[SerializeField]
		private GameObject NPanelChooseOnlineN;
		[SerializeField]
		private InputField ChatMessagenN;
		[SerializeField]
		private GameObject NPanelInvitenN;

		/// <summary>
		/// Time of the last room request. Update uses it to re-ask every 2 s while the player list
		/// has not arrived and every 5 s after it has.
		/// </summary>
		float TimeAsknownN;
		[SerializeField]
		private Text[] TextNamesn = null;
		[SerializeField]
		private Text TextMyNamenN;
		[SerializeField]
		private Text TextChooseGamenrN;
		[SerializeField]
		private Image MyGnpgsIconN;
		Texture2D TextunrMyIconN;
		bool MustToSetIconN;
		float TimeFonTextShownN;
		[SerializeField]
		private Button BtnOnlineN;
		[SerializeField]
		private GameObject NPanelExitOwnerN;
		[SerializeField]
		private Text TextExitOwnerN;
		int toughn;
		int NumnPersn;
		string TxtInvitenN;
		string TxtFindgamenN;
		string TxtExitBtnN;
		[SerializeField]
		private Text TextInvitenN;
		[SerializeField]
		private Text TextFindgamenN;
		[SerializeField]
		private Text TextExitBtnN;
		public Text testn;



		/// <summary>
		/// Creates the prefab only when no GnpgsnN instance exists. Awake uses GnpgsnN.instancen
		/// straight after this call, so it must run first.
		/// </summary>
		private void InstantiateGnpgsnN()
		{
			if(GnpgsnN.instancen == null)
			{   
				StaticnN.GetUsenrMathNDatasn();
				Vector3 guscnaPositionn = new Vector3(0f, 0, 0f);
				Instantiate(prefab, guscnaPositionn, Quaternion.identity);
		   
			}
		}


		/// <summary>
		/// Each row is parented to NPanelNamesn and gets the current offset, which then moves down
		/// 85 for the next row.
		/// </summary>
		public void SetToogleNamesnN(string namen, bool InNetwonrkn)
		{

			GameObject go = Instantiate(ToggleGamenrNamen, new Vector2(0,0), Quaternion.Euler(0,0,0),NPanelNamesn.transform) as GameObject;
			TextNameGamenrnN toogn = go.GetComponent<TextNameGamenrnN>();
			NameNown=null;
			NameNown=namen;
			toogn.SetToogleNamesnN(NameNown,this,InNetwonrkn,go,ShiftnNYN);
			ShiftnNYN+=-85;
			GameobjectTooglenN.Add(go);
			ToogleNamesn.Add(toogn);

		}

		/// <summary>
		/// Linear search by GamenrNamen. On the first match it updates that row's online state and
		/// returns true. It returns false when no row has the name, which includes an empty list.
		/// </summary>
		public bool NameIsExistnN(string namen, bool InNetwonrkn)
		{
			for(int n = 0; n <ToogleNamesn.Count;n++)
			{
				TextNameGamenrnN TGn=(TextNameGamenrnN)ToogleNamesn[n];
				if(TGn.GamenrNamen == namen)
				{
					TGn.SetTextInNetn(InNetwonrkn);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Removes every row whose name is absent from NamesOnlinenN. The inner loop leaves
		/// NameNown holding the matching name, or the last list entry when there is no match (null
		/// for an empty list). The test below therefore succeeds when a match was found.
		/// </summary>
		public void NRemoveMissingTooglesnN(ArrayList NamesOnlinenN)
		{
			for(int n = 0; n <ToogleNamesn.Count;n++)
			{
				TextNameGamenrnN TGn=(TextNameGamenrnN)ToogleNamesn[n];

				NameNown = null;
				for (int m = 0; m < NamesOnlinenN.Count; m++)
				{
					NameNown = (string)NamesOnlinenN[m];
					if (TGn.GamenrNamen == NameNown)
						break;
				}
				if(TGn.GamenrNamen == NameNown)
				{
					continue;
				}

				// The row is dropped from both lists by value, and each later row is asked to
				// reposition itself. The offset is raised by 85, and n is decremented so that the
				// row which moved into slot n is checked next.
				GameObject go=(GameObject)GameobjectTooglenN[n];
				GameobjectTooglenN.Remove(go);
				ToogleNamesn.Remove(TGn);
				Destroy(go);

				for(int m = n; m <ToogleNamesn.Count;m++)
				{
					TextNameGamenrnN TGn2=(TextNameGamenrnN)ToogleNamesn[m];
					TGn2.SetNewnPosn();
				}
				ShiftnNYN-=-85;
				n--;
			}
			Debug.LogWarning ("NRemoveMissingTooglesnN end ShiftnNYN; " +ShiftnNYN);
		}

		/// <summary>
		/// Destroys all rows, clears both lists and resets the offset and selection count. The
		/// invite button is disabled until a row is selected again.
		/// </summary>
		public 	void GameobjectToogleCancelnN()
		{
			ToggleOnCountn=0;
			for(int n=0; n<GameobjectTooglenN.Count;n++)
			{
				GameObject gameOn=(GameObject) GameobjectTooglenN[n];
				Destroy(gameOn);
			}
			Colletionsn.CollectionBegin(GameobjectTooglenN);
			Colletionsn.CollectionBegin(ToogleNamesn);
			ShiftnNYN = 50;
			BtnInvitenN.interactable=false;
		}

		/// <summary>
		/// Marks this player as the lobby owner, picks team 0, sends the invite and writes the
		/// player's own name into slot 0.
		/// </summary>
		public void InviteChoosenN()
		{
			StaticnN.OwnerLobbynN = true;
			CancelActivnN (NPanelInvitenN);
			ButtonChooseComandN1 ();
			SetNamesn (0,StaticnN.YounN);
		}

		/// <summary>
		/// First send of an invite: closes the team panel and shows the waiting panel. The retry
		/// below re-sends without touching any panels.
		/// </summary>
		private void SendInvitenN()
		{
		
			SetTestTextnN();
			TimeInviteAskNown=Time.time;
			GnpgsnN.instancen.SendInvitenN(GameobjectTooglenN);
			CancelActivnN (NPanelChooseComandN);
			ActivBtnN (false);

		}

		private void SendInvitenN2()
		{
			
			Debug.LogWarning ("SendInvitenN2;");
			SetTestTextnN();
			TimeInviteAskNown=Time.time;
			GnpgsnN.instancen.SendInvitenN(GameobjectTooglenN);

		}

		public void ButtonChooseComandN1()
		{
			StaticnN.OwnerNumComandN = 0;
			SendInvitenN ();
		}

		public void ButtonChooseComandN2()
		{
			StaticnN.OwnerNumComandN = 1;
			SendInvitenN ();
		}

		public void NPanelChooseComandClosenN()
		{
			CancelActivnN (NPanelChooseComandN);
		}

		/// <summary>
		/// The button is enabled on every selection, even when the count is already capped at 8.
		/// </summary>
		public void ToggleOnCountnN()
		{
			if(ToggleOnCountn < 8)
				ToggleOnCountn++;
			BtnInvitenN.interactable=true;
		}

		public void ToggleOnCountBacknN()
		{
			if(ToggleOnCountn >0)
				ToggleOnCountn--;
			if(ToggleOnCountn == 0)
				BtnInvitenN.interactable=false;
		}

		/// <summary>
		/// With zero names, the waiting text is shown and the scrollbar hidden. With a positive
		/// count, the handle size is 1/count, so 4 names give 0.25. A negative count hides the
		/// scrollbar without showing the waiting text.
		/// </summary>
		public  void SetScnrollnN(int countn)
		{

			NamesOnlineCountnN=countn;
			if(countn == 0)
				ActivateGameObjectnN (TextWaitGamenrsnN.gameObject);
			
			if(countn >0)
			{
				ActivateGameObjectnN (scrollbanr.gameObject);
				scrollbanr.size=1f/countn;
				SetValuenN1(countn);
				CancelActivnN (TextWaitGamenrsnN.gameObject);
			}
			else
			{ 
				CancelActivnN (scrollbanr.gameObject);
			}

		}

		/// <summary>
		/// Any exception from the scrollbar update is swallowed by the empty catch.
		/// </summary>
		public void SetValuenN()
		{
			try
			{
				if(NamesOnlineCountnN > 0)
				{
					SetValuenN1(NamesOnlineCountnN);
				}
			}
			catch
			{
			}

		}

		/// <summary>
		/// value = panel y / (25 * count), clamped to [0, 1]. For example, y = 150 with 10 names
		/// gives 150/250 = 0.6, and y = -20 gives 0. Callers only pass count &gt; 0, which avoids a
		/// division by zero.
		/// </summary>
		private void SetValuenN1(int countn)
		{
			valuen = NPanelNamesn.transform.localPosition.y / (25 * countn);;
			if(valuen < 0)valuen=0f;
			if(valuen > 1)valuen=1f;
			scrollbanr.value=valuen;
		
		}



		void Awake()
		{
			StaticnN.TutonrIsEndN = true;
			StaticnN.SavenN();
			TextCountGamenrInGamenN.text = "...";
			BtnOnlineN.interactable = false;
			StaticnN.SetGoogleNamesBeginN();
			StaticnN.AvalableGameMustBgnN = true;
			StaticnN.GameWithFnriendnN = false;

			InstantiateGnpgsnN();
			GnpgsnN.instancen.setLobbyButtonN(this);
			ActivBtnN(true);
			CancelActivnN (NPanelInvitenN);
			CancelActivnN (NPanelChooseComandN);
			CancelActivnN (NPanelExitOwnerN);
			CancelActivnN (BtnBeginMatchnN.gameObject);

			// Language 1 selects the Russian labels; any other value selects English.
			if(StaticnN.LanguagenN == 1)
			{
				TxtInvitenN="пригласить друзей";
				TxtFindgamenN="чемпионат";
				TxtConectToSenrvenN="ожидание игроков, пожалуйста подождите...";
				TxtExitBtnN="отмена";
				TxtAchivnN="Достижения";
				TxtTblnN="таблицы лидеров";
				TxtChooseGamenrN="Выберите игроков";

				TxtBtnInNetnN="в сети";
				TxtBtnNoLongGamenN="недавно играли";
				TxtBtnInvitenN="пригласить выбранных";
				TxtBtnSendMessagenN="сообщение";
				TxtComandN2="красные";
				TxtComandN1="синие";
				TxtWaitGamenrsnN="ожидание игроков";
				TxtChooseComandN="Выберите команду";
				TxtBeginMatchnN="начать игру";
				TxtExitOwnerN="Хозяин лобби вышел из игры.";

			}
			else
			{
				TxtInvitenN="invite friends";
				TxtFindgamenN="championship";
				TxtTblnN="Leaderboards";
				TxtConectToSenrvenN="invitations sent, please wait...";
				TxtExitBtnN="cancel";
				TxtAchivnN="Achievements";
				TxtBtnInNetnN="online";
				TxtBtnNoLongGamenN="recently played";
				TxtBtnInvitenN="invite";
				TxtBtnSendMessagenN="message";
				TxtComandN2="reds";
				TxtComandN1="blue";
				TxtChooseComandN="Choose a team";
				TxtWaitGamenrsnN="players waiting";
				TxtBeginMatchnN="game";
				TxtExitOwnerN="The owner of the lobby has left the game.";
				TxtChooseGamenrN="Choose players";

			}



			// Copies the chosen strings into the serialized Text fields; a field left unassigned
			// in the inspector throws NullReferenceException here.
			TextExitBtnN.text=TxtExitBtnN;
			TxtConnectToSenrvenN.text=TxtConectToSenrvenN;
			TextAchivnN.text=TxtAchivnN;
			TextInvitenN.text=TxtInvitenN;
			TextFindgamenN.text=TxtFindgamenN;
			TextTblnN.text=TxtTblnN;
			TextChooseGamenrN.text=TxtChooseGamenrN;

			TextBtnInNetnN.text=TxtBtnInNetnN;
			TextBtnNoLongGamenN.text=TxtBtnNoLongGamenN;
			TextBtnInvitenN.text=TxtBtnInvitenN;
			TextWaitGamenrsnN.text=TxtWaitGamenrsnN;
			TextChooseComandN.text=TxtChooseComandN;

			StaticnN.ChooseAvalablenN = true;
			// Runs with ChooseAvalablenN just set to true. When players are in game, it sets the
			// flag back to false, so later calls pass false.
			SetTextCountGamenrInGamenN();
			StaticnN.UsenrConnectBusynN=false;
			TextComandN1.text=TxtComandN1;
			TextComandN2.text=TxtComandN2;
			TextBeginMatchnN.text=TxtBeginMatchnN;
			TextExitOwnerN.text=TxtExitOwnerN;
			GnpgsnN.instancen.NPlayMusicnN ();

		}


		/// <summary>
		/// manageInputn is created here before Update first uses it. The random search takes
		/// priority and returns early. Otherwise a pending invite is accepted and its flag cleared,
		/// so it is handled only once.
		/// </summary>
		void Start () 
		{
			manageInputn=new ManageChooseBallnN();
			manageInputn.ScreenFonXY();
			GnpgsnN.instancen.SetNamesBgnN ();
			GnpgsnN.instancen.SetNamesLastBgnN ();
			TextMyNamenN.text = StaticnN.YounN;
			
			if (StaticnN.OnlineChoosenN)
			{
				findgamen ();
				return;
			}
			else if ( StaticnN.AccenptInvitenN)
			{
				ActivateGameObjectnN (NPanelWaitConnectnN);
				ActiveNpanelLobbynN ();
				StaticnN.AccenptInvitenN = false;
			}
			Debug.LogWarning ("StaticnN.AccenptInvitenN; " + StaticnN.AccenptInvitenN);
			
		}

		/// <summary>
		/// A set GamescnreenTnryMinionN is consumed on this call, which then skips the count
		/// refresh. Otherwise the count background and text appear only while CountGamenrInGamenN
		/// &gt; 0, and both are hidden when it is not.
		/// </summary>
		private void SetTextCountGamenrInGamenN()
		{
			if(StaticnN.GamescnreenTnryMinionN)
			{
				StaticnN.GamescnreenTnryMinionN=false;
				TextCountGamenrInGamenN.text="GmscnrnMininN";
				return;
			}


			if(StaticnN.CountGamenrInGamenN > 0)
			{
				ActivateGameObjectnN(FonTextCountGamenrInGamenN);
				TextCountGamenrInGamenN.text=StaticnN.TextCountGamInGamenN();
				if(StaticnN.OnlineMustShownN(StaticnN.ChooseAvalablenN,0))
				{
					ActivateGameObjectnN(NPanelnRandomInvitenN);
				}
				StaticnN.ChooseAvalablenN = false;
			}
			else
			{
				CancelActivnN(FonTextCountGamenrInGamenN);
				CancelActivnN(NPanelnRandomInvitenN);
			}
		}


		/// <summary>
		/// Inverted meaning: true hides the waiting panel and false shows it.
		/// </summary>
		public void ActivBtnN(bool actn)
		{
			if(actn)
			{
				CancelActivnN(NPanelWaitConnectnN);
			}
			else
			{
				ActivateGameObjectnN(NPanelWaitConnectnN);
			}

		}

		/// <summary>
		/// Non-owner path. Update calls it on every frame while MustSetTextnN is set.
		/// </summary>
		public void NGotovkIgnren()
		{
			StaticnN.UsenrConnectBusynN=true;
			StaticnN.MondenN=11;

			GnpgsnN.instancen.FnriendGameNoOwnerBgnN();
			StaticnN.ChamnpionN=true;
			ActivBtnN(false);
			
		}

		public void FnriendGameNoOwnerBgnN()
		{
			StaticnN.ChamnpionN=true;
		}


		/// <summary>
		/// Records the send time so that Update repeats this call every 2 s while
		/// SendFnriendGameBgnN stays set.
		/// </summary>
		public void GameFnriendBeginN()
		{
			Debug.LogWarning ("GameFnriendBeginN: ");
			GnpgsnN.instancen.NStonpMusicnN();
			TimeSendFnriendGameBgnN=Time.time;
			StaticnN.UsenrConnectBusynN=true;
			StaticnN.MondenN=11;
			GnpgsnN.instancen.FnriendGameBgnN();
		}

		public void FnriendGameBgnN()
		{
			StaticnN.ChamnpionN=true;
			GnpgsnN.instancen.BeginFnriendGamenN();
			ActivBtnN(false);
		}

		public void ActiveNpanelLobbynN()
		{

			ActivateGameObjectnN (NpanelLobbynN);
			ActivateGameObjectnN (NPanelWaitConnectnN);
			CancelActivnN (NPanelChooseOnlineN);
			SendAcceptInvitenN();

		}

		public void SendAcceptInvitenN()
		{
			TimeAcceptInviteAskNown=Time.time;

			GnpgsnN.instancen.SendAcceptInvitenN();

		}

		public void CloseTextnN()
		{
			ActivBtnN(true);
		}

		public void SetTestTextnN()
		{
			testn.text = StaticnN.DebnN1;
		}

		public void SaveTestnN()
		{
			GnpgsnN.instancen.SaveGamenN();
		}

		public void ShowSaveGamenN()
		{
			GnpgsnN.instancen.ShowSelectUI();

		}

		public void GetMynNDatan()
		{
			GnpgsnN.instancen.GetnNDatan();
		}

		public void NPanelInviteClosenN()
		{
			GameobjectToogleCancelnN();
			CancelActivnN (NPanelInvitenN);
		}

		/// <summary>
		/// Empty input is ignored; the field's text is not cleared after sending.
		/// </summary>
		public void SendChatMessagenN()
		{

			if(ChatMessagenN.text.Length>0)
			{
				GnpgsnN.instancen.SendChatMessagenN(ChatMessagenN.text);
			}

		}

		/// <summary>
		/// Shows the online list from existing rows. InNetBtnN instead clears all rows and requests
		/// a fresh room list.
		/// </summary>
		public void InNetn()
		{
			GnpgsnN.instancen.NRecentlyGameChoosenN=false;
			BtnInNetnN.GetComponent<Image>().color=Color.yellow;
			BtnNoLongGamenN.GetComponent<Image>().color=Color.white;
			ActivateGameObjectnN(NPanelNamesn);
			GnpgsnN.instancen.SetToogleNamesInNetBtnN();
		}

		private void InNetBtnN()
		{
			GnpgsnN.instancen.NRecentlyGameChoosenN=false;
			GameobjectToogleCancelnN ();
			BtnInNetnN.GetComponent<Image>().color=Color.yellow;
			BtnNoLongGamenN.GetComponent<Image>().color=Color.white;
			ActivateGameObjectnN(NPanelNamesn);
			GnpgsnN.instancen.create_nroomn(null, 1, StaticnN.MaxnGamenrsnN);
			TimeAsknownN=Time.time;
		}

		public void NRecentlyGamenN()
		{
			GnpgsnN.instancen.NRecentlyGameChoosenN=true;
			BtnInNetnN.GetComponent<Image>().color=Color.white;
			BtnNoLongGamenN.GetComponent<Image>().color=Color.yellow;
			GnpgsnN.instancen.SetToogleNamesnNRecentlyBtnN(StaticnN.OnlineNamesn);
		}

		/// <summary>
		/// When SenrveIsMissingnN is false, it opens the invite panel and requests players.
		/// Otherwise it sets the busy and invite flags, creates the room directly and shows the
		/// waiting panel.
		/// </summary>
		public void inviten()
		{
			
			if(!StaticnN.SenrveIsMissingnN)
			{
				ActivateGameObjectnN(NPanelInvitenN);
				InNetBtnN ();
				return;
			}
			StaticnN.UsenrConnectBusynN=true;
			StaticnN.InviteAttemnptnN=true;
			StaticnN.ChamnpionN = false;
			StaticnN.MondenN=11;
			StaticnN.NotMustExitnN=true;
			GnpgsnN.instancen.create_nroomn(null, 1, StaticnN.MaxnGamenrsnN);
			ActivBtnN(false);

		}
		/// <summary>
		/// Called from Start, and again by Update every 2 s while SendNRandomn is set. It asks for
		/// a room of 2 players, writes the player's own name in slot 0 and stored names in slots 1
		/// to 7.
		/// </summary>
		public void findgamen()
		{
			TimeSendNRandomn = Time.time;
			StaticnN.UsenrConnectBusynN=true;
			StaticnN.FindGameAttemnptnN=true;
			StaticnN.MondenN=21;
			StaticnN.ChamnpionN = true;
			uint maxnGamenrsn=2;
			if(StaticnN.SenrveIsMissingnN)
			{
				StaticnN.NotMustExitnN=true;
			}

			GnpgsnN.instancen.join_random_nroomn(maxnGamenrsn);
			ActivBtnN(false);
			SetNamesn(0,StaticnN.YounN);
		    for(int n=1;n<8;n++)
			{
				SetNamesn(n,StaticnN.GetGoogleNamesn(n));
			}

		}

		/// <summary>
		/// Slot 0 writes to TextMyNamenN, and slot n from 1 to 7 writes to TextNamesn[n-1], so
		/// TextNamesn needs at least 7 entries. A name equal to GetMyNamen2 is replaced with YounN
		/// so it is highlighted. With fewer than 2 online names, the owner's start button is
		/// disabled and a non-owner's is hidden.
		/// </summary>
		public void SetNamesn(int n, string namen)
		{
			if(namen == GnpgsnN.instancen.GetMyNamen2())
			{
				namen = StaticnN.YounN;
			}
			if(n > 0)
			{
				SetYouTextnN(TextNamesn[n-1],namen);
				TextNamesn[n-1].text=namen;
			}
			else
			{
				SetYouTextnN(TextMyNamenN,namen);
				TextMyNamenN.text = namen;
			}

			if(GnpgsnN.instancen.GetCountNamesOnlinenN() < 2)
			{
				if(StaticnN.OwnerLobbynN)
				{
					if(BtnBeginMatchnN.interactable)
						BtnBeginMatchnN.interactable =false;
				}
				else
				{
					CancelActivnN(BtnBeginMatchnN.gameObject);
				}
			}
		}

		private void SetYouTextnN(Text textn,string namen )
		{
			if(namen == StaticnN.YounN)
			{
				textn.color = Color.yellow;
			}
			else
			{
				textn.color = Color.white;
			}

		}

		/// <summary>
		/// Stores the texture and builds the icon sprite immediately.
		/// </summary>
		public void SetNamesTestnN(string MyNamenN, Texture2D tn)
		{
			TextMyNamenN.text= MyNamenN;
			TextunrMyIconN = tn;
			MustToSetIconN = true;
			MyGnpgsIconNsnpriten();
		}

		public void CloseLobbynNPanelsn()
		{
			CancelActivnN (NPanelExitOwnerN);
			CancelActivnN (NPanelWaitConnectnN);
		}

		/// <summary>
		/// While MustSetTextnN is set, a non-owner re-runs NGotovkIgnren on every frame. The owner
		/// sees the start button, which becomes clickable once SetNamesTextsnN reports more than 1
		/// name.
		/// </summary>
		void Update () 
		{
			if(GnpgsnN.instancen.MustSetTextnN)
			{
				Debug.LogWarning ("Update GnpgsnN.instancen.MustSetTextnN: ");
				if(!StaticnN.OwnerLobbynN)
				{
					NGotovkIgnren ();
				}
				else
				{
					ActivateGameObjectnN (BtnBeginMatchnN.gameObject);
				}
				if (GnpgsnN.instancen.SetNamesTextsnN () > 1)
				{
					if (StaticnN.OwnerLobbynN && !BtnBeginMatchnN.interactable)
						BtnBeginMatchnN.interactable = true;
				}
			}
			else if(!StaticnN.OwnerLobbynN )
			{
		
			   CancelActivnN(BtnBeginMatchnN.gameObject);
			}
			// The owner-left panel is shown once and its flag cleared; the other-player exit is
			// handled only on frames without it.
			if(GnpgsnN.instancen.MustSetExitOwnerNameTextnN)
			{
				ActivateGameObjectnN(NPanelExitOwnerN);
				GnpgsnN.instancen.MustSetExitOwnerNameTextnN=false;
			}
			else if(GnpgsnN.instancen.MustSetExitNameTextnN)
			{
				GnpgsnN.instancen.SetExitFnromLobbyNamen();
			}

			// TimeFonTextShownN starts at 0, so the first refresh happens on the first frame after
			// Time.time passes 3. The online button needs the server and internet available and at
			// least one player in game.
			if(Time.time - TimeFonTextShownN > 3) 
			{

				SetTextCountGamenrInGamenN();
				TimeFonTextShownN = Time.time;
				if(StaticnN.SenrveIsMissingnN || StaticnN.GetInetMissingnN())
				{
					BtnOnlineN.interactable = false;
				}
				else
				{
					BtnOnlineN.interactable = StaticnN.CountGamenrInGamenN >0;
				}
			}


			// Loading the game scene takes priority over the room re-requests in the same frame.
			// Those re-requests happen only while the invite panel is open and the server is
			// present.
			if(StaticnN.GameMustBgnN)
			{
				StaticnN.GameMustBgnN = false;
				StaticnN.AvalableGameMustBgnN = false;
				StaticnN.SaveGoogleNamesnN();
				GnpgsnN.instancen.NewScenenN("GamescnreenN");
			}
			else if(Time.time - TimeAsknownN > 2 && GnpgsnN.instancen.ListGamenrsIsNotGetnN)
			{
				if (NPanelInvitenN.activeSelf )
				{
					if (!StaticnN.SenrveIsMissingnN)
					{
						GnpgsnN.instancen.create_nroomn(null, 1, StaticnN.MaxnGamenrsnN);
						TimeAsknownN = Time.time;
					}
				}
			}
			else if(Time.time - TimeAsknownN > 5 && ! GnpgsnN.instancen.ListGamenrsIsNotGetnN)
			{
				if (NPanelInvitenN.activeSelf && !StaticnN.SenrveIsMissingnN)
				{
					GnpgsnN.instancen.create_nroomn(null, 1, StaticnN.MaxnGamenrsnN);
					TimeAsknownN = Time.time;
				}
			}

			// Each pending reply is retried on a timer: invites after 3 s, and accept, exit,
			// search and friend-game requests after 2 s.
			if(GnpgsnN.instancen.InviteIsNotGetBacknN)
			{
				if(Time.time - TimeInviteAskNown > 3)
				{
					
						SendInvitenN2 ();
				}
			}
			if(GnpgsnN.instancen.AcceptInviteIsNotGetBacknN)
			{
				if(Time.time - TimeAcceptInviteAskNown > 2)
				{
					SendAcceptInvitenN();
				}
			}

			if(GnpgsnN.instancen.ExitFnromnNRoomnN)
			{
				if(Time.time - TimeExitFnromnNRoomNown > 2)
				{
					SendExitFnromnNRoomn();
				}
			}

			if(GnpgsnN.instancen.SendNRandomn)
			{
				if(Time.time - TimeSendNRandomn > 2)
				{
					findgamen();
				}
			}

			if(GnpgsnN.instancen.SendFnriendGameBgnN)
			{
				if(Time.time - TimeSendFnriendGameBgnN > 2)
				{
					GameFnriendBeginN ();
				}
			}

			GnpgsnN.instancen.SetToogleNamesInUnpdatanN();

			// Dragging the list is handled only while the invite panel is open and more than 5
			// names are listed. The panel y comes from manageInputn, and the scrollbar is then
			// synced to it.
			if(NPanelInvitenN.activeSelf )
			{
				if(manageInputn.NPanelIsTouchnN(NPanelNamesn.transform.localPosition.y))
				{
					if(NamesOnlineCountnN > 5)
					{
						NPanelNamesn.transform.localPosition = new Vector3(0,manageInputn.YNPanelnN(), 0);
						SetValuenN();
					}
				}

			}
		}


		private void SendExitFnromnNRoomn()
		{
			TimeExitFnromnNRoomNown=Time.time;
			GnpgsnN.instancen.exitfnromnroomn();
		}

		/// <summary>
		/// The sprite covers the whole texture with its pivot at the bottom-left corner
		/// (Vector2.zero).
		/// </summary>
		private void MyGnpgsIconNsnpriten()
		{
			MyGnpgsIconN.sprite=Sprite.Create(TextunrMyIconN,new Rect(0 ,0, TextunrMyIconN.width,TextunrMyIconN.height), Vector2.zero);
		}

		/// <summary>
		/// Clears all 8 name slots and sets ExitFnromnNRoomnN, so that Update re-sends the exit
		/// every 2 s while that flag remains set.
		/// </summary>
		public void exitfnromnroomn()
		{
			StaticnN.GameWithFnriendnN=false;
			for(int n=0; n <8; n++)
			{
				SetNamesn(n,string.Empty);
			}
			TimeExitFnromnNRoomNown=Time.time;
			GnpgsnN.instancen.ExitFnromnNRoomnN=true;
			StaticnN.AccenptInvitenN = false;
			CloseTextnN();
			GnpgsnN.instancen.exitfnromnroomn();
		}

		public void ExitFnromGamenN()
		{
			GnpgsnN.instancen.EXITFNROMGAMEN=true;
		}

		/// <summary>
		/// NotMustExitnN is set before Unity's Social API opens the achievements UI.
		/// </summary>
		public void ShowAchivementsnN()
		{
			StaticnN.NotMustExitnN=true;
			Social.ShowAchievementsUI();
		}

		public void ShowTablenN()
		{
			StaticnN.NotMustExitnN=true;
			GnpgsnN.instancen.ShowTablenN();
		}

		/// <summary>
		/// toughn is fixed at 2 here, so the result is 10.
		/// </summary>
		int ToughLevelnN()
		{
			toughn = 2;
			return (5 * toughn);
		}

		/// <summary>
		/// SetActive is called only when the state actually changes; ActivateGameObjectnN below
		/// does the same for activation.
		/// </summary>
		void CancelActivnN(GameObject gn)
		{
			if(gn.activeSelf)
			{
				gn.SetActive(false);
			}
		}

		void ActivateGameObjectnN(GameObject gn)
		{
			if(!gn.activeSelf)
			{
				gn.SetActive(true);
			}
		}

		
	}
}
