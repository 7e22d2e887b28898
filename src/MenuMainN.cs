/*
 * Drives the main menu scene: one component switches panels on and off, localises their labels,
 * edits the shared settings held on StaticnN and finally loads the game, ball-choice scene or
 * quest. Awake and Start prepare the panels and settings widgets, and every later entry is a
 * public method called from a UI button. The field NumStateSceneNown records which menu page is
 * showing so that BackButtonN knows which panels to swap. The preview image, the percent labels
 * and the button interactivity are recomputed from StaticnN after each settings change. The ad
 * gate and the music start run at the end of Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

namespace FootBallnN
{
    public class MenuMainN : MonoBehaviour
    {
        /// <summary>
        /// Created in Awake and used only to forward events; every analytics call in this class
        /// goes through this instance.
        /// </summary>
        AnaliticknN analitickn;
        /// <summary>
        /// True while the settings panel is open; BtnSettingsnN flips it, and BackButtonN checks it
        /// first so that Back closes settings before any page change.
        /// </summary>
        private bool OnSettingsnN;

        [SerializeField]
        private Text TextLvlSoundN, TextOnSoundN,
            TextnNPercentn, TextOffOnSoundN,
            TextCamConerN, TextOffOnConerN,
            TextScaleCamnN, TextnNPercentScalenN;

        [SerializeField]
        private GameObject NPanelScaleCamnN;
        [SerializeField]
        private Button BtnScaleCamInknN, BtnScaleCamLessnN;

        /// <summary>
        /// Localised labels chosen in Awake and read later by OffOnSoundN and OffOnConerN; Unity
        /// runs Awake before Start, so they are set before Start first uses them.
        /// </summary>
        private string onsnd, offsnd, OffConernN, OnConernN;

        [SerializeField]
        private RawImage ImageZoomCamnN;
        /// <summary>
        /// Preview textures for the camera setting: TxtConerN is shown with a zoom crop when the
        /// side camera is on, and TxtBacknN is shown uncropped for the behind camera.
        /// </summary>
        [SerializeField]
        private Texture TxtConerN, TxtBacknN;

        [SerializeField]
        private Button BtnLevelMusicInknN, BtnLevelMusicLessnN, OnSoundN, OffSoundN,
                        OnConerN, OffConerN;

        [SerializeField]
        private GameObject NPanelStateChamnpionN, NPanelChooseOnlineN, NpanelLobbynN, NPanelEndScnreenN,
                NPanelInfoMondenN, NPanelVsnN, NPanelSettingsnN, ImageCoinN, NPanelZagnruznN, QestBtnN,
                BtnTextCoinN, NPanelEnteNamen, NPanelKindOnlineN;

        /// <summary>
        /// True once the player has entered the online lobby, false for career; it is copied into
        /// StaticnN.ChooseOnlineN just before the game scene loads.
        /// </summary>
        bool OnlineN;
        //Localization
        [SerializeField]
        private Text TextCanptionNamen;
        [SerializeField]
        private InputField Namen;
        [SerializeField]
        private Text TextInfoMondenN, TextContinuenN, CanptionChooseMondenN,
            TextYesBtnN, TextNoBtnN, TextCanreerBtnN, TextOnlineBtnN, TextCoinN,
            TextClassicBtnN, TextEachGateBtnN, TextAllVsAllBtnN, TextNPenaltyBtnN,
             TextZagnruznN, TextStonrenN, TextGamenN, TextQestnN;

        [SerializeField]
        private Image ImageCanptionN2,ImageFonContnrolnN,ImageBtnN,ImagenN21,ImagenN22,ImagenN23;

        [SerializeField]
        private Sprite sn1,sn2, HittFunenN,HittButtonsnN, HittButtonsnN2;

        [SerializeField]
        private GameObject NPanelContnrolnN, ImagenN33,ImageEmnptynN1,ImageEmnptynN2;

        [SerializeField]
        private Text TextChooseContnrolnN, TextMovenN,
            TextHittnN, TextnNRotCamnN, ContnrolTextnN1, ContnrolTextnN2, ContnrolTextnN3;

        private string TxtChooseContnrolnN, TxtMovenN,
            TxtHittnN, TxtnNRotCamnN, ContnrolTxtnN1, ContnrolTxtnN2, ContnrolTxtnN3;


        private string TxtHittLnN, TxtHittMnN, TxtHittHnN, TxtLabelnN;

        [SerializeField]
        private Text TextHittLnN, TextHittMnN, TextHittHnN, TextLabelnN;
        [SerializeField]
        private Toggle ToggleNotShownN;

        //end

        [SerializeField]
        private Sprite NPersBgnN, NPersStandN, NPersMinionN,NPersNRainbownN;


        [SerializeField]
        private Text CanptionMAIN, NumGamenN, TextEnemyNamen, TextNameMyComandN, TextCastWinN;
        /// <summary>
        /// Holds one of the four constants below and is the only input BackButtonN uses to decide
        /// where Back leads.
        /// </summary>
        int NumStateSceneNown;
        /// <summary>
        /// Page ids for NumStateSceneNown. ChooseConnectnN (2) is also passed to ShowInfonN as a
        /// task number, where 2 selects the versus screen.
        /// </summary>
        const int ChooseOnlineN = 0, ChooseMondenN = 1, ChooseConnectnN=2,ChooseEndCanreerScnreenN=3;

        [SerializeField]
        private GameObject NPanelBuynN;
        [SerializeField]
        private Text CanptionNPanelBuynN, TextCreateTeamnN,TextEstamateGamenN;

        private string TxtCreateTeamnN, TxtEstamateGamenN;
        /// <summary>
        /// Placement id passed to Advertisement.IsReady and Advertisement.Show in Start.
        /// </summary>
        string nlacementn2 = "candislinen";


        /// <summary>
        /// Sets the opening page (choose online) and hides the other panels. It picks the labels by
        /// language, where 0 gives English and any other value falls to the Russian branch. It then
        /// resets the live control flags from their saved copies.
        /// </summary>
        private void Awake()
        {
            analitickn = new AnaliticknN();
            
            OnlineN = false;
            CancelActivnN(NPanelStateChamnpionN);
            CancelActivnN(NPanelEndScnreenN);
            CancelActivnN(NPanelInfoMondenN);
            CancelCoinN();
            ActivateGameObjectnN(NPanelChooseOnlineN);
            NumStateSceneNown = ChooseOnlineN;
            // Runs before ShowInfonN and the other StaticnN reads further down in Awake.
            StaticnN.GetUsenrMathNDatasn();
            // Task 0 only writes the localised button and caption texts; the -5 mode argument is
            // ignored on that path.
            ShowInfonN(0, -5);

            ActivateGameObjectnN(NPanelZagnruznN);
            // Once this tutorial flag is set the quest button stays hidden on the opening page,
            // and BackButtonN re-shows it only while the flag is false.
            if (StaticnN.TutonrIsEndN2)
            {
                CancelActivnN(QestBtnN);
            }
            if (StaticnN.LanguagenN == 0)
            {
                TextStonrenN.text = "characters";
                TextGamenN.text = "play";

                TextCanptionNamen.text = "Your age";
                TextLvlSoundN.text = "Music volume";
                TextOnSoundN.text = "Sound Effects";
                onsnd = "on";
                offsnd = "off";
                TextCamConerN.text = "Camera type";
                OffConernN = "behind";
                OnConernN = "side";
                TextScaleCamnN.text = "Camera distance";
                TxtCreateTeamnN = "create team";
                TxtEstamateGamenN = "estimate game";

            }
            else
            {

               
                TextStonrenN.text = "персонажи";
                TextGamenN.text = "играть";
                TextCanptionNamen.text = "Ваш возраст";
                TextLvlSoundN.text = "Громкость музыки";
                TextOnSoundN.text = "Звуки";
                onsnd = "вкл.";
                offsnd = "выкл.";
                TextCamConerN.text = "Тип камеры";
                OffConernN = "сзади";
                OnConernN = "сбоку";
                TextScaleCamnN.text = "Расстояние камеры";
                TxtCreateTeamnN = "создать команду";
                TxtEstamateGamenN = "оценить игру";
            }

            CancelActivnN(NPanelZagnruznN);
            CancelActivnN(NPanelEnteNamen);
            CancelActivnN(NpanelLobbynN);

            CancelActivnN(NPanelSettingsnN);
            CancelActivnN(NPanelScaleCamnN);

            // The live camera and hit-button flags are restored from their saved values on every
            // menu load. This undoes the temporary overrides that QestnN and the penalty branch of
            // ShowInfonN write to the live flags.
            StaticnN.NDefaultConerCamnN = StaticnN.NDefaultConerCamSavenN;
            StaticnN.HittButtonsnN = StaticnN.HittButtonsnNSavenN;

            TextCreateTeamnN.text = TxtCreateTeamnN;
            TextEstamateGamenN.text = TxtEstamateGamenN;
            // With the manual suppressed the controls panel is hidden; otherwise SetActiveTogglenN
            // refreshes its highlight images and labels before it can be seen.
            if (StaticnN.NotShowManualnN)
            {
                CancelActivnN(NPanelContnrolnN);
            }
            else
            {
                SetActiveTogglenN();
            }


        }



        /// <summary>
        /// Toggles the settings panel. Closing it, which means OnSettingsnN is true before the
        /// flip, also persists the settings through StaticnN.SavenN. SettingsIsChangen is set on
        /// every press, whether it opens or closes the panel.
        /// </summary>
        public void BtnSettingsnN()
        {
            if (!OnSettingsnN)
            {
                ActivateGameObjectnN(NPanelSettingsnN);

            }
            else
            {
                CancelActivnN(NPanelSettingsnN);
            }

            if (OnSettingsnN)
            {
                StaticnN.SavenN();
            }

            OnSettingsnN = !OnSettingsnN;
            StaticnN.SettingsIsChangen = true;
        }

        /// <summary>
        /// Only the sign of n counts: each press moves the music level by exactly 10. For example,
        /// a level of 70 with n = 1 becomes 80 and sets the AudioSource volume to 0.8. At level 0 a
        /// negative n, or at 100 a positive n, returns before anything changes.
        /// </summary>
        public void LevelMusicnN(float n)
        {
            
            if ((StaticnN.MusicLevelsnN == 0 && n < 0) || (StaticnN.MusicLevelsnN == 100 && n > 0))
            {
                return;
            }
            if (n > 0)
            {
                StaticnN.MusicLevelsnN += 10;
            }
            else
            {
                StaticnN.MusicLevelsnN -= 10;
            }
            // Applies the volume directly to the AudioSource found on GnpgsnN.instancen, scaling
            // the 0 to 100 level to Unity's 0 to 1 volume.
            GnpgsnN.instancen.GetComponent<AudioSource>().volume = StaticnN.MusicLevelsnN / 100f;
            TextnNPercentn.text = "" + StaticnN.MusicLevelsnN + "%";
            // Refreshes the enabled state of the plus and minus buttons, so the button at the
            // limit just reached becomes non-interactable.
            AvalableButtonN();

        }
        
        /// <summary>
        /// Adds n to the camera distance percent, refusing to go below 0 or above 100 from those
        /// exact endpoints. ZoomScalenN is derived as 3 × percent / 100, which gives a range of 0
        /// to 3.
        /// </summary>
        public void ScaleCamChangenN(int n)
        {
            if ((StaticnN.ScaleCamnN == 0 && n < 0) || (StaticnN.ScaleCamnN == 100 && n > 0))
            {
                return;
            }
            else
            {
                StaticnN.ScaleCamnN += n;
            }
            StaticnN.ZoomScalenN = 3 * StaticnN.ScaleCamnN / 100f;
            TextnNPercentScalenN.text = "" + StaticnN.ScaleCamnN + "%";
            AvalableButtonN();
            // zumH equals 1 − percent/100, and the preview shows a centred crop of the texture at
            // offset 0.25·zumH with size 1 − 0.5·zumH. For example, 50% gives a zoom of 1.5 and
            // zumH of 0.5, so the rect is (0.125, 0.125, 0.75, 0.75). 100% shows the full texture,
            // and 0% shows the central half.
            float zumH = ((3 - StaticnN.ZoomScalenN) / 3f);
            ImageZoomCamnN.uvRect = new Rect(new Vector2(0.25f * zumH, 0.25f * zumH), new Vector2(1-0.5f * zumH, 1-0.5f * zumH));
        }

        /// <summary>
        /// Stores the sound flag and shows the matching localised on/off word; the on and off
        /// buttons are then made mutually exclusive by AvalableButtonN.
        /// </summary>
        public void OffOnSoundN(bool on)
        {
            
            StaticnN.SoundOnN = on;
            if (on)
            {
                TextOffOnSoundN.text = onsnd;
            }
            else
            {
                TextOffOnSoundN.text = offsnd;
            }
            AvalableButtonN();
        }

        /// <summary>
        /// Writes only the saved camera flag, which is copied to the live flag in Awake and in
        /// ShowInfonN's versus branch. The behind camera hides the distance panel and shows its
        /// texture uncropped. The side camera shows the distance panel and applies the same crop
        /// formula as ScaleCamChangenN to its own texture.
        /// </summary>
        public void OffOnConerN(bool on)
        {
            StaticnN.NDefaultConerCamSavenN = on;
            if (!on)
            {
                TextOffOnConerN.text = OffConernN;
                CancelActivnN(NPanelScaleCamnN);
                ImageZoomCamnN.texture = TxtBacknN;
                ImageZoomCamnN.uvRect = new Rect(new Vector2(0f, 0f), new Vector2(1f, 1f));
            }
            else
            {
                TextOffOnConerN.text = OnConernN;
                ActivateGameObjectnN(NPanelScaleCamnN);
                ImageZoomCamnN.texture = TxtConerN;
                float zumH = ((3 - StaticnN.ZoomScalenN) / 3f);
                ImageZoomCamnN.uvRect = new Rect(new Vector2(0.25f * zumH, 0.25f * zumH), new Vector2(1 - 0.5f * zumH, 1 - 0.5f * zumH));
            }
            AvalableButtonN();
        }

        /// <summary>
        /// Recomputes every settings button from StaticnN, so that a button is interactable only
        /// when pressing it would change something. Each setter above calls this after it changes a
        /// value.
        /// </summary>
        void AvalableButtonN()
        {
            BtnLevelMusicInknN.interactable = StaticnN.MusicLevelsnN < 100;
            BtnLevelMusicLessnN.interactable = StaticnN.MusicLevelsnN > 0;
            BtnScaleCamInknN.interactable = StaticnN.ScaleCamnN < 100;
            BtnScaleCamLessnN.interactable = StaticnN.ScaleCamnN > 0;
            OnSoundN.interactable = !StaticnN.SoundOnN;
            OffSoundN.interactable = StaticnN.SoundOnN;
            OnConerN.interactable = !StaticnN.NDefaultConerCamSavenN;
            OffConerN.interactable = StaticnN.NDefaultConerCamSavenN;
        }

        /// <summary>
        /// Start runs OffOnSoundN and OffOnConerN with the stored values so that labels, preview
        /// and buttons match the settings before any press. It then registers with GnpgsnN and
        /// either jumps into the online flow or goes on to the ad gate and starts the music.
        /// </summary>
        void Start()
        {
            TextnNPercentn.text = "" + StaticnN.MusicLevelsnN + "%";
            // Rebuilds the percent from the stored zoom rather than from ScaleCamnN. ZoomScalenN
            // 1.5 gives 150 / 3 = 50.
            TextnNPercentScalenN.text = "" + Mathf.RoundToInt(StaticnN.ZoomScalenN * 100 / 3) + "%";
            OffOnSoundN(StaticnN.SoundOnN);
            OffOnConerN(StaticnN.NDefaultConerCamSavenN);
            GnpgsnN.instancen.SetMenuMainN(this);
            // A pending online choice or an accepted invite skips the menu straight to the online
            // lobby, and this return also skips the ad and NPlayMusicnN.
            if (StaticnN.OnlineChoosenN || StaticnN.AccenptInvitenN)
            {
                ChooseOnlinenN();
                return;
            }
            // An ad is attempted at most once per 185 seconds of real time, measured from
            // TimeFonrShownN. When the gate blocks, the method returns before NPlayMusicnN, so
            // music is started here only on the path that reaches the ad attempt.
            if (Time.realtimeSinceStartup - StaticnN.TimeFonrShownN < 185 || StaticnN.NoAndN)
            {
                return;
            }
            // The timestamp is refreshed before the attempt, so the 185-second window restarts
            // even when no ad turns out to be ready.
            StaticnN.TimeFonrShownN = Time.realtimeSinceStartup;
            // Any exception from the advertisement calls is swallowed, so a failing ad call still
            // falls through to starting the music.
            try
            {
                if (Advertisement.IsReady(nlacementn2)&&!StaticnN.TestMainN)
                {
                    Advertisement.Show(nlacementn2);
                }
            }
            catch
            {

            }
            GnpgsnN.instancen.NPlayMusicnN();

        }
        void CancelCoinN()
        {
            CancelActivnN(ImageCoinN);
            CancelActivnN(BtnTextCoinN);
        }

        /// <summary>
        /// Shows the coin icon and coin button and writes the current coin count from
        /// StaticnN.MyCoinsnN.
        /// </summary>
        void ActivCoinN()
        {
            
            ActivateGameObjectnN(ImageCoinN);
            ActivateGameObjectnN(BtnTextCoinN);
            TextCoinN.text = "" + StaticnN.MyCoinsnN;
        }

        /// <summary>
        /// Enters the online branch unless GetInetMissingnN reports true, in which case nothing
        /// changes. The name-entry panel appears only when no name has been stored and the lobby
        /// was not reached through the StaticnN.OnlineChoosenN or StaticnN.AccenptInvitenN flags;
        /// otherwise the online-kind panel opens directly.
        /// </summary>
        public void ChooseOnlinenN()
        {
            if (StaticnN.GetInetMissingnN())
            {
                return;
            }
            GnpgsnN.instancen.SetOnLinenN(true);
            CancelActivnN(QestBtnN);
            ActivCoinN();
            OnlineN = true;
            CancelActivnN(NPanelChooseOnlineN);
            ActivateGameObjectnN( NpanelLobbynN);
            if(!StaticnN.NameIsGetnN && !StaticnN.OnlineChoosenN && !StaticnN.AccenptInvitenN)
            {
                ActivateGameObjectnN(NPanelEnteNamen);
            }
            else
            {
                ActivateGameObjectnN(NPanelKindOnlineN);
            }
            // Recording the lobby page makes the next Back return to the choose-online page.
            NumStateSceneNown = ChooseConnectnN;
        }

        /// <summary>
        /// An empty input field is ignored and leaves the panel open. A non-empty value is stored,
        /// NameIsGetnN is marked and saved, so that ChooseOnlinenN skips this panel later, and the
        /// value is sent to analitickn.MyAgenN.
        /// </summary>
        public void EnteNamen()
        {
            if (Namen.text.Length > 0)
            {
                 StaticnN.Namen = Namen.text;
                CancelActivnN(NPanelEnteNamen);
                ActivateGameObjectnN(NPanelKindOnlineN);
                StaticnN.NameIsGetnN = true;
                StaticnN.SavenN();
                analitickn.MyAgenN(StaticnN.Namen);
            }
        }

        /// <summary>
        /// Enters the offline career branch. It mirrors ChooseOnlinenN without the connectivity
        /// check or the name step, and it records the mode-selection page for Back.
        /// </summary>
        public void ChooseCanreerN()
        {
            
            ActivCoinN();
            OnlineN = false;
            CancelActivnN(QestBtnN);
            GnpgsnN.instancen.SetOnLinenN(false);
            CancelActivnN(NPanelChooseOnlineN);
            ActivateGameObjectnN(NPanelStateChamnpionN);
            NumStateSceneNown = ChooseMondenN;
        }

        /// <summary>
        /// Reached from the Yes button of the mode info panel. Passing ChooseConnectnN as the task
        /// number selects the versus branch of ShowInfonN for the mode stored in StaticnN.MondenN.
        /// </summary>
        void ChooseEndScreenCanreernN()
        {
            CancelActivnN(NPanelStateChamnpionN);
            ActivateGameObjectnN(NPanelEndScnreenN);
            NumStateSceneNown = ChooseEndCanreerScnreenN;
            ShowInfonN(ChooseConnectnN, StaticnN.MondenN);
        }

        /// <summary>
        /// The four mode buttons store the mode code (1 classic, 0 any gate, −1 all vs all, 2
        /// penalty) and open the info panel for it through task 1 of ShowInfonN.
        /// </summary>
        public void BtnClassicMondenN()
        {
            StaticnN.MondenN = 1;
            ShowInfonN(ChooseMondenN, StaticnN.MondenN);
        }

        public void BtnEachGoalnN()
        {
            StaticnN.MondenN = 0;
            ShowInfonN(ChooseMondenN, StaticnN.MondenN);
        }
        public void BtnAllVsAllnN()
        {
            StaticnN.MondenN = -1;
            ShowInfonN(ChooseMondenN, StaticnN.MondenN);
        }
        public void BTNPenaltyn()
        {
            StaticnN.MondenN = 2;
            ShowInfonN(ChooseMondenN, StaticnN.MondenN);
        }

        /// <summary>
        /// Shows and localises one of three screens, chosen by tasknN. Task 0 writes the static
        /// button and caption texts. Task 1 opens the mode description. Task 2 fills the versus
        /// screen for mode n. Other task values, and languages other than 0 and 1 on the task 0 and
        /// 1 paths, leave the texts unchanged.
        /// </summary>
        void ShowInfonN(int tasknN, int n)
        {
            if(tasknN==0)
            {
                if (StaticnN.LanguagenN == 0)
                {
                    TextZagnruznN.text = "loading…";
                    CanptionChooseMondenN.text = "Choose mode";
                    TextClassicBtnN.text = "Kick in the wrong gate (classic).";
                    TextEachGateBtnN.text = "Kick in any gate.";
                    TextAllVsAllBtnN.text = "The last survivor.";
                    TextNPenaltyBtnN.text = "Penalty.";
                    TextYesBtnN.text = "Yes";
                    TextNoBtnN.text = "No";
                    TextCanreerBtnN.text = "career";
                    TextQestnN.text = "quest";
                    TextOnlineBtnN.text = "Multiplayer";
                }
                else if(StaticnN.LanguagenN ==1)
                {
                   
                    TextZagnruznN.text = "загрузка…";
                    CanptionChooseMondenN.text = "Выберите режим";
                    TextClassicBtnN.text = "Бей в чужие ворота (классика).";
                    TextEachGateBtnN.text = "Бей в любые ворота.";
                    TextAllVsAllBtnN.text = "Последний выживший.";
                    TextNPenaltyBtnN.text = "Пенальти.";
                    TextYesBtnN.text = "Да";
                    TextNoBtnN.text = "Нет";
                    TextCanreerBtnN.text = "карьера";
                    TextQestnN.text = "квест";
                    TextOnlineBtnN.text = "сетевая игра";
                }
            }
            else if(tasknN==1)
            {
                ActivateGameObjectnN(NPanelInfoMondenN);
                // The info panel counts as the end-screen page, so Back closes it together with
                // the end screen and returns to mode selection.
                NumStateSceneNown = ChooseEndCanreerScnreenN;
                if (n==1)
                {
                    if (StaticnN.LanguagenN == 1)
                    {
                        TextInfoMondenN.text = "В этом режиме в свои ворота нельзя забивать соперников. Соперник в ваших воротах - вам гол.";
                    }
                    else if (StaticnN.LanguagenN == 0)
                    {
                        TextInfoMondenN.text = "In this mode, you can not kick the enemys in your football goal. Enemy in your football goal - you lose score.";
                    }
                }
                else if (n == 0)
                {
                    if (StaticnN.LanguagenN == 1)
                    {
                        TextInfoMondenN.text = "В этом режиме можете забивать соперников в любые ворота.";
                    }
                    else if (StaticnN.LanguagenN == 0)
                    {
                        TextInfoMondenN.text = "In this mode, you can score enemys in any gate.";
                    }
                }
                else if (n == -1)
                {
                    if (StaticnN.LanguagenN == 1)
                    {
                        TextInfoMondenN.text = "В этом режиме нет команды. Все против всех. Забейти всех игроков в любые ворота.";
                    }
                    else if (StaticnN.LanguagenN == 0)
                    {
                        TextInfoMondenN.text = "In this mode, there is no command. All vs all. Kick all the players in any gate.";
                    }
                }
                else if(n==2)
                {
                    if (StaticnN.LanguagenN == 1)
                    {
                        TextInfoMondenN.text = "Забейте мяч в ворота под разным углом до окончания таймера.";
                    }
                    else if (StaticnN.LanguagenN == 0)
                    {
                        TextInfoMondenN.text = "Score a ball into the goal at a different angles until the timer ends.";
                    }
                }

                if (StaticnN.LanguagenN == 1)
                {
                    TextContinuenN.text = "Продолжить?";
                }
                else if (StaticnN.LanguagenN == 0)
                {
                    TextContinuenN.text = "Continue?";
                }

            }
            else if(tasknN==2)
            {
                ActivateGameObjectnN(NPanelVsnN);
                // Defaults used when n matches none of the four modes: game number 1 and a win
                // value of −5.
                int num = 1;
                int cast = -5;
                // Refreshes the live camera flag from the saved one before the penalty branch may
                // override it.
                StaticnN.NDefaultConerCamnN = StaticnN.NDefaultConerCamSavenN;
                if (n==1)
                {
                    num = StaticnN.NumGameAloneGoalnN;
                    // The per-mode game counter is 1-based and indexes the win arrays at num − 1,
                    // so it must be at least 1 and within the array length. For example, game 3 in
                    // classic reads CastOfWinN1[2].
                    cast = StaticnN.CastOfWinN1[num - 1];
                    if (StaticnN.LanguagenN == 0)
                    {
                        CanptionMAIN.text = "Classic mode";
                    }
                    else
                    {
                        CanptionMAIN.text = "Классический режим";
                    }
                }
                else if (n == 0)
                {
                    num = StaticnN.NumGameMultyGoalnN;
                    cast = StaticnN.CastOfWinN2[num - 1];
                    if (StaticnN.LanguagenN == 0)
                    {
                        CanptionMAIN.text = "Common gate";
                    }
                    else
                    {
                        CanptionMAIN.text = "Общие ворота";
                    }
                }
                else if(n== -1)
                {
                    num = StaticnN.NumGameAllVsAllnN;
                    cast = StaticnN.CastOfWinN3[num - 1];
                    if (StaticnN.LanguagenN == 0)
                    {
                        CanptionMAIN.text = "All vs all";
                    }
                    else
                    {
                        CanptionMAIN.text = "Все против всех";
                    }
                }
                else if (n == 2)
                {
                    num = StaticnN.NumGameNPenaltynN;
                    cast = StaticnN.CastOfWinN4[num - 1];
                    // Penalty hides the versus panel that was just activated and forces the behind
                    // camera for the match; Awake restores the live flag from the saved one on the
                    // next menu load.
                    CancelActivnN(NPanelVsnN);
                    StaticnN.NDefaultConerCamnN = false;
                    if (StaticnN.LanguagenN == 0)
                    {
                        CanptionMAIN.text = "Penalty";
                    }
                    else
                    {
                        CanptionMAIN.text = "Пенальти";
                    }
                }
                NumGamenN.text = StaticnN.MatchNamenN(num);

                // Sets the player's team name in StaticnN as well as on screen, per language; for
                // languages other than 0 and 1 the enemy name and win text keep their earlier
                // values.
                if(StaticnN.LanguagenN==0)
                {
                    TextEnemyNamen.text = StaticnN.NameEnemyComandN[num - 1];
                    StaticnN.NameMyComandN = "Bouncers";
                    TextCastWinN.text = "WIN = " + cast;
                }
                else if(StaticnN.LanguagenN == 1)
                {
                    TextEnemyNamen.text = StaticnN.NameEnemyComandN2[num - 1];
                    StaticnN.NameMyComandN = "Вышибалы";
                    TextCastWinN.text = "Победа = " + cast;
                }
                TextNameMyComandN.text = StaticnN.NameMyComandN;

                // The caption portrait repeats every four games: games 1 and 5 share one sprite, 2
                // and 6 the next, and so on. A num outside 1 to 8 leaves the previous sprite.
                if(num==1|| num == 5)
                {
                    ImageCanptionN2.sprite = NPersBgnN;
                }else if (num == 2 || num == 6)
                {
                    ImageCanptionN2.sprite = NPersStandN;
                }
                else if (num == 3 || num == 7)
                {
                    ImageCanptionN2.sprite = NPersMinionN;
                }
                else if (num == 4 || num == 8)
                {
                    ImageCanptionN2.sprite = NPersNRainbownN;
                }

            }

        }

        /// <summary>
        /// Redraws the controls panel from the live flags. It first hides all three selection marks
        /// and both filler images, and then enables exactly one mark and one filler. Side view wins
        /// over the hit-button flag, hides ImagenN33, uses the second background and squeezes the
        /// kick image to 0.25 × 2 scale.
        /// </summary>
        void SetActiveTogglenN()
        {
            CancelActivnN(ImagenN21.gameObject);
            CancelActivnN(ImagenN22.gameObject);
            CancelActivnN(ImagenN23.gameObject);
            CancelActivnN(ImageEmnptynN1);
            CancelActivnN(ImageEmnptynN2);
            if (!StaticnN.NDefaultConerCamnN&&!StaticnN.HittButtonsnN)
            {
                ActivateGameObjectnN(ImagenN33);
                ActivateGameObjectnN(ImagenN21.gameObject);
                ImageFonContnrolnN.sprite = sn1;
                ImageBtnN.sprite = HittFunenN;
                ImageBtnN.rectTransform.localScale = new Vector3(1f,1f,1f);
            }
            else if (!StaticnN.NDefaultConerCamnN && StaticnN.HittButtonsnN)
            {
                ActivateGameObjectnN(ImagenN33);
                ActivateGameObjectnN(ImagenN22.gameObject);
                ImageFonContnrolnN.sprite = sn1;
                ImageBtnN.sprite = HittButtonsnN;
                ImageBtnN.rectTransform.localScale = new Vector3(1f, 1f, 1f);
            }
            else
            {
                CancelActivnN(ImagenN33);
                ActivateGameObjectnN(ImagenN23.gameObject);
                ImageFonContnrolnN.sprite = sn2;
                ImageBtnN.sprite = HittButtonsnN2;
                ImageBtnN.rectTransform.localScale = new Vector3(0.25f, 2f, 1f);
            }
            if(StaticnN.NDefaultConerCamnN)
            {
                ActivateGameObjectnN(ImageEmnptynN2);
            }
            else
            {
                ActivateGameObjectnN(ImageEmnptynN1);
            }


            // Language 0 gives English and any other value gives Russian; the strings are then
            // copied into the Text components below.
            if (StaticnN.LanguagenN == 0)
            {
                 TxtHittLnN = "Low kick";
                 TxtHittMnN = "Medium kick";
                 TxtHittHnN= "Lofted kick";
                TxtLabelnN = "don't show this again";
                TxtChooseContnrolnN = "Choose controls";
                TxtMovenN = "Move";
                TxtHittnN= "Kick";
                TxtnNRotCamnN= "Camera rotation";
                ContnrolTxtnN1 = "swipe";
                ContnrolTxtnN2 = "buttons";
                ContnrolTxtnN3 = "sideview";
  
            }
            else
            {
                TxtChooseContnrolnN = "Выберите управление";
                TxtMovenN = "Перемещение";
                TxtLabelnN = "больше не показывать";
                TxtHittLnN = "удар низом";
                TxtHittMnN = "средний удар";
                TxtHittHnN = "навес";
                TxtHittnN = "Удар";
                TxtnNRotCamnN = "Поворот камеры";
                ContnrolTxtnN1 = "свайп";
                ContnrolTxtnN2 = "кнопки";
                ContnrolTxtnN3 = "вид сбоку";
                
            }
            TextHittLnN.text = TxtHittLnN;
            TextHittMnN.text = TxtHittMnN;
            TextHittHnN.text = TxtHittHnN;
            TextLabelnN.text = TxtLabelnN;
            TextChooseContnrolnN.text = TxtChooseContnrolnN;
            TextMovenN.text = TxtMovenN;
            TextHittnN.text = TxtHittnN;
            TextnNRotCamnN.text = TxtnNRotCamnN;
            ContnrolTextnN1.text = ContnrolTxtnN1;
            ContnrolTextnN2.text = ContnrolTxtnN2;
            ContnrolTextnN3.text = ContnrolTxtnN3;

            Debug.LogWarning("SetActiveTogglenN; ");
        }

        /// <summary>
        /// Option 1 selects swipe, 2 buttons and 3 side view; only 1 and 2 touch the hit-button
        /// flag. Both camera flags are written together, so the choice survives the reset in Awake.
        /// Any other n changes nothing, but the settings are still saved and the panel is still
        /// redrawn.
        /// </summary>
        public void ChooseContnrolnN(int n)
        {
            switch (n){
                case 1:
                    StaticnN.NDefaultConerCamnN = false;
                    StaticnN.NDefaultConerCamSavenN = false;
                    StaticnN.HittButtonsnN = false;
                    break;
                case 2:
                    StaticnN.NDefaultConerCamnN = false;
                    StaticnN.NDefaultConerCamSavenN = false;
                    StaticnN.HittButtonsnN = true;
                    break;
                case 3:
                    StaticnN.NDefaultConerCamnN = true;
                    StaticnN.NDefaultConerCamSavenN = true;
                    break;
            }
            StaticnN.SavenN();
            SetActiveTogglenN();
        }

        /// <summary>
        /// Copies the toggle state into StaticnN.NotShowManualnN and saves it whether it is on or
        /// off; analytics only hears about the toggle being switched on.
        /// </summary>
        public void NotShowThisMessagenN()
        {
            StaticnN.NotShowManualnN = ToggleNotShownN.isOn;
            if (StaticnN.NotShowManualnN)//если выбрали не показывать больше
            {
                analitickn.NotShowThisMessagenN();
            }
            StaticnN.SavenN();
        }

        public void ChooseEndScreenCanreerYesnN()
        {
            CancelActivnN(NPanelInfoMondenN);
            ChooseEndScreenCanreernN();
        }

        /// <summary>
        /// Declining only closes the info panel and returns the page state to mode selection, so
        /// the next Back leaves the career panel.
        /// </summary>
        public void ChooseEndScreenCanreerNotn()
        {
            CancelActivnN(NPanelInfoMondenN);
            NumStateSceneNown = ChooseMondenN;
        }

        //GameScnreenN
        public void GameScnreenN()
        {
            // While the manual is still enabled, this shows the controls panel and returns without
            // loading; GameScnreenInManualnN performs the same launch without this check.
            if (!StaticnN.NotShowManualnN)
            {
                
                ActivateGameObjectnN(NPanelContnrolnN);
                return;
            }

            
            GnpgsnN.instancen.NStonpMusicnN();
            // The online choice must be stored before the scene load, since this component is
            // destroyed with the menu scene.
            StaticnN.ChooseOnlineN = OnlineN;
            // The side camera reports the distance percent as well; the behind camera reports only
            // the music and sound settings.
            if (StaticnN.NDefaultConerCamSavenN)
            {
                analitickn.StanrtGameScnreenNYesConerN
                    (OnlineN, StaticnN.ScaleCamnN, StaticnN.MusicLevelsnN, StaticnN.SoundOnN);
            }
            else
            {
                analitickn.StanrtGameScnreenNNoConerN(OnlineN, StaticnN.MusicLevelsnN, StaticnN.SoundOnN);
            }
            analitickn.StanrtGameScnreenNMondenN(StaticnN.MondenN, StaticnN.NumTextunrenN, StaticnN.NumBootChoosenN);

            NewScenenN("GamescnreenN");
        }

        /// <summary>
        /// Launches the game exactly as the second half of GameScnreenN does, but with the music
        /// stopped before the analytics calls rather than after storing the online choice.
        /// </summary>
        public void GameScnreenInManualnN()
        {
            StaticnN.ChooseOnlineN = OnlineN;
            GnpgsnN.instancen.NStonpMusicnN();

            
            if (StaticnN.NDefaultConerCamSavenN)
            {
                analitickn.StanrtGameScnreenNYesConerN
                    (OnlineN, StaticnN.ScaleCamnN, StaticnN.MusicLevelsnN, StaticnN.SoundOnN);
            }
            else
            {
                analitickn.StanrtGameScnreenNNoConerN(OnlineN, StaticnN.MusicLevelsnN, StaticnN.SoundOnN);
            }
             
            analitickn.StanrtGameScnreenNMondenN(StaticnN.MondenN, StaticnN.NumTextunrenN, StaticnN.NumBootChoosenN);

            NewScenenN("GamescnreenN");
        }
        
        //end

        public void BackButtonN()
        {
            // An open settings panel takes priority: both save calls run, the panel closes, and
            // the method returns before any page change or coin update.
            if (OnSettingsnN)
            {
                StaticnN.SavenN();
                GnpgsnN.instancen.SaveGamenN();
                CancelActivnN(NPanelSettingsnN);
                OnSettingsnN = false;
                return;
            }else if(NumStateSceneNown==ChooseOnlineN)//если выбор онлайн
            {


            }else if(NumStateSceneNown == ChooseMondenN)//если выбор режима
            {
                CancelActivnN(NPanelStateChamnpionN);

                
                // Mode selection returns to the page it came from, which is the lobby for online
                // and the choose-online page for career.
                if (!OnlineN)
                {
                    ActivateGameObjectnN(NPanelChooseOnlineN);
                    NumStateSceneNown = ChooseOnlineN;
                }
                else
                {
                    ActivateGameObjectnN(NpanelLobbynN);
                    NumStateSceneNown = ChooseConnectnN;
                }

                if (!StaticnN.TutonrIsEndN2)
                {
                    ActivateGameObjectnN(QestBtnN);
                }

            }else if (NumStateSceneNown == ChooseConnectnN)//если Lobbyn
            {
                CancelActivnN(NpanelLobbynN);
                ActivateGameObjectnN(NPanelChooseOnlineN);
                NumStateSceneNown = ChooseOnlineN;
                if (!StaticnN.TutonrIsEndN2)
                {
                    ActivateGameObjectnN(QestBtnN);
                }
            }else if(NumStateSceneNown == ChooseEndCanreerScnreenN)//если end game-screen
            {

                CancelActivnN(NPanelInfoMondenN);
                CancelActivnN(NPanelEndScnreenN);
                ActivateGameObjectnN(NPanelStateChamnpionN);
                NumStateSceneNown = ChooseMondenN;

            }

            // The coin display is hidden whenever Back ends on the choose-online page, including
            // when Back was pressed there and no branch above changed anything.
            if (NumStateSceneNown == ChooseOnlineN)
            {
                CancelCoinN();
            }
        }
        /// <summary>
        /// Starts the quest offline with mode code 3 and swipe controls written to the live flags
        /// only. Resetting TimeFonrShownN makes the next menu Start skip the ad for another 185
        /// seconds.
        /// </summary>
        public void QestnN()
        {
            GnpgsnN.instancen.SetOnLinenN(false);
            StaticnN.ChooseOnlineN = false;
            StaticnN.MondenN = 3;
            StaticnN.NDefaultConerCamnN = false;
            StaticnN.HittButtonsnN = false;
            StaticnN.TimeFonrShownN = Time.realtimeSinceStartup;//для показать рекламы
            NewScenenN("GamescnreenN");
        }

        public void ChooseBallnN()
        {
            StaticnN.TimeFonrShownN = Time.realtimeSinceStartup;//для показать рекламы, потому что при выборе мяча изменилась
            //сцена, а по завершению в приложении, котоырй открылся после, появляласть реклама
            NewScenenN("ChooseBallTextunren");
        }

        ///Общие ассоциативные методы
        void CancelActivnN(GameObject gn)
        {
            // Each of these helpers changes a GameObject only when its own active state differs
            // from the target, so callers can request a state without checking it first.
            if (gn.activeSelf)
            {
                gn.SetActive(false);
            }
        }
        void ActivateGameObjectnN(GameObject gn)
        {
            if (!gn.activeSelf)
            {
                gn.SetActive(true);
            }
        }

        /// <summary>
        /// LoadScene here uses Unity's default single mode, which unloads the menu scene together
        /// with this component.
        /// </summary>
        void NewScenenN(string namescenen)
        {
            SceneManager.LoadScene(namescenen);
        }

        /// <summary>
        /// Both store entry points open the same NPanelBuynN panel with different captions; for
        /// languages other than 0 and 1 the previous caption is kept.
        /// </summary>
        public void OnpeNPanelGetCoinN()
        {

            if (StaticnN.LanguagenN == 0)
            {
                CanptionNPanelBuynN.text = "Store";
            }
            else if(StaticnN.LanguagenN == 1)
            {
                CanptionNPanelBuynN.text = "Магазин";
            }
            ActivateGameObjectnN(NPanelBuynN);
        }

        public void OnpeNPanelnDonaten()
        {
            if (StaticnN.LanguagenN == 0)
            {
                CanptionNPanelBuynN.text = "The game is still in development, help the development of the game.";
            }
            else if (StaticnN.LanguagenN == 1)
            {
                CanptionNPanelBuynN.text = "Игра еще в разработке, помогите развитию игры.";
            }
            ActivateGameObjectnN(NPanelBuynN);
            // Opening the donate variant is also reported to analitickn.CnreateTeamnN.
            analitickn.CnreateTeamnN();
        }

        /// <summary>
        /// Each of these three methods opens an external page with Application.OpenURL.
        /// </summary>
        public void EstimateGamenN()
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.android");
        }
        public void VKN()
        {
            Application.OpenURL("https://vk.com/examplegroup");
        }
        public void FBN()
        {
            Application.OpenURL("https://www.facebook.com/groups/000000000000000");
        }
        /// <summary>
        /// These two methods only forward to the analytics object; no panel state changes here.
        /// </summary>
        public void InviteFnriendN()
        {
            analitickn.InviteFnriendN();
        }

        public void NRecentlyGamenN()
        {
            analitickn.NRecentlyGamenN();
        }

        public void ExitFnromBuynN()
        {
            CancelActivnN(NPanelBuynN);
        }
    }
}
