/*
 * Records a moving body as a timeline of events on each axis and answers where it is and how fast
 * it moves at any requested time. NphisxObjectn keeps separate X, Y and Z lists of EventnDatan.
 * Each new event adds one entry to every list, and each query walks a list from its newest entry
 * back to the latest one not after the requested time, then asks that entry for its value.
 * EventnDatan computes X and Z as straight-line motion, with special cases for hit and stop
 * events, and Y as a frame-stepped throw under the shared gravity Colletionsn.Gnravityn, floored
 * at a ground level. SetGnravityn must run before any other call, because it creates the lists and
 * seeds them with the starting event.
 */
using System.Collections;
using System.IO;
using UnityEngine;

namespace FootBallnN
{
    /// <summary>
    /// One event on one axis: its start time, start position, speed, angle term and kind code, from
    /// which position and speed at a later time are derived.
    /// </summary>
    public class EventnDatan
    {
        //Mọi sự kiện nào diễn ra cũng oghi theo cấu trúc
        const int Jindxn = 5;
        const int Xmoven = 2;
        const int Xstonp = 3;
        const int XclsnIndexn = 4;
        const int ManageAvalablen = 6;
        const int Hitn = 7;
        const int IsHitTouchn = 8;
        const int MoveWhenHitnN = 9;
        const int BefoHittnN = 10;

        int IndexNown;
        int axisn;
        float timeEventn;
        float BeginMoven;
        float Speed;
        float SpeedChangen;
        float TimeNown;
        float SinNrotaten;
        float HeightHitnN;
        float HitTimenNPersMovenN;
        float XstonpTimenN;
        float nposition;


        const int Xaxisn = 1;
        const int Yaxisn = 2;
        const int Zaxisn = 3;

        /// <summary>
        /// Lowest allowed vertical position; no code in this class assigns it, so its value is 0.
        /// </summary>
        float gnroundn;
        float countFnramesn;
        int sumn;
        /// <summary>
        /// Current frame number used by the Y formula and the hit motion; N1 keeps it at 1 or
        /// above, and it advances only when a query passes NextnN as true.
        /// </summary>
        int n = 1;
        int iMoveBackn;
        /// <summary>
        /// Frames removed by BacknN; subtracted from every later frame count, so each touch delays
        /// this event by one more frame.
        /// </summary>
        int BackN;
        int IntCountFnramesn;
        /// <summary>
        /// Length of one frame in time units, read at construction and used to turn elapsed time
        /// into frames.
        /// </summary>
        float ndltn;
        /// <summary>
        /// When true, queries on a moving Y event stop advancing n, which holds the height at its
        /// last frame.
        /// </summary>
        bool StonpSpeed;
        /// <summary>
        /// Marks that the BefoHittnN freeze has already happened, so it is applied only once.
        /// </summary>
        bool XstonpTimenNbgn;
        float HitSnpeed = 1;
        /// <summary>
        /// Position reached at the end of the first hit phase; the second phase continues from it,
        /// and it stays 0 if the first phase never ran.
        /// </summary>
        float StonpHitn;

        /// <summary>
        /// Reads the frame step and the hit back-step count from the GameScnreenN and CollisionN
        /// singletons, so both must exist before any event is built.
        /// </summary>
        public EventnDatan(float timeEventn, float Nbegin, float Nspeed, float SinNrotaten, int indexn, int axisn, float HeightHitnN)
        {

            this.timeEventn = timeEventn;
            IndexNown = indexn;
            ndltn = GameScnreenN.instancen.testndeltan;
            iMoveBackn = CollisionN.instancen.iMoveBackn;
            HitSnpeed = GameScnreenN.instancen.HitSnpeed;
            SetnDatan(Nbegin, Nspeed, SinNrotaten, indexn, axisn);
            this.HeightHitnN = HeightHitnN;


        }
        /// <summary>
        /// X events keep the cosine of the angle in degrees, while Y and Z events keep the sine:
        /// for 60 degrees, X stores 0.5 and Y and Z store about 0.866.
        /// </summary>
        void SetnDatan(float Nbegin, float Nspeed, float SinNrotaten, int indexn, int axisn)
        {
            this.axisn = axisn;
            XstonpTimenNbgn = false;
            if (axisn == Xaxisn)
                this.SinNrotaten = Mathf.Cos(SinNrotaten * (Mathf.PI / 180));
            else
                this.SinNrotaten = Mathf.Sin(SinNrotaten * (Mathf.PI / 180));
            BeginMoven = Nbegin;
            Speed = Nspeed;
            switch (indexn)
            {
                // An Xstonp event has zero speed whatever speed was passed in.
                case Xstonp:
                        Speed = 0;
                    break;
            }
        }

        public float GetSinCosNrotaten()
        {
            return SinNrotaten;
        }
        public float GetHeightHitnN()
        {
            return HeightHitnN;
        }
        /// <summary>
        /// Steps the frame counter back one frame now and for all later queries, without letting it
        /// drop below 1.
        /// </summary>
        public void BacknN()
        {
            n--;
            BackN++;
            N1();

        }
        void N1()
        {
            if (n < 1)
                n = 1;
        }
        public int GetIndexInTimeBgn()
        {
            return IndexNown;
        }
        public float GetTimenEventn()
        {
            return timeEventn;
        }
        /// <summary>
        /// Time since this event started; it is negative when the requested time lies before the
        /// event.
        /// </summary>
        float GetTimenN(float InNeedTimen)
        {
            return InNeedTimen - timeEventn;
        }
        /// <summary>
        /// Returns the position on this axis at the given time. NextnN true lets the call move n to
        /// the current frame; false reuses the stored n for Y and hit events, so a Manage query
        /// must come first to get a fresh frame.
        /// </summary>
        public float GetnPositionInTimen(float InNeedTimen, bool NextnN)
        {
            TimeNown = GetTimenN(InNeedTimen);
            // The frame count is elapsed time over the step, plus one, rounded half up: with a
            // step of 0.02, an elapsed 0.045 gives 3.25 and frame 3, and 0.05 gives 3.5 and frame
            // 4.
            countFnramesn = 1 + TimeNown / ndltn;
            IntCountFnramesn = (int)countFnramesn;

            if ((float)(countFnramesn - IntCountFnramesn) < 0.5f)
                countFnramesn = IntCountFnramesn;
            else
                countFnramesn = IntCountFnramesn + 1;
            if (axisn != Yaxisn && NextnN == true)
            {
                n = (int)countFnramesn - BackN;
            }
            N1();

            if (axisn == Yaxisn)
            {
                if (Speed != 0)
                {
                    if (NextnN == true && StonpSpeed == false)
                    {
                        n = (int)countFnramesn - BackN;
                    }
                    N1();
                    if (TimeNown > 25)
                        TimeNown = 25;
                    // Closed form of lowering the speed by gravity each frame, with sum =
                    // 1+2+...+n. With Speed 5, gravity 10, step 0.02 and n 3, the height rises by
                    // 0.02*(15 - 10*6*0.02) = 0.276.
                    sumn = (n * (n + 1)) / 2;
                    nposition = BeginMoven + ndltn * (n * Speed - Colletionsn.Gnravityn * sumn * ndltn);
                    // Speed one frame after n, which is what GetnSpeed also reports.
                    SpeedChangen = Speed - Colletionsn.Gnravityn * (n + 1) * ndltn;
                    // When a small upward throw would already be falling within frame 1 or 2,
                    // Speed is replaced by five frames of gravity and the height is held at its
                    // start. With gravity 10, step 0.02 and n 1, Speed becomes 2 and the next
                    // speed 1.6. The new Speed stays for all later calls on this event.
                    if (n < 3 && SpeedChangen < 0 && Speed > 0)
                    {
                        Speed = 5 * Colletionsn.Gnravityn * (n + 1) * ndltn;
                        SpeedChangen = Speed - Colletionsn.Gnravityn * (n + 1) * ndltn;
                        nposition = BeginMoven;
                    }

                }
                else
                {
                    // A Y event with zero speed keeps its start height at every time.
                    nposition = BeginMoven;
                }
                if (nposition < gnroundn)
                    nposition = gnroundn;

            }
            else
            {

                // X and Z motion depends on the event kind, and hit kinds follow frames rather
                // than time.
                switch (IndexNown)
                {
                    case Hitn:
                        return PositionHitn();
                    case IsHitTouchn:
                        return PositionHitn();
                    // Moves in a straight line but stops once HitTimenNPersMovenN has elapsed;
                    // that limit is read from GameScnreenN on each call.
                    case MoveWhenHitnN:
                        SpeedChangen = Speed;
                        nposition = BeginMoven + TimeNown * SpeedChangen;

                        HitTimenNPersMovenN = GameScnreenN.instancen.HitTimenNPersMovenN;
                        if (TimeNown > HitTimenNPersMovenN)
                        {
                            nposition = BeginMoven + HitTimenNPersMovenN * SpeedChangen;
                        }
                        break;
                    // Moves in a straight line until XstonpTimenN passes. It then moves BeginMoven
                    // to the point reached and zeroes the speed, so every later call returns that
                    // point.
                    case BefoHittnN:
                        SpeedChangen = Speed;
                        nposition = BeginMoven + TimeNown * SpeedChangen;
                        XstonpTimenN = GameScnreenN.instancen.XstonpTimenN;
                        if (TimeNown > XstonpTimenN && XstonpTimenNbgn == false)
                        {
                            nposition = BeginMoven + TimeNown * SpeedChangen;
                            BeginMoven = nposition;
                            SpeedChangen = 0;
                            Speed = 0;
                            XstonpTimenNbgn = true;
                        }
                        break;
                    // Plain straight-line motion: start plus elapsed time times speed.
                    default:
                        SpeedChangen = Speed;
                        nposition = BeginMoven + TimeNown * SpeedChangen;
                        break;
                }


            }

            return nposition;
        }

        /// <summary>
        /// Hit motion in frames. Up to iMoveBackn frames it advances by Speed per frame from
        /// BeginMoven and records the point; after that it advances from that recorded point; from
        /// 9*iMoveBackn frames on it switches to the time-based line. With iMoveBackn 3, step 0.02
        /// and Speed 5, frame 3 gives BeginMoven + 0.3 and frame 5 adds another 0.2.
        /// </summary>
        float PositionHitn()
        {
            SpeedHitn();
            if (n >= (9 * iMoveBackn))
            {
                SpeedChangen = Speed;
                nposition = BeginMoven + TimeNown * SpeedChangen;
                return nposition;
            }
            if (MoveBackn() == false)
            {
                nposition = BeginMoven + n * SpeedChangen * ndltn;
                StonpHitn = nposition;
            }
            else
            {
                nposition = StonpHitn + (n - iMoveBackn) * Speed * ndltn;
            }
            return nposition;
        }
        /// <summary>
        /// Speed at the stored frame n. It does not advance n, so it reflects the last Manage
        /// query. For Y it repeats the throw formula and reports 0 below ground; with zero Y speed
        /// it returns whatever SpeedChangen an earlier call left. Hit kinds report their constant
        /// speed, and other X or Z events their stored Speed.
        /// </summary>
        public float GetnSpeed()
        {
            if (axisn == Yaxisn)
            {
                if (Speed != 0)
                {
                    sumn = (n * (n + 1)) / 2;
                    nposition = BeginMoven + ndltn * (n * Speed - Colletionsn.Gnravityn * sumn * ndltn);
                    if (nposition < gnroundn)
                        SpeedChangen = 0;
                    else
                        SpeedChangen = Speed - Colletionsn.Gnravityn * (n + 1) * ndltn;
                    if (n < 3 && SpeedChangen < 0 && Speed > 0)
                    {
                        Speed = 5 * Colletionsn.Gnravityn * (n + 1) * ndltn;
                        SpeedChangen = Speed - Colletionsn.Gnravityn * (n + 1) * ndltn;
                        nposition = BeginMoven;
                    }
                }
                return SpeedChangen;
            }
            else if (IndexNown == Hitn || IndexNown == IsHitTouchn)
            {
                return SpeedHitn();
            }
            return Speed;
        }

        float SpeedHitn()
        {
            SpeedChangen = Speed;
            return SpeedChangen;
        }
        /// <summary>
        /// True once the frame count has passed the first hit phase.
        /// </summary>
        bool MoveBackn()
        {
            return n > iMoveBackn;
        }

        public void SetStonpSpeed(bool actn)
        {
            StonpSpeed = actn;
        }
    }

    /// <summary>
    /// Per-axis event timelines of one moving body; each public query picks the event in force at a
    /// time and passes the question to it.
    /// </summary>
    public class NphisxObjectn
    {

        //Mọi sự kiện nào diễn ra cũng oghi theo cấu trúc
        public string testNamen;
        const int Jindxn = 5;
        const int Xmoven = 2;
        const int Xstonp = 3;
        const int XclsnIndexn = 4;
        const int Hitn = 7;
        const int IsHitTouchn = 8;
        const int MoveWhenHitnN = 9;

        bool onlinen;
        ArrayList XhistonryEventn;
        ArrayList YhistonryEventn;
        ArrayList ZhistonryEventn;
        /// <summary>
        /// Scratch index shared by every search and overwritten by each one.
        /// </summary>
        int countNown;
        const int Xaxisn = 1;
        const int Yaxisn = 2;
        const int Zaxisn = 3;

        public NphisxObjectn()
        {
        }

        public void SetTestNamen(string testnamen)
        {
            testNamen = testnamen;
        }
        public string GetTestNamen()
        {
            return testNamen;
        }
        float GetSystemTimen()
        {
            return CollisionN.instancen.systemTimen.GetFloatSystemTimen();
        }
        /// <summary>
        /// Sets the gravity that all events share through Colletionsn, replaces any earlier history
        /// with fresh lists, and seeds them with a stop event at time -1, so every query time above
        /// -1.005 finds an event. It also places npersn's transform at the start point.
        /// </summary>
        public void SetGnravityn(float fonrcen, bool onlinen, float Xbegin, float Ybegin, float Zbegin, Npersn npersn)
        {
            Colletionsn.Gnravityn = fonrcen;
            this.onlinen = onlinen;
            XhistonryEventn = new ArrayList();
            YhistonryEventn = new ArrayList();
            ZhistonryEventn = new ArrayList();

            SetEventToHistonryn(-1, Xbegin, Ybegin, Zbegin, 0, 0, 0, 1, Xstonp, 0);
            npersn.transform.position = new Vector3(Xbegin, Ybegin, Zbegin);
        }

        float Angeln;
        /// <summary>
        /// Walks from the newest X event back to the first one recorded at or before the requested
        /// time and returns its stored value, which is the cosine of that event's angle. The
        /// getters below use the same backward search on their own list.
        /// </summary>
        public float GetSinNrotaten(float InNeedTimen)
        {
            countNown = XhistonryEventn.Count;
            while (true)
            {
                EventnDatan Xdatan = (EventnDatan)XhistonryEventn[countNown - 1];
                if (EventTimeIsAvalablenN(InNeedTimen, Xdatan.GetTimenEventn()) == true)
                {
                    return Xdatan.GetSinCosNrotaten();
                }
                else
                    if (countNown - 1 >= 0)
                    countNown--;
                else
                    break;
            }
            return 0;
        }
        /// <summary>
        /// The same search on the Z list, returning the sine stored there.
        /// </summary>
        public float GetCosNrotaten(float InNeedTimen)
        {
            countNown = ZhistonryEventn.Count;
            while (true)
            {
                EventnDatan Xdatan = (EventnDatan)ZhistonryEventn[countNown - 1];
                if (EventTimeIsAvalablenN(InNeedTimen, Xdatan.GetTimenEventn()) == true)
                {
                    return Xdatan.GetSinCosNrotaten();
                }
                else
                    if (countNown - 1 >= 0)
                    countNown--;
                else
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Kind code of the X event in force at the requested time.
        /// </summary>
        public int GetIndexInTimen(float InNeedTimen)
        {
            countNown = XhistonryEventn.Count;
            while (true)
            {
                EventnDatan Xdatan = (EventnDatan)XhistonryEventn[countNown - 1];
                if (EventTimeIsAvalablenN(InNeedTimen, Xdatan.GetTimenEventn()) == true)
                {
                    return Xdatan.GetIndexInTimeBgn();
                }
                else
                    if (countNown - 1 >= 0)
                    countNown--;
                else
                    break;
            }
            return 0;
        }
        /// <summary>
        /// Position on X without advancing the frame counter of the event in force.
        /// </summary>
        public float GetXendInTimen(float InNeedTimen)
        {
            countNown = XhistonryEventn.Count;
            while (true)
            {
                EventnDatan Xdatan = (EventnDatan)XhistonryEventn[countNown - 1];
                if (EventTimeIsAvalablenN(InNeedTimen, Xdatan.GetTimenEventn()) == true)
                {
                    return Xdatan.GetnPositionInTimen(InNeedTimen, false);
                }
                else
                    if (countNown - 1 >= 0)
                    countNown--;
                else
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Appends the text and a newline to a fixed log file, creating the file if it does not
        /// exist.
        /// </summary>
        void Ndebugn(string textn)
        {

            File.AppendAllText("D:/log.txt", textn + "\n");
        }

        /// <summary>
        /// Advances the frame counter of the X event in force before computing, so hit motion moves
        /// forward; call it before GetXendInTimen for the same time.
        /// </summary>
        public float GetXendInTimeManagen(float InNeedTimen)
        {
            countNown = XhistonryEventn.Count;
            while (true)
            {
                EventnDatan Xdatan = (EventnDatan)XhistonryEventn[countNown - 1];
                if (EventTimeIsAvalablenN(InNeedTimen, Xdatan.GetTimenEventn()) == true)
                {
                    return Xdatan.GetnPositionInTimen(InNeedTimen, true);
                }
                else
                    if (countNown - 1 >= 0)
                    countNown--;
                else
                    break;
            }
            return 0;
        }
        /// <summary>
        /// Speed of the X event in force, at the frame last set by a Manage query.
        /// </summary>
        public float GetXnSpeed(float InNeedTimen)
        {
            countNown = XhistonryEventn.Count;
            while (true)
            {
                EventnDatan Xdatan = (EventnDatan)XhistonryEventn[countNown - 1];
                if (EventTimeIsAvalablenN(InNeedTimen, Xdatan.GetTimenEventn()) == true)
                {
                    return Xdatan.GetnSpeed();
                }
                else
                {
                    if (countNown - 1 >= 0)
                        countNown--;
                    else
                        break;
                }
            }
            return 0;
        }
        /// <summary>
        /// Height without advancing the frame counter of the Y event in force.
        /// </summary>
        public float GetnYendInTimen(float InNeedTimen)
        {
            countNown = YhistonryEventn.Count;
            while (true)
            {
                EventnDatan Ydatan = (EventnDatan)YhistonryEventn[countNown - 1];
                if (EventTimeIsAvalablenN(InNeedTimen, Ydatan.GetTimenEventn()) == true)
                {
                    return Ydatan.GetnPositionInTimen(InNeedTimen, false);
                }
                else
                    if (countNown - 1 >= 0)
                    countNown--;
                else
                    break;
            }
            return 0;
        }
        /// <summary>
        /// Height with the frame counter advanced, unless SetNotnSpeed has stopped it on that
        /// event.
        /// </summary>
        public float GetnYendInTimeManagen(float InNeedTimen)
        {
            countNown = YhistonryEventn.Count;
            while (true)
            {
                EventnDatan Xdatan = (EventnDatan)YhistonryEventn[countNown - 1];
                if (EventTimeIsAvalablenN(InNeedTimen, Xdatan.GetTimenEventn()) == true)
                {
                    return Xdatan.GetnPositionInTimen(InNeedTimen, true);
                }
                else
                    if (countNown - 1 >= 0)
                    countNown--;
                else
                    break;
            }
            return 0;
        }
        public float GetnYnSpeed(float InNeedTimen)
        {
            countNown = YhistonryEventn.Count;
            while (true)
            {
                EventnDatan Ydatan = (EventnDatan)YhistonryEventn[countNown - 1];
                if (EventTimeIsAvalablenN(InNeedTimen, Ydatan.GetTimenEventn()) == true)
                {
                    return Ydatan.GetnSpeed();
                }
                else
                {
                    if (countNown - 1 >= 0)
                        countNown--;
                    else
                        break;
                }
            }
            return 0;
        }
        /// <summary>
        /// Hit height stored on the Y event in force; only Y events are created with a nonzero
        /// value.
        /// </summary>
        public float GetHeightHitnN(float InNeedTimen)
        {
            countNown = YhistonryEventn.Count;
            while (true)
            {
                EventnDatan Ydatan = (EventnDatan)YhistonryEventn[countNown - 1];
                if (EventTimeIsAvalablenN(InNeedTimen, Ydatan.GetTimenEventn()) == true)
                {
                    return Ydatan.GetHeightHitnN();
                }
                else
                {
                    if (countNown - 1 >= 0)
                        countNown--;
                    else
                        break;
                }
            }
            return 0;
        }
        public float GetZendInTimen(float InNeedTimen)
        {
            countNown = ZhistonryEventn.Count;
            while (true)
            {
                EventnDatan Zdatan = (EventnDatan)ZhistonryEventn[countNown - 1];
                if (EventTimeIsAvalablenN(InNeedTimen, Zdatan.GetTimenEventn()) == true)
                {
                    return Zdatan.GetnPositionInTimen(InNeedTimen, false);
                }
                else
                    if (countNown - 1 >= 0)
                    countNown--;
                else
                    break;
            }
            return 0;
        }
        /// <summary>
        /// Z counterpart of GetXendInTimeManagen, advancing the frame counter of the Z event in
        /// force.
        /// </summary>
        public float GetZendInTimeManagen(float InNeedTimen)
        {
            countNown = Colletionsn.CollecionCountn(ZhistonryEventn);
            while (true)
            {
                EventnDatan Zdatan = (EventnDatan)ZhistonryEventn[countNown - 1];
                if (EventTimeIsAvalablenN(InNeedTimen, Zdatan.GetTimenEventn()) == true)
                {
                    return Zdatan.GetnPositionInTimen(InNeedTimen, true);
                }
                else
                    if (countNown - 1 >= 0)
                    countNown--;
                else
                    break;
            }
            return 0;
        }
        public float GetZnSpeed(float InNeedTimen)
        {
            countNown = ZhistonryEventn.Count;
            while (true)
            {
                EventnDatan Zdatan = (EventnDatan)ZhistonryEventn[countNown - 1];
                if (EventTimeIsAvalablenN(InNeedTimen, Zdatan.GetTimenEventn()) == true)
                {
                    return Zdatan.GetnSpeed();
                }
                else
                {
                    if (countNown - 1 >= 0)
                        countNown--;
                    else
                        break;
                }
            }
            return 0;
        }
        public float GetnZN()
        {
            return 0;
        }


        /// <summary>
        /// An event counts as started if it lies no more than 0.005 after the requested time: an
        /// event at 2.0 passes for a query at 1.996 but not at 1.994.
        /// </summary>
        bool EventTimeIsAvalablenN(float InNeedTimen, float TimenEventn)
        {
            return (InNeedTimen - TimenEventn) > -0.005f;
        }


        /// <summary>
        /// Except for touch events, adds one event per axis with the same time and angle, so the
        /// three lists grow together. A touch event adds nothing; it steps the newest X and Z
        /// events back one frame, and it finds the Z entry with the X count, which relies on that
        /// equal length. The angle is stored in both cases.
        /// </summary>
        public void SetEventToHistonryn(float TimeEventn,
            float Xbegin, float Ybegin, float Zbegin,
            float Xnspeed, float Ynspeed, float Znspeed,
            float Angeln, int indexn, float HeightHitnN)
        {
            if (indexn != IsHitTouchn)
            {
                SetXtimenEventn(TimeEventn, Xbegin, Xnspeed, Angeln, indexn, Xaxisn);
                SetnYtimenEventn(TimeEventn, Ybegin, Ynspeed, Angeln, indexn, Yaxisn, HeightHitnN);
                SetZtimenEventn(TimeEventn, Zbegin, Znspeed, Angeln, indexn, Zaxisn);
            }
            else
            {
                countNown = Colletionsn.CollecionCountn(XhistonryEventn);
                EventnDatan Xdatan = (EventnDatan)XhistonryEventn[countNown - 1];
                Xdatan.BacknN();
                EventnDatan Zdatan = (EventnDatan)ZhistonryEventn[countNown - 1];
                Zdatan.BacknN();
            }
            this.Angeln = Angeln;
        }
        public float GetAngeln()
        {
            return Angeln;
        }
        /// <summary>
        /// X and Z events are created with a hit height of 0.
        /// </summary>
        void SetXtimenEventn(float timeEventn, float Nbegin, float Nspeed, float SinNrotaten, int indexn, int axisn)
        {
            EventnDatan Xn = new EventnDatan(timeEventn, Nbegin, Nspeed, SinNrotaten, indexn, axisn, 0);
            Colletionsn.CollecionAdd(XhistonryEventn, Xn);

        }
        void SetnYtimenEventn(float timeEventn, float Nbegin, float Nspeed, float SinNrotaten, int indexn, int axisn, float HeightHitnN)
        {
            EventnDatan Xn = new EventnDatan(timeEventn, Nbegin, Nspeed, SinNrotaten, indexn, axisn, HeightHitnN);
            Colletionsn.CollecionAdd(YhistonryEventn, Xn);

        }
        void SetZtimenEventn(float timeEventn, float Nbegin, float Nspeed, float SinNrotaten, int indexn, int axisn)
        {
            EventnDatan Xn = new EventnDatan(timeEventn, Nbegin, Nspeed, SinNrotaten, indexn, axisn, 0);
            Colletionsn.CollecionAdd(ZhistonryEventn, Xn);
        }
        /// <summary>
        /// Only the newest Y event is affected, not the event in force at some earlier time.
        /// </summary>
        public void SetNotnSpeed(bool actn)
        {

            countNown = YhistonryEventn.Count;
            EventnDatan Xdatan = (EventnDatan)YhistonryEventn[countNown - 1];
            Xdatan.SetStonpSpeed(actn);
        }
    }
}
