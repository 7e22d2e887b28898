/*
 * Drives the animated hand hint for a tutorial task and puts two characters back in place.
 * GetHandBgnNPosn must run first: it stores the start point, ranges and speeds that each MoveHandN
 * call reads. MoveHandN is meant to be called every frame. It picks one of four motion patterns by
 * TaskNumn, updates XNown and YNown with Time.deltaTime, switches between two sprites and shows or
 * hides a GameObject, then writes the position to the hand's RectTransform. TaskExcecutenN and
 * TaskExcecutenN1 write a history entry for the characters at indexes 0 and 2.
 */
namespace FootBallnN
{
    using UnityEngine;
    using UnityEngine.UI;
    //------------------------------------------
    public class TasknN
    {
        /// <summary>
        /// Passed as the ninth argument of every SetToHistonryn call below.
        /// </summary>
        private const int Xstonp = 3;

        private float XstaticnN;
        private float XNRangen;

        private float YstaticnN;
        private float YNRangen;

        private float XNown;
        private float YNown;

        private float XNSpeedn;
        private float YNSpeedn;

        /// <summary>
        /// Timer driving the sprite and visibility cycles; it resets when it passes the pattern's
        /// period.
        /// </summary>
        private float TimeChangeHandN;

        public bool[]  TaskIsSolvenN = new bool[18];

        /// <summary>
        /// Defaults to task 1, the sweeping motion, until SetTaskNumn changes it.
        /// </summary>
        private int TaskNumn = 1;

        //==============================================
        public TasknN()
        {
        }
        //-------------------------------------------------
        public void TaskExcecutenN(
            AINbotn ain,
            float timen,
            float xbgn1,
            float zbgn1,
            float xbgn2,
            float zbgn2)
        {
            // Writes the given x and z for characters 0 and 2 at timen, with every other value
            // zero and Xstonp as the ninth argument.
            ain.GetnNpersn(0).SetToHistonryn(timen, xbgn1, 0f, zbgn1,0f,0f,0f,0f,Xstonp,0f);
            ain.GetnNpersn(2).SetToHistonryn(timen, xbgn2, 0f, zbgn2, 0f, 0f, 0f, 0f, Xstonp, 0f);
        }
        //-------------------------------------------------
        public void TaskExcecutenN1(
            AINbotn ain,
            float timen)
        {
            // Same as TaskExcecutenN, but each character reuses its own end-of-frame X and Z, so
            // it stays where the frame left it.
            ain.GetnNpersn(0).SetToHistonryn(timen, ain.GetnNpersn(0).XinEndFnramenN, 0f, ain.GetnNpersn(0).ZinEndFnramenN, 0f, 0f, 0f, 0f, Xstonp, 0f);
            ain.GetnNpersn(2).SetToHistonryn(timen, ain.GetnNpersn(2).XinEndFnramenN, 0f, ain.GetnNpersn(2).ZinEndFnramenN, 0f, 0f, 0f, 0f, Xstonp, 0f);
        }
        //-------------------------------------------------
        public Vector2 GetHandBgnNPosn(float xn, float  nyn, float nrangen1, float nrangen2, float XNSpd, float YNSpd)
        {
            // Resets every field MoveHandN reads; without this call ranges and speeds stay zero
            // and the hand never moves.
            XstaticnN = xn;
            YstaticnN = nyn;

            XNown = XstaticnN;
            YNown = YstaticnN;

            XNRangen = nrangen1;
            YNRangen = nrangen2;

            XNSpeedn = XNSpd;
            YNSpeedn = YNSpd;

            // Restarts the blink or slide cycle from its first phase.
            TimeChangeHandN = 0f;

            return new Vector2(xn, nyn);
        }
        //-------------------------
        public void  SetTaskNumn(int TaskNumn)
        {
            this.TaskNumn = TaskNumn;
        }
        //-------------------------------------------
        public void MoveHandN(
            Image handn,
            Image imageHandN,
            Sprite snprtn1,
            Sprite snprtn2,
            GameObject gn)
        {
            // Tasks 2, 4, 5, 6 and any unmatched number use the blink pattern, 3 and 7 use slides,
            // and 1 uses the sweep.
            if(TaskNumn == 1)
            {
                MoveHandN1();
            }
            else if (TaskNumn == 2 ||
                     TaskNumn == 4 ||
                     TaskNumn == 5 ||
                     TaskNumn == 6 )
            {
                MoveHandN2(imageHandN, snprtn1, snprtn2, gn);
            }
            else if (TaskNumn == 3)
            {
                MoveHandN3(imageHandN, snprtn1, snprtn2, gn);
            }

            else if (TaskNumn == 7)
            {
                MoveHandN5(imageHandN, snprtn1, snprtn2, gn);
            }
            else
            {
                MoveHandN2(imageHandN, snprtn1, snprtn2, gn);
            }

            // Runs after every pattern, so the position set by the chosen pattern is shown in the
            // same frame.
            handn.rectTransform.localPosition = new Vector2(XNown, YNown);
        }
        //--------------------------------
        private void MoveHandN1()
        {
            // Wraps X back to the start when the next step would pass the right end: with start 0,
            // range 100 and speed 50, the hand returns to 0 just before reaching 100, about every
            // two seconds.
            if (XNown + XNSpeedn * Time.deltaTime > XstaticnN + XNRangen)
            {
                XNown = XstaticnN;
            }
            if (Mathf.Abs(XNSpeedn) > 0f)
            {
                XNown += XNSpeedn * Time.deltaTime;
            }

            // Y bounces between YstaticnN and YstaticnN + YNRangen by flipping the speed's sign
            // whenever the next step would leave that band.
            if (YNown + YNSpeedn * Time.deltaTime > YstaticnN +  YNRangen ||
                YNown + YNSpeedn * Time.deltaTime < YstaticnN)
            {
                YNSpeedn = -YNSpeedn;
            }

            if (Mathf.Abs(YNSpeedn) > 0f)
            {
                YNown += YNSpeedn * Time.deltaTime;
            }
        }
        //---------------------------------
        private void ChangeSnpritenN(
            Image imageHandN,
            Sprite snprtn)
        {
            // Assigns only on change, so repeated frames in one phase do not reassign the same
            // sprite.
            if (imageHandN.sprite != snprtn)
            {
                imageHandN.sprite = snprtn;
            }
        }
        //-----------------------------
        private void MoveHandN2(
            Image imageHandN,
            Sprite snprtn1,
            Sprite snprtn2,
            GameObject gn)
        {
            // Holds the hand at its start point; only the sprite and the object's visibility
            // change.
            XNown = XstaticnN;
            YNown = YstaticnN;

            TimeChangeHandN += Time.deltaTime;

            // One-second cycle: sprite 1 with gn shown for the first half second, then sprite 2
            // with gn hidden.
            if (TimeChangeHandN > 1f)
            {
                TimeChangeHandN = 0f;
            }

            if (TimeChangeHandN < 0.5f)
            {
                ChangeSnpritenN(imageHandN, snprtn1);

                ActivateGameObjectnN(gn);
            }
            else
            {
                ChangeSnpritenN(imageHandN, snprtn2);

                CancelActivnN(gn);
            }
        }
        //-----------------------------
        private void MoveHandN3(
            Image imageHandN,
            Sprite snprtn1,
            Sprite snprtn2,
            GameObject gn)
        {
            TimeChangeHandN += Time.deltaTime;

            // Two-second cycle: the hand rests at the start for 0.5 s with sprite 2, then slides
            // with sprite 1 and gn shown.
            if (TimeChangeHandN > 2f)
            {
                TimeChangeHandN = 0f;
            }

            if (TimeChangeHandN > 0.5f)
            {
                XNown += XNSpeedn * Time.deltaTime;
                // Keeps X from going below XstaticnN + XNRangen, so with a negative speed and
                // range the hand slides left and stops at that end.
                if (XNown + XNSpeedn * Time.deltaTime  < XstaticnN + XNRangen)
                {
                    XNown = XstaticnN + XNRangen;
                }
                ChangeSnpritenN(imageHandN, snprtn1);

                ActivateGameObjectnN(gn);
            }
            else
            {
                XNown = XstaticnN;
                ChangeSnpritenN(imageHandN, snprtn2);

                CancelActivnN(gn);
            }
        }
        //-----------------------------
        private void MoveHandN5(
            Image imageHandN,
            Sprite snprtn1,
            Sprite snprtn2,
            GameObject gn)
        {
            // Same as MoveHandN3 but with only a 0.25 s rest per two-second cycle.
            TimeChangeHandN += Time.deltaTime;

            if (TimeChangeHandN > 2f)
            {
                TimeChangeHandN = 0f;
            }

            if (TimeChangeHandN > 0.25f)
            {
                XNown += XNSpeedn * Time.deltaTime;
                // Caps X at the upper end XstaticnN + XNRangen, so with a positive speed the hand
                // slides right and stops there until the cycle restarts.
                if (XNown + XNSpeedn * Time.deltaTime > XstaticnN + XNRangen)
                {
                    XNown = XstaticnN + XNRangen;
                }
                ChangeSnpritenN(imageHandN, snprtn1);

                ActivateGameObjectnN(gn);
            }
            else
            {
                XNown = XstaticnN;
                ChangeSnpritenN(imageHandN, snprtn2);

                CancelActivnN(gn);
            }
        }
        //---------------------------------------
        private void CancelActivnN(GameObject gn)
        {
            // Changes the active state only when it differs, so calling this every frame does not
            // repeatedly toggle the object.
            if(gn.activeSelf)
            {
                gn.SetActive(false);
            }
        }
        //----------------------
        private void ActivateGameObjectnN(GameObject gn)
        {
            if (!gn.activeSelf)
            {
                gn.SetActive(true);
            }
        }
    }
}
