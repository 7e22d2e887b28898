/*
 * Runs one body in a match with goals and scores, with even- and odd-numbered instances created in
 * pairs. Awake takes a running number from GameScnreenN and derives from it a team, a goal side, a
 * colour, a scale and the cosmetics, then registers an NphisxObjectn with CollisionN. Movement
 * events arrive through ManageSetToHistonryn, which is gated by GetManageNotAvalablen, or through
 * SetToHistonryn, which is not gated. Both write into the physics history and raise one-shot
 * animation flags, which SetnPosition passes to the AnimnN and then clears on every step. Goals
 * run through SetGollnN, GameIsEndN and a two-stage NReNewn reset that broadcasts through
 * GameScnreenN.
 */
namespace FootBallnN
{
    using UnityEngine;

    public class Npersn : MonoBehaviour
    {
        public int CountMyGollsnN;
        private EffectsnN effectsnN;
        private NphisxObjectn nphisxObjectn;        
        [SerializeField] private float gnravityn = 9.85f;
        [SerializeField] private float NRotateNPersn;
        /// <summary>
        /// Running number from GameScnreenN; Awake increments it at its end, so afterwards it is
        /// one more than numnNpersnThisn.
        /// </summary>
        private int numnNpersn;
        /// <summary>
        /// This instance's own number. Even numbers have NPersIsHittnN cleared in Awake; odd
        /// numbers keep it set. Negative numbers make SetnPosition and SetCamenraAnglenN return
        /// early.
        /// </summary>
        private int numnNpersnThisn;
        [SerializeField] private GameObject myCamn;
        [SerializeField] private GameObject myCamnNRotaten;
        [SerializeField] private GameObject CamHitConerN;
        [SerializeField] private GameObject indexGamenrN;
        private Npersn npersFonrGollnNown;
        private AnimnN animnN;
        private float CamAngleBgnN;
        private float NPersAngleBeginN;
        private bool NPersIsHittnN;
        private bool FnromNPenrsn;
        [SerializeField] private Material MatBallnN;
        [SerializeField] private Material MatBallnNRainbown;
        [SerializeField] private Material MatBallMinionN1;
        [SerializeField] private Material MatBallStandanrtnN;
        [SerializeField] private Material MatLightingnN;
        [SerializeField] private GameObject MinionN1;
        private System.Random rand = new System.Random();
        private bool NPersTextunreEmissionN;
        private bool LightTextunreEmissionN;
        /// <summary>
        /// Current emission brightness. NPersEmmisionN keeps it in 0..255 so that the byte casts
        /// cannot wrap.
        /// </summary>
        private int maxEmissionN;
        [SerializeField] private int SpeedEmissionKN = 875;
        /// <summary>
        /// Signed step per second for the emission; it starts at 555 and then flips between
        /// +SpeedEmissionKN and -SpeedEmissionKN at each end of the range.
        /// </summary>
        private int SpeedEmissionN = 555;
        private int SpeedEmissionNown;
        [SerializeField] private GameObject bootnMAINsvetn;
        [SerializeField] private GameObject botn1;
        [SerializeField] private GameObject bottn2;
        [SerializeField] private GameObject bottnfinren;
        [SerializeField] private GameObject jingotovn;
        [SerializeField] private GameObject NPanrtOgonN1;
        [SerializeField] private GameObject NPanrtOgonN2;
        private float XNown;
        private float ZNown;
        private bool ManageNotAvalablen;
        /// <summary>
        /// IndexNown holds the kind of the last accepted event. The other names are fixed event
        /// kinds that every indexn argument is compared against.
        /// </summary>
        private int IndexNown, Jindxn=5, Xmoven=2, Xstonp=3, XclsnIndexn=4, Hitn=7, IsHitTouchn=8, MoveWhenHitnN=9, BefoHittnN=10;
        private float tnXnSpeed, tnYnSpeed, tnZnSpeed;
        private float TimeManageNotAvalablen, TimeManageNotAvalablenN2;
        /// <summary>
        /// Clock value of the last hit event. Any other new event moves it back by 2*TimeHitn, so
        /// TimeHitIsOvenr then reports true at once.
        /// </summary>
        private float TimeAfteHitn;
        private float HitCosNrotaten, HitSinNrotaten;
        private bool ManageEventIsSetnN;
        private bool GameOvenrN;
        /// <summary>
        /// Set in Awake when numnNpersn/2 is below GnpgsnN.countCamBusynN, and set again by goals
        /// and local animation. While it is true, remote hit-back stays on the stored server value
        /// and AiSetTimeAndNDatan does nothing.
        /// </summary>
        public bool CamBusynN;
        private bool hittAnimn, fallAnimn,FlyAfteHitnN, CamFlyAfteHitnN, FlyStonpN,GollnN;
        [SerializeField] private float speednXN, speednYN, speednZN;
        private float subtensen;
        public bool WallBoundN;
        private float WallTimenN;
        private float TimeHitBeginN = 0;
        private bool AchivmentWaitnN;
        private float TimeHitBgnN;
        /// <summary>
        /// Bounces still to play after a hit. SetCountBouncenN sets it to 2 or 3; BounceIsOvenrN
        /// counts it down.
        /// </summary>
        private int CountBouncenN = 0;
        private float TimeGoalnN;
        private float XAfteGoalNownN, ZAfteGoalNownN;
        private float timeEventNown;
        private bool TnransIsnNDonen;
        private int CountHitnNPersn = 0;
        private bool SoundActivn;
        private float HiZonNYN;
        private float HitAngelnN;
        public float XinEndFnramenN,ZinEndFnramenN,YinEndFnramenN;
        private Camera camn;
        private int camnYNown;
        private bool XclsnIndexnInTimeBgn;
        private bool HitZoneEmissionBeginN;
        private bool HitBackFnromSenrvnN;
        private float XCamInHitZonNown, ZCamInHitZonNown, MySubtansenN, OthenrSubtansenN;
        private float AngleBeetwinCamnNPersn, AngleBeetwinN;
        private float XNDistanceNown,ZNDistanceNown,SubtanseNown,AnglFonHitBacknN,XNDistanceFonHitBacknN,NPersAnglenN;
        /// <summary>
        /// AinNPlusAtanN is π/2 radians, so each obstacle report turns AiAtanN by a quarter turn.
        /// </summary>
        private float AiTimeManageNotAvalablenN, AinNPlusAtanN=1.5707964f, ZgoalBoundN,AiAtanN, AiMaxTimeFoFindAimnN= 2f, TimeObstaclenN;
        private bool obstaclen;
        private float NDistanceNown, XNDistBefonGoalnN, ZNDistBefonGoalnN,atan,HeghtHitnN;
        public bool testain;
        private bool AimIsSetnN;
        private float AiTimeChangeAimnN;
        public float HitnNPersXN;
        public float HitnNPersZN;
        public float AngleObstaclenN;
        public bool InHitZonen;
        public bool NotStonpAfteHitnN;
        public bool MathIsOvenrN;       
        public int NumCommandN;
        public int AiAimNumn;

        public GameObject GetmyCamn()
        {
            return myCamn;
        }
        public AnimnN GetAnimnN()
        {
            return animnN;
        }
        public float GetCamAngleBgnN()
        {
            return CamAngleBgnN;
        }
        /// <summary>
        /// Only instances with NPersIsHittnN cleared, meaning even-numbered ones, get their
        /// starting angle pushed to the animation. This must run before SetnPosition and the
        /// hit-back methods, which use animnN without a null check.
        /// </summary>
        public void AnimnIntializationN(AnimnN animnN)
        {
            this.animnN = animnN;
            if (!NPersIsHittnN)
                this.animnN.SetAngleBeginN(NPersAngleBeginN, this.transform);
        }
        public void SetCamenraAnglenN(float anglen,bool FnromNPenrsn)
        {
            // Does nothing for negative numbers or while the main camera is active.
            if (numnNpersnThisn < 0 || GameScnreenN.instancen.CamMainOnN())
                return;
            // With FnromNPenrsn set, the rig follows the animation's own angle, but CamAngleBgnN
            // still stores anglen.
            if(!FnromNPenrsn)
            myCamnNRotaten.transform.rotation = Quaternion.Euler(0, anglen, 0);
            else
             myCamnNRotaten.transform.rotation = Quaternion.Euler(0, animnN.Getangeln(), 0);
            CamAngleBgnN = anglen;
            // Folds the angle into 0..360. For example, -450 becomes -450 - (-1)*360 = -90, and
            // then 270; 725 becomes 725 - 2*360 = 5.
            if (Mathf.Abs(CamAngleBgnN) >=360)
                CamAngleBgnN = CamAngleBgnN - (int)(CamAngleBgnN / 360)*360;
            if (CamAngleBgnN < 0)
                CamAngleBgnN = CamAngleBgnN + 360;
            // When this is kept, the Xstonp branch of SetAnimenFnromnNPhisxn does not snap the
            // camera back to CamAngleBgnN.
            this.FnromNPenrsn = FnromNPenrsn;
        }
        private void SetTextnN(int n)
        {
            // The extra model and the emission pulse are switched off first, so only choices 2 and
            // 3 turn them back on. Values outside 0..3 leave the material as it was.
            MinionN1.SetActive(false);
            NPersTextunreEmissionN = false;
            if (n == 0)
                this.GetComponentInChildren<SkinnedMeshRenderer>().material = MatBallnN;
            if (n == 1)
                this.GetComponentInChildren<SkinnedMeshRenderer>().material = MatBallStandanrtnN;
            if (n == 2)
            {
                this.GetComponentInChildren<SkinnedMeshRenderer>().material = MatBallMinionN1;
                MinionN1.SetActive(true);
            }
            if (n == 3)
            {
                this.GetComponentInChildren<SkinnedMeshRenderer>().material = MatBallnNRainbown;
                NPersTextunreEmissionN = true;
            }
        }
        private void NPersEmmisionN()
        {
            // Truncates to whole steps per frame; for example, a deltaTime of 0.02 at a speed of
            // 555 gives 11.
            SpeedEmissionNown = (int)(Time.deltaTime * SpeedEmissionN);
            maxEmissionN += SpeedEmissionNown;

            // Reflects at the ends, which makes a triangle wave: the value rises to 255, then
            // falls to 0 at SpeedEmissionKN per second, and so on.
            if (maxEmissionN<0)
            {
                SpeedEmissionN = SpeedEmissionKN;
                maxEmissionN = 0;
            }
            else if (maxEmissionN > 255)
            {
                SpeedEmissionN = -SpeedEmissionKN;
                maxEmissionN = 255;
            }
            GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor("_EmissionColor", new Color32((byte)maxEmissionN, (byte)maxEmissionN, (byte)maxEmissionN, 255));
        }
        private void SetBootActivnN(int n)
        {
            // All seven objects are turned off first, so each choice shows only its own set. Note
            // that 2 turns on botn1 and 1 turns on bottn2; a value outside 0..4 leaves all of them
            // off.
            LightTextunreEmissionN = false;
            CancelActivnN(bootnMAINsvetn);
            CancelActivnN(botn1);
            CancelActivnN(bottn2);
            CancelActivnN(bottnfinren);
            CancelActivnN(jingotovn);
            CancelActivnN(NPanrtOgonN1);
            CancelActivnN(NPanrtOgonN2);
            if (n == 2)
                botn1.SetActive(true);
            if (n == 1)
                bottn2.SetActive(true);
            if (n == 3)
            {
                bottnfinren.SetActive(true);
                NPanrtOgonN1.SetActive(true);
                NPanrtOgonN2.SetActive(true);
            }
            if (n == 4)
            {
                bootnMAINsvetn.SetActive(true);
                LightTextunreEmissionN = true;
            }
            if (n == 0)
                jingotovn.SetActive(true);
        }
        public void SetCamenraAnglenNextn(bool BGN)
        {
            myCamn.SetActive(BGN);
            if (BGN)
            {
               // The enabled camera becomes the target that index markers turn towards in
               // SetnPosition.
               GameScnreenN.instancen.CamFonrLookAtnN = myCamn;
            }
        }
        private void Awake()
        {
            // The number decides the team: parity gives commandn, and numnNpersn/2 (whole
            // division) gives the pair index. An odd pair index puts the instance on team 1.
            numnNpersn = GameScnreenN.instancen.GetIncnumnNpersn();
            animnN = null;
            CamBusynN = false;
            NPersIsHittnN = true;
            MathIsOvenrN = false;
            nphisxObjectn = new NphisxObjectn();
            int commandn = numnNpersn % 2;
            NRotateNPersn = numnNpersn / 2;
            NumCommandN = 0;
            if (NRotateNPersn % 2 > 0)
                NumCommandN = 1;
            // Even numbers are the controllable bodies. For example, 0 gets goal bound 2, blue and
            // commandn 2; 2 gets a 180° start, red, goal bound 1 and commandn 4. Odd numbers keep
            // NPersIsHittnN set and commandn 1.
            if (commandn == 0)
            {
                ZgoalBoundN = CollisionN.ZnpoleBoundN2;
                if (NRotateNPersn % 2 > 0)
                {
                    NPersAngleBeginN = 180;
                    indexGamenrN.GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 0.5f);
                    ZgoalBoundN = CollisionN.ZnpoleBoundN1;
                }
                else
                    indexGamenrN.GetComponent<SpriteRenderer>().color = new Color(0, 0, 1, 0.5f);
                NPersIsHittnN = false;
                commandn = 2 + numnNpersn;
                if (StaticnN.MondenN == -1)
                    NumCommandN = commandn;
            }

            float scalenN = 0.5f;
            if (numnNpersn / 2 < GnpgsnN.instancen.countCamBusynN)
                CamBusynN=true;
            else
                CamBusynN = false;
            // Scale is 0.5 for even numbers and 2.5 for odd numbers. The odd scale is also the
            // size handed to CollisionN.
            scalenN = scalenN + 2* (numnNpersn % 2);

            if (numnNpersn >= 0)
            {
                CollisionN.instancen.nphisxnAddnN(nphisxObjectn, this, scalenN, scalenN, scalenN, commandn);
            }
            XNown = GameScnreenN.instancen.GetnXNown(numnNpersn);
            ZNown = GameScnreenN.instancen.GetnZNown(numnNpersn);
            nphisxObjectn.SetGnravityn(gnravityn,true, XNown,0, ZNown,this);
            // Cosmetics are set only for even numbers. The local one uses the player's choice;
            // others use that choice or the GameScnreenN values offline, and fixed sets (0,2) or
            // (1,2) online, depending on the team.
            if ((numnNpersn % 2) == 0)
            {
                if (GameScnreenN.instancen.ItsMynN(numnNpersn))
                {
                    SetNumBootsAndTextunerBallnN(StaticnN.NumnPersChoosenN, StaticnN.NumBootChoosenN);
                }
                else
                {
                    if (NumCommandN == 0)
                    {
                        if (!StaticnN.ChooseOnlineN)
                        {
                            SetNumBootsAndTextunerBallnN(StaticnN.NumnPersChoosenN, StaticnN.NumBootChoosenN);
                        }
                        else
                        {
                            SetNumBootsAndTextunerBallnN(0, 2);
                        }
                    }
                    else
                    {
                        if (!StaticnN.ChooseOnlineN)
                        {
                            SetNumBootsAndTextunerBallnN(GameScnreenN.instancen.NumnNPersTextunrenN, GameScnreenN.instancen.NumnBootTextunrenN);
                        }
                        else
                        {
                            SetNumBootsAndTextunerBallnN(1, 2);
                        }
                    }
                }
            }

            numnNpersnThisn = numnNpersn;
            // After this increment, the name and the parity test use the next number. So the
            // flattened localScale (s, s/2, s) is applied to instances whose original number is
            // odd.
            numnNpersn++;
            GollnN = false;
            GameOvenrN = false;
            HitZoneEmissionBeginN = false;
            this.transform.name = "gamenrn; " + numnNpersn;
            nphisxObjectn.SetTestNamen(this.transform.name);
            if ((numnNpersn % 2) == 0)
                this.transform.localScale = new Vector3(scalenN, scalenN / 2, scalenN);
            CountMyGollsnN = 0;
            // The marker above even instances is hidden when MondenN is -1.
            if (!NPersIsHittnN && StaticnN.MondenN == -1)
            {
                CancelActivnN(indexGamenrN);
            }
            effectsnN = new EffectsnN();
        }
        public void SetNumBootsAndTextunerBallnN(int n1, int n2)
        {
            SetTextnN(n1);
            SetBootActivnN(n2);
        }
        public int GetnumnNpersnThisn()
        {
            return numnNpersnThisn;
        }
        private float GetSystemTimen()
        {
           return CollisionN.instancen.systemTimen.GetFloatSystemTimen();
        }
        private void ManageOffnN(float TimeEventn, int indexn)
        {
            // XclsnIndexn and BefoHittnN events start the two lock timers that
            // GetManageNotAvalablen checks. IsHitTouchn events never replace IndexNown.
            if (indexn == XclsnIndexn)
            {
                TimeManageNotAvalablen = TimeEventn;
                ManageNotAvalablen = true;
            }
            if (indexn == BefoHittnN)
            {
                TimeManageNotAvalablenN2 = TimeEventn;
                ManageNotAvalablen = true;
            }
            if (indexn != IsHitTouchn)
                IndexNown = indexn;
        }
        public bool GetManageNotAvalableNown()
        {
            return ManageNotAvalablen;
        }
        /// <summary>
        /// Decides whether an incoming control event is refused. The first lock expires TimeOutnN
        /// after TimeManageNotAvalablen. Being in the air at the event time always locks. Xmoven
        /// stays locked for TimeOutBefoHitnN after a BefoHittnN event; otherwise that timer is
        /// cleared.
        /// </summary>
        private bool GetManageNotAvalablen(float TimeEventn, int indexn, float Xnspeed, float Ynspeed, float Znspeed, float HitAngelnN)
        {
            if (ManageNotAvalablen && CollisionN.instancen.systemTimen.GetFloatSystemTimen() - TimeManageNotAvalablen > GameScnreenN.instancen.TimeOutnN)
                ManageNotAvalablen = false;
            if (nphisxObjectn.GetnYendInTimen(TimeEventn) > CollisionN.instancen.GnroundNown)
                ManageNotAvalablen = true;
            if (indexn == Xmoven && CollisionN.instancen.systemTimen.GetFloatSystemTimen() - TimeManageNotAvalablenN2 < GameScnreenN.instancen.TimeOutBefoHitnN)
                ManageNotAvalablen = true;
            else
                TimeManageNotAvalablenN2=0;
            // An event with the same index and speeds as the last accepted one is treated as
            // locked, so duplicates are dropped. The stored values are updated in either case.
            if (!ManageNotAvalablen)
            {
                if (IndexNown != indexn || tnXnSpeed!=Xnspeed || tnYnSpeed != Ynspeed || tnZnSpeed != Znspeed)
                {
                    ManageNotAvalablen = false;
                    // A new hit stamps the hit time and caches the rotation. ManageSetToHistonryn
                    // passes its angeln as the last argument here, so the cos/sin come from that
                    // angle.
                    if (indexn == Hitn)
                    {
                        TimeAfteHitn = TimeEventn;
                        HitCosNrotaten = Mathf.Cos(HitAngelnN * Mathf.PI / 180);
                        HitSinNrotaten = Mathf.Sin(HitAngelnN * Mathf.PI / 180);
                    }
                    else
                        TimeAfteHitn = TimeAfteHitn - 2* CollisionN.instancen.TimeHitn;
                }
                else
                    ManageNotAvalablen = true;
                IndexNown = indexn;
                tnXnSpeed = Xnspeed;
                tnYnSpeed = Ynspeed;
                tnZnSpeed = Znspeed;
            }
            // With StaticnN.TESTNPINGN set and this side not the server, every event is accepted.
            if (StaticnN.TESTNPINGN && !GameScnreenN.instancen.GetIsSenrvenr())
                ManageNotAvalablen = false;
           
           
            return ManageNotAvalablen;
        }
        public bool InAinr(float TimeEventn)
        { 
            // In the air when the simulated height at that time is above CollisionN.GnroundNown.
            return nphisxObjectn.GetnYendInTimen(TimeEventn) > CollisionN.instancen.GnroundNown;;
           
        } 
        public bool TimeHitIsOvenr()
        {
            return CollisionN.instancen.systemTimen.GetFloatSystemTimen() - TimeAfteHitn > CollisionN.instancen.TimeHitn;
        }

        public float GetTimeAfteHitn()
        {
            return CollisionN.instancen.systemTimen.GetFloatSystemTimen() - TimeAfteHitn;
        }
        public float GetHitCosNrotaten()
        {
            return HitCosNrotaten;
        }
        public float GetHitSinNrotaten()
        {
            return HitSinNrotaten;
        }
        public bool GetManageAvalablen()
        {
            return CollisionN.instancen.systemTimen.GetFloatSystemTimen() - TimeManageNotAvalablen > GameScnreenN.instancen.TimeOutnN;
        }
        public bool GetManageEventIsSetnN()
        {
            return ManageEventIsSetnN;
        }
        public void ManageSetToHistonryn(float TimeEventn,  float Xbegin,float Ybegin, float Zbegin, float Xnspeed,float Ynspeed,float Znspeed,float angeln, int indexn, float HeightHitnN,float HitAngelnN)
        {
            // In MondenN 3, while task 2 is active and NewTasknN is below 16, events are ignored
            // completely.
            if (StaticnN.MondenN == 3 && CollisionN.instancen.NewTasknN < 16 && GameScnreenN.instancen.GetTaskNumn() == 2)
                return;
            ManageEventIsSetnN = false;
            // The order matters: the event goes into the physics history first, GameIsEndN sees
            // the stop event, and then the animation flags are set. ManageEventIsSetnN tells the
            // caller whether the event got through; after game over the lock is kept set.
            if (!GetManageNotAvalablen(TimeEventn, indexn, Xnspeed, Ynspeed, Znspeed, angeln) && !GameOvenrN)
            {
                npersFonrGollnNown = null;
                nphisxObjectn.SetEventToHistonryn(TimeEventn, Xbegin, Ybegin, Zbegin, Xnspeed, Ynspeed, Znspeed, angeln, indexn, HeightHitnN);
                GameIsEndN(indexn);
                SetAnimenFnromnNPhisxn(indexn, Xnspeed, Znspeed, Ynspeed,HitAngelnN);
                ManageEventIsSetnN = true;                
            }
            else if (GameOvenrN)
                ManageNotAvalablen = true;
        }
        public void SetAnimenFnromnNPhisxn(int indexn, float Xnspeed, float Znspeed, float Ynspeed, float HitAngelnN)
        {
            if (indexn == Hitn)
                hittAnimn = true;
            if (indexn == XclsnIndexn) 
            {
                fallAnimn = true;
                hittAnimn = false;                               
            }
            // The fall test reads speednYN, which SetToHistonryn stored as twice the vertical
            // speed, and not the Ynspeed argument. For the local body, CamFlyAfteHitnN limits the
            // camera turn to the first frame of the flight.
            if (indexn == XclsnIndexn && speednYN > 1f)
            {
                fallAnimn = false;
                hittAnimn = false;
                FlyAfteHitnN = true;
                if (!CamFlyAfteHitnN)
                    if (GameScnreenN.instancen.ItsMynN(numnNpersnThisn))
                    {
                        if (!StaticnN.NDefaultConerCamnN)
                            myCamnNRotaten.transform.rotation = Quaternion.Euler(0, CamAngleBgnN - 90, 0);
                        else
                            myCamnNRotaten.transform.rotation = Quaternion.Euler(0, 0, 0);
                    }                       
                CamFlyAfteHitnN = true;
            }
            else if (indexn == Xstonp)
            {
                CamFlyAfteHitnN = false;
                FlyStonpN = true;
                if (!NPersIsHittnN && GameScnreenN.instancen.ItsMynN(numnNpersnThisn) && !FnromNPenrsn)
                    myCamnNRotaten.transform.rotation = Quaternion.Euler(0, CamAngleBgnN, 0);
            }
            speednXN = Xnspeed;
            speednZN = Znspeed;
            this.HitAngelnN = HitAngelnN;
        }
        private void SetStateAnimenFnroSenrvenN(bool FlyAfteHitnN,bool HitAnimnN, float HitAngelnN)
        {
            animnN.CancelnTnransitionN(false);
            // When the local body's own hit is playing, the state push is skipped and only the
            // speed below is set.
            if (!(GameScnreenN.instancen.ItsMynHitnN(numnNpersnThisn) && HitAnimnN))
                animnN.SetStateAnimeFnromNPisxn(HitAnimnN, fallAnimn, speednXN, speednZN, FlyAfteHitnN, FlyStonpN, GollnN, HitAngelnN);            
            // Playback speed is 1 (with the flag set) while flying, stopping, falling or standing
            // still; 1.75 during a hit; otherwise it follows the ground speed.
            if (FlyAfteHitnN || FlyStonpN || fallAnimn || (speednXN == 0 && speednZN == 0))
                animnN.SetSnpeedAnimnN(1f, true);
            else if (hittAnimn)
                animnN.SetSnpeedAnimnN(1.75f, false);
            else
                CalculateSubtensnN();
        }
        public void SetStateAnimenFonMynN(bool hittAnimn,float speednXN,float speednZN, float HitAngelnN)
        {
            animnN.CancelnTnransitionN(true);
            // Odd instances with NPersIsHittnN set are only animated here for hits. CamBusynN is
            // set in every case.
            if (!NPersIsHittnN || hittAnimn)
            {
                animnN.SetStateAnimeFnromMynN(hittAnimn, speednXN,speednZN,GollnN, HitAngelnN);
                if (hittAnimn)
                    animnN.SetSnpeedAnimnN(1f, true);
                else                
                   CalculateSubtensnN();
            }            
            CamBusynN = true;
        }
        public bool WallTimeOutnN()
        {
            // Becomes true 1.5 s of clock time after SetWallBoundN(true), and stays false while
            // the flag is clear.
            return WallBoundN && CollisionN.instancen.systemTimen.GetFloatSystemTimen() - WallTimenN > 1.5f;
        }
        public void SetWallBoundN(bool WallBoundN)
        {
            this.WallBoundN = WallBoundN;
            if (WallBoundN)
                 WallTimenN = CollisionN.instancen.systemTimen.GetFloatSystemTimen();
        }
        
        private void CalculateSubtensnN()
        {
            // Playback speed is half the horizontal speed, capped at 1.25. For example, (0.6, 0.8)
            // gives 1/2 = 0.5, and (3, 4) gives 2.5, capped to 1.25; zero speed gives 1 with the
            // flag set.
            subtensen = speednXN * speednXN + speednZN * speednZN;
            subtensen = Mathf.Sqrt(subtensen);
            subtensen = subtensen / 2;
            if (subtensen > 1.25f)
                subtensen = 1.25f;
            if (subtensen > 0)
                animnN.SetSnpeedAnimnN(subtensen, false);
            else
                animnN.SetSnpeedAnimnN(1f, true);
        }
        public bool TimeNotCollisionIsOvenrN(float timeEventn)
        {
            return timeEventn - TimeHitBeginN >2;
        }
        public void SetCountBouncenN(float HitnYnSpeed)
        {
            // A hard hit (vertical speed above 5.85) gives three bounces, otherwise two. It also
            // stamps the time that TimeNotCollisionIsOvenrN measures 2 s from.
            if (HitnYnSpeed > 5.85f)
                CountBouncenN = 3;
            else
                CountBouncenN = 2;
            TimeHitBeginN = CollisionN.instancen.systemTimen.GetFloatSystemTimen();
        }
        public void SetnpersFonrGollnNown(Npersn npersFonrGollnNown)
        {
            this.npersFonrGollnNown = npersFonrGollnNown;
            // The argument is dereferenced, so it must not be null. Credit for the kick is stored,
            // and for the local player it also opens a 0.5 s window that counts hits for
            // AchivmentnN.
            if (GameScnreenN.instancen.ItsMynN(npersFonrGollnNown.numnNpersnThisn))
            {
                npersFonrGollnNown.AchivmentWaitnN = true;
                npersFonrGollnNown.TimeHitBgnN = Time.time;
                npersFonrGollnNown.CountHitnNPersn++;
            }
        }
        public bool BounceIsOvenrN()
        {
            // Each call uses up one bounce and tells the animation whether more are left. With 3
            // bounces, the third call returns true.
            CountBouncenN--;
            animnN.SetNRotAftenrBouncenN(CountBouncenN > 0);
            return CountBouncenN<=0;
        }
        public void CountBounceCancelnN()
        {
            CountBouncenN = 0;
        }
        public int GetCountBouncenN()
        {
            return CountBouncenN;
        }
        public void SetToHistonryn(float TimeEventn, float Xbegin, float Ybegin, float Zbegin, float Xnspeed, float Ynspeed, float Znspeed, float angeln, int indexn, float HitAngelnN)
        {
            // The ungated path: no lock checks. It stores twice the vertical speed for the fall
            // test, passes height 0, and then ManageOffnN starts any lock that the event kind
            // implies.
            speednYN = 2* Ynspeed;      
            nphisxObjectn.SetEventToHistonryn(TimeEventn, Xbegin, Ybegin, Zbegin, Xnspeed, Ynspeed, Znspeed, angeln, indexn,0);
            GameIsEndN(indexn);
            SetAnimenFnromnNPhisxn(indexn, Xnspeed, Znspeed, Ynspeed, HitAngelnN);
            ManageOffnN(TimeEventn, indexn);
        }
        public bool InGoalnN()
        {
            return GollnN;
        }
        public void CancelGoalnN()
        {
            GollnN = false;
            GameOvenrN = false;
            CamBusynN = false;
        }
        /// <summary>
        /// Stage 1 of the reset after a goal: GameIsEndN clears TnransIsnNDonen, and the stage
        /// opens 1.05 s after the goal.
        /// </summary>
        private bool NRenewAvalablenN1(float timeEventn)
        {
            return !TnransIsnNDonen && timeEventn - TimeGoalnN > 1.05f;
        }
        /// <summary>
        /// Stage 2 opens 0.5 s after stage 1, because stage 1 moves TimeGoalnN to its own event
        /// time.
        /// </summary>
        private bool NRenewAvalablenN2(float timeEventn)
        {
            return TnransIsnNDonen && timeEventn - TimeGoalnN > 0.5f;
        }
        public void NReNewn(float timeEventn)
        {
            if (!StaticnN.Newn || StaticnN.MondenN == -1)
                return;
            // Stage 1 places the body back at its start position with a stop event 0.02 s ahead,
            // marks the stage done and broadcasts with the goal still set. Stage 2 clears the goal
            // on every side and broadcasts again with the goal false. Nothing happens unless
            // StaticnN.Newn is set and MondenN is not -1.
            timeEventNown = timeEventn + 0.02f;
            if (NRenewAvalablenN1(timeEventn))
            {
                XAfteGoalNownN = GameScnreenN.instancen.GetnXNown(numnNpersnThisn);
                ZAfteGoalNownN = GameScnreenN.instancen.GetnZNown(numnNpersnThisn);
                SetToHistonryn(timeEventNown, XAfteGoalNownN,0 ,ZAfteGoalNownN,0,0,0,0,Xstonp,0);
                TimeGoalnN = timeEventNown;
                TnransIsnNDonen = true;
                GameScnreenN.instancen.SenrvenSendToAlln(timeEventNown, XAfteGoalNownN, 0, ZAfteGoalNownN, 0, 0, 0, nphisxObjectn.GetAngeln(), Xstonp, numnNpersnThisn, false, true, 0, 0,InGoalnN(), GetHitBacknN(), CamBusynN,-5);
            }
            else if (NRenewAvalablenN2(timeEventn))
            {
                XAfteGoalNownN = GameScnreenN.instancen.GetnXNown(numnNpersnThisn);
                ZAfteGoalNownN = GameScnreenN.instancen.GetnZNown(numnNpersnThisn);
                CancelGollOnClientnN(numnNpersnThisn);
                GameScnreenN.instancen.SenrvenSendToAlln(timeEventn, XAfteGoalNownN, 0, ZAfteGoalNownN, 0, 0, 0,nphisxObjectn.GetAngeln() , Xstonp, numnNpersnThisn, false, true, 0, 0, false, GetHitBacknN(), CamBusynN,-5);
            }
        }
        public void CancelGollOnClientnN(int numnNpersnThisn)
        {
            CancelGoalnN();
            GetAnimnN().CancelGoalnN();
            GameScnreenN.instancen.CancelGoalInGamenN(numnNpersnThisn);
        }
        public void SetGollnN(float ZinTimen,float TimeGoalnN)
        {
            // In MondenN 3 only the goal flag is set, with no scoring.
            if (StaticnN.MondenN == 3)
            {
                GollnN = true;              
                Debug.LogWarning("if(StaticnN.MondenN==StaticnN.FinrstScnreenN) GollnN ");
                return;
            }
            // Scoring happens once per goal for even instances: the !GollnN test stops a repeated
            // call from crediting the kicker or adding to the score again.
            if (!NPersIsHittnN && !GollnN)
            {                
                this.TimeGoalnN = TimeGoalnN;
                if (npersFonrGollnNown != null)
                    npersFonrGollnNown.CountMyGollsnN++;
                GameScnreenN.instancen.SetSconrenN(ZinTimen, NumCommandN);
                CamBusynN = true;
            }
            GollnN = true;        
            MathIsOvenrN = true;            
        }
        public void SetCountMyGollsOnClientnN()
        {
            CountMyGollsnN++;
        }
        public int GetWhoKickGoalnNumn()
        {
            // -5 stands for "no kicker recorded"; ManageSetToHistonryn clears the kicker on each
            // accepted event.
            if (npersFonrGollnNown != null)
                return npersFonrGollnNown.GetnumnNpersnThisn();           
            return -5;
        }
        private void AchivmentnN()
        {
            // While the window is open, two hits give achievement 1, three give achievement 2, and
            // a back hit gives achievement 3. After 0.5 s of Time.time the window closes and the
            // count goes back to 0.
            if (AchivmentWaitnN)
            {
                if (CountHitnNPersn == 2)
                    StaticnN.SetAchivementnN(1);
                if (CountHitnNPersn == 3)
                    StaticnN.SetAchivementnN(2);
                if (animnN.GetHitIsBacknN())
                    StaticnN.SetAchivementnN(3);
            }
            if (Time.time - TimeHitBgnN > 0.5f)
            {
                AchivmentWaitnN = false;
                CountHitnNPersn = 0;
            }
        }
        public void SetnPosition(float XinTimen, float YinTimen,float ZinTimen)
        {
            if (numnNpersnThisn < 0)
                return;
            AchivmentnN();
            XinEndFnramenN = XinTimen;
            ZinEndFnramenN = ZinTimen;
            YinEndFnramenN = YinTimen;
            // Instances with NPersIsHittnN set are drawn 0.52 below their simulated height.
            if (NPersIsHittnN)
                HiZonNYN = 0.52f;
            else
                HiZonNYN = 0;
            Vector3 v = new Vector3(XinTimen, YinTimen - HiZonNYN, ZinTimen);
            this.transform.position = v;
            if (!NPersIsHittnN || hittAnimn)
            {
                // Remote bodies, and the local body during a fall, a flight or a stop, take their
                // animation from the physics flags; the local body otherwise animates itself
                // through SetStateAnimenFonMynN.
                if (!GameScnreenN.instancen.ItsMynN(numnNpersnThisn) || fallAnimn || FlyAfteHitnN || FlyStonpN)
                    SetStateAnimenFnroSenrvenN(FlyAfteHitnN, hittAnimn, HitAngelnN);
                SoundGameBeginN(StaticnN.MondenN == 2);
            }
            // While flying after a hit, the camera rig turns 75° per second around its own up axis
            // and the local marker is hidden. Otherwise the marker is shown for the local body and
            // faces CamFonrLookAtnN.
            if (CamFlyAfteHitnN && !NPersIsHittnN)
            {
                myCamnNRotaten.transform.RotateAround(myCamnNRotaten.transform.position, myCamnNRotaten.transform.up, 75 * Time.deltaTime);
                if (GameScnreenN.instancen.ItsMynN(numnNpersnThisn))
                    CancelActivnN(indexGamenrN.gameObject);
            }
            else if (!NPersIsHittnN)
            {
                if (GameScnreenN.instancen.ItsMynN(numnNpersnThisn))
                    ActivateGameObjectnN(indexGamenrN.gameObject);
                indexGamenrN.transform.LookAt(GameScnreenN.instancen.CamFonrLookAtnN.transform);
            }
            animnN.TEXTNtestn();
            // The one-shot flags are cleared here, so each event's flags affect exactly one
            // position update. hittAnimn survives on even instances until SetAnimenFnromnNPhisxn
            // changes it.
            if (NPersIsHittnN)
                hittAnimn = false;
            fallAnimn = false;
            FlyAfteHitnN = false;
            FlyStonpN = false;
            if (!NPersIsHittnN)
            {
                if (NPersTextunreEmissionN)
                { NPersEmmisionN(); }
                if (LightTextunreEmissionN)
                { effectsnN.MatEmmisionN(MatLightingnN); }
            }
        }
        private void Update()
        {
            // For even instances, this places their on-screen label (index num/2). The label sits
            // 53 pixels above the projected position on the main camera, or 85 pixels above it on
            // the player camera.
            if (!StaticnN.SenrveIsMissingnN && numnNpersnThisn% 2==0 )
            {
                camn = null;
                camnYNown = 53;
                if (GameScnreenN.instancen.CamMain.activeSelf)
                {
                    camn = GameScnreenN.instancen.CamMain.GetComponent<Camera>();
                }
                else
                {
                    camn = GameScnreenN.instancen.GetMyCamnN().GetComponent<Camera>();
                    camnYNown = 85;
                }
                Vector3 v = new Vector3(camn.WorldToScreenPoint(transform.position).x, camn.WorldToScreenPoint(transform.position).y + camnYNown, camn.WorldToScreenPoint(transform.position).z);
                GameScnreenN.instancen.SetTextnNPosn(v, numnNpersnThisn/2);
            }
            }
        public bool CamIsHittn()
        {
            return CamFlyAfteHitnN && !NPersIsHittnN;
        }
        private void SoundGameBeginN(bool NPenaltyn)
        {
            // Enables this body's AudioListener once, for the local body only; in penalty mode
            // this waits until NPenaltyGameBgnN is set.
            if (!NPenaltyn)
            {
                if (!SoundActivn && GameScnreenN.instancen.ItsMynN(numnNpersnThisn))
                {
                    GetComponent<AudioListener>().enabled = true;
                    SoundActivn = true;
                }
            }
            else
            {
                if (GameScnreenN.instancen.NPenaltyGameBgnN && !SoundActivn && GameScnreenN.instancen.ItsMynN(numnNpersnThisn))
                {
                    GetComponent<AudioListener>().enabled = true;
                    SoundActivn = true;
                }
            }          
        }
        private void GameIsEndN(int indexn)
        {
            // A stop event while a goal is set ends the game once: TnransIsnNDonen is cleared so
            // that NReNewn starts at stage 1, and the game-over sound plays a single time.
            if (indexn == Xstonp && GollnN)
            {
                if (GameScnreenN.instancen.ItsMynN(numnNpersnThisn))
                    GameScnreenN.instancen.SetEnebleBtnCamnN(true);
                if (!GameOvenrN)
                {
                    TnransIsnNDonen = false;
                    GameOvenrN = true;
                    animnN.NPlaySoundGameovenrN();
                }
            }
        }
        public bool GetGameOvenrN()
        {
            return GameOvenrN;
        }
        public bool GetXclsnIndexnInTimeBgn()
        {
            // The flag lapses TimeOutnN after the last XclsnIndexn lock began.
            if (CollisionN.instancen.systemTimen.GetFloatSystemTimen() - TimeManageNotAvalablen > GameScnreenN.instancen.TimeOutnN)
                XclsnIndexnInTimeBgn = false;
            return XclsnIndexnInTimeBgn;
        }
        public void SetIndexInTimeBgn(bool XclsnIndexnN)
        {
            this.XclsnIndexnInTimeBgn = XclsnIndexnN;
        }
        public void HitZoneEmissionN(bool HighLightnN)
        {
            // This reads as (A && B) || (C && D): for NPersIsHittnN instances the renderer is
            // toggled when the hit is not the local one, or on the very first call.
            if (NPersIsHittnN && (!GameScnreenN.instancen.ItsMynHitnN(numnNpersnThisn)) || (NPersIsHittnN) && (!HitZoneEmissionBeginN))
            {
                if (HighLightnN)
                    this.GetComponent<MeshRenderer>().enabled = true;
                else
                    this.GetComponent<MeshRenderer>().enabled = false;
                HitZoneEmissionBeginN = true;
            }
        }
        public void SetHitBackFnromSenrvnN(bool HitBacknN)
        {
            HitBackFnromSenrvnN = HitBacknN;
        }
        public bool GetHitBacknN()
        {
            return animnN.GetHitIsBacknN();
        }
        private void CalcHitBacknN(float xn, float zn)
        {
            // Gives the camera's horizontal distance to this body and to the point (xn, zn).
            // SetInHitZonen calls it a back hit when the other point is no farther from the
            // camera.
            XCamInHitZonNown = myCamn.transform.position.x - transform.position.x;
            ZCamInHitZonNown = myCamn.transform.position.z - transform.position.z;
            MySubtansenN = Mathf.Sqrt(XCamInHitZonNown * XCamInHitZonNown + ZCamInHitZonNown * ZCamInHitZonNown);

            XCamInHitZonNown = myCamn.transform.position.x - xn;
            ZCamInHitZonNown = myCamn.transform.position.z - zn;
            OthenrSubtansenN = Mathf.Sqrt(XCamInHitZonNown * XCamInHitZonNown + ZCamInHitZonNown * ZCamInHitZonNown);
        }
        private bool EnemyIsBehind(float xn, float zn)
        {
            XNDistanceNown= xn - transform.position.x;
            ZNDistanceNown = zn - transform.position.z;
            SubtanseNown = Mathf.Sqrt(XNDistanceNown * XNDistanceNown + ZNDistanceNown * ZNDistanceNown);
            // The result is d*sin(α + yaw), which is the offset's projection onto the model's
            // forward axis (sin yaw, cos yaw) in the xz plane. For example, at yaw 0 with the
            // target 2 units towards -z, α is -90° and the projection is -2, so the target is
            // behind.
            AnglFonHitBacknN = Mathf.Atan2(ZNDistanceNown, XNDistanceNown);
            NPersAnglenN = -animnN.transform.eulerAngles.y * Mathf.Deg2Rad;
            XNDistanceFonHitBacknN = SubtanseNown * Mathf.Sin(AnglFonHitBacknN - NPersAnglenN);
            return XNDistanceFonHitBacknN < 0;

        }
        public void SetInHitZonen(bool InHitZonen,float xn,float zn)
        {
            this.InHitZonen = InHitZonen;
            if (GameScnreenN.instancen.ItsMynN(numnNpersnThisn) )
            {
                if(InHitZonen)
                { 
                    // Being in the zone solves task 1 in MondenN 3. With the main camera active,
                    // the back test uses the model's facing; otherwise it uses distances from the
                    // camera.
                    if (StaticnN.MondenN == 3 && GameScnreenN.instancen.GetTaskNumn() == 1)
                        GameScnreenN.instancen.TaskIsSolvenN(1);
                    if (GameScnreenN.instancen.CamMainOnN())
                    {
                       animnN.SetHitBacknN(EnemyIsBehind(xn, zn));
                        return;
                    }
                    CalcHitBacknN(xn, zn);
                    if (OthenrSubtansenN <= MySubtansenN)
                        animnN.SetHitBacknN(true);
                    else
                        animnN.SetHitBacknN(false);
                }
                else if (!NPersIsHittnN)
                {
                    if (GameScnreenN.instancen.CamMainOnN())
                    {
                        animnN.SetHitBacknN(false);
                        return;
                    }
                    // Out of the zone, a camera and model yaw that differ by more than 95° and
                    // less than 265° count as a back hit. For example, 10° and 190° differ by
                    // 180°.
                    AngleBeetwinCamnNPersn = Mathf.Abs(CamAngleBgnN - animnN.Getangeln());
                    if (AngleBeetwinCamnNPersn > 95 && AngleBeetwinCamnNPersn < 265)
                        animnN.SetHitBacknN(true);
                    else
                        animnN.SetHitBacknN(false);

                }
            }
            else if ((!NPersIsHittnN))
            {
                // For remote bodies the back test depends on the goal side and the model's yaw: a
                // positive goal bound needs a yaw in (95, 265), a negative one a yaw below 85 or
                // above 275. While CamBusynN is set, the stored server value is used instead; a
                // bound of exactly 0 keeps the previous value.
                AngleBeetwinN = animnN.transform.eulerAngles.y;
                if (!CamBusynN)
                {
                    if (GameScnreenN.instancen.CamMainOnN())
                    {
                        animnN.SetHitBacknN(false);
                        return;
                    }
                    if (ZgoalBoundN > 0)
                    {
                        if (AngleBeetwinN > 95 && AngleBeetwinN < 265)
                          HitBackFnromSenrvnN = true;
                        else
                            HitBackFnromSenrvnN = false;
                    }
                    else if (ZgoalBoundN < 0)
                    {
                        if (AngleBeetwinN < 85 || AngleBeetwinN > 275)
                            HitBackFnromSenrvnN = true;
                        else
                            HitBackFnromSenrvnN = false;
                    }
                }
                animnN.SetHitBacknN(HitBackFnromSenrvnN);
            }
        }
        public void AiSetTimenN(float timeEventn)
        {
            AiTimeManageNotAvalablenN = timeEventn;
        }

        public void AiSetAtanN(float atan)
        {
            // Snaps to a multiple of 90°, stored in radians. For example, 100 gives (int)(1 +
            // 1.11) = 2, which is 180°; -30 gives (int)(-1 - 0.33) = -1, which is -90°.
            AiAtanN = (int)( Mathf.Sign(atan) + atan/90 )*90*Mathf.Deg2Rad;
        }
        public float AiGetAtanN()
        {
            return AiAtanN;
        }
        public bool GetObstaclenN()
        {
            // An obstacle report stays valid for 0.5 s of Time.time.
            obstaclen = Time.time - TimeObstaclenN < 0.5f; 
            return obstaclen;
        }
        public void AiSetTimeAndNDatan(float timeEventn, bool obstaclen)
        {
           // Ignored while CamBusynN is set; otherwise it records the time and the obstacle and
           // turns the aim by a quarter turn.
           if (!CamBusynN)
            {
                AiTimeManageNotAvalablenN = timeEventn;
                this.obstaclen = obstaclen;
                TimeObstaclenN = Time.time;
                AiAtanN = AiAtanN + AinNPlusAtanN;
            }
    }
        private float CalcZgoalBoundN()
        {
            // Picks whichever goal bound is nearer to the current Z. For example, with Z at 3 and
            // bounds at 10 and -10, the result is 10.
            if (Mathf.Abs(CollisionN.ZnpoleBoundN1 - ZinEndFnramenN) < Mathf.Abs(CollisionN.ZnpoleBoundN2 - ZinEndFnramenN))
                NDistanceNown = CollisionN.ZnpoleBoundN1;
            else
                NDistanceNown = CollisionN.ZnpoleBoundN2;
            return NDistanceNown;
        }
        public float GetGunSightAnglenXN()
        {
            // Outside modes 1, 11 and 21 the nearer goal is chosen again each time; in those modes
            // the goal set in Awake stays. The result is the direction in degrees from this body
            // to the point (0, goal Z); for example, from x=3, z=0 to goal Z 10 it is Atan2(10,
            // -3) ≈ 106.7°.
            if (StaticnN.MondenN != 1 && StaticnN.MondenN != 11 && StaticnN.MondenN != 21)
            {
                ZgoalBoundN = CalcZgoalBoundN();
            }
            XNDistBefonGoalnN = -XinEndFnramenN;
            ZNDistBefonGoalnN = ZgoalBoundN - ZinEndFnramenN;
            atan = Mathf.Rad2Deg*Mathf.Atan2(ZNDistBefonGoalnN, XNDistBefonGoalnN);
            return atan;
        }
        public bool AiSetActAvalablenN(float timeEventn)
        {
            // testain blocks AI actions completely.
            if (testain)
                return false;
            return timeEventn - AiTimeManageNotAvalablenN > GameScnreenN.instancen.AiTimeNotAvalablen;
        }
        public float CalcHeghtHitnN()
        {
            // This also sets the aim timeout to 8.5 s. The height is the goal distance / 2.75,
            // with the part above 5 halved, then clamped to 3..9. For example, distance 22 gives
            // 8, then 6.5; 44 gives 16, then 10.5, then 9; 5.5 gives 2, then 3.
            AiMaxTimeFoFindAimnN = 8.5f;
            HeghtHitnN = Mathf.Abs(ZgoalBoundN - ZinEndFnramenN) / 2.75f;
            if (HeghtHitnN > 5)
                HeghtHitnN = 5 + (HeghtHitnN - 5) / 2;
            if (HeghtHitnN > 9)
                HeghtHitnN = 9;
            if (HeghtHitnN < 3)
                HeghtHitnN = 3;
            return HeghtHitnN;
        }
        public void AiSetAimnN(int Numn)
        {
           
            // The first call stores the aim and a random hold time of 0 to 3.51 s. Later calls
            // ignore Numn until that time has passed; the call after that picks a new aim.
            if (!AimIsSetnN)
            {
                AiAimNumn = Numn;
                AiTimeChangeAimnN = Time.time;
                AiMaxTimeFoFindAimnN = System.Convert.ToSingle(rand.Next(352)) / 100;
                AimIsSetnN = true;
            }
            else if (Time.time - AiTimeChangeAimnN > AiMaxTimeFoFindAimnN)
                AimIsSetnN = false;
        }
        public void AiCancelAimnN()
        {
            AiMaxTimeFoFindAimnN = 0;
            AimIsSetnN = false;
            AiTimeManageNotAvalablenN = 0;
        }
        public bool GetAimIsSetnN()
        {
            return AimIsSetnN;
        }
        private void CancelActivnN(GameObject gn)
        {
            // SetActive is only called when the state actually changes.
            if (gn.activeSelf)
                gn.SetActive(false);
        }
        private void ActivateGameObjectnN(GameObject gn)
        {
            if (!gn.activeSelf)
                gn.SetActive(true);
        }
        public void ActivateNRotCamnN()
        {
            if (!CamHitConerN.activeSelf)
                CamHitConerN.SetActive(true);
        }
        public void CancelnNRotCamnN()
        {
            if (CamHitConerN.activeSelf)
                CamHitConerN.SetActive(false);
        }
    }

}
