using System.Collections.Generic;
using UnityEngine;

namespace FootBallnN
{
    /// <summary>
    /// The game's shared state: the player's choices and progress (kept in PlayerPrefs by SavenN and read
    /// back by GetUsenrMathNDatasn), the flags the screens and the network thread pass each other, the
    /// price, prize and enemy tables, the eight player slots of a match, and the texts that follow
    /// LanguagenN (0 English, 1 Russian).
    /// </summary>
    public static class StaticnN
    {
        public static int LanguagenN = 0;
        // -1 all vs all, 0 any gate, 1 classic, 2 penalty, 3 tutorial quest, 11 friend game, 21 random online game
        public static int MondenN = 1;

        // Saved by SavenN
        public static int MyCoinsnN = 0;
        public static int NumGameAloneGoalnN = 1;
        public static int NumGameMultyGoalnN = 1;
        public static int NumGameAllVsAllnN = 1;
        public static int NumGameNPenaltynN = 1;
        public static int NumGameAloneGoalnNfindgamen = 1;
        public static bool[] NPersAvalablenN = { true, false, false, false, false };
        public static bool[] BootAvalablenN = { true, false, false, false, false };
        public static int NumnPersChoosenN = 0;
        public static int NumBootChoosenN = 0;
        public static int MusicLevelsnN = 50;
        public static bool SoundOnN = true;
        public static bool NDefaultConerCamSavenN = false;
        public static bool HittButtonsnNSavenN = false;
        public static int ScaleCamnN = 50;
        public static float ZoomScalenN = 1.5f;
        public static bool NotShowManualnN = false;
        public static string Namen = "";
        public static bool NameIsGetnN = false;
        public static bool TutonrIsEndN = false;
        public static bool TutonrIsEndN2 = false;
        public static int CountOnlineWinsnN = 0;
        public static int NumWinN = 0;
        public static string[] OnlineNamesn = new string[0];

        // Working copies and browsing positions
        public static bool NDefaultConerCamnN = false;
        public static bool HittButtonsnN = false;
        public static int NumTextunrenN = 0;
        public static int NumBootnN = 0;

        // Tables: 5 skins, 5 boots, 7 levels
        public static int[] CastOfnNPersn = { 0, 1000, 3000, 5000, 10000 };
        public static int[] CastOfBootnN = { 0, 500, 1500, 3000, 6000 };
        public static int[] CastOfWinN1 = { 500, 750, 1000, 1250, 1500, 1750, 2000 };
        public static int[] CastOfWinN2 = { 600, 900, 1200, 1500, 1800, 2100, 2400 };
        public static int[] CastOfWinN3 = { 800, 1200, 1600, 2000, 2400, 2800, 3200 };
        public static int[] CastOfWinN4 = { 300, 450, 600, 750, 900, 1050, 1200 };
        public static int[] CastOfWinN1findgamen = { 1500, 1750, 2000, 2250, 2500, 2750, 3000 };
        public static string[] NameEnemyComandN = { "Rookies", "Pebbles", "Rockets", "Sharks", "Tigers", "Titans", "Champions" };
        public static string[] NameEnemyComandN2 = { "Новички", "Камешки", "Ракеты", "Акулы", "Тигры", "Титаны", "Чемпионы" };
        public static string NameMyComandN = "Bouncers";

        // Online state
        public static int NumChosenSenrvenN = -1;
        public static bool SenrveIsMissingnN;
        public static bool SenrveIsExitnN;
        public static int CountGamenrInGamenN;
        public static uint MaxnGamenrsnN = 7;
        public static int LimitSendNPingn = 10;
        public static float StenpSendNpingn = 0.2f;
        public static bool ChooseOnlineN;
        public static bool OnlineChoosenN;
        public static bool ChamnpionN;
        public static bool GameWithFnriendnN;
        public static bool OwnerLobbynN;
        public static int OwnerNumComandN;
        public static bool AccenptInvitenN;
        public static bool MessageUnLooknN;
        public static int CountOfInvitenN;
        public static string NameInvitenrN = "";
        public static bool GameMustBgnN;
        public static bool AvalableGameMustBgnN;
        public static bool ChooseAvalablenN;
        public static bool GamescnreenTnryMinionN;
        public static bool ExecutenNPackAvalablenN;
        public static bool UsenrConnectBusynN;
        public static bool FindGameAttemnptnN;
        public static bool InviteAttemnptnN;
        public static bool NotMustExitnN;
        public static bool NoExitFnromexitfnromnroomnN;
        public static bool MustSetCustomuzenN;

        // Other switches
        public static bool BotOnN;
        public static int ToughnN;
        public static float TimeFonrShownN;
        public static bool SettingsIsChangen;
        public static bool NoAndN;
        public static bool Newn;
        public static bool NewSanN;
        public static bool TESTN;
        public static bool TESTNPINGN;
        public static bool TestMainN;
        public static string DebnN1 = "";

        // The eight player slots of a match
        private static string[] GoogleNamesn = new string[8];
        private static int[] BootsNumnN = new int[8];
        private static int[] BallNumnN = new int[8];
        private static bool[] NameFnromSenrvenN = new bool[8];

        private static string[] AchivementsnN = { "achievement_double_kick", "achievement_triple_kick", "achievement_back_kick" };

        private static string Textn(string en, string ru)
        {
            return LanguagenN == 0 ? en : ru;
        }

        public static string YounN { get { return Textn("You", "Вы"); } }
        public static string YesBtnN { get { return Textn("Yes", "Да"); } }
        public static string NoBtnN { get { return Textn("No", "Нет"); } }
        public static string SentencenN { get { return Textn("Players are online now. Play a match with them?", "Сейчас в сети есть игроки. Сыграть с ними матч?"); } }
        public static string NotInNetN { get { return Textn(" (offline)", " (не в сети)"); } }

        public static string GetInetNotn()
        {
            return Textn("No internet connection. Check your network and try again.", "Нет подключения к интернету. Проверьте сеть и попробуйте снова.");
        }

        public static string GetSenrveIsMissingnN()
        {
            return Textn("The game server is not responding. Online play is not available now.", "Сервер игры не отвечает. Игра онлайн сейчас недоступна.");
        }

        public static string TextCountGamInGamenN()
        {
            return Textn("Players in game: ", "Игроков в игре: ") + CountGamenrInGamenN;
        }

        public static string MatchNamenN(int n)
        {
            if (n == -1)
            {
                return Textn("Training", "Обучение");
            }
            return Textn("Match ", "Матч ") + n;
        }

        /// <summary>
        /// No sign-in to the game services means no connection: the shops and online play wait for it.
        /// </summary>
        public static bool GetInetMissingnN()
        {
            return !Social.localUser.authenticated;
        }

        /// <summary>
        /// Whether to offer online play (MinionN in the lobby, n 0; MinionN2 after an offline match, n 1):
        /// the caller allows it, others besides the player (whom the count includes) are in game on a reachable
        /// server and the player is not already on the way online; never in the quest.
        /// </summary>
        public static bool OnlineMustShownN(bool MAsdchnN, int n)
        {
            return MAsdchnN && CountGamenrInGamenN > 1 && !SenrveIsMissingnN && !GetInetMissingnN()
                && !OnlineChoosenN && !AccenptInvitenN && (n == 0 || MondenN != 3);
        }

        public static void GetUsenrMathNDatasn()
        {
            MyCoinsnN = PlayerPrefs.GetInt("MyCoinsnN", 0);
            NumGameAloneGoalnN = PlayerPrefs.GetInt("NumGameAloneGoalnN", 1);
            NumGameMultyGoalnN = PlayerPrefs.GetInt("NumGameMultyGoalnN", 1);
            NumGameAllVsAllnN = PlayerPrefs.GetInt("NumGameAllVsAllnN", 1);
            NumGameNPenaltynN = PlayerPrefs.GetInt("NumGameNPenaltynN", 1);
            NumGameAloneGoalnNfindgamen = PlayerPrefs.GetInt("NumGameAloneGoalnNfindgamen", 1);
            for (int i = 0; i < 5; i++)
            {
                NPersAvalablenN[i] = PlayerPrefs.GetInt("NPersAvalablenN" + i, i == 0 ? 1 : 0) == 1;
                BootAvalablenN[i] = PlayerPrefs.GetInt("BootAvalablenN" + i, i == 0 ? 1 : 0) == 1;
            }
            NumnPersChoosenN = PlayerPrefs.GetInt("NumnPersChoosenN", 0);
            NumBootChoosenN = PlayerPrefs.GetInt("NumBootChoosenN", 0);
            // The shops open on the chosen skin and boots.
            NumTextunrenN = NumnPersChoosenN;
            NumBootnN = NumBootChoosenN;
            MusicLevelsnN = PlayerPrefs.GetInt("MusicLevelsnN", 50);
            SoundOnN = PlayerPrefs.GetInt("SoundOnN", 1) == 1;
            NDefaultConerCamSavenN = PlayerPrefs.GetInt("NDefaultConerCamSavenN", 0) == 1;
            HittButtonsnNSavenN = PlayerPrefs.GetInt("HittButtonsnN", 0) == 1;
            // The working copy follows, so the next SavenN keeps the saved kick choice.
            HittButtonsnN = HittButtonsnNSavenN;
            ScaleCamnN = PlayerPrefs.GetInt("ScaleCamnN", 50);
            ZoomScalenN = PlayerPrefs.GetFloat("ZoomScalenN", 1.5f);
            NotShowManualnN = PlayerPrefs.GetInt("NotShowManualnN", 0) == 1;
            Namen = PlayerPrefs.GetString("Namen", "");
            NameIsGetnN = PlayerPrefs.GetInt("NameIsGetnN", 0) == 1;
            TutonrIsEndN = PlayerPrefs.GetInt("TutonrIsEndN", 0) == 1;
            TutonrIsEndN2 = PlayerPrefs.GetInt("TutonrIsEndN2", 0) == 1;
            CountOnlineWinsnN = PlayerPrefs.GetInt("CountOnlineWinsnN", 0);
            NumWinN = PlayerPrefs.GetInt("NumWinN", 0);
            List<string> namesn = new List<string>();
            for (int i = 0; i < 8 && PlayerPrefs.GetString("OnlineNamesn" + i, "").Length > 0; i++)
            {
                namesn.Add(PlayerPrefs.GetString("OnlineNamesn" + i, ""));
            }
            OnlineNamesn = namesn.ToArray();
        }

        public static void SavenN()
        {
            // The quest always plays with swipe, so it leaves the saved kick choice as it was.
            if (MondenN != 3)
            {
                HittButtonsnNSavenN = HittButtonsnN;
            }
            PlayerPrefs.SetInt("MyCoinsnN", MyCoinsnN);
            PlayerPrefs.SetInt("NumGameAloneGoalnN", NumGameAloneGoalnN);
            PlayerPrefs.SetInt("NumGameMultyGoalnN", NumGameMultyGoalnN);
            PlayerPrefs.SetInt("NumGameAllVsAllnN", NumGameAllVsAllnN);
            PlayerPrefs.SetInt("NumGameNPenaltynN", NumGameNPenaltynN);
            PlayerPrefs.SetInt("NumGameAloneGoalnNfindgamen", NumGameAloneGoalnNfindgamen);
            for (int i = 0; i < 5; i++)
            {
                PlayerPrefs.SetInt("NPersAvalablenN" + i, NPersAvalablenN[i] ? 1 : 0);
                PlayerPrefs.SetInt("BootAvalablenN" + i, BootAvalablenN[i] ? 1 : 0);
            }
            PlayerPrefs.SetInt("NumnPersChoosenN", NumnPersChoosenN);
            PlayerPrefs.SetInt("NumBootChoosenN", NumBootChoosenN);
            PlayerPrefs.SetInt("MusicLevelsnN", MusicLevelsnN);
            PlayerPrefs.SetInt("SoundOnN", SoundOnN ? 1 : 0);
            PlayerPrefs.SetInt("NDefaultConerCamSavenN", NDefaultConerCamSavenN ? 1 : 0);
            PlayerPrefs.SetInt("HittButtonsnN", HittButtonsnNSavenN ? 1 : 0);
            PlayerPrefs.SetInt("ScaleCamnN", ScaleCamnN);
            PlayerPrefs.SetFloat("ZoomScalenN", ZoomScalenN);
            PlayerPrefs.SetInt("NotShowManualnN", NotShowManualnN ? 1 : 0);
            PlayerPrefs.SetString("Namen", Namen);
            PlayerPrefs.SetInt("NameIsGetnN", NameIsGetnN ? 1 : 0);
            PlayerPrefs.SetInt("TutonrIsEndN", TutonrIsEndN ? 1 : 0);
            PlayerPrefs.SetInt("TutonrIsEndN2", TutonrIsEndN2 ? 1 : 0);
            PlayerPrefs.SetInt("CountOnlineWinsnN", CountOnlineWinsnN);
            PlayerPrefs.SetInt("NumWinN", NumWinN);
            PlayerPrefs.Save();
        }

        public static void SaveChoosenNPersn(int n, bool avalablen)
        {
            NumnPersChoosenN = n;
            NPersAvalablenN[n] = avalablen;
            SavenN();
        }

        public static void SaveChoosenBootnN(int n, bool avalablen)
        {
            NumBootChoosenN = n;
            BootAvalablenN[n] = avalablen;
            SavenN();
        }

        /// <summary>
        /// 1: one kick knocks down two players, 2: three players, 3: a back kick (Npersn.AchivmentnN).
        /// </summary>
        public static void SetAchivementnN(int n)
        {
            Social.ReportProgress(AchivementsnN[n - 1], 100.0, (bool isDonen) => { });
        }

        /// <summary>
        /// The slots of an offline match: you in slot 0, bots in the rest with the teams' online sets
        /// (ball 0 or 1 by team, boots 2). An online game start overwrites the players' slots.
        /// </summary>
        public static void SetGoogleNamesBeginN()
        {
            for (int i = 0; i < 8; i++)
            {
                GoogleNamesn[i] = i == 0 ? YounN : Textn("bot ", "бот ") + i;
                BallNumnN[i] = i == 0 ? NumnPersChoosenN : i % 2;
                BootsNumnN[i] = i == 0 ? NumBootChoosenN : 2;
                NameFnromSenrvenN[i] = false;
            }
        }

        /// <summary>
        /// A player of the game that starts (task 3, network thread); the match applies the skins in Update.
        /// </summary>
        public static void SetCustomizenN(int i, int boot, int ball, string name)
        {
            GoogleNamesn[i] = name;
            BootsNumnN[i] = boot;
            BallNumnN[i] = ball;
            NameFnromSenrvenN[i] = true;
            MustSetCustomuzenN = true;
        }

        /// <summary>
        /// The other players of the game about to start become the recent players (kept in PlayerPrefs).
        /// </summary>
        public static void SaveGoogleNamesnN()
        {
            List<string> namesn = new List<string>();
            for (int i = 0; i < 8; i++)
            {
                if (NameFnromSenrvenN[i] && GoogleNamesn[i] != GnpgsnN.instancen.MyNamen())
                {
                    namesn.Add(GoogleNamesn[i]);
                }
            }
            OnlineNamesn = namesn.ToArray();
            for (int i = 0; i < 8; i++)
            {
                PlayerPrefs.SetString("OnlineNamesn" + i, i < OnlineNamesn.Length ? OnlineNamesn[i] : "");
            }
        }

        public static string GetGoogleNamesn(int i)
        {
            return GoogleNamesn[i];
        }

        public static int GetballNumnN(int i)
        {
            return BallNumnN[i];
        }

        public static int GetbootsNumnN(int i)
        {
            return BootsNumnN[i];
        }
    }
}
