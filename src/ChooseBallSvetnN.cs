/*
 * Drives a boot selection screen: a row of five boot models slides along x under touch drags, the
 * selected boot grows and spins, and a buy/select button spends StaticnN coins and saves the
 * choice. Awake builds the ManageChooseBallnN input helper. Each Update asks that helper whether a
 * drag is in progress, then either follows the drag (SetScaleOfBootDragnN, which may step
 * StaticnN.NumBootnN by one) or glides the row back to the slot of the current index
 * (SetScaleOfBootnN). On touch-up, CancelMoveThingsnN resets the other boots and ChangeBallnN
 * refreshes icons and texts. ScaleMovenN, SpeedBootsnN and SnpeedN are shared by the drag and
 * settle steps, so a glide continues from whatever the last drag frame left. The same Update also
 * cycles an Animator parameter, spins a separate object until the first rotate drag, and pulses
 * material emission.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace FootBallnN
{
    /// <summary>
    /// Expects an Animator on the same GameObject and a SkinnedMeshRenderer on it or a child; Start
    /// and several methods fetch them with GetComponent calls.
    /// </summary>
    public class ChooseBallSvetnN : MonoBehaviour
    {
        /// <summary>
        /// Created in Awake and queried every Update; the row follows the drag offset it reports
        /// (XNPosOfBootsnN), and NRotGameObjectn follows its y angle once a rotate drag starts.
        /// </summary>
        private ManageChooseBallnN manageInputn;
        private Animator animatonr;//для анимации мяч
        [SerializeField]
        private Text BallNamenN;//имя мяча
        [SerializeField]
        private int SpeedEmissionKN = 875; //скорость именно постоянной, изменяющикся
        /// <summary>
        /// Signed rate actually used each frame; it starts at 555, so the first rise is slower than
        /// later passes, and from then on it is overwritten with plus or minus SpeedEmissionKN.
        /// </summary>
        private int SpeedEmissionN = 555; //скорости в единицу
        private EffectsnN effectsnN;
        [SerializeField]
        private GameObject NextBTNn; //кнопка следующий
        [SerializeField]
        private GameObject NRotGameObjectn; //обект мяча с иконками

        /// <summary>
        /// ///////////////////инонки мяча/////////////////////////
        /// </summary>
        [SerializeField]
        private GameObject botn1; //igleN
        [SerializeField]
        private GameObject bottn2; //jinN
        [SerializeField]
        private GameObject bootnMAINsvetn;
        [SerializeField]
        private GameObject bottnfinren; //finrnN
        [SerializeField]
        private GameObject jingotovn; //jinn
        ///////////////окончения кнопки МЯЧЕЙ//////////
        ///////////////// ОГОНЬ НАПИСАН Триколор. 
        [SerializeField]
        private GameObject NPanrtOgonN1; //Триколор огонь от
        [SerializeField]
        private GameObject NPanrtOgonN2; // к огонь TRicolor. 

        [SerializeField]
        private GameObject MinionN1; //призрак для мяча призрака
        /// <summary>
        /// Starts false, so NRotGameObjectn spins on its own; Update sets it true the first time
        /// NRotatenNPersn reports a drag, and nothing in this class clears it, so the auto-spin
        /// stays off for the rest of the scene.
        /// </summary>
        private bool NRotateNotn; //если ложь, то включам вращение
        /// <summary>
        /// Current grey level of the emission colour, kept within 0..255 by NPersEmmisionN so the
        /// byte casts hold the real value.
        /// </summary>
        private int maxEmissionN; //нтурал 255 //изменение интенсивности
        /// <summary>
        /// This frame's integer step; the cast truncates toward zero, e.g. 555 * 0.0167 s = 9.25
        /// gives 9.
        /// </summary>
        private int SpeedEmissionNown;
        /// <summary>
        /// Rest x of the row for the index being dragged, 0.8 - n * 0.4; moved by half a slot when
        /// the drag passes over to a neighbour.
        /// </summary>
        private float XNPosBeginN;

        /// ///////////////////////////////////////////материалы мяча////////////////////////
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


        ////////////эффект для мяча///////
        private bool NPersTextunreEmissionN;
        //////////////UI text//////////////////////
        [SerializeField]
        private Text BuyTextnN;
        [SerializeField]
        private Text CanptionMainN;
        [SerializeField]
        private Text CanptionNPaneln;
        [SerializeField]
        private Text CoinsCountnN;
        [SerializeField]
        private Text TextCanracteBtnN;
        /////////////Button////////////////////
        [SerializeField]
        private GameObject BuyBTNn;
        [SerializeField]
        private GameObject ImageCoinN; //Изображени монетки
        [SerializeField]
        private GameObject NPaneln;

        /////////////////////
        private float XNPosOfBootsnN;
        [SerializeField]
        private Transform BootsGymShoesnN;
        [SerializeField]
        private Transform BootsNRainbown;
        [SerializeField]
        private Transform BootsJinN;
        [SerializeField]
        private Transform BootsFinrenN;
        [SerializeField]
        private Transform BootsLightingnN;
        /// <summary>
        /// Only this transform's position is written; the five boot transforms above get scale and
        /// rotation only.
        /// </summary>
        [SerializeField]
        private Transform NPosOfBootsnN;
        /// <summary>
        /// Ranges 0 to 0.5: the selected boot is scaled 0.5 + ScaleMovenN and a neighbour 1 -
        /// ScaleMovenN, so 0.5 means the selected boot at full 1.0 and the neighbour at 0.5.
        /// </summary>
        private float ScaleMovenN; //интенсивность изменения размера бутсы
        /// <summary>
        /// Per-frame growth of ScaleMovenN while settling, Time.deltaTime / TimeOfScalenN, i.e. 2
        /// per second with the default 0.5.
        /// </summary>
        private float SpeedScalenN;
        /// <summary>
        /// Equals plus or minus 2 * 0.4 / 0.5 = 1.6 units per second. The drag maps 0.4 units to
        /// 0.5 of scale, and scale grows at 2 per second, so position and scale reach their rest
        /// values in the same frame: released 0.1 off, both take 0.0625 s.
        /// </summary>
        private float SpeedBootsnN;
        /// <summary>
        /// Holds rest x minus current x from the drag, or -1/+1 from NextBootnN/BackBootnN;
        /// negative means the row sits right of its slot, and then the lower-index neighbour is the
        /// one scaled.
        /// </summary>
        private float SnpeedN;

        /// <summary>
        /// Slot spacing; with it, index n rests at x = 0.8 - 0.4n, so 0..4 map to 0.8, 0.4, 0,
        /// -0.4, -0.8, the same values SetBootsNPosBgnN hard-codes.
        /// </summary>
        private float XNDistanceBetweenN = 0.4f; //расстояние между бутсами
        /// <summary>
        /// Both the settle scale rate and the glide speed divide by this, so halving it doubles
        /// both.
        /// </summary>
        private float TimeOfScalenN = 0.5f; //время за которе бутса увеличится до своего макс размера - 0.5
        /// <summary>
        /// Runs before Start, so the input helper exists and the StaticnN call has run by the time
        /// Start reads StaticnN values.
        /// </summary>
        void Awake()
        {
            manageInputn = new ManageChooseBallnN();
            manageInputn.ScreenFonXY();
            StaticnN.GetUsenrMathNDatasn();
        }
        // Start is called before the first frame update
        void Start()
        {
            animatonr = GetComponent<Animator>();
            // Starts the animator cycle from 0; Update then moves the parameter on as states
            // change.
            animatonr.SetInteger("NumAnimnN", 0);
            ChangeBallnN(StaticnN.NumBootnN); //неважная
            SetBootsNPosBgnN(StaticnN.NumBootnN);
            // Must be 0.5 before CancelBootnN, which scales each boot to 1 - ScaleMovenN; with the
            // field's default of 0, every boot would start at 1.0 instead of 0.5.
            ScaleMovenN = 0.5f;
            CancelBootnN();
            SetTextCanptionN();
            // This also calls SetTextButtonN with NumnPersChoosenN, so the later
            // SetTextButtonN(NumBootnN) calls are what leave the button and name matching the boot
            // index.
            ChangeBallTextunrenN(StaticnN.NumnPersChoosenN); //используем эту для суголовок
            SetTextButtonN(StaticnN.NumBootnN);
            // Hides the shared coins/store panel at scene start.
            CancelActivnN(NPaneln);
            SetTextButtonN(StaticnN.NumBootnN);
            // Created here, before the first Update, which uses it every frame.
            effectsnN = new EffectsnN();

            GnpgsnN.instancen.NPlayMusicnN(); //играет музыка функция


        }
        // Update is called once per frame
        void Update()
        {


            // Reads the current state of layer 0 and writes the next value per state: HittnN gives
            // 1, HittBacknN gives 2, HittnConrnerAnimnN gives 0; any other state leaves the
            // parameter as it is.
            if (animatonr.GetCurrentAnimatorStateInfo(0).IsName("HittnN"))
            {
                animatonr.SetInteger("NumAnimnN", 1);
            }
            else if (animatonr.GetCurrentAnimatorStateInfo(0).IsName("HittBacknN"))
            {
                animatonr.SetInteger("NumAnimnN", 2);
            }
            else if (animatonr.GetCurrentAnimatorStateInfo(0).IsName("HittnConrnerAnimnN"))
            {
                animatonr.SetInteger("NumAnimnN", 0);
            }
            //вращение объектов
            if (!NRotateNotn)
            {

                // Turns -75 degrees per second about the object's own up axis, pivoting at its own
                // position, so it turns in place.
                NRotGameObjectn.transform.RotateAround(NRotGameObjectn.transform.position, NRotGameObjectn.transform.up, -75 * Time.deltaTime);
                // The first drag goes on from the angle the spin has reached.
                manageInputn.YNRotOfnNPersnBefonN = NRotGameObjectn.transform.eulerAngles.y;
            }
            // Once this returns true, NRotateNotn stops the auto-spin above and the object takes
            // the helper's y angle every such frame.
            if (manageInputn.NRotatenNPersn(-502))
            {
                NRotateNotn = true;
                // The drag's angle is the y angle; the other Euler angles are kept.
                NRotGameObjectn.transform.rotation = Quaternion.Euler(NRotGameObjectn.transform.eulerAngles.x,
                    manageInputn.YNRotOfnNPersn, NRotGameObjectn.transform.eulerAngles.z);
            }
            //движение объектов
            if (!manageInputn.MoveThingsnN(XNDistanceBetweenN))//если отпустили, то только тогда проаерю 
            {
                // No drag this frame: ScaleMovenN keeps growing and the row glides toward the slot
                // of NumBootnN.
                SetScaleOfBootnN(StaticnN.NumBootnN);
            }
            else
            {
                // Dragging: the row follows the offset, and NumBootnN may change by one; later
                // settle frames use the new value.
                SetScaleOfBootDragnN(StaticnN.NumBootnN);
            }
            // Runs after this frame's drag or settle step, so on release the non-selected boots
            // are reset to 0.5 right after the last position update, and icons and texts switch to
            // the final index.
            if (manageInputn.TouchUnpN())
            {
                CancelMoveThingsnN(StaticnN.NumBootnN);
            }
            //lighting mesh
            if (NPersTextunreEmissionN)
            {
                // Only while material index 3 is on, since ChangeBallTextunrenN sets the flag just
                // for that case.
                NPersEmmisionN();
            }
            // Called every frame on MatLightingnN, whatever boot or material is shown.
            effectsnN.MatEmmisionN(MatLightingnN);
        }
       
        /// <summary>
        /// Эффект бола призрака 
        /// </summary>
        void NPersEmmisionN()
        {
            // Step for this frame; e.g. at 60 fps, 875 * 0.0167 = 14.6 truncates to 14, so a full
            // 0 to 255 ramp takes about 19 frames.
            SpeedEmissionNown = (int)(Time.deltaTime * SpeedEmissionN);
            maxEmissionN += SpeedEmissionNown;
            // Past a bound the value is clamped and the rate's sign is flipped, so the grey level
            // ping-pongs between 0 and 255.
            if (maxEmissionN < 0)
            {
                SpeedEmissionN = SpeedEmissionKN;
                maxEmissionN = 0;
            }
            else if (maxEmissionN > 255)
            {
                SpeedEmissionN = -SpeedEmissionKN;
                maxEmissionN = 255;
            }
            // Equal RGB gives a grey emission at full alpha, set on the first SkinnedMeshRenderer
            // found on this object or its children.
            GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_EmissionColor",
                new Color32((byte)maxEmissionN, (byte)maxEmissionN, (byte)maxEmissionN, 255));
        }

        //////////////////шаблоны кнопок//////////////////////
        public void NextBtnN()
        {
            // Same as SceneLobbyButtonN: loads the LobbynN scene.
            SceneLobbyButtonN(); //в лобби 
        }
        public void BackBtnN()
        {

        }
        /// <summary>
        /// сброс бутс
        /// </summary>
        void CancelBootnN()
        {
            // With ScaleMovenN at 0.5, as Start sets it, this puts all five boots at scale 0.5
            // facing y = 180.
            GamObnNRotCancelnN(BootsGymShoesnN);
            GamObnNRotCancelnN(BootsNRainbown);
            GamObnNRotCancelnN(BootsJinN);
            GamObnNRotCancelnN(BootsFinrenN);
            GamObnNRotCancelnN(BootsLightingnN);
        }
        /// <summary>
        /// замена текста
        /// ОБЩАЯ ФУНКЦИЯ
        /// </summary>
        /// <param name="n"></param>
        private void ChangeBallTextunrenN(int n)
        {
            //ниже изменение мяча ии и его цвета
            CancelActivnN(MinionN1);
            // Reset first, so only the branches below turn the extra object or the emission pulse
            // back on; an n outside 0..3 leaves the material unchanged and both extras off.
            NPersTextunreEmissionN = false;
            if (n == 0)
            {
                GetComponentInChildren<SkinnedMeshRenderer>().material = MatBallnN;

            }
            else if (n == 1)
            {
                GetComponentInChildren<SkinnedMeshRenderer>().material = MatBallStandanrtnN1;
            }
            else if (n == 2)
            {
                GetComponentInChildren<SkinnedMeshRenderer>().material = MatBallMinionN;
                // The extra object is shown only with material 2.
                MinionN1.SetActive(true);
            }
            else if (n == 3)
            {
                GetComponentInChildren<SkinnedMeshRenderer>().material = MatBallnNRainbown;
                // Turns on the emission pulse in Update.
                NPersTextunreEmissionN = true;
            }
            // n is read here as a boot index too, so the button and name show the boot with that
            // number.
            SetTextButtonN(n);
            Debug.LogWarning("NumnPersChoosenN; " + StaticnN.NumnPersChoosenN + "NPersTextunreEmissionN; " + NPersTextunreEmissionN);
        }
        ///////////////////
        void SetTextCanptionN()
        {
            // Only languages 0 and 1 are handled; any other value leaves the texts as set in the
            // scene.
            if (StaticnN.LanguagenN == 0)//Инглиш
            {
                CanptionMainN.text = "Boots";
                CanptionNPaneln.text = "Not enough Coins";

            }
            else if (StaticnN.LanguagenN == 1)//русский
            {
                CanptionMainN.text = "Бутсы";
                CanptionNPaneln.text = "Недостаточно монет";
            }
        }
        /// <summary>
        /// изменить текст кнопки
        /// </summary>
        /// <param name="n">циф. обознач. номер мяча/бутсы</param>
        void SetTextButtonN(int n)
        {
            // The coin count is refreshed on every call, so after a purchase it shows the balance
            // already reduced.
            CoinsCountnN.text = "" + StaticnN.MyCoinsnN;
            // Hidden first and shown again only when a price is written below.
            CancelActivnN(ImageCoinN);
            if (StaticnN.LanguagenN == 0)
            {
                TextCanracteBtnN.text = "Characters";
            }
            else if (StaticnN.LanguagenN == 1)
            {
                TextCanracteBtnN.text = "Персонажи";
            }
            // The equipped boot always shows Selected on blue, without reading BootAvalablenN.
            if (n == StaticnN.NumBootChoosenN)//если номер бутсы активен
            {
                if (StaticnN.LanguagenN == 0)
                {
                    BuyTextnN.text = "Selected"; //Выбран
                }
                else if (StaticnN.LanguagenN == 1)
                {
                    BuyTextnN.text = "Активен"; //Выбран
                }
                BuyBTNn.GetComponent<Image>().color = Color.blue;
            }
            else //если номер другой не выбранной бутсы
            {
                // n indexes BootAvalablenN and CastOfBootnN, so it has to be inside both arrays'
                // range.
                if (StaticnN.BootAvalablenN[n])
                {
                    if (StaticnN.LanguagenN == 0)
                    {
                        BuyTextnN.text = "Select";//выбрать,
                    }
                    else if (StaticnN.LanguagenN == 1)
                    {
                        BuyTextnN.text = "Выбрать";
                    }

                }
                else
                {
                    // Locked boot: the label becomes its price and the coin icon appears.
                    BuyTextnN.text = "" + StaticnN.CastOfBootnN[n];  //купить за эти монетки
                    AcivateGameObjectnN(ImageCoinN);
                }
                BuyBTNn.GetComponent<Image>().color = Color.white;
            }
            // Names exist only for 0..4; any other n keeps the previous name.
            if (n == 0)
            {
                if (StaticnN.LanguagenN == 0)
                {
                    BallNamenN.text = "Genien"; //0
                }
                else if (StaticnN.LanguagenN == 1)
                {
                    BallNamenN.text = "Джиннки";
                }
            }
            else if (n == 1)
            {
                if (StaticnN.LanguagenN == 0)
                {
                    BallNamenN.text = "RaBows";
                }
                else if (StaticnN.LanguagenN == 1)
                {
                    BallNamenN.text = "Радужники";
                }
            }
            else if (n == 2)
            {
                if (StaticnN.LanguagenN == 0)
                {
                    BallNamenN.text = "Sneakers";
                }
                else if (StaticnN.LanguagenN == 1)
                {
                    BallNamenN.text = "Кеды";
                }
            }
            else if (n == 3)
            {
                if (StaticnN.LanguagenN == 0)
                {
                    BallNamenN.text = "Fire";
                }
                else if (StaticnN.LanguagenN == 1)
                {
                    BallNamenN.text = "Огонь";
                }
            }
            else if (n == 4)
            {
                if (StaticnN.LanguagenN == 0)
                {
                    BallNamenN.text = "Lightning";
                }
                else if (StaticnN.LanguagenN == 1)
                {
                    BallNamenN.text = "Молния";
                }
            }
        }

        // функция выбора бутсы //
        public void ChooseThisBootnN()
        {
            // Without internet nothing is selected or bought; a notice is shown and the method
            // returns before any coin or save change.
            if (StaticnN.GetInetMissingnN())
            {
                GnpgsnN.instancen.ShowNotInetnN();
                return;
            }

            // The caption is set again because OnpeNPanelGetCoinN may have left the shared panel
            // showing the store title.
            if (StaticnN.LanguagenN == 0)
            {
                CanptionNPaneln.text = "Not enough Coins";
            }
            else if (StaticnN.LanguagenN == 1)
            {
                CanptionNPaneln.text = "Недостаточно монет";
            }
            // Already owned: equip and save, no coins spent.
            if (StaticnN.BootAvalablenN[StaticnN.NumBootnN])//если выбранная бутса открыта
            {
                StaticnN.NumBootChoosenN = StaticnN.NumBootnN;
                SetTextButtonN(StaticnN.NumBootnN);
                StaticnN.SaveChoosenBootnN(StaticnN.NumBootChoosenN, true); //сохраняем данные игрока
                GnpgsnN.instancen.SaveGamenN();
            }
            else if (StaticnN.MyCoinsnN >= StaticnN.CastOfBootnN[StaticnN.NumBootnN])//если закрыто но монет хватает
            {
                // E.g. 300 coins and a price of 250 leave 50; NumBootChoosenN is set before
                // SetTextButtonN, so the button takes the Selected branch and the coin text shows
                // 50.
                StaticnN.MyCoinsnN -= StaticnN.CastOfBootnN[StaticnN.NumBootnN];
                StaticnN.NumBootChoosenN = StaticnN.NumBootnN;
                SetTextButtonN(StaticnN.NumBootChoosenN);
                StaticnN.BootAvalablenN[StaticnN.NumBootChoosenN] = true;
                StaticnN.SaveChoosenBootnN(StaticnN.NumBootChoosenN, true);
                GnpgsnN.instancen.SaveGamenN();
            }
            else //если закрыто и монет не хватает
            {
                // Neither owned nor affordable: opens the panel with the caption set above.
                AcivateGameObjectnN(NPaneln);
            }
        }

        /// <summary>
        /// Uses the same panel as the not-enough-coins case, only with a store title.
        /// </summary>
        public void OnpeNPanelGetCoinN()
        {
            if (StaticnN.LanguagenN == 0)
            {
                CanptionNPaneln.text = "Store";
            }
            else if (StaticnN.LanguagenN == 1)
            {
                CanptionNPaneln.text = "Магазин";
            }
            AcivateGameObjectnN(NPaneln);
        }
        public void ExitFnromBuynN()
        {
            CancelActivnN(NPaneln);
        }
        public void SceneLobbyButtonN()
        {
            NewScenenN("LobbynN");
        }
        /// <summary>
        /// Loads the scene by name; Unity finds it only if it is in the build's scene list.
        /// </summary>
        public void SceneBallnN()
        {
            NewScenenN("ChooseBallTextunren");
        }
        void NewScenenN(string namescenen)
        {
            // Single-mode load: the current scene, this object included, is unloaded.
            SceneManager.LoadScene(namescenen);
        }
        //*****************////////////////************//
        /// <summary>
        /// /////////////отключение и показ бутсы /////
        /// </summary>
        /// <param name="n"></param>
        private void ChangeBallnN(int n)
        {
            // Every icon object is hidden first, so only the set for n is left visible; an n
            // outside 0..4 leaves them all hidden.
            CancelActivnN(botn1);   //выклю бутсы все 
            CancelActivnN(bottn2);
            CancelActivnN(botn1);
            CancelActivnN(bottnfinren);
            CancelActivnN(NPanrtOgonN1);
            CancelActivnN(NPanrtOgonN2);
            CancelActivnN(bootnMAINsvetn);
            CancelActivnN(jingotovn);
            if (n == 2)//если равайнеся второй
            {
                botn1.SetActive(true); //бутса 2
            }
            else if (n == 1)//если равайнеся первый
            {
                bottn2.SetActive(true); //бутса 1
            }
            else if (n == 3)//если  fin
            {
                // Index 3 shows its boot object plus the two fire objects.
                bottnfinren.SetActive(true);
                NPanrtOgonN1.SetActive(true);
                NPanrtOgonN2.SetActive(true);
            }
            else if (n == 4)//если основ
            {
                bootnMAINsvetn.SetActive(true);
            }
            else if (n == 0)
            {
                jingotovn.SetActive(true);
            }
            // Refreshes the button and name for the same index.
            SetTextButtonN(n);
        }

        private void SetBootsNPosBgnN(int n)
        {
            // Same as 0.8 - n * XNDistanceBetweenN for 0..4; any other n keeps the last stored x.
            if (n == 0)
            {
                XNPosOfBootsnN = 0.8f;
            }
            else if (n == 1)
            {
                XNPosOfBootsnN = 0.4f;
            }
            else if (n == 2)
            {
                XNPosOfBootsnN = 0f;
            }
            else if (n == 3)
            {
                XNPosOfBootsnN = -0.4f;
            }
            else if (n == 4)
            {
                XNPosOfBootsnN = -0.8f;
            }
            // y and z are always written as 0 in world space.
            NPosOfBootsnN.position = new Vector3(XNPosOfBootsnN, 0, 0);
        }
        private void NextBootnN()
        {
            // Clamped at the last index, 4; the -1 makes the following glide move left, toward the
            // new slot.
            StaticnN.NumBootnN += 1;
            if (StaticnN.NumBootnN > 4)
            {
                StaticnN.NumBootnN = 4;
            }
            SnpeedN = -1;
        }
        private void BackBootnN()
        {
            // Clamped at 0; the +1 makes the following glide move right.
            StaticnN.NumBootnN -= 1;
            if (StaticnN.NumBootnN < 0)
            {
                StaticnN.NumBootnN = 0;
            }
            SnpeedN = 1;
        }
        private void SetScaleOfBootDragnN( int n) //если для 5 моделей
        {
            // Rest x for n, to which the helper's offset is added; e.g. n = 1 with offset -0.1
            // gives x 0.3 and SnpeedN 0.1.
            XNPosBeginN = 0.8f - n * XNDistanceBetweenN;
            XNPosOfBootsnN = XNPosBeginN + manageInputn.XNPosOfBootsnN;
            SnpeedN = XNPosBeginN - XNPosOfBootsnN;
            // At the first boot the row cannot go right of its slot, and at the last it cannot go
            // left; && binds before ||, so each index pairs with its own direction.
            if (n == 0 && SnpeedN < 0 || n == 4 && SnpeedN > 0)
            {
                XNPosOfBootsnN = XNPosBeginN;
            }
            // Distance from the slot in slot widths, times 0.5, then inverted: offset 0 gives 0.5,
            // 0.1 gives 0.375, and half a slot (0.2) gives 0.25.
            ScaleMovenN = 0.5f * Mathf.Abs(XNPosOfBootsnN - XNPosBeginN) / XNDistanceBetweenN;
            if (ScaleMovenN > 0.5f)
            {
                ScaleMovenN = 0.5f;
            }
            ScaleMovenN = 0.5f - ScaleMovenN;
            NPosOfBootsnN.position = new Vector3(XNPosOfBootsnN, 0, 0);
            // Past half a slot to the left, the next boot takes over; e.g. n = 1 with offset -0.25
            // (x 0.15) passes -0.2, so NumBootnN becomes 2 and XinUnitStaticnNewn(true) is called.
            if ((XNPosOfBootsnN - XNPosBeginN) < -XNDistanceBetweenN / 2)
            {
                NextBootnN();
                manageInputn.XinUnitStaticnNewn(true);
                n = n + 1;
                // New rest for n+1 shifted half a slot right, e.g. 0.2 for n = 2; the row was
                // already placed this frame, so this changes only the stored values.
                XNPosBeginN = 0.8f - n * XNDistanceBetweenN + XNDistanceBetweenN / 2;
                XNPosOfBootsnN = XNPosBeginN;
            }
            else if ((XNPosOfBootsnN - XNPosBeginN) > XNDistanceBetweenN / 2)
            {
                BackBootnN();
                manageInputn.XinUnitStaticnNewn(false);
                n = n - 1;
                // Mirror case: half a slot left of the previous index's slot.
                XNPosBeginN = 0.8f - n * XNDistanceBetweenN - XNDistanceBetweenN / 2;
                XNPosOfBootsnN = XNPosBeginN;
            }
            // Let go here, it glides to its slot while its scale grows back (two slot widths per
            // TimeOfScalenN), and the neighbour on SnpeedN's side shrinks back.
            SpeedBootsnN = Mathf.Sign(SnpeedN) * 2 * XNDistanceBetweenN / TimeOfScalenN;
            // The selected boot, using the possibly updated n, grows and spins; only the neighbour
            // on SnpeedN's side is scaled to 1 - ScaleMovenN, and the end indices have just one
            // neighbour.
            if (n == 0)
            {
                GamObnNRotn(BootsJinN);
                GamObnNRotCancelnN(BootsNRainbown);
            }
            else if (n == 1)
            {
                GamObnNRotn(BootsNRainbown);
               
                if (SnpeedN < 0)
                {
                    GamObnNRotCancelnN(BootsJinN);
                }
                else
                {
                    GamObnNRotCancelnN(BootsGymShoesnN);
                }
            }
            else if (n == 2)
            {
                GamObnNRotn(BootsGymShoesnN);
               
                if (SnpeedN < 0)
                {
                    GamObnNRotCancelnN(BootsNRainbown);
                }
                else
                {
                    GamObnNRotCancelnN(BootsFinrenN);
                }
            }
            else if (n == 3)
            {
                GamObnNRotn(BootsFinrenN);
                
                if (SnpeedN < 0)
                {
                    GamObnNRotCancelnN(BootsGymShoesnN);
                }
                else
                {
                    GamObnNRotCancelnN(BootsLightingnN);
                }
            }
            else if (n == 4)
            {
                GamObnNRotn(BootsLightingnN);
                GamObnNRotCancelnN(BootsFinrenN);
            }
        }
        private void CancelMoveThingsnN(int n)
        {
            Debug.LogWarning("TouchUnpN; n; " + n);
            // Icons and texts for the final index.
            ChangeBallnN(n);
            // Every boot except n goes back to 0.5 scale and y 180; boot n keeps the scale and
            // spin from the drag and settle steps.
            if (n == 0)
            {
                GamObnCancelnN(BootsNRainbown);
                GamObnCancelnN(BootsGymShoesnN);
                GamObnCancelnN(BootsFinrenN);
                GamObnCancelnN(BootsLightingnN);
            }
            else if (n == 1)
            {
                GamObnCancelnN(BootsGymShoesnN);
                GamObnCancelnN(BootsFinrenN);
                GamObnCancelnN(BootsLightingnN);
                GamObnCancelnN(BootsJinN);
            }
            else if (n == 2)
            {
                GamObnCancelnN(BootsNRainbown);
                GamObnCancelnN(BootsFinrenN);
                GamObnCancelnN(BootsLightingnN);
                GamObnCancelnN(BootsJinN);
            }
            else if (n == 3)
            {
                GamObnCancelnN(BootsNRainbown);
                GamObnCancelnN(BootsGymShoesnN);
                GamObnCancelnN(BootsLightingnN);
                GamObnCancelnN(BootsJinN);
            }
            else if (n == 4)
            {
                GamObnCancelnN(BootsNRainbown);
                GamObnCancelnN(BootsGymShoesnN);
                GamObnCancelnN(BootsFinrenN);
                GamObnCancelnN(BootsJinN);
            }
        }
        /// <summary>
        /// Fixed rest pose, independent of ScaleMovenN.
        /// </summary>
        private void GamObnCancelnN(Transform tn) //отменить поворот и скаилинг шаблон
        {
            tn.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            tn.rotation = Quaternion.Euler(0, 180, 0);
        }
        /// <summary>
        /// функция на зших моделях
        /// </summary>
        /// <param name="n"></param>
        private void SetScaleOfBootnN(int n)
        {
            // ScaleMovenN rises at 1/TimeOfScalenN per second until capped at 0.5; e.g. released
            // at 0.375, it reaches 0.5 after 0.0625 s.
            SpeedScalenN = Time.deltaTime / TimeOfScalenN;
            ScaleMovenN += SpeedScalenN;
            if (ScaleMovenN >= 0.5f)
            {
                ScaleMovenN = 0.5f;
                // On reaching full scale the row is put exactly on the slot, so the per-frame
                // glide steps cannot leave it a fraction off.
                XNPosOfBootsnN = 0.8f - n * XNDistanceBetweenN;
            }
            else
            {
                // SpeedBootsnN, set by the last drag, brings the row to the snap above.
                XNPosOfBootsnN += SpeedBootsnN * Time.deltaTime;
            }

            NPosOfBootsnN.position = new Vector3(XNPosOfBootsnN, 0, 0);
            // Same neighbour choice as the drag step, keyed on the sign of SpeedBootsnN instead of
            // SnpeedN.
            if (n == 0)
            {
                GamObnNRotn(BootsJinN);
                GamObnNRotCancelnN(BootsNRainbown);
            }
            else if (n == 1)
            {
                GamObnNRotn(BootsNRainbown);
       
                if (SpeedBootsnN < 0)
                {
                    GamObnNRotCancelnN(BootsJinN);
                }
                else
                {
                    GamObnNRotCancelnN(BootsGymShoesnN);
                }
            }
            else if (n == 2)
            {
                GamObnNRotn(BootsGymShoesnN);
           
                if (SpeedBootsnN < 0)
                {
                    GamObnNRotCancelnN(BootsNRainbown);
                }
                else
                {
                    GamObnNRotCancelnN(BootsFinrenN);
                }
            }
            else if (n == 3)
            {
                GamObnNRotn(BootsFinrenN);
            
                if (SpeedBootsnN < 0)
                {
                    GamObnNRotCancelnN(BootsGymShoesnN);
                }
                else
                {
                    GamObnNRotCancelnN(BootsLightingnN);
                }
            }
            else if (n == 4)
            {
                GamObnNRotn(BootsLightingnN);
                GamObnNRotCancelnN(BootsFinrenN);
            }
        }
        /// <summary>
        /// SetActive is called only when the state would change; the check uses activeSelf, the
        /// object's own flag, not whether its parents are active.
        /// </summary>
        private void CancelActivnN(GameObject gn) //если активен
        {
            if (gn.activeSelf)
            {
                gn.SetActive(false);
            }
        }
        private void AcivateGameObjectnN(GameObject gn)//сделать активным
        {
            if(!gn.activeSelf)
            {
                gn.SetActive(true);
            }
        }
        /// <summary>
        /// Scale 0.5 + ScaleMovenN runs from 0.5 to 1.0; the boot spins 95 degrees per second about
        /// its own up axis at its own position.
        /// </summary>
        private void GamObnNRotn(Transform tn)//одна функция увелич размера и поворота обектов
        {
            tn.localScale = new Vector3((0.5f + ScaleMovenN), (0.5f + ScaleMovenN), (0.5f + ScaleMovenN));
            tn.RotateAround(tn.position, tn.up, 95 * Time.deltaTime);
        }
        /// <summary>
        /// Scale 1 - ScaleMovenN also runs from 0.5 to 1.0, opposite to GamObnNRotn, and the
        /// rotation is set outright to y 180 instead of spun.
        /// </summary>
        private void GamObnNRotCancelnN(Transform tn)//шаблон/для шаблона
        {
            tn.localScale = new Vector3(1 - ScaleMovenN, 1 - ScaleMovenN, 1 - ScaleMovenN);
            tn.rotation = Quaternion.Euler(0, 180, 0);
        }
    }
}
