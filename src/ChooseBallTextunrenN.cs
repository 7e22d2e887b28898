/*
 * Drives a carousel of five ball skins, indexed 0 to 4. Each frame it reads input through
 * ManageChooseBallnN and either glides the current ball back to its slot or follows a drag. When
 * manageInputn.TouchUnpN() reports true, it applies that skin's material, name and buy-button
 * state. The current index lives in StaticnN.NumTextunrenN and every step shares it, while
 * ScaleMovenN (0 to 0.5) ties one ball's growth to its neighbour's shrink. Selecting or buying a
 * skin spends StaticnN.MyCoinsnN, updates StaticnN ownership and saves through GnpgsnN, and Start
 * must run before Update because it creates effectsnN and records NPosBgnN.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace FootBallnN {
    public class ChooseBallTextunrenN : MonoBehaviour {

        /// <summary>
        /// Input helper queried every frame for the drag offset, the background rotation and touch
        /// state; Update reads its YNRotOfnNPersn and writes YNRotOfnNPersnBefonN.
        /// </summary>
        private ManageChooseBallnN manageInputn;
        private AnaliticknN analitickn;

        private Animator animatonr;

        [SerializeField]
        private Text BallNamenN;

        /// <summary>
        /// Created at the end of Start and used by every Update call, so Update depends on Start
        /// having run first.
        /// </summary>
        private EffectsnN effectsnN;
        [SerializeField]
        private GameObject NextBTNn;
        /// <summary>
        /// Rest position of the background, restored by SetScaleOfBallnN each frame.
        /// </summary>
        private Vector3 NPosBgnN;
        //   задний фон который мы вращаем
        [SerializeField]
        private GameObject NRotGameObjectn;

        [SerializeField]
        private GameObject botn1;
        [SerializeField]
        private GameObject bottn2;
        [SerializeField]
        private GameObject bootnMAINsvetn;
        [SerializeField]
        private GameObject bottnfinren;
        [SerializeField]
        private GameObject jingotovn;

        [SerializeField]
        private GameObject NPanrtOgonN1;
        [SerializeField]
        private GameObject NPanrtOgonN2;

        [SerializeField]
        private GameObject MinionN1;
        /// <summary>
        /// Set the first time input rotates the background and never cleared, so after that the
        /// automatic spin in Update stays off.
        /// </summary>
        private bool NRotateNotn;

        //Materials  
        [SerializeField]
        private Material MatBallnN;
        [SerializeField]
        private Material MatBallnNRainbown;
        [SerializeField]
        private Material MatBallStandanrtnN1;
        [SerializeField]
        private Material MatBallMinionN;
        [SerializeField]
        private Material MatLightingnN;
        //------------------------------------Shop

        [SerializeField]
        private Text BuyTextnN;
        [SerializeField]
        private Text CanptionMainN;
        [SerializeField]
        private Text CanptionNPaneln;
        [SerializeField]
        private Text CoinsCountnN;
        [SerializeField]
        private Text TextBootsBtnN;
        [SerializeField]
        private GameObject BuyBTNn;
        [SerializeField]
        private GameObject ImageCoinN;
        [SerializeField]
        private GameObject NDonaten;
        [SerializeField]
        private GameObject NPaneln;

        /// <summary>
        /// Current emission brightness; NPersEmmisionN keeps it within 0 to 255 so the byte cast
        /// into Color32 never wraps.
        /// </summary>
        private int maxEmissionN = 0;
        [SerializeField]
        private int SpeedEmissionKN = 512;
        /// <summary>
        /// Signed per-second step for maxEmissionN; it starts at 555 and after the first bounce
        /// becomes plus or minus SpeedEmissionKN.
        /// </summary>
        private int SpeedEmissionN = 555;
        private int SpeedEmissionNown;
        private bool NPersTextunreEmissionN;
        private float XNPosOfBootsnN = 0f;
        /// <summary>
        /// Ranges from 0 to 0.5. The focused ball is scaled 0.5 + ScaleMovenN and its neighbour 1 -
        /// ScaleMovenN, so at 0.5 the focused ball is at 1.0 and the neighbour at 0.5.
        /// </summary>
        private float ScaleMovenN;
        private float SpeedScalenN;
        /// <summary>
        /// Glide speed that SetScaleOfBallnN uses after a drag; its sign also picks which neighbour
        /// shrinks.
        /// </summary>
        private float SpeedBootsnN;
        /// <summary>
        /// ScaleMovenN grows at deltaTime / TimeOfScalenN, so with 0.5 here a full recovery from 0
        /// to 0.5 takes 0.25 s.
        /// </summary>
        private float TimeOfScalenN = 0.5f;

        /////               Поворот мяча__________________________________________
        [SerializeField]
        private Transform BallShoesnN;
        [SerializeField]
        private Transform BallnNRainbown;
        [SerializeField]
        private Transform BallnJinN;
        [SerializeField]
        private Transform BallnFinrenN;
        [SerializeField]
        private Transform BallnLightingnN;
        [SerializeField]
        private Transform NPosOfBallnN;

        /// <summary>
        /// Direction of the last move: negative toward a higher index, positive toward a lower one.
        /// Both the drag and NextBallnN/BackBallnN set it.
        /// </summary>
        private float SnpeedN;
        private float XNPosBeginN;
        /// <summary>
        /// Spacing between ball slots; slot n sits at x = 0.8 - n * 0.4, so index 0 is at 0.8 and
        /// index 4 at -0.8.
        /// </summary>
        private const float XNDistanceBetweenN = 0.4f;

        /// <summary>
        /// Runs before Start, so the input helper exists and the StaticnN call has run before Start
        /// reads StaticnN.NumBootChoosenN and NumTextunrenN.
        /// </summary>
        private void Awake() {
            manageInputn = new ManageChooseBallnN();

            manageInputn.ScreenFonXY();
            analitickn = new AnaliticknN();
            analitickn.TutonrIsEndN1(StaticnN.TutonrIsEndN);
            StaticnN.GetUsenrMathNDatasn();
        }

        // Use this for initialization
        void Start() {
            animatonr = GetComponent<Animator>();
            // The parameter starts at 0; Update then steps it to 1, 2 and back to 0 as each
            // animator state is reached.
            animatonr.SetInteger("NumAnimnN", 0);
            ChangeBallnN(StaticnN.NumBootChoosenN);
            SetBootsNPosBgnN(StaticnN.NumTextunrenN);

            // ScaleMovenN is set to 0.5 before CancelBallnN so that all five balls get scale 1 -
            // 0.5 = 0.5 and zero rotation as a common starting pose.
            ScaleMovenN = 0.5f;
            CancelBallnN();

            AcivateGameObjectnN(NextBTNn);
            ChangeBallTextunrenN(StaticnN.NumTextunrenN);
            SetTextButtonN(StaticnN.NumTextunrenN);
            CancelActivnN(NPaneln);
            SetTextCanptionN();
            // Must be read here, before any Update call can move the background off its rest
            // position.
            NPosBgnN = NRotGameObjectn.transform.position;
            effectsnN = new EffectsnN();
            GnpgsnN.instancen.NPlayMusicnN();
            
        }

        // Update is called once per frame
        void Update() {
            // Each state, once current, sets the parameter to the next value: HittnN to 1,
            // HittBacknN to 2 and HittnConrnerAnimnN back to 0.
            if (animatonr.GetCurrentAnimatorStateInfo(0).IsName("HittnN")) {
                animatonr.SetInteger("NumAnimnN", 1);
            } else if (animatonr.GetCurrentAnimatorStateInfo(0).IsName("HittBacknN")) {
                animatonr.SetInteger("NumAnimnN", 2);
            } else if (animatonr.GetCurrentAnimatorStateInfo(0).IsName("HittnConrnerAnimnN")) {
                animatonr.SetInteger("NumAnimnN", 0);
            }

            if (!NRotateNotn) {
                // Turns at 75 degrees per second about the object's own up axis until input takes
                // over.
                NRotGameObjectn.transform.RotateAround(NRotGameObjectn.transform.position, NRotGameObjectn.transform.up, -75f * Time.deltaTime);
                // The first drag goes on from the angle the spin has reached.
                manageInputn.YNRotOfnNPersnBefonN = NRotGameObjectn.transform.eulerAngles.y;
            }
            // Once NRotatenNPersn returns true, the automatic spin stops for good and only the y
            // angle is replaced; x and z stay as they are.
            if (manageInputn.NRotatenNPersn(-502f)) {
                NRotateNotn = true;
                NRotGameObjectn.transform.rotation = Quaternion.Euler(NRotGameObjectn.transform.eulerAngles.x, manageInputn.YNRotOfnNPersn, NRotGameObjectn.transform.eulerAngles.z);
            }

            // Without an active move the ball glides and regrows toward its slot; during a move it
            // follows the drag instead.
            if (!manageInputn.MoveThingsnN(XNDistanceBetweenN)) {
                SetScaleOfBallnN(StaticnN.NumTextunrenN);
            } else {
                SetScaleOfBallDragnN(StaticnN.NumTextunrenN);
            }

            // The material, texts and reset of the other balls change only when TouchUnpN reports
            // true, not while the ball is being dragged.
            if (manageInputn.TouchUnpN()) {
                CancelMoveThingsnN(StaticnN.NumTextunrenN);
            }
            NPersEmmisionN();
            effectsnN.MatEmmisionN(MatLightingnN);

        }

        public void NextBtnN() {
            SceneBootsnN();
        }

        /// <summary>
        /// Material by index: 0 MatBallnN, 1 MatBallStandanrtnN1, 2 MatBallMinionN plus the
        /// MinionN1 object, and 3 the rainbow material with pulsing emission. Index 4 keeps
        /// whatever material the renderer already has. MinionN1 and the emission flag are cleared
        /// first so that they stay on only for their own skin.
        /// </summary>
        private void ChangeBallTextunrenN(int n) {
            CancelActivnN(MinionN1);
            NPersTextunreEmissionN = false;
            if (n == 0) {
                GetComponentInChildren<SkinnedMeshRenderer>().material = MatBallnN;
            } else if (n == 1) {
                GetComponentInChildren<SkinnedMeshRenderer>().material = MatBallStandanrtnN1;
            } else if (n == 2) {
                GetComponentInChildren<SkinnedMeshRenderer>().material = MatBallMinionN;
                MinionN1.SetActive(true);

            } else if (n == 3) {
                GetComponentInChildren<SkinnedMeshRenderer>().material = MatBallnNRainbown;
                NPersTextunreEmissionN = true;
            }
            // text Names
            SetTextButtonN(n);
        }

        /// <summary>
        /// LanguagenN 0 gives English and 1 Russian; any other value leaves the captions unchanged.
        /// </summary>
        private void SetTextCanptionN() {
            //Если На английском
            if (StaticnN.LanguagenN == 0) {
                CanptionMainN.text = "Characters";
                CanptionNPaneln.text = "Not enough Coins";
            }
            //Если На русском
            else if (StaticnN.LanguagenN == 1) {
                CanptionMainN.text = "Персонажи";
                CanptionNPaneln.text = "Недостаточно монет";
            }


        }

        /// <summary>
        /// Refreshes the coin count and resets the controls to a default state: donate hidden, buy
        /// button shown, coin icon hidden. It then picks one of four cases. If n is already chosen,
        /// the button reads Selected in blue. If n is owned, it reads Select. If n is not owned and
        /// below 4, it shows the price from CastOfnNPersn next to the coin icon. If n is 4 and not
        /// owned, the buy button is hidden and NDonaten is shown. For example, an unowned skin 3
        /// priced at 300 shows "300".
        /// </summary>
        private void SetTextButtonN(int n) {
            CoinsCountnN.text = "" + StaticnN.MyCoinsnN;
            //0 Отменнить
            CancelActivnN(NDonaten);
            //1 Активировать 
            AcivateGameObjectnN(BuyBTNn);
            //2 Отменнить
            CancelActivnN(ImageCoinN);




            if (StaticnN.LanguagenN == 0) {
                TextBootsBtnN.text = "Boots";
            } else if (StaticnN.LanguagenN == 1) {
                TextBootsBtnN.text = "Бутсы";
            }
            //Если выбран такой то этот
            if (n == StaticnN.NumnPersChoosenN) {
                //Если На английском
                if (StaticnN.LanguagenN == 0) {
                    BuyTextnN.text = "Selected";
                }
                //Если На русском
                else if (StaticnN.LanguagenN == 1) {
                    BuyTextnN.text = "Активен";
                }
                BuyBTNn.GetComponent<Image>().color = Color.blue;
            }
            //Если НЕ выбран такой то этот
            else {
                // The chosen check comes before the ownership check, so a skin reads Selected even
                // before NPersAvalablenN marks it as owned.
                if (StaticnN.NPersAvalablenN[n]) {
                    if (StaticnN.LanguagenN == 0) {
                        BuyTextnN.text = "Select";
                    } else if (StaticnN.LanguagenN == 1) {
                        BuyTextnN.text = "Выбрать";
                    }

                } else if (n < 4) {

                    BuyTextnN.text = "" + StaticnN.CastOfnNPersn[n];
                    //2 Активировать 
                    AcivateGameObjectnN(ImageCoinN);
                } else {
                    //0 Активировать Кнопку
                    AcivateGameObjectnN(NDonaten);
                    //1 Отменнить
                    CancelActivnN(BuyBTNn);
                }
                // White marks every case that is not chosen; blue marks only the chosen one.
                BuyBTNn.GetComponent<Image>().color = Color.white;
            }



            // Sets the display name for the index in the current language.
            if (n == 0) {
                if (StaticnN.LanguagenN == 0) {
                    BallNamenN.text = "Original";
                } else if (StaticnN.LanguagenN == 1) {
                    BallNamenN.text = "Оригинал";
                }

            } else if (n == 1) {

                if (StaticnN.LanguagenN == 0) {
                    BallNamenN.text = "Standard";
                } else if (StaticnN.LanguagenN == 1) {
                    BallNamenN.text = "Стандарт";
                }

            } else if (n == 2) {
                MinionN1.SetActive(true);
                if (StaticnN.LanguagenN == 0) {
                    BallNamenN.text = "Mine";
                } else if (StaticnN.LanguagenN == 1) {
                    BallNamenN.text = "Мина";
                }
            } else if (n == 3) {

                if (StaticnN.LanguagenN == 0) {
                    BallNamenN.text = "Rainbow";
                } else if (StaticnN.LanguagenN == 1) {
                    BallNamenN.text = "Радуга";
                }


            } else if (n == 4) {
                if (StaticnN.LanguagenN == 0) {
                    BallNamenN.text = "Soon";
                } else if (StaticnN.LanguagenN == 1) {
                    BallNamenN.text = "Скоро";
                }
            }
        }

        /// <summary>
        /// Returns before touching coins or the choice when StaticnN reports no internet. After
        /// that there are three cases for the skin on display, StaticnN.NumTextunrenN. An owned
        /// skin becomes chosen and is saved. An affordable skin has its price deducted, becomes
        /// chosen, is marked owned and is saved. Otherwise the coin panel opens. For example, with
        /// 100 coins and a price of 80, the second case leaves 20.
        /// </summary>
        public void ChooseThisnNPersn() {
            if (StaticnN.GetInetMissingnN()) {
                GnpgsnN.instancen.ShowNotInetnN();
                return;
            }
            //Если на английском
            if (StaticnN.LanguagenN == 0) {
                CanptionNPaneln.text = "Not enough Coins";
            }
            //Если на русском
            else if (StaticnN.LanguagenN == 1) {
                CanptionNPaneln.text = "Недостаточно монет";
            }

            //Если текущий доступен
            if (StaticnN.NPersAvalablenN[StaticnN.NumTextunrenN]) {
                //делаем тот что выбрали выбранным
                StaticnN.NumnPersChoosenN = StaticnN.NumTextunrenN;
                // Calling SetTextButtonN with the chosen index redraws the button as Selected and
                // refreshes the coin count.
                SetTextButtonN(StaticnN.NumnPersChoosenN);
                StaticnN.SaveChoosenNPersn(StaticnN.NumnPersChoosenN, true);
                GnpgsnN.instancen.SaveGamenN();
            } else if (StaticnN.MyCoinsnN >= StaticnN.CastOfnNPersn[StaticnN.NumTextunrenN]) {
                //Забираем деньги
                StaticnN.MyCoinsnN -= StaticnN.CastOfnNPersn[StaticnN.NumTextunrenN];
                //даем возможность выбрать
                StaticnN.NumnPersChoosenN = StaticnN.NumTextunrenN;
                SetTextButtonN(StaticnN.NumnPersChoosenN);
                // даем возможность быть выбранным
                StaticnN.NPersAvalablenN[StaticnN.NumTextunrenN] = true;
                StaticnN.SaveChoosenNPersn(StaticnN.NumnPersChoosenN, true);



                GnpgsnN.instancen.SaveGamenN();

            } else {
                //Показываем магазин
                AcivateGameObjectnN(NPaneln);

            }

        }

        /// <summary>
        /// Opens the same panel as the not-enough-coins case, but titled as a store.
        /// </summary>
        public void OnpeNPanelGetCoinN() {
            //Если на английском
            if (StaticnN.LanguagenN == 0) {
                CanptionNPaneln.text = "Store";
            }
            //Если на русском
            else if (StaticnN.LanguagenN == 1) {
                CanptionNPaneln.text = "Магазин";
            }
            AcivateGameObjectnN(NPaneln);
        }

        public void ExitFnromBuynN() {
            CancelActivnN(NPaneln);
        }

        public void SceneLobbyButtonN() {
            NewScenenN("LobbynN");
        }

        /// <summary>
        /// Loads the scene named ChooseBallnN; NextBtnN goes through here as well.
        /// </summary>
        public void SceneBootsnN() {
            NewScenenN("ChooseBallnN");
        }

        private void NewScenenN(string namescenen) {
            SceneManager.LoadScene(namescenen);
        }

        //Cancell con Rotation
        private void CancelBallnN() {
            GamObnNRotCancelnN(BallShoesnN);
            GamObnNRotCancelnN(BallnNRainbown);
            GamObnNRotCancelnN(BallnJinN);
            GamObnNRotCancelnN(BallnFinrenN);
            GamObnNRotCancelnN(BallnLightingnN);

        }

        /// <summary>
        /// Produces a triangle wave. Each frame it adds (int)(deltaTime * SpeedEmissionN) and
        /// reverses direction with clamping at 0 and 255. At 60 fps and 512 per second the step is
        /// (int)(0.0167 * 512) = 8, so one sweep takes about 32 frames. The value drives the
        /// rainbow skin's emission only while NPersTextunreEmissionN is set, and drives
        /// BallnFinrenN's emission every frame.
        /// </summary>
        private void NPersEmmisionN() {
            SpeedEmissionNown = (int)(Time.deltaTime * SpeedEmissionN);
            maxEmissionN += SpeedEmissionNown;
            if (maxEmissionN < 0) {
                SpeedEmissionN = SpeedEmissionKN;
                maxEmissionN = 0;
            } else if (maxEmissionN > 255) {
                SpeedEmissionN = -SpeedEmissionKN;
                maxEmissionN = 255;
            }

            if (NPersTextunreEmissionN) {
                GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_EmissionColor", new Color32((byte)maxEmissionN, (byte)maxEmissionN, (byte)maxEmissionN, 255));
            }
            BallnFinrenN.GetComponentInChildren<MeshRenderer>().material.SetColor("_EmissionColor", new Color32((byte)maxEmissionN, (byte)maxEmissionN, (byte)maxEmissionN, 255));
        }

        /// <summary>
        /// Hides every boot object, then shows the ones for n: 0 jingotovn, 1 bottn2, 2 botn1, 3
        /// bottnfinren with both NPanrtOgon objects, and 4 bootnMAINsvetn. Any other n leaves them
        /// all hidden.
        /// </summary>
        private void ChangeBallnN(int n) {

            CancelActivnN(botn1);
            CancelActivnN(bottn2);
            CancelActivnN(botn1);
            CancelActivnN(bottnfinren);
            CancelActivnN(NPanrtOgonN1);
            CancelActivnN(NPanrtOgonN2);
            CancelActivnN(bootnMAINsvetn);
            CancelActivnN(jingotovn);
            if (n == 2) {
                botn1.SetActive(true);
            } else if (n == 1) {
                bottn2.SetActive(true);
            } else if (n == 3) {
                bottnfinren.SetActive(true);
                NPanrtOgonN1.SetActive(true);
                NPanrtOgonN2.SetActive(true);
            } else if (n == 4) {
                bootnMAINsvetn.SetActive(true);
            } else if (n == 0) {
                jingotovn.SetActive(true);
            }
        }
        /// <summary>
        /// Places NPosOfBallnN at its slot; the values equal 0.8 - n * 0.4 for n from 0 to 4, and
        /// any other n keeps the previous x.
        /// </summary>
        private void SetBootsNPosBgnN(int n) {
            if (n == 0) {
                XNPosOfBootsnN = 0.8f;
            } else if (n == 1) {
                XNPosOfBootsnN = 0.4f;
            } else if (n == 2) {
                XNPosOfBootsnN = 0f;
            } else if (n == 3) {
                XNPosOfBootsnN = -0.4f;
            } else if (n == 4) {
                XNPosOfBootsnN = -0.8f;
            }
            NPosOfBallnN.position = new Vector3(XNPosOfBootsnN, 0.05f, 0f);
        }

        /// <summary>
        /// Glide step, run every frame while there is no active move. ScaleMovenN grows by
        /// deltaTime / 0.5. Once it reaches 0.5 the position snaps exactly to slot 0.8 - n * 0.4;
        /// until then it moves at SpeedBootsnN. ScaleMovenN covers 0.5 in 0.25 s and SpeedBootsnN
        /// is 1.6 units per second, so the glide covers one slot width (0.4) in the same time, and
        /// position and scale arrive together. From a halfway point (ScaleMovenN 0.25, 0.2 away),
        /// both finish after 0.125 s.
        /// </summary>
        private void SetScaleOfBallnN(int n) {
            NRotGameObjectn.transform.position = NPosBgnN;
            SpeedScalenN = Time.deltaTime / TimeOfScalenN;
            ScaleMovenN += SpeedScalenN;

            if (ScaleMovenN >= 0.5f) {
                ScaleMovenN = 0.5f;
                XNPosOfBootsnN = 0.8f - n * XNDistanceBetweenN;
            } else {
                XNPosOfBootsnN += SpeedBootsnN * Time.deltaTime;
            }
            NPosOfBallnN.position = new Vector3(XNPosOfBootsnN, 0.05f, 0f);
            // The focused ball spins and grows. The neighbour on the side it came from shrinks by
            // the same amount: the lower index when SpeedBootsnN is negative, the higher one
            // otherwise. Indices 0 and 4 have only one neighbour.
            if (n == 0) {
                GamObnNRotn(BallnJinN, n);
                GamObnNRotCancelnN(BallnNRainbown);

            } else if (n == 1) {
                GamObnNRotn(BallnNRainbown, n);
                if (SpeedBootsnN < 0) {
                    GamObnNRotCancelnN(BallnJinN);
                } else {
                    GamObnNRotCancelnN(BallShoesnN);
                }
            } else if (n == 2) {
                GamObnNRotn(BallShoesnN, n);
                if (SpeedBootsnN < 0) {
                    GamObnNRotCancelnN(BallnNRainbown);
                } else {
                    GamObnNRotCancelnN(BallnFinrenN);
                }
            } else if (n == 3) {
                GamObnNRotn(BallnFinrenN, n);
                if (SpeedBootsnN < 0) {
                    GamObnNRotCancelnN(BallShoesnN);
                } else {
                    GamObnNRotCancelnN(BallnLightingnN);
                }
            } else if (n == 4) {
                GamObnNRotn(BallnLightingnN, n);
                GamObnNRotCancelnN(BallnFinrenN);
                // For the last skin the background is moved far off-screen; this method's first line puts it back
                // the next frame for other skins.
                NRotGameObjectn.transform.position = new Vector3(0, 52, 0);
            }
        }

        /// <summary>
        /// Clamps the index to 4. SnpeedN = -1 records a move toward a higher index, which later
        /// gives a negative SpeedBootsnN.
        /// </summary>
        private void NextBallnN() {
            StaticnN.NumTextunrenN++;
            if (StaticnN.NumTextunrenN > 4) {
                StaticnN.NumTextunrenN = 4;
            }
            SnpeedN = -1f;
        }

        /// <summary>
        /// Mirror of NextBallnN: it lowers the index with a clamp at 0 and records SnpeedN = 1.
        /// </summary>
        private void BackBallnN() {
            StaticnN.NumTextunrenN--;
            if (StaticnN.NumTextunrenN < 0) {
                StaticnN.NumTextunrenN = 0;
            }
            SnpeedN = 1f;
        }

        /// <summary>
        /// Follows a drag. The position is the slot plus the offset from manageInputn, and SnpeedN
        /// is the negated offset. ScaleMovenN falls linearly from 0.5 at no offset to 0 at one slot
        /// width. For example, an offset of -0.1 gives 0.5 - 0.125 = 0.375, so the focused ball
        /// scales to 0.875 and the neighbour to 0.625.
        /// </summary>
        private void SetScaleOfBallDragnN(int n) {
            XNPosBeginN = 0.8f - n * XNDistanceBetweenN;
            XNPosOfBootsnN = XNPosBeginN + manageInputn.XNPosOfBootsnN;


            SnpeedN = XNPosBeginN - XNPosOfBootsnN;
            // Если конец и ты хочешь идти дальше, то стой
            if ((n == 0 && SnpeedN < 0) || (n == 4 && SnpeedN > 0)) {
                // A positive offset at index 0, or a negative one at index 4, is dropped here, so
                // the switch checks below cannot move past either end. SnpeedN keeps its sign for
                // the glide speed.
                XNPosOfBootsnN = XNPosBeginN;
            }

            ScaleMovenN = 0.5f * Mathf.Abs(XNPosOfBootsnN - XNPosBeginN) / XNDistanceBetweenN;
            if (ScaleMovenN > 0.5f) {
                ScaleMovenN = 0.5f;
            }

            ScaleMovenN = 0.5f - ScaleMovenN;
            NPosOfBallnN.position = new Vector3(XNPosOfBootsnN, 0.05f, 0);

            // Past half a slot width (0.2) the focus switches. For example, at n = 1 an offset of
            // -0.25 makes the index 2, whose slot is 0.0, and the ball is placed at 0.2, halfway
            // between the two slots. manageInputn is told the direction, with true for the higher
            // index. The local n is raised too, so the spin and scale below use the new ball this
            // same frame.
            if (XNPosOfBootsnN - XNPosBeginN < -0.2f) {
                NextBallnN();
                manageInputn.XinUnitStaticnNewn(true);
                n++;
                XNPosBeginN = 0.8f - n * XNDistanceBetweenN + 0.2f;
                XNPosOfBootsnN = XNPosBeginN;
            } else if (XNPosOfBootsnN - XNPosBeginN > 0.2f) {
                // Mirror for a positive offset: the index goes down and the ball starts at the new
                // slot minus 0.2.
                BackBallnN();
                manageInputn.XinUnitStaticnNewn(false);
                n--;
                XNPosBeginN = 0.8f - n * XNDistanceBetweenN - 0.2f;
                XNPosOfBootsnN = XNPosBeginN;
            }
            // Let go here, it glides to its slot while its scale grows back (two slot widths per
            // TimeOfScalenN), and the neighbour on SnpeedN's side shrinks back.
            SpeedBootsnN = Mathf.Sign(SnpeedN) * 2 * XNDistanceBetweenN / TimeOfScalenN;

            // Uses the same grow-and-shrink pairing as SetScaleOfBallnN, but keyed on SnpeedN.
            // While dragging toward a higher index (SnpeedN positive), the next ball grows as the
            // focused one shrinks.
            if (n == 0) {
                GamObnNRotn(BallnJinN, n);
                GamObnNRotCancelnN(BallnNRainbown);

            } else if (n == 1) {
                GamObnNRotn(BallnNRainbown, n);
                if (SnpeedN < 0) {
                    GamObnNRotCancelnN(BallnJinN);
                } else {
                    GamObnNRotCancelnN(BallShoesnN);
                }
            } else if (n == 2) {
                GamObnNRotn(BallShoesnN, n);
                if (SnpeedN < 0) {
                    GamObnNRotCancelnN(BallnNRainbown);
                } else {
                    GamObnNRotCancelnN(BallnFinrenN);
                }
            } else if (n == 3) {
                GamObnNRotn(BallnFinrenN, n);
                if (SnpeedN < 0) {
                    GamObnNRotCancelnN(BallShoesnN);
                } else {
                    GamObnNRotCancelnN(BallnLightingnN);
                }
            } else if (n == 4) {
                GamObnNRotn(BallnLightingnN, n);
                GamObnNRotCancelnN(BallnFinrenN);
                NRotGameObjectn.transform.position = new Vector3(0, 52, 0);
            }


        }

        /// <summary>
        /// Applies the material, texts and button state for n, and resets the four other balls to
        /// scale 0.5 with zero rotation; ball n itself is left to the glide in SetScaleOfBallnN.
        /// Ball by index: 0 BallnJinN, 1 BallnNRainbown, 2 BallShoesnN, 3 BallnFinrenN, 4
        /// BallnLightingnN.
        /// </summary>
        private void CancelMoveThingsnN(int n) {
            ChangeBallTextunrenN(n);
            if (n == 0) {
                GamObnCancelnN(BallnLightingnN);
                GamObnCancelnN(BallnNRainbown);
                GamObnCancelnN(BallShoesnN);
                GamObnCancelnN(BallnFinrenN);
            } else if (n == 1) {
                GamObnCancelnN(BallnLightingnN);
                GamObnCancelnN(BallnJinN);
                GamObnCancelnN(BallShoesnN);
                GamObnCancelnN(BallnFinrenN);
            } else if (n == 2) {
                GamObnCancelnN(BallnLightingnN);
                GamObnCancelnN(BallnNRainbown);
                GamObnCancelnN(BallnJinN);
                GamObnCancelnN(BallnFinrenN);
            } else if (n == 3) {
                GamObnCancelnN(BallnLightingnN);
                GamObnCancelnN(BallnNRainbown);
                GamObnCancelnN(BallShoesnN);
                GamObnCancelnN(BallnJinN);
            } else if (n == 4) {
                GamObnCancelnN(BallnJinN);
                GamObnCancelnN(BallnNRainbown);
                GamObnCancelnN(BallShoesnN);
                GamObnCancelnN(BallnFinrenN);
            }

        }

        /// <summary>
        /// Sets a fixed rest pose, unlike GamObnNRotCancelnN, whose scale follows ScaleMovenN.
        /// </summary>
        private void GamObnCancelnN(Transform tn) {
            tn.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            tn.rotation = Quaternion.Euler(0, 0, 0);
        }

        private void CancelActivnN(GameObject gn) {
            if (gn.activeSelf) {
                gn.SetActive(false);
            }
        }

        private void AcivateGameObjectnN(GameObject gn) {
            if (!gn.activeSelf) {
                gn.SetActive(true);
            }
        }

        /// <summary>
        /// Turns the ball 95 degrees per second about its up axis. RotateAround can shift position
        /// as well as turn, so localPosition is set back afterwards, leaving the ball turning in
        /// place at local x = -0.53 + n * 0.4.
        /// </summary>
        private void GamObnNRotn(Transform tn, int n) {
            tn.localScale = new Vector3(0.5f + ScaleMovenN, 0.5f + ScaleMovenN, 0.5f + ScaleMovenN);
            tn.RotateAround(new Vector3(-0.53f + n * XNDistanceBetweenN, 0.22f, -0.35f), tn.up, 95f * Time.deltaTime);
            tn.localPosition = new Vector3(-0.53f + n * XNDistanceBetweenN, 0.22f, -0.35f);
        }

        //Cansell con Rotation
        private void GamObnNRotCancelnN(Transform tn) {
            // Scale goes from 1 at ScaleMovenN 0 down to 0.5 at ScaleMovenN 0.5, the reverse of
            // the focused ball's 0.5 + ScaleMovenN.
            tn.localScale = new Vector3(1 - ScaleMovenN, 1 - ScaleMovenN, 1 - ScaleMovenN);
            tn.rotation = Quaternion.Euler(0, 0, 0);
        }




    }
}
