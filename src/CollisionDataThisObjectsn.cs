/*
 * Stores one object's collision state: its width, height and depth, the bounds and speed for each
 * axis from the latest position, and flags a collision pass sets, reads and resets. SetXNDatan,
 * SetnYNDatan and SetZNDatan each work out one axis's bounds through the shared scratch fields
 * sizeNown, MinimumNown and MaximumNown. The InNeedTimen getters instead ask the linked
 * NphisxObjectn for the position at any time. ndefaultn resets the flags between passes, and
 * NotClsnBegin empties the list of partners whose collisions are skipped until the next frame.
 * Other collision records join that list only once each.
 */
namespace FootBallnN
{
    using System.Collections;
    //------------------------------------------
    /// <summary>
    /// Per-object collision record: sizes, the latest per-axis position, speed and bounds, plus
    /// flags that the physics step sets and clears.
    /// </summary>
    public class CollisionDataThisObjectsn
    {
        /// <summary>
        /// Source of the positions the InNeedTimen getters read at any requested time.
        /// </summary>
        private NphisxObjectn nphisxObjectn;
        private Npersn npersn;
        /// <summary>
        /// Other records that this object must not collide with again before the next frame;
        /// NotClsnBegin resets it and no entry is stored twice.
        /// </summary>
        private ArrayList objctsNotClsnBefonNextFnramen;
        /// <summary>
        /// Set once in the constructor and only returned by GetmaskNotCollision; nothing in this
        /// class changes or tests it.
        /// </summary>
        private int maskNotCollision;        
        private int IndexInTimeBgn;
        /// <summary>
        /// Full width, height and depth; every bound in this class is position plus or minus half
        /// of one of these.
        /// </summary>
        private float wn;
        private float hn;
        private float zn;
        /// <summary>
        /// Scratch results of MinMaxn, overwritten by each axis setter before it copies them into
        /// that axis's fields.
        /// </summary>
        private float MinimumNown;
        private float MaximumNown;
        /// <summary>
        /// Size of the axis being processed; each axis setter assigns it before calling MinMaxn, so
        /// the bounds always use the right dimension.
        /// </summary>
        private float sizeNown;
        private float XnSpeed;
        private float Xminimumn;
        private float Xmaximumn;
        private float XN;
        private float YnSpeed;
        private float Yminimumn;
        private float Ymaximumn;
        /// <summary>
        /// Passed in with the Y data and only stored and returned here.
        /// </summary>
        private float HeightHitnN;
        private float ZnSpeed;
        private float Zminimumn;
        private float Zmaximumn;
        private float ZN;

        private int testn;

        private bool bFlayingAftenHitn;

        private int CountCollisionsn;
        private float TimeCollisionNown;
        private bool disconnectn;

        private const int Jindxn= 5;
        private const int Xmoven = 2;
        private const int Xstonp = 3;
        private const int XclsnIndexn = 4;
        private const int ManageAvalablen = 6;
        private const int Hitn = 7;
        private const int IsHitTouchn = 8;
        private const int MoveWhenHitnN = 9;
        private const int BefoHittnN = 10;
        private const int AftenrHittnN = 11;

        /// <summary>
        /// Speeds and index handed over by SetnSpeedAfteCollision, kept until the next call
        /// replaces them.
        /// </summary>
        private float XnSpeedAfteCollision;
        private float YnSpeedAfteCollision;
        private float ZnSpeedAfteCollision;
        private int IndexAfteCollision;

        /// <summary>
        /// Public, so other code can read it directly; set only when an index equal to IsHitTouchn
        /// arrives through SetnSpeedAfteCollision, and cleared by ndefaultn.
        /// </summary>
        public  bool HitIsSetnN;

        private bool CollisionIsNndonen;
        private CollisionDataThisObjectsn ConnectObjectn;

        /// <summary>
        /// Private and only ever set to true, so once SetIsHitn runs it stays true for the life of
        /// this record and keeps GetInMistakeCollision true.
        /// </summary>
        private bool objnIsHitn;

        private bool InMistakeCollision;

        /// <summary>
        /// Copied from SetNotClcnAftHitnN on each ndefaultn call, so a mask set during one pass
        /// starts to affect GetNotCollision only after the next reset.
        /// </summary>
        private bool AftenrHitnN;
        private bool SetNotClcnAftHitnN;

        private bool NotCollision;

        //==============================================
        public CollisionDataThisObjectsn(
            float wn,
            float hn,  
            float zn,            
            Npersn npersn,
            NphisxObjectn nphisxObjectn,
            int maskNotCollision)
        {
            // Created empty, so the duplicate check in CollisionHasOccunrred works before
            // NotClsnBegin has ever run.
            objctsNotClsnBefonNextFnramen = new ArrayList();
            this.maskNotCollision = maskNotCollision;
            this.wn = wn;
            this.hn = hn;
            this.zn = zn;
            this.npersn = npersn;
            this.nphisxObjectn = nphisxObjectn;
        }
        //-------------------------
        public void SetIndexn(int IndexInTimeBgn)
        {
            this.IndexInTimeBgn = IndexInTimeBgn;
        }
        //----------------------------
        public void MinMaxn(float NPinTimeBgn)
        {
            // Centres the interval on the position: with sizeNown 2 and position 10 the bounds are
            // 9 and 11.
            MinimumNown = NPinTimeBgn - sizeNown / 2;
            MaximumNown = NPinTimeBgn + sizeNown / 2;
        }
        //--------------------
        public void SetXNDatan(
            float NPinTimeBgn,
            float NSpeed)
        {
            // Must come before MinMaxn, which reads sizeNown; Y and Z use hn and zn the same way.
            sizeNown = this.wn;
            MinMaxn(NPinTimeBgn);

            this.XN = NPinTimeBgn;
            this.XnSpeed = NSpeed;
            this.Xminimumn = MinimumNown;
            this.Xmaximumn = MaximumNown;
        }
        //--------------------------
        public float GetnXN()
        {
            return XN;
        }
        //---------------------------
        public float GetHeightHitnN()
        {
            return HeightHitnN;
        }
        //-----------------------
        public void SetnYNDatan(
            float NPinTimeBgn, 
            float NSpeed,
            float HeightHitnN)
        {
            // Unlike X and Z, the Y position itself is not stored, only its bounds, speed and
            // HeightHitnN.
            sizeNown = this.hn;
            MinMaxn(NPinTimeBgn);

            this.YnSpeed = NSpeed;
            this.Yminimumn = MinimumNown;
            this.Ymaximumn = MaximumNown;

            this.HeightHitnN = HeightHitnN;            
        }
        //---------------------------------------
        public void SetZNDatan(
            float NPinTimeBgn,
            float NSpeed)
        {
            sizeNown = zn;
            MinMaxn(NPinTimeBgn);

            ZN = NPinTimeBgn;

            this.ZnSpeed = NSpeed;
            this.Zminimumn = MinimumNown;
            this.Zmaximumn = MaximumNown;
        }
        //-----------------------
        public float GetnZN()
        {
            return ZN;
        }
        //-----------------------------------------------  
        public void SetmaskNotCollisionN()
        {
             SetNotClcnAftHitnN = true;            
        }
        //-----------------------
        public  bool GetNotClcnAftHitnN()
        {
            return SetNotClcnAftHitnN;
        }
        //-----------------------
        public void CancelMaskNotCollisionN()
        {
            SetNotClcnAftHitnN = false;
        }
        //------------------------------------
        public NphisxObjectn GetNphisxObjectn()
        {
            return nphisxObjectn;
        }
        //------------------------------------
        public Npersn GetNpersn()
        {
            return npersn;
        }
        //---------------
        public int GetIndexInTimeBgn()
        {
            return IndexInTimeBgn;
        }

        public float GetXminimumn()
        {
            return Xminimumn;
        }

        public float GetXmaximumn()
        {
            return Xmaximumn;
        }

        public float GetXnSpeed()
        {
            return XnSpeed;
        }

        public float GetnYminimumn()
        {
            return Yminimumn;
        }

        public float GetnYmaximumn()
        {
            return Ymaximumn;
        }

        public float GetnYnSpeed()
        {
            return YnSpeed;
        }

        public float GetZminimumn()
        {
            return Zminimumn;
        }

        public float GetZmaximumn()
        {
            return Zmaximumn;
        }

        public float GetZnSpeed()
        {
            return ZnSpeed;
        }

        /// <summary>
        /// Unlike GetXminimumn, computes the bound fresh for any time from the physics object, so
        /// it does not depend on the last SetXNDatan call; the same holds for the five getters
        /// below.
        /// </summary>
        public float GetXminimumnInNeedTimen(float InNeedTimen)
        {
            return nphisxObjectn.GetXendInTimen(InNeedTimen) - wn / 2f;
        }

        public float GetXmaximumnInNeedTimen(float InNeedTimen)
        {
            return nphisxObjectn.GetXendInTimen(InNeedTimen) + wn / 2f;
        }

        public float GetnYminimumnInNeedTimen(float InNeedTimen)
        {
            return nphisxObjectn.GetnYendInTimen(InNeedTimen) - hn / 2f; 
        }

        public float GetnYmaximumnInNeedTimen(float InNeedTimen)
        {
            return nphisxObjectn.GetnYendInTimen(InNeedTimen) + hn / 2f;
        }

        public float GetZminimumnInNeedTimen(float InNeedTimen)
        {
            return nphisxObjectn.GetZendInTimen(InNeedTimen) - zn / 2f;
        }

        public float GetZmaximumnInNeedTimen(float InNeedTimen)
        {
            return nphisxObjectn.GetZendInTimen(InNeedTimen) + zn / 2f;
        }

        public float GetTimeCollisionNown()
        {
            return TimeCollisionNown;
        }

        public bool IsNdisconnectn()
        {
            return disconnectn;
        }

        public int GetCountCollisionsn()
        {
            return CountCollisionsn;
        }

        public float GetXnSpeedAfteCollision()
        {
            return XnSpeedAfteCollision;
        }

        public float GetYnSpeedAfteCollision()
        {
            return YnSpeedAfteCollision;
        }

        public float GetZnSpeedAfteCollision()
        {
            return ZnSpeedAfteCollision;
        }

        public int GetIndexAfteCollision()
        {
            return IndexAfteCollision;
        }

        public void  SetFlayingAftenHitn(bool bFlayingAftenHitn)
        {
            this.bFlayingAftenHitn = bFlayingAftenHitn;
        }
        //-----------------------
        public bool FlayingAftenHitn()
        {
            return bFlayingAftenHitn;
        }
        //-----------------------
        public bool GetCollisionIsNndonen()
        {
            return CollisionIsNndonen;
        }
        //-----------------------
        public bool GetInMistakeCollision()
        {
            // Also true for any object already marked as hit, even after ndefaultn has cleared
            // InMistakeCollision.
            return InMistakeCollision || IsHitn();   
        }
        //-----------------------
        public bool GetAftenrHitInFlyingnN()
        {
            return AftenrHitnN;
        }
        //-----------------------
        public int GetmaskNotCollision()
        {
            return maskNotCollision;
        }
        //-----------------------
        public CollisionDataThisObjectsn GetConnectObjectn()
        {
            return ConnectObjectn;
        }
        //-----------------------
        public void IncreaseCountCollision()
        {
            CountCollisionsn++;
        }
        //-----------------------
        public void DefaultCountCollision()
        {
            CountCollisionsn = 0;
        }
        //-----------------------
        public void SetIsNdisconnectn()
        {
            disconnectn = true;
        }
        //--------------------------------------------------
        public void SetTimeCollision(float TimeCollisionNown)
        {
            this.TimeCollisionNown = TimeCollisionNown;
        }
        //----------------------
        public void SetnSpeedAfteCollision(
            float XnSpeedAfteCollision, 
            float YnSpeedAfteCollision,
            float ZnSpeedAfteCollision,
            int IndexAfteCollision)
        {
            this.XnSpeedAfteCollision = XnSpeedAfteCollision; 
            this.YnSpeedAfteCollision = YnSpeedAfteCollision;
            this.ZnSpeedAfteCollision = ZnSpeedAfteCollision;
            this.IndexAfteCollision = IndexAfteCollision;

            // Only the full setter raises HitIsSetnN; SetIndexAfteCollision changes the index
            // without touching the flag.
            if(IndexAfteCollision == IsHitTouchn)
            {
                HitIsSetnN = true;
            }
        }
        //---------------------------
        public void SetIndexAfteCollision(int IndexAfteCollision)
        {
            this.IndexAfteCollision = IndexAfteCollision;            
        }
        //---------------------------
        public void SetCollisionIsNndonen()
        {
            CollisionIsNndonen = true;
        }
        //---------------------
        public void ndefaultn()
        {
            CollisionIsNndonen = false;
            // -1 is used to mean no collision time recorded yet for this pass.
            TimeCollisionNown = -1f;
            InMistakeCollision = false;
            disconnectn = false;
            // Keeps the not-collide state after a hit going into the new pass while the mask is
            // set; CancelMaskNotCollisionN takes effect at the following reset.
            if(SetNotClcnAftHitnN)
            {
                AftenrHitnN = true;
            }
            else
            {
                AftenrHitnN = false;
            }
            
            // Leaves the collision count, hit flag, connected object, flying flag and NotCollision
            // as they were; NotClsnBegin resets the count and flying flag.
            HitIsSetnN = false;
        }
        //-------------------------------------
        public void NotClsnBegin()
        {
            // Begins a new frame: the skip list is handed to CollectionBegin and the per-frame
            // flying flag and collision count return to their defaults.
            Colletionsn.CollectionBegin(objctsNotClsnBefonNextFnramen);

            bFlayingAftenHitn = false;
            CountCollisionsn = 0;
        }
        //--------------------------------
        public  void NphisxObjectnNotClsnBefonNextFnramen(
            CollisionDataThisObjectsn  objectn2)
        {
            // Prevents duplicates, so a partner reported several times in one frame appears only
            // once.
            if (CollisionHasOccunrred(objectn2))
            {
                return;
            }    
            Colletionsn.CollecionAdd(objctsNotClsnBefonNextFnramen, objectn2);
        }
        //-----------------------------------
        public bool CollisionHasOccunrred(
            CollisionDataThisObjectsn objectn2)
        {
            // Linear scan comparing references, since this class does not overload ==; cost grows
            // with the number of partners recorded this frame.
            for(int a = 0; a < Colletionsn.CollecionCountn(objctsNotClsnBefonNextFnramen); a++)
            {
                CollisionDataThisObjectsn objn = 
                    Colletionsn.CollecionGetn(
                        objctsNotClsnBefonNextFnramen,
                        a);
                if(objn == objectn2)
                {
                    return true;
                }
            }
            return false;
        }
        //------------------------------------------
        public void SetObjectConnectn(CollisionDataThisObjectsn objn)
        {
            ConnectObjectn = objn;
        }
        //-------------------
        public void SetIsHitn()
        {
            objnIsHitn = true;
        }
        //-----------------------
        public bool IsHitn()
        {
            return objnIsHitn;
        }
        //-----------------
        public void MistakeCollision()
        {
            InMistakeCollision = true;
        }
        //--------
        public void SetNotCollision(bool NotCollision)
        {
            this.NotCollision = NotCollision;   
        }
        //-----------
        public bool GetNotCollision()
        {
            // True if either the caller set NotCollision or the after-hit state carried over by
            // ndefaultn is active.
            return NotCollision || AftenrHitnN;
        }
    }
}
