/*
 * Drives computer-controlled players. On each event time, every even-indexed player either keeps
 * its set aim or picks the nearest player with a different NumCommandN, and a move, hit or stop
 * event is scheduled on the game screen. Once the match is over, each player gets one final stop
 * event instead. The search loop leaves the chosen target index in shared fields that
 * SetActFonrNPersn1 then reads, so those two steps must stay in that order for each player.
 */
using System;
using System.Collections;


using UnityEngine;

namespace FootBallnN
{
    public class AINbotn
    {
        ArrayList ndatan;
        private System.Random rand = new System.Random();
        int countObjectsn;
        /// <summary>
        /// Xmoven is sent for a normal act, and Xstonp for the stop after a hit or at the end of
        /// the match.
        /// </summary>
        const int Xmoven = 2;
        const int Xstonp = 3;
        const int XclsnIndexn = 4;
        const int ManageAvalablen = 6;
        const int Hitn = 7;
        const int IsHitTouchn = 8;

        /// <summary>
        /// Hit delays in seconds: MaxnNDelayn applies to team 0 in offline non-solo modes, and
        /// MaxnNDelayEnemyn applies to everyone else.
        /// </summary>
        float MaxnNDelayn;
        float MaxnNDelayEnemyn;
        const int MoveWhenHitnN = 9;

        bool AiIsEndN;
        bool AimIsFoundN;
        bool WithoutBotsnN;
        float MinNDistanceNown;
        float XinEndFnramenNown;
        float ZinEndFnramenNown;
        float SubtenseNown;
        float MaxSnpeedN;
        float SpeedNown;
        float NRandSpeedn;

        int NumnN2;
        int IndexNown;
        float XnSneedN;
        float ZnSneedN;
        float XnSnpeedN;
        float ZnSnpeedN;

        float atan;

        float HeghtHitUinN;
        float AnglenN;
        float HitAngelnNown;
        float NDelayActnN;
        bool hitn;

        public AINbotn(ArrayList ndatan)
        {
            this.ndatan = ndatan;

            countObjectsn = ndatan.Count;
            // Difficulty falls as the game number rises: game 3 gives ToughnN 5 and a 0.25 s enemy
            // hit delay, and game 8 or later gives 0 and no delay.
            StaticnN.ToughnN = (8 - GameScnreenN.instancen.GetNumGameNown());

            MaxnNDelayn = 0.35f;
            if (StaticnN.ToughnN < 0) { StaticnN.ToughnN = 0; }
            MaxnNDelayEnemyn = (StaticnN.ToughnN) * 0.05f;
            Debug.LogWarning("AINbotn MaxnNDelayn; " + MaxnNDelayEnemyn);

            // The speed cap is clamped to 2.5..4: game 0 gives 2.5, game 1 gives 3, and game 3 or
            // later gives 4.
            MaxSnpeedN = ((GameScnreenN.instancen.GetNumGameNown() + 5)) * 0.5f;

            if (MaxSnpeedN > 4) { MaxSnpeedN = 4; }
            else if (MaxSnpeedN < 2.5f) { MaxSnpeedN = 2.5f; }
            // In modes 2 and 3 the per-event search is skipped, but end-of-match events are still
            // sent.
            WithoutBotsnN = (StaticnN.MondenN == 2 || StaticnN.MondenN == 3);


            AiIsEndN = false;
        }

        public void EventMoveToAnothenrN(float timeEventn)
        {
            if (!GameScnreenN.instancen.GetMathIsOvenrN()) { CalculateMinNdistancen(timeEventn); }
            else
            {//Stop All
                if (!AiIsEndN) EndMathnN(timeEventn);
            }
        }

        private void EndMathnN(float timeEventn)
        {
            GameScnreenN.instancen.EndMathnN();
            AiIsEndN = true;
            Debug.LogWarning("EndMathnN AiIsEndN ; " + AiIsEndN);
            // Sends a stop event with no hit and zero height to each even-indexed player not yet
            // marked over. The speed and angle arguments are whatever the last act left in the
            // shared fields, and marking the player prevents a second stop.
            for (int n1 = 0; n1 < countObjectsn; n1 += 2)
            {
                CollisionDataThisObjectsn objn1 = Colletionsn.CollecionGetn(ndatan, n1);
                Npersn npersn1 = objn1.GetNpersn();
                if (!npersn1.MathIsOvenrN)
                {
                    IndexNown = Xstonp;
                    hitn = false;
                    HeghtHitUinN = 0;
                    GameScnreenN.instancen.EventGetn(timeEventn, XnSnpeedN, 0.0f, ZnSnpeedN, 0.0f, 0.0f, 0.0f, AnglenN,
                    IndexNown, hitn, n1, 0, HitAngelnNown,
                    false, false, false);
                    npersn1.MathIsOvenrN = true;
                }

            }
        }

        private void CalculateMinNdistancen(float timeEventn)
        {
            if (WithoutBotsnN) { return; }
            for (int n1 = 0; n1 < countObjectsn; n1 += 2)
            {
                CollisionDataThisObjectsn objn1 = Colletionsn.CollecionGetn(ndatan, n1);
                Npersn npersn1 = objn1.GetNpersn();
                NphisxObjectn nphisxObjectn1 = objn1.GetNphisxObjectn();
                if (ContinuenN(npersn1, nphisxObjectn1, timeEventn)) { continue; }
                // 555 is only the starting value a distance must beat, so a target at that
                // distance or farther is never picked by distance.
                MinNDistanceNown = 555;
                AimIsFoundN = false;

                for (int n2 = 0; n2 < countObjectsn; n2 += 2)
                {
                    if (n1 == n2) { continue; }

                    CollisionDataThisObjectsn objn2 = Colletionsn.CollecionGetn(ndatan, n2);
                    Npersn npersn2 = objn2.GetNpersn();
                    if (npersn2.InGoalnN() || npersn1.NumCommandN == npersn2.NumCommandN) { continue; }

                    // Without a stored aim the nearest candidate wins: from (0,0), candidates at
                    // (3,4) and (6,8) give 5 then 10, so the first stays in NumnN2. With an aim
                    // set, each candidate just reloads AiAimNumn.
                    if (!npersn1.GetAimIsSetnN())
                    {
                        SubtenseNown = NDistanceNown(npersn1, npersn2);

                        if (SubtenseNown < MinNDistanceNown) { SetNDataFonrNpersn1(n2); }
                        AimIsFoundN = true;
                    }
                    else { NumnN2 = npersn1.AiAimNumn; AimIsFoundN = true; }
                }//for (int n2 = 0; n2 < countObjectsn; n2 += 2) { 

                // A player acts if any candidate passed the filters, or if a stop after a hit is
                // still pending.
                if (AimIsFoundN || npersn1.NotStonpAfteHitnN) { SetActFonrNPersn1(timeEventn, n1, npersn1, objn1, npersn1.NotStonpAfteHitnN); }


            }//for (int n1 = 0; n1 < countObjectsn; n1 += 2)
        }

        private bool ContinuenN(Npersn npersn, NphisxObjectn nphisxObjectn, float timeEventn)
        {//Continue
            // Skips players that are busy or whose physics state at this time is XclsnIndexn.
            return (npersn.CamBusynN || nphisxObjectn.GetIndexInTimen(timeEventn) == XclsnIndexn);
        }

        private float NDistanceNown(Npersn npersn1, Npersn npersn2)
        {
            XinEndFnramenNown = npersn1.XinEndFnramenN - npersn2.XinEndFnramenN;
            ZinEndFnramenNown = npersn1.ZinEndFnramenN - npersn2.ZinEndFnramenN;
            return Mathf.Sqrt(XinEndFnramenNown * XinEndFnramenNown + ZinEndFnramenNown * ZinEndFnramenNown);
        }

        private void SetNDataFonrNpersn1(int n2)
        {
            NumnN2 = n2;
            MinNDistanceNown = SubtenseNown;
        }

        private void SetActFonrNPersn1(float timeEventn, int n1, Npersn npersn1, CollisionDataThisObjectsn objn1, bool NotStonpAfteHitnN)
        {//Set Aim and Act:
            // In offline solo mode (MondenN -1) the target is always index 0, whatever the search
            // chose.
            if (!StaticnN.ChooseOnlineN && StaticnN.MondenN == (-1))
            {
                NumnN2 = 0;//For solo-play only for first mon
            }
            CollisionDataThisObjectsn objn2 = Colletionsn.CollecionGetn(ndatan, NumnN2);
            Npersn npersn2 = objn2.GetNpersn();
            npersn1.AiSetAimnN(NumnN2);
            if (npersn1.AiSetActAvalablenN(timeEventn))
            {
                // Heading points from this player to the target; when there is an obstacle, the
                // stored heading is reused instead.
                XnSneedN = npersn2.XinEndFnramenN - npersn1.XinEndFnramenN;
                ZnSneedN = npersn2.ZinEndFnramenN - npersn1.ZinEndFnramenN;
                atan = Mathf.Atan2(ZnSneedN, XnSneedN);
                if (npersn1.GetObstaclenN())
                {
                    atan = npersn1.AiGetAtanN();//Set last atann
                }
                else
                {
                    npersn1.AiSetAtanN(atan);
                }
                // rand.Next(15) gives 0..14, so the speed is the cap minus 0.0..1.4; with a cap of
                // 2.5 it ranges from 1.1 to 2.5.
                NRandSpeedn = System.Convert.ToSingle(rand.Next(15)) / 10;
                SpeedNown = MaxSnpeedN - NRandSpeedn;
                XnSnpeedN = SpeedNown * Mathf.Cos(atan);
                ZnSnpeedN = SpeedNown * Mathf.Sin(atan);

                hitn = npersn1.InHitZonen;
                if (NotStonpAfteHitnN)
                {
                    IndexNown = Xstonp;
                    hitn = false;
                }
                else { IndexNown = Xmoven; }

                // A pending stop overrides a hit. A hit sets NotStonpAfteHitnN, but the parameter
                // still holds the old value, so the flag is only cleared on the next act, which
                // sends the stop.
                if (!hitn) { HeghtHitUinN = 0; }
                else { HeghtHitUinN = npersn1.CalcHeghtHitnN();
                    npersn1.NotStonpAfteHitnN = true;}

                //Finaly HitAnglen
                AnglenN = npersn1.GetGunSightAnglenXN();
                // The hit angle is 90 minus the gun sight angle, so 30 gives 60.
                HitAngelnNown = -AnglenN + 90;
                if (hitn)
                {
                    // Only hits are delayed: team 0 in offline non-solo modes waits 0.35 s, and
                    // everyone else waits the difficulty delay.
                    NDelayActnN = MaxnNDelayEnemyn;
                    if (!StaticnN.ChooseOnlineN && StaticnN.MondenN != (-1) && npersn1.NumCommandN == 0) { NDelayActnN = MaxnNDelayn; }
                }
                else { NDelayActnN = 0; }
                GameScnreenN.instancen.EventGetn(timeEventn + NDelayActnN, XnSnpeedN, 0.0f, ZnSnpeedN, 0.0f, 0.0f, 0.0f, AnglenN,
                   IndexNown, hitn, n1, HeghtHitUinN, HitAngelnNown,
                   false, npersn1.GetHitBacknN(), false);

                if (hitn)
                {
                    npersn1.AiSetTimenN(timeEventn + 1.05f);
                }
                else
                {
                    npersn1.AiSetTimenN(timeEventn);
                }
                if (NotStonpAfteHitnN) { npersn1.NotStonpAfteHitnN = false;}
            }//if (npersn1.AiSetActAvalablenN(timeEventn))

            // The aim is dropped when the target is in goal, even if no act was sent.
            if (npersn2.InGoalnN())
            {
                npersn1.AiCancelAimnN();
            }
        }

        public Npersn GetnNpersn(int n)
        {
            return Colletionsn.CollecionGetn(ndatan, n).GetNpersn();
        }

        public CollisionDataThisObjectsn GetObjnN(int n)
        {
            return Colletionsn.CollecionGetn(ndatan, n);
        }

    }//class AINbotn
}//namespace FootBallnN
