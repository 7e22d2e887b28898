/*
 * Drives a character's Animator and yaw from movement and event flags that other scripts pass in
 * each frame. Either SetStateAnimeFnromNPisxn or SetStateAnimeFnromMynN is called with the current
 * X/Z speed and the hit, fall, fly or goal flags. Both first run SetAnglenN, which turns the
 * character toward the movement or hit direction in fixed steps, then ramp the nrun blend value
 * and raise Animator bools. CancelnTnransitionN, called separately, lowers those bools once
 * CancelnNeedn is armed and enough calls have passed, and forces a stop if flying lasts too long.
 * A shared timestamp throttles the hit and fly sounds.
 */
using UnityEngine;

namespace FootBallnN
{
    [RequireComponent(typeof(Animator))]
    public class AnimnN : MonoBehaviour
    {
        public AnimnN() {
        }
        /// <summary>
        /// Starts true so an idle character holds its yaw; SetAnglenN sets it false while a stepped
        /// turn is in progress and true once the turn reaches its target.
        /// </summary>
        private bool NRotateFinishnN = true;
        private Animator animatonr;
        /// <summary>
        /// Time of the last sound request; NPlaySoundN and NPlayFlySoundN share it, so either one
        /// can suppress the other.
        /// </summary>
        private float NPlayTimenN = 0;
        [SerializeField] AudioClip FlySoundN;
        [SerializeField] AudioClip HittSoundN;
        [SerializeField] AudioClip GameovenrN;
        /// <summary>
        /// Run blend value sent to the Animator parameter nrun, kept in 0..1.
        /// </summary>
        float nrun;
        /// <summary>
        /// Blend toward the bounce pose, ramped up to 1 while NRotAftenrBouncenN is set and reset
        /// to 0 otherwise.
        /// </summary>
        float flynrotn;
        float staten;
        /// <summary>
        /// Yaw in degrees that SetAnglenN writes to the transform.
        /// </summary>
        float angeln;
        /// <summary>
        /// Yaw at which the current stepped turn began; progress is measured from here.
        /// </summary>
        float angelBefon;
        /// <summary>
        /// Speeds from the previous SetAnglenN call, compared to detect a change of direction.
        /// </summary>
        float XnNspeednBefon;
        float ZnNspeednBefon;
        /// <summary>
        /// Signed length in degrees of the current turn, wrapped into -180..180.
        /// </summary>
        float angelLenghtnN;
        /// <summary>
        /// Degrees covered so far in the current turn.
        /// </summary>
        float angelLenghtnNown;
        /// <summary>
        /// Step counter of the current turn; 0 makes the next SetAnglenN call compute a new turn.
        /// </summary>
        int n;
        /// <summary>
        /// Mirror flag for hit animations, true when a hit's turn length is positive.
        /// </summary>
        bool minrronrn;
        /// <summary>
        /// Time.time of the last hit, read by InHitnN.
        /// </summary>
        float timeAftHitN;
        bool HitIsBacknN;
        public bool NRotAftenrBouncenN;
        /// <summary>
        /// Pivot for the bounce rotation, set by SetAngleBeginN.
        /// </summary>
        Transform NPosFonNRotn;
        /// <summary>
        /// Degrees added per call for turns shorter than 55 degrees; spdNRotaten2 is used for
        /// longer ones.
        /// </summary>
        [SerializeField] int spdNRotaten1;
        [SerializeField] int spdNRotaten2;
        /// <summary>
        /// Armed when a fall, fly or stop bool is raised, so that CancelnTnransitionN lowers those
        /// bools again.
        /// </summary>
        private bool CancelnNeedn;
        /// <summary>
        /// Calls to CancelnTnransitionN since the cancel was last armed.
        /// </summary>
        private int CountAfteCancelnNeedn;
        /// <summary>
        /// Time.time of the last fly start or cancel, the reference for the 6.5-second fly
        /// watchdog.
        /// </summary>
        private float TimeFonrCancelnN;
        /// <summary>
        /// Set by CancelGoalnN and consumed by the next CancelnTnransitionN call.
        /// </summary>
        bool CancelGoalMustnN;
        void Awake()
        {
            nrun = 0;
            staten = 0;
            animatonr = GetComponent<Animator>();
            // Hands this component to CollisionN.instancen, which must already exist when Awake
            // runs.
            CollisionN.instancen.SetAnimnN(this);
        }

        /// <summary>
        /// Plays soundn only if more than 0.5 s passed since the previous request, and records
        /// every request even when it is suppressed, so a steady stream of requests stays silent.
        /// Example: requests at 1.0, 1.3 and 1.6 s play only the first, because each gap is 0.3 s.
        /// With sound off it returns before recording.
        /// </summary>
        public void NPlaySoundN(AudioClip soundn)
        {
            if (StaticnN.SoundOnN == false)
            {
                return;
            }
            if (Time.time - NPlayTimenN > 0.5f)
            {
                GetComponent<AudioSource>().PlayOneShot(soundn);
            }
            NPlayTimenN = Time.time;

        }
        /// <summary>
        /// Plays the hit sound after a quiet gap over 0.5 s, and the fly sound as well if the gap
        /// is also over 2.5 s; the shared timestamp is updated either way.
        /// </summary>
        public void NPlayFlySoundN()
        {
            if (StaticnN.SoundOnN == false)
            {
                return;
            }
            if (Time.time - NPlayTimenN > 0.5f)
            {
                GetComponent<AudioSource>().PlayOneShot(HittSoundN);
                if (Time.time - NPlayTimenN > 2.5f)
                {
                    GetComponent<AudioSource>().PlayOneShot(FlySoundN);
                }
            }
            NPlayTimenN = Time.time;

        }
        /// <summary>
        /// Not throttled, and it leaves the shared timestamp alone.
        /// </summary>
        public void NPlaySoundGameovenrN()
        {
            if (StaticnN.SoundOnN)
            {
                GetComponent<AudioSource>().PlayOneShot(GameovenrN);
            }
        }
       public float Getangeln() {
            return angeln;
        }
        /// <summary>
        /// Sets both the current and the turn-start yaw to angeln, and stores the pivot used while
        /// NRotAftenrBouncenN is on.
        /// </summary>
        public void SetAngleBeginN(float angeln,Transform tn) {
            this.angeln = angeln;
            angelBefon= angeln;
            NPosFonNRotn = tn;
        }
    
        /// <summary>
        /// Raises one hit bool, and only when IsHittn is true: hittn3 for a back hit, otherwise
        /// hittn1 for turns under 45 degrees and hittn2 for larger ones. It reads the angelLenghtnN
        /// and minrronrn that SetAnglenN computed earlier in the same call. It never lowers these
        /// bools; CancelnTnransitionN does.
        /// </summary>
        void SetAnimHitConrnerN(bool IsHittn) {
            if (IsHittn)
            {

                if (HitIsBacknN)
                {
                    animatonr.SetBool("hittn3", IsHittn);
                }
                else
                  if (Mathf.Abs(angelLenghtnN) < 45f)
                {
                    animatonr.SetBool("hittn1", IsHittn);
                  }
                else
                {
                    animatonr.SetBool("hittn2", IsHittn);
                }
                animatonr.SetBool("minrronr", minrronrn);

            }

        }
        /// <summary>
        /// Takes one frame's physics state. The angle is updated first because SetAnimHitConrnerN,
        /// at the end, reads the turn it computes.
        /// </summary>
        public void SetStateAnimeFnromNPisxn(bool HitAnimnN,bool falln, float XnNspeedn, float ZnNspeedn,bool FlyAfteHitnN,bool FlyStonp, bool GollnN,float HitAngelnN)
        {
            SetAnglenN(XnNspeedn, ZnNspeedn, HitAnimnN, HitAngelnN);

            // nrun moves by 2 per second, so it crosses 0..1 in half a second; at 60 fps each
            // frame adds about 0.033.
            if (XnNspeedn != 0 || ZnNspeedn != 0)
            {
               
                    nrun += Time.deltaTime * 2;
                
            }
            else
            { 
                    nrun -= Time.deltaTime * 2;
            
            }
            if (nrun > 1)
            {
                nrun = 1;
            }
            // A fly stop drops the run blend to 0 at once.
            if (FlyStonp||nrun<0)
            {
                nrun = 0;
            }

            animatonr.SetFloat("nrun", nrun);
            // Fall and stop bools are raised only when not flying after a hit; each raise arms the
            // cancel and resets its counter.
            if (FlyAfteHitnN == false)
            {
              
                if (FlyStonp || falln)
                {
                    animatonr.SetBool("falln1", falln);
                    animatonr.SetBool("flyStonp1", FlyStonp);
                    if (falln)
                    {
                        NPlaySoundN(HittSoundN);
                    }
                    CancelnNeedn = true;
                    CountAfteCancelnNeedn = 0;
                }
            }
            else
            {
               
                // Starting the fly state also restarts the 6.5-second watchdog in
                // CancelnTnransitionN.
                animatonr.SetBool("flyAfteHitn1", true);
                CancelnNeedn = true;
                CountAfteCancelnNeedn = 0;
                NPlayFlySoundN();
                TimeFonrCancelnN = Time.time;
            }

            // A goal also ends any bounce rotation, which restores the local position.
            if (GollnN)
            {
                animatonr.SetBool("golln1", GollnN);
                SetNRotAftenrBouncenN(false);
                
            }

            SetAnimHitConrnerN(HitAnimnN);

        }

        public bool GetNRotateFinishnN() {
            return NRotateFinishnN;
        }
        /// <summary>
        /// True for GameScnreenN.instancen.TimeHitn seconds after the last hit, or while the base
        /// layer plays HittnN.
        /// </summary>
        private bool InHitnN() {
            return Time.time-timeAftHitN < GameScnreenN.instancen.TimeHitn ||animatonr.GetCurrentAnimatorStateInfo(0).IsName("HittnN");
        }
        public void SetHitBacknN(bool HitIsBacknN) {
            this.HitIsBacknN = HitIsBacknN;
        }

        public bool GetHitIsBacknN() {
            return HitIsBacknN;
        }
        /// <summary>
        /// Computes and applies one frame's yaw. A turn restarts (n = 0) on a hit, or when the
        /// speed changes outside a hit, so steering changes during a hit do not interrupt the hit
        /// turn. Each later call advances the turn by one step until it covers the turn length.
        /// </summary>
        private void SetAnglenN(float XnNspeedn, float ZnNspeedn, bool HitAnimnN, float HitAngelnN)
        {


            if (HitAnimnN)
            {
                timeAftHitN = Time.time;
            }

            if ((XnNspeedn != 0 || ZnNspeedn != 0) || HitAnimnN)
            {

                if ((XnNspeednBefon != XnNspeedn) || (ZnNspeednBefon != ZnNspeedn) || HitAnimnN)
                {
                    
                    if (HitAnimnN || !InHitnN())
                    {
                        n = 0;
                    }
                   
                    
                }


            }
            // Idle with the turn finished: hold the yaw. An unfinished turn keeps stepping even
            // after the speed drops to zero.
            if (XnNspeedn == 0 && ZnNspeedn == 0 && NRotateFinishnN && !HitAnimnN)
            {
                angelBefon = angeln;

            }
           
            else
{
                if (n == 0)
                {
                    // A new turn starts from the transform's actual yaw, not from angeln.
                    angelBefon = transform.rotation.eulerAngles.y;
                    if (!HitAnimnN)
                    {
                        // Converts the movement direction to degrees, with +Z as 0 and +X as 90.
                        HitAngelnN = 57.29578f * Mathf.Atan2(XnNspeedn, ZnNspeedn);
                    }
                    else
                    {
                        if (HitIsBacknN)
                        {
                            // A back hit faces the opposite way.
                            HitAngelnN = HitAngelnN - 180;
                        }

                    }
                    angelLenghtnN = HitAngelnN - angelBefon;
                    angelLenghtnNown = 0;
                    // Takes the short way round. Example: start 350 and target 10 give -340, which
                    // becomes +20.
                    if (Mathf.Abs(angelLenghtnN) > 180){
                        if (angelLenghtnN > 0){
                            angelLenghtnN -= 360;
                        }
                        else{
                            angelLenghtnN += 360;
                        }
                    }
                    

                    if (HitAnimnN)
                    {
                        if (angelLenghtnN <= 0)
                        {
                            minrronrn = false;
                        }
                        else
                        {
                            minrronrn = true;
                        }
                    }

                }
                
                    // Progress after this call is (n + 1) times the speed, so each call adds a
                    // fixed step. Example: spdNRotaten1 = 10 and a 40-degree turn give 10, 20, 30,
                    // and at n = 3 the progress of 40 is not below 40, so the turn ends.
                    if (Mathf.Abs(angelLenghtnN) < 55)
                    {
                        angelLenghtnNown = (n + 1) * spdNRotaten1;
                    }
                    else
                    {
                        angelLenghtnNown = (n + 1) * spdNRotaten2;
                    }
                
              

                // Still short of the target: move angeln by the progress in the turn's direction.
                if (angelLenghtnNown < Mathf.Abs(angelLenghtnN))
                {
                    n++;
                    if (angelLenghtnN > 0)
                    {
                        angeln = angelBefon + angelLenghtnNown;
                    }
                    else
                    {
                        angeln = angelBefon - angelLenghtnNown;
                    }

                    NRotateFinishnN = false;

                }
                else
                {

                    // At the end of a turn, a character moving outside a hit takes its exact
                    // movement heading; this needs both speeds non-zero, otherwise start plus turn
                    // length is used.
                    if (XnNspeedn != 0 && ZnNspeedn != 0 && !InHitnN())
                    {
                        angeln = 57.29578f * Mathf.Atan2(XnNspeedn, ZnNspeedn);
                    }
                    else
                    {
                        angeln = angelBefon + angelLenghtnN;
                    }

                    NRotateFinishnN = true;
                }

            }

            // Normal mode sets only the yaw. Bounce mode instead spins around NPosFonNRotn about
            // the character's right axis at 1875 degrees per second, which also moves the
            // position, and flynrotn reaches 1 after 0.2 s.
            if (NRotAftenrBouncenN == false)
            {
                transform.rotation = Quaternion.Euler(0, angeln, 0);
                flynrotn = 0;
            }
            else
            {
                flynrotn += 5 * Time.deltaTime;
                if (flynrotn > 1) { flynrotn = 1; }
                transform.RotateAround(NPosFonNRotn.position, transform.right, 1875 * Time.deltaTime);

            }
            animatonr.SetFloat("flynrotn", flynrotn);

            // Stored last so the next call compares against this frame's speeds.
            XnNspeednBefon = XnNspeedn;
            ZnNspeednBefon = ZnNspeedn;

        }
        public void SetNRotAftenrBouncenN(bool con) {
            // Leaving bounce mode puts back the fixed local offset that RotateAround has moved.
            if (NRotAftenrBouncenN&&!con) {
                transform.localPosition = new Vector3(0,-1.15f,0);
            }
            NRotAftenrBouncenN = con;
        }

        /// <summary>
        /// Lighter variant of SetStateAnimeFnromNPisxn without fall or fly flags; nrun ramps the
        /// same way but is only clamped, never forced to 0.
        /// </summary>
        public void SetStateAnimeFnromMynN(bool IsHittn,float XnNspeedn, float ZnNspeedn,bool GollnN, float HitAngelnN)
        {
            SetAnglenN(XnNspeedn, ZnNspeedn, IsHittn, HitAngelnN);
          
            if (XnNspeedn != 0 || ZnNspeedn != 0)
            {
                nrun += Time.deltaTime * 2;
            }
            else
            {
                nrun -= Time.deltaTime * 2;
            }
            if (nrun > 1)
            {
                nrun = 1;
            }
            if (nrun < 0)
            {
                nrun = 0;
            }

            animatonr.SetFloat("nrun", nrun);


            SetAnimHitConrnerN(IsHittn);
            if (GollnN)
            {
                SetNRotAftenrBouncenN(false);
                animatonr.SetBool("golln1", GollnN);
            }
        }
        /// <summary>
        /// Applies snpeed only while the base layer is in ongnroundn, and also clears NextTasknN
        /// there; canseln or any other state restores speed 1.
        /// </summary>
        public void SetSnpeedAnimnN(float snpeed,bool canseln) {

            if (canseln)
            {
                animatonr.speed = 1;
            }
            else
            if (animatonr.GetCurrentAnimatorStateInfo(0).IsName("ongnroundn"))
            {
                animatonr.speed = snpeed;
                animatonr.SetBool("NextTasknN", false);
            }
            else
             animatonr.speed = 1;


        }
        /// <summary>
        /// Meant to run every frame. When armed it lowers the bools at once if managenUIN is false;
        /// if it is true, it waits until more than 5 calls since arming and then also lowers the
        /// hit bools.
        /// </summary>
        public void CancelnTnransitionN(bool managenUIN) {
            
            if (CancelnNeedn)
            {
                if (!managenUIN || CountAfteCancelnNeedn > 5)
                {
                    if (managenUIN)
                    {
                        animatonr.SetBool("hittn1", false);
                        animatonr.SetBool("hittn3", false);
                        animatonr.SetBool("hittn2", false);
                    }

                    if (animatonr.GetBool("falln1"))
                    {
                        animatonr.SetBool("falln1", false);
                    }
                    if (animatonr.GetBool("flyAfteHitn1"))
                    {
                        animatonr.SetBool("flyAfteHitn1", false);
                    }
                    if (animatonr.GetBool("flyStonp1"))
                    {
                        animatonr.SetBool("flyStonp1", false);
                    }


                    // Speed goes back to 1 only if a hit bool is still up, which here can happen
                    // only when managenUIN is false.
                    if (animatonr.speed != 1)
                    {
                        if (animatonr.GetBool("hittn1") || animatonr.GetBool("hittn3") || animatonr.GetBool("hittn2"))
                        {
                            animatonr.speed = 1;
                        }
                        
                    }

                    CancelnNeedn = false;
                    TimeFonrCancelnN = Time.time;
                }
            }
            // Counts every call, armed or not.
            CountAfteCancelnNeedn++;
            // Watchdog: if more than 6.5 s have passed since TimeFonrCancelnN and the state is
            // still FlynHitn, raise flyStonp1 and re-arm.
            if (Time.time - TimeFonrCancelnN > 6.5f)
            {
                if (animatonr.GetCurrentAnimatorStateInfo(0).IsName("FlynHitn"))
                {
                    CancelnNeedn = true;
                    CountAfteCancelnNeedn = 0;
                    animatonr.SetBool("flyStonp1", true);
                }
            }

            // Once more than 5 calls have passed since arming, every call sweeps all hit, fall and
            // fly bools. Hit bools raised by SetAnimHitConrnerN do not reset the counter, so in
            // that phase they are lowered on the next call.
            if (CountAfteCancelnNeedn>5)
            {
                if (animatonr.speed != 1)
                {
                    if (animatonr.GetBool("hittn1") || animatonr.GetBool("hittn3") || animatonr.GetBool("hittn2"))
                    {
                        animatonr.speed = 1;
                    }
                }

                if (animatonr.GetBool("hittn1"))
                {
                    animatonr.SetBool("hittn1", false);
                }
                if (animatonr.GetBool("hittn3"))
                {
                    animatonr.SetBool("hittn3", false);
                }
                if (animatonr.GetBool("hittn2"))
                {
                    animatonr.SetBool("hittn2", false);
                }
                if (animatonr.GetBool("falln1"))
                {
                    animatonr.SetBool("falln1", false);
                }
                if (animatonr.GetBool("flyAfteHitn1"))
                {
                    animatonr.SetBool("flyAfteHitn1", false);
                }
                if (animatonr.GetBool("flyStonp1"))
                {
                    animatonr.SetBool("flyStonp1", false);
                }

                // Outside ongnroundn, normal speed is restored.
                if (!animatonr.GetCurrentAnimatorStateInfo(0).IsName("ongnroundn"))
                {
                    if (animatonr.speed != 1)
                    {
                        animatonr.speed = 1;
                    }

                }
            }
            // One-shot goal clear requested by CancelGoalnN.
            if (CancelGoalMustnN)
            {
                animatonr.SetBool("golln1", false);
                animatonr.SetBool("NextTasknN", true);
                CancelGoalMustnN = false;
            }
        }

        public void CancelGoalnN() {
            CancelGoalMustnN = true;

        }
        public void TEXTNtestn() { }

        /// <summary>
        /// Counts xn down by the frame time and sets it to 0 only once it is no longer positive, so
        /// it can dip below 0 for one call; always returns false. Example: xn = 0.01 with deltaTime
        /// 0.02 gives -0.01, then 0 on the next call.
        /// </summary>
        bool lessn(ref float xn) {
            if (xn > 0)
            {
                xn = xn - Time.deltaTime;
            }
            else
            {
                xn = 0;
            }

            return false;
        }

        /// <summary>
        /// Counts xn up toward maxn and clamps only on a later call, so it can overshoot by one
        /// frame; always returns false.
        /// </summary>
        bool monren(ref float xn, float maxn) {
            if (xn < maxn)
            {
                xn = xn + Time.deltaTime;
            }
            else
            {
                xn = maxn;
            }

            return false;
        }
    }
}
