using UnityEngine;
using System.Collections;
using System;

namespace FootBallnN{
	/// <summary>
	/// Shared fields below are scratch state for the current frame; most are overwritten by each
	/// call rather than passed as arguments.
	/// </summary>
	public class CollisionN 
	{
		
		public static CollisionN instancen=null;
		int beginTimen;
		float fbeginTimen;
		/// <summary>
		/// Counts fixed frames since SetBeginN; frame start times are computed as
		/// fbeginTimen+ContFnramen*DELTAN rather than summed, e.g. 10 frames at 0.02 from begin 7
		/// gives 7.2.
		/// </summary>
		float ContFnramen;

		/// <summary>
		/// Index in ndatan of the object CalcWinnerNumn last picked.
		/// </summary>
		public int NumnNpersNown;

		/// <summary>
		/// Iteration budget counter shared by the frame loop, the pair sweep and
		/// FindFinrstCollision; reset only at the start of CalculateCollision, so all of them
		/// together stop after MaxnN checks.
		/// </summary>
		int MustExitn;

		/// <summary>
		/// True only for the first collision sweep after a frame's events were applied;
		/// NewCollisionDatan then calls NotClsnBegin.
		/// </summary>
		bool CalculateNewnPhisxFnramen;

		/// <summary>
		/// Axis codes double as indices into CheckAxisFonrExitFnromBoundsn, which has four slots so
		/// index 0 is never used.
		/// </summary>
		const int Xaxisn = 1;
		const int Yaxisn= 2;
		const int Zaxisn= 3;

		/// <summary>
		/// Per-axis flags set by SetCheckAxisn; an axis flagged true must also pass the exit-time
		/// test in InCollision.
		/// </summary>
		bool[] CheckAxisFonrExitFnromBoundsn;

		/// <summary>
		/// Set when two bodies already overlap at frame begin and at least one is a hit object with
		/// nonzero hit height; it forces the collision to be recorded.
		/// </summary>
		bool MustHitnN;

		float XnSpeedAfteCollision;
		float YnSpeedAfteCollision;
		float ZnSpeedAfteCollision;

		public int iMoveBackn;

		/// <summary>
		/// Seconds per unit of TimeHitn used to derive iMoveBackn in nphisxnAddnN.
		/// </summary>
		public float timeMoveBackn=0.08f;
		public float GnroundNown;

		bool dinrectNotChangen;
		int IndexNown;

		float TimeHitFonrcen;
		float HitFonrcen;
		float yHitFonrcen;


		/// <summary>
		/// Overwritten from GameScnreenN on the first nphisxnAddnN call.
		/// </summary>
		public float TimeHitn=1;

		float TimeHitFonrcenMinimumn;

		float HitXnSpeed;
		float HitZnSpeed;
		float HitnYnSpeed;

		public SystemTimen systemTimen;

		Npersn npersnFonAnimnNown;
		Npersn NPersNotHittnN;
		AnimnN animnN;

		/// <summary>
		/// All collision records, in body/partner pairs by index; created lazily by the first
		/// nphisxnAddnN.
		/// </summary>
		ArrayList ndatan ;


		/// <summary>
		/// Queue of events received by EventGetn, applied by the frame passes once their time is
		/// reached; every add and remove goes through lockHistonrynN.
		/// </summary>
		ArrayList FutunreHistontyn ;

		const int Jindxn=5;
		
		int MaxnN=5555;
		
		/// <summary>
		/// Index codes stored with history records and broadcasts to describe how a body is moving
		/// after an event.
		/// </summary>
		const int Xmoven=2;
		const int Xstonp=3;
		const int XclsnIndexn=4;
		const int ManageAvalablen=6;

		const int Hitn=7;
		const int IsHitTouchn=8;
		const int MoveWhenHitnN=9;
		const int BefoHittnN=10;
		const int AftenrHittnN=11;
		object lockHistonrynN=new object();

		
		float HitnNPersXNspeed;
		float HitnNPersZNspeed;
		float HitXNDistanceNown;
		float HitZNDistanceNown;
		float HitSubtenseNown;
		float HitSubtensenMin;
		int HitnumNpersn;

		float XeventNown;
		float YeventNown;
		float ZeventNown;

		float XnSpeed;
		float YnSpeed;
		float ZnSpeed;


		float Angeln;
		
		float HeightHitnN;
		float HitAngelnN;
		
		
		/// <summary>
		/// Restitution factor: bounces keep 75% of speed.
		/// </summary>
		float BouncenKN=0.75f;
		float BouncenKN2;

		float XnSpeedNown;
		float YnSpeedNown;
		float ZnSpeedNown;
		
		bool hitn;
		bool GoalnN;
		bool BounceIsOvenrNown;
		int Indexn;
		int countNown;

		int numnNpersnNown ;
		
		
		bool WallBoundN;
		bool SenrvenMustSendN  ;
		

		/// <summary>
		/// Field limits: side walls at X ±18.75, end lines at Z ±31.68, goal mouth X ±3.4 up to
		/// height 2.75, goal back at Z ±34.88.
		/// </summary>
		const float XnpoleBoundN1=-18.75f;
		const float XnpoleBoundN2=18.75f;
		const float ZgoalBoundN1end=-34.88f;
		const float ZgoalBoundN2end=34.88f;
		const float XgoalBoundN1=-3.4f;
		const float XgoalBoundN2= 3.4f;
		const float YgoalBoundN=2.75f;
		public const float ZnpoleBoundN1=-31.68f;
		public const float ZnpoleBoundN2=31.68f;
				
				int WhoKickGoalnNumn;

		/// <summary>
		/// DELTAN is the frame length, refreshed from GameScnreenN; NDELTAN is the largest time to
		/// contact, per axis, still treated as a possible collision in this frame.
		/// </summary>
		float DELTAN=0.02f;
		float NDELTAN=0.03f;
		
		/// <summary>
		/// Wall-clock time up to which frames are simulated; on a client it only advances when
		/// LagNotn() is true.
		/// </summary>
		float EndTimeCalculaten;
	
		/// <summary>
		/// Start and end of the current fixed frame; a collision moves TimeCalculateBegin forward
		/// inside the frame without advancing these.
		/// </summary>
		float NextTimenPhisxFnramen;
		float PreviousTimenPhisxFnramen;
		float TimeCalculateBegin;
		float TimeCalculateEnd;
		
		bool CollisionInFnrameIsFoundn;
		int countObjectsn;
		
		float TimeCollisionNown;
		/// <summary>
		/// Earliest collision time found so far in the current sweep; starts far beyond
		/// EndTimeCalculaten so any real collision is lower.
		/// </summary>
		float MinimumTimeCollision;

		float TimeExitFnromCollisionAdvancenN;
		
		/// <summary>
		/// Horizontal speed below which a body landing after a collision is marked ManageAvalablen.
		/// </summary>
		float limitNotManagen=0.5f;
		
		float postionNown;
		float nspeedNown;
		float testxn;
		float testzn;
		string testNamen1;
		string testNamen2;
		
		/// <summary>
		/// Per-axis times until the bodies' intervals start to overlap; MainTimeCollisionAdvancen
		/// is the largest, the moment all three overlap.
		/// </summary>
		float XTimeCollisionAdvancen;
		float YTimeCollisionAdvancen;
		float ZTimeCollisionAdvancen;
		float MainTimeCollisionAdvancen;
		float TimeCollisionAdvancenNown;
		
		int indexNown1;
		int indexNown2;
		float minNown1;
		float minNown2;
		float maxNown1;
		float maxNown2;
		/// <summary>
		/// Gap endpoints and speeds consumed by Fonrmulan and CalculatMonoTimeCollisionAdvancen;
		/// callers fill them first.
		/// </summary>
		float sn1;
		float sn2;
		float speedn1;
		float speedn2;
		float speedNown;
		
		int CountObjectsInFinrstCollision;
		
		/// <summary>
		/// Records whose collision time equals MinimumTimeCollision, gathered by
		/// FindFinrstCollision.
		/// </summary>
		ArrayList FinrstCollision;
		
		float SetXcollision;
		float SetnYcollision;
		float SetZcollision;
		
		/// <summary>
		/// Time the overlap resolver steps back to: 0.002 per step for the first five steps, then
		/// 0.005 per step.
		/// </summary>
		float timeBackn;
		const float timeBacknDeltanmaxn=0.005f;
		const float timeBacknDeltan=0.002f;
		int BackCountNown;
		
		bool inrangeIsFound;
		int MaxCalculatesn ;
		
		
		/// <summary>
		/// Task counter advanced in mode 3 by EventSetn; reaching 15 cancels the goal end.
		/// </summary>
		public int NewTasknN=125;

		/// <summary>
		/// Sizes the axis-flag array so the axis codes 1 to 3 index it directly.
		/// </summary>
		public CollisionN()
		{
			systemTimen=new SystemTimen();
			CheckAxisFonrExitFnromBoundsn=new bool[4];

		}
		
		/// <summary>
		/// Restarts simulated time. It resets the system clock, truncates its reading to a whole
		/// number as the start, and makes previous and next frame times equal so the first
		/// CalculateCollision step fires frame events.
		/// </summary>
		public void SetBeginN()
		{
			// Frame length comes from the game screen each time simulation is restarted.
			DELTAN=GameScnreenN.instancen.testndeltan;
			
			PreviousTimenPhisxFnramen=0;
			NextTimenPhisxFnramen=0;

			systemTimen.SetTimeBegin();
			PreviousTimenPhisxFnramen=systemTimen.GetFloatSystemTimen();
			
			// Truncation to int: a reading of 3.7 starts the frames at 3.
			beginTimen=(int)PreviousTimenPhisxFnramen;
			PreviousTimenPhisxFnramen=beginTimen;
			
			fbeginTimen=PreviousTimenPhisxFnramen;

			NextTimenPhisxFnramen=PreviousTimenPhisxFnramen;
			
			

			// Walks the records until NPersIsFound returns true for one of them, then stops.
			for(int ii=0;ii<ndatan.Count;ii++)
			{
				CollisionDataThisObjectsn ddon=Colletionsn.CollecionGetn(ndatan,ii);

				if(GameScnreenN.instancen.NPersIsFound(ddon.GetNpersn().GetnumnNpersnThisn(),ddon.GetNpersn()))
				{
					break;
				}


			}
		}

		/// <summary>
		/// Returns the body with the most CountMyGollsnN, excluding npersnN1 and npersnN2, and
		/// stores its index in NumnNpersNown. Because the test is &gt;=, a later record wins a tie.
		/// If the best count is 0, null is returned.
		/// </summary>
		public Npersn CalcWinnerNumn(Npersn npersnN1,Npersn npersnN2)
		{
			Npersn npersNown=null;
			
			for(int ii=0;ii<ndatan.Count;ii++)
			{
				CollisionDataThisObjectsn ddon=Colletionsn.CollecionGetn(ndatan,ii);

				// The first candidate is taken from the first record that is not excluded; when
				// npersnN1 is null, any record qualifies.
				if(npersNown==null&&npersnN1==null)
				{
					npersNown=ddon.GetNpersn();

					Debug.LogWarning("CalcWinnerNumn if(npersNown==null) IsFoundN; ");
				}
				else
				if(npersNown==null&&npersnN1!=null&&npersnN2==null)
				{
					if(ddon.GetNpersn()!=npersnN1)
					{
						npersNown=ddon.GetNpersn();
					}
				}
				else
				if(npersNown==null&&npersnN1!=null&&npersnN2!=null&&ddon.GetNpersn()!=npersnN1&&ddon.GetNpersn()!=npersnN2)
				{
					npersNown=ddon.GetNpersn();
				}


				if(npersNown==null)
				{
					continue;
				}

				// Replaces the candidate with any later non-excluded record that has at least as
				// many goals, e.g. counts 2,3,3 pick the third.
				if(ddon.GetNpersn().CountMyGollsnN>=npersNown.CountMyGollsnN)
				{
					if(ddon.GetNpersn()!=npersnN1&&ddon.GetNpersn()!=npersnN2)
					{
						npersNown=ddon.GetNpersn();

						NumnNpersNown=ii;
					}
				}

			}
			if(npersNown.CountMyGollsnN==0)
			{
				return null;
			}

			Debug.LogWarning("npersNown.CountMyGollsnN; "+npersNown.CountMyGollsnN);
			
			return npersNown;
		}

		/// <summary>
		/// Clears hit-zone state and emission on every record; CalculateCollision calls it first,
		/// so the sweep re-marks only pairs overlapping in the current frame.
		/// </summary>
		public void HighLightCancelnN()
		{
			for(int ii=0;ii<ndatan.Count;ii++)
			{
				CollisionDataThisObjectsn ddon=Colletionsn.CollecionGetn(ndatan,ii);

				ddon.GetNpersn().SetInHitZonen(false,0,0);

				ddon.GetNpersn().HitZoneEmissionN(false);
			}
			
		}

		/// <summary>
		/// Counts one unit of the shared budget and reports true once more than MaxnN units have
		/// been used since CalculateCollision began.
		/// </summary>
		bool MustExitNown()
		{
			MustExitn++;
			
			if(MustExitn>MaxnN)
			{
				Debug.LogWarning("MustExitNown; ");

				return true;
			}
			
			return false;
			
		}
		
		/// <summary>
		/// Advances simulation from PreviousTimenPhisxFnramen to EndTimeCalculaten in fixed frames,
		/// then writes final positions. Always returns false.
		/// </summary>
		public bool CalculateCollision()
		{
			DELTAN=GameScnreenN.instancen.testndeltan;
			
			countObjectsn=ndatan.Count;
			
			HighLightCancelnN();

			// The server always catches up to the current clock; a client keeps the old end time
			// unless LagNotn() allows it.
			if(GameScnreenN.instancen.GetIsSenrvenr())
			{
				EndTimeCalculaten=systemTimen.GetFloatSystemTimen();
			}
			else
				if(GameScnreenN.instancen.LagNotn())
			{
				EndTimeCalculaten=systemTimen.GetFloatSystemTimen();
			}

			
			
			TimeCalculateBegin=PreviousTimenPhisxFnramen;
			
			MustExitn=0;
			
			// Each pass either finishes a frame or, after a collision, repeats the rest of the
			// same frame from the collision time.
			while(PreviousTimenPhisxFnramen<EndTimeCalculaten)
			{
				if(MustExitNown())
				{
					break;
				}
				
				// Equal times mean a new frame is starting, so frame events run once. The server
				// applies its own rules; a client replays queued server events.
				if(PreviousTimenPhisxFnramen==NextTimenPhisxFnramen)
				{
					if(GameScnreenN.instancen.GetIsSenrvenr())
					{
						EventSetn(PreviousTimenPhisxFnramen);

					}
					else
					{
						EventSetFnromSenrvenr(PreviousTimenPhisxFnramen);
					}
					ContFnramen++;
					CalculateNewnPhisxFnramen=true;
				}
				
				NextTimenPhisxFnramen=fbeginTimen+ContFnramen*DELTAN;
				
				TimeCalculateEnd=NextTimenPhisxFnramen;
				
				CollisionInFnrameIsFoundn=false;
				
				// Sentinel above any reachable collision time, so the first recorded collision
				// always becomes the minimum.
				MinimumTimeCollision=EndTimeCalculaten+555;
				
				CalculatenPhisxFnramen();
				
				CalculateNewnPhisxFnramen=false;
				
				// Only a collision-free pass finishes the frame; otherwise TimeCalculateBegin was
				// moved to the collision time by mainreaction and the loop repeats the remainder.
				if(CollisionInFnrameIsFoundn==false)
				{
					PreviousTimenPhisxFnramen=NextTimenPhisxFnramen;
					TimeCalculateBegin=PreviousTimenPhisxFnramen;
				}
			}
			
			// Positions pushed to the bodies are sampled at the last completed frame boundary.
			SetnPosition();

			return false;

		}

		void CheckCanceln()
		{
			for(int ii=0;ii<4;ii++)
			{
				CheckAxisFonrExitFnromBoundsn[ii]=false;
			}
		}
		
		/// <summary>
		/// Flags each axis whose contact time is 0 or earlier than the latest axis. Those axes were
		/// overlapping before the moment all three overlap, so they must still overlap then. The
		/// latest axis itself needs no check.
		/// </summary>
		void SetCheckAxisn()
		{
			CheckCanceln();
			
			if(XTimeCollisionAdvancen==0||XTimeCollisionAdvancen<MainTimeCollisionAdvancen)
			{
				CheckAxisFonrExitFnromBoundsn[Xaxisn]=true;
			}
			if(YTimeCollisionAdvancen==0||YTimeCollisionAdvancen<MainTimeCollisionAdvancen)
			{
				CheckAxisFonrExitFnromBoundsn[Yaxisn]=true;
			}
			if(ZTimeCollisionAdvancen==0||ZTimeCollisionAdvancen<MainTimeCollisionAdvancen)
			{
				CheckAxisFonrExitFnromBoundsn[Zaxisn]=true;
			}
		}
		
		
		/// <summary>
		/// Tests every unordered pair once. For each pair it computes the per-axis contact times,
		/// keeps pairs that can meet within NDELTAN, and records the earliest full overlap. It then
		/// resolves all records sharing that earliest time.
		/// </summary>
		void CalculatenPhisxFnramen()
		{
			for(int ii=0;ii<countObjectsn-1;ii++)
			{
				if(MustExitNown())
				{
					break;
				}
				CollisionDataThisObjectsn odatan1=Colletionsn.CollecionGetn(ndatan,ii);
				
				// During the first outer pass every record is refreshed from its physics object at
				// TimeCalculateBegin, the first as odatan1 and the rest as odatan2, before any
				// pair uses them.
				if(ii==0)
				{
					NewCollisionDatan(odatan1);
				}
				
				for(int jj=ii+1;jj<countObjectsn;jj++)
				{
					if(MustExitNown())
					{
						break;
					}
					
					CollisionDataThisObjectsn odatan2=Colletionsn.CollecionGetn(ndatan,jj);
					if(ii==0)
					{
						NewCollisionDatan(odatan2);
					}
					
					indexNown1=odatan1.GetIndexInTimeBgn();
					indexNown2=odatan2.GetIndexInTimeBgn();
					
					// A body and its own partner, records sharing a collision mask, and records
					// flying after a hit never collide.
					if(odatan1.GetConnectObjectn()==odatan2||
					   odatan1.GetmaskNotCollision()==odatan2.GetmaskNotCollision()||
					   odatan1.GetAftenrHitInFlyingnN()
					   ||
					   odatan2.GetAftenrHitInFlyingnN()
					   )
					{
						continue;
					}
					
					XTimeCollisionAdvancen=TimeCollisionAdvancen(Xaxisn,odatan1,odatan2);
					
					// Any axis needing more than NDELTAN to close rules the pair out for this
					// frame.
					if(XTimeCollisionAdvancen>NDELTAN)
					{
						continue;
					}
					
					MainTimeCollisionAdvancen=XTimeCollisionAdvancen;
					
					YTimeCollisionAdvancen=TimeCollisionAdvancen(Yaxisn,odatan1,odatan2);
					
					if(YTimeCollisionAdvancen>NDELTAN)
					{
						continue;
					}
					
					// The overall contact time is the latest per-axis time, e.g. X 0, Y 0.01, Z
					// 0.004 gives 0.01.
					if(YTimeCollisionAdvancen>MainTimeCollisionAdvancen)
					{
						MainTimeCollisionAdvancen=YTimeCollisionAdvancen;
					}
					
					ZTimeCollisionAdvancen=TimeCollisionAdvancen(Zaxisn,odatan1,odatan2);
					
					if(ZTimeCollisionAdvancen>NDELTAN)
					{
						continue;
					}

					if(ZTimeCollisionAdvancen>MainTimeCollisionAdvancen)
					{
						MainTimeCollisionAdvancen=ZTimeCollisionAdvancen;
					}
					
					MustHitnN=false;
					
					if(odatan1.HitIsSetnN||odatan2.HitIsSetnN)
					{
						continue;
					}
					
					
					// Zero means the pair already overlaps on all axes at the start time.
					if(MainTimeCollisionAdvancen==0)
					{
						// Hit zones are marked for opposing teams, or for any pair in mode -1; the
						// highlight emission is only turned on when either index belongs to this
						// player.
						if(odatan1.GetNpersn().NumCommandN!=odatan2.GetNpersn().NumCommandN||StaticnN.MondenN==-1)
						{

							if(GameScnreenN.instancen.ItsMynN(ii)||GameScnreenN.instancen.ItsMynN(jj))
							{
								odatan1.GetNpersn().HitZoneEmissionN(true);

								odatan2.GetNpersn().HitZoneEmissionN(true);
							}



							odatan1.GetNpersn().SetInHitZonen(true,odatan2.GetnXN(),odatan2.GetnZN());
							odatan2.GetNpersn().SetInHitZonen(true,odatan1.GetnXN(),odatan1.GetnZN());
						}
						
						odatan1.MistakeCollision();
						odatan2.MistakeCollision();
						
						// Overlap only counts as a hit when at least one record is a hit object
						// and every hit object involved has a nonzero hit height; other overlaps
						// are skipped.
						if((odatan1.IsHitn()&&odatan1.GetHeightHitnN()==0)||
						   (odatan2.IsHitn()&&odatan2.GetHeightHitnN()==0)||
						   (!odatan1.IsHitn()&&!odatan2.IsHitn()))
						{
							continue;  
						}
						
						
						MustHitnN=true;

					}
					
					// In any mode but -1, a hit object never collides with a teammate.
					if((odatan1.IsHitn()||odatan2.IsHitn())&&
					   (StaticnN.MondenN!=-1&&odatan1.GetNpersn().NumCommandN==odatan2.GetNpersn().NumCommandN))
					{
						continue;
					}

					// Collision resolution below runs only on the server; a client only gets the
					// hit-zone marking above.
					if(GameScnreenN.instancen.GetIsSenrvenr())
					{
						if(odatan1.CollisionHasOccunrred(odatan2))
						{
							continue;
						}

					
						if(NotCollision(odatan1,odatan2))
						{
							continue;
						}

						if(odatan1.IsHitn()&&odatan1.GetHeightHitnN()==0)
						{
							continue;  
						}
						if(odatan2.IsHitn()&&odatan2.GetHeightHitnN()==0)
							
						{
							continue;  
						}
					

					SetCheckAxisn();
					
					TimeCollisionNown=TimeCalculateBegin+MainTimeCollisionAdvancen;
					
					// Because && binds before ||, MustHitnN alone accepts the pair, even without
					// the overlap checks or the earliest-time test.
					if(MustHitnN||(InCollision(Xaxisn,odatan1,odatan2)
					               &&InCollision(Yaxisn,odatan1,odatan2)
					               &&InCollision(Zaxisn,odatan1,odatan2))
					   &&TimeCollisionNown<=MinimumTimeCollision)
					{
							if(MustExitNown())
							{
								break;
							}

						// A strictly earlier collision resets both counts, so counts only build up
						// for collisions tied at the same time.
						if(TimeCollisionNown<MinimumTimeCollision)
						{
							odatan1.DefaultCountCollision();
							odatan2.DefaultCountCollision();
						}

						odatan1.SetTimeCollision(TimeCollisionNown);
						odatan1.IncreaseCountCollision();

						odatan2.SetTimeCollision(TimeCollisionNown);
						odatan2.IncreaseCountCollision();
						
						// Both directions are computed from the speeds loaded at
						// TimeCalculateBegin, so the second call still sees the first record's old
						// speed.
						SetnSpeedAfteCollision(odatan1,odatan2);
						SetnSpeedAfteCollision(odatan2,odatan1);
						
						MinimumTimeCollision=TimeCollisionNown;
						CollisionInFnrameIsFoundn=true;
					}
					}
					
				}
			}
			

			// Only collisions at the final minimum time are resolved; earlier records stamped with
			// a later time are ignored by FindFinrstCollision.
			if(CollisionInFnrameIsFoundn==true)
			{

				FindFinrstCollision();
				mainreaction();
			}

			
		}

		bool NotCollision(CollisionDataThisObjectsn objn1,CollisionDataThisObjectsn objn2)
		{
			return objn1.GetNotCollision()||objn2.GetNotCollision();
		}
		
		/// <summary>
		/// Gives the same after-collision speed and index to a record and to its partner.
		/// </summary>
		void SetnSpeedToObjn(CollisionDataThisObjectsn objn,float XnSpeed,float YnSpeed,float ZnSpeed,int indexn)
		{
			objn.GetConnectObjectn().SetnSpeedAfteCollision(XnSpeed,YnSpeed,ZnSpeed,indexn);
			objn.SetnSpeedAfteCollision(XnSpeed,YnSpeed,ZnSpeed,indexn);
			
		}
		
		/// <summary>
		/// Decides objn1's speed after touching objn2. A hit object keeps its own speed. A record
		/// flagged by GetNotClcnAftHitnN is left unchanged. A record in several simultaneous
		/// collisions stops, or pops straight up if flying after a hit. A body struck by a hit
		/// object is launched along the hitter's rotation. Any other contact uses CalculatenSpeed
		/// per axis.
		/// </summary>
		void SetnSpeedAfteCollision(CollisionDataThisObjectsn objn1,CollisionDataThisObjectsn objn2)
		{
			objn1.NphisxObjectnNotClsnBefonNextFnramen(objn2);

			if(objn1.IsHitn())
			{
				SetnSpeedToObjn(objn1,
				                objn1.GetXnSpeed(),
				                objn1.GetnYnSpeed(),
				                objn1.GetZnSpeed(),
				                IsHitTouchn);
				
				return;
			}

			if(objn1.GetNotClcnAftHitnN())
			{
				return;
			}
			
			
			// More than one collision at the same time: speed is replaced rather than combined,
			// giving (0,6.85,0) when flying after a hit and (0,0,0) otherwise.
			if(objn1.GetCountCollisionsn()>1)
			{
				
				
				if(objn2.IsHitn())
				{
					objn1.SetFlayingAftenHitn(true);
				}
				
				if(objn1.FlayingAftenHitn())
				{
					SetnSpeedToObjn(objn1,0,6.85f,0,XclsnIndexn);
				}
				else
				{
					SetnSpeedToObjn(objn1,0,0,0,XclsnIndexn);
				}
				
				Debug.LogWarning("objn1.GetCountCollisionsn() > 1");
				return;
				
			}
			
			// Launch from a hit: horizontal speed 8 along the hitter's cosine and sine, vertical
			// speed the hit height, e.g. rotation 0 and height 3 gives (8,3,0). The mask then
			// suppresses further collisions.
			if(objn2.IsHitn())
			{
				objn1.SetFlayingAftenHitn(true);
				
				TimeHitFonrcen=TimeHitn-objn2.GetNpersn().GetTimeAfteHitn();
				
				HitFonrcen=TimeHitFonrcen;
				
				TimeHitFonrcenMinimumn=5*TimeHitn*timeMoveBackn;
				
				HitXnSpeed=8*objn2.GetNpersn().GetHitCosNrotaten();
				
				
				HitnYnSpeed=objn2.GetHeightHitnN();
				
				HitZnSpeed=8*objn2.GetNpersn().GetHitSinNrotaten();
				
				objn1.GetConnectObjectn().GetNpersn().HitZoneEmissionN(false);

				objn2.GetNpersn().HitZoneEmissionN(false);

				SetnSpeedToObjn(objn1,HitXnSpeed,HitnYnSpeed,HitZnSpeed,AftenrHittnN);
				
				objn1.SetmaskNotCollisionN();
				
				objn1.GetNpersn().SetCountBouncenN(HitnYnSpeed);
				objn1.GetNpersn().SetnpersFonrGollnNown(objn2.GetConnectObjectn().GetNpersn());
				
				return;
			}
			
			// When objn1 is above objn2 and moving away from it along X (positive speed with
			// larger X, or otherwise smaller X), its X direction is kept.
			if(objn1.GetnYminimumn()>objn2.GetnYmaximumn()&&objn1.GetCountCollisionsn()<2)
			{
				if(objn1.GetXnSpeed()>0)
				{
					if(objn1.GetnXN()>objn2.GetnXN())
					{
						dinrectNotChangen=true;
					}
					else
					{
						dinrectNotChangen=false;
					}
				}
				else
				{
					if(objn1.GetnXN()<objn2.GetnXN())
					{
						dinrectNotChangen=true;
					}
					else
					{
						dinrectNotChangen=false;
					}
				}
			}
			else
			{
				dinrectNotChangen=false;
			}
			
			
			{
				XnSpeedAfteCollision=CalculatenSpeed(objn1.GetXnSpeed(),objn2.GetXnSpeed(),dinrectNotChangen);
			}	
			{
				
				
				YnSpeedAfteCollision=CalculatenSpeed(objn1.GetnYnSpeed(),objn2.GetnYnSpeed(),false);
				
				// A small upward result, e.g. 0.2, is raised to 0.5; zero and negative values stay
				// as they are.
				if(YnSpeedAfteCollision<0.5f&&YnSpeedAfteCollision>0)
				{
					YnSpeedAfteCollision=0.5f;
				}
			}
			
			if(objn1.GetnYminimumn()>objn2.GetnYmaximumn()&&objn1.GetCountCollisionsn()<2)
			{
				if(objn1.GetZnSpeed()>0)
				{
					if(objn1.GetnZN()>objn2.GetnZN())
					{
						dinrectNotChangen=true;
					}
					else
					{
						dinrectNotChangen=false;
					}
				}
				else
				{
					if(objn1.GetnZN()<objn2.GetnZN())
					{
						dinrectNotChangen=true;
					}
					else
					{
						dinrectNotChangen=false;
					}
					
				}
			}
			else
			{
				dinrectNotChangen=false;
			}
			{
				ZnSpeedAfteCollision=CalculatenSpeed(objn1.GetZnSpeed(),objn2.GetZnSpeed(),dinrectNotChangen);
			}
			
			// No vertical speed after contact halves the horizontal speeds and reports the contact
			// time to the AI.
			if(YnSpeedAfteCollision==0)
			{
				
				IndexNown=BefoHittnN;
				
				XnSpeedAfteCollision/=2f;
				ZnSpeedAfteCollision/=2f;
				objn1.GetNpersn().AiSetTimeAndNDatan(TimeCollisionNown,true);
			}
			else
			{
				IndexNown=XclsnIndexn;
			}
			
			// Within 0.25 of the ground the vertical speed is forced upward so the body cannot be
			// pushed below the floor.
			if(objn1.GetnYminimumn()<GnroundNown+0.25f)
			{
				YnSpeedAfteCollision=Mathf.Abs(YnSpeedAfteCollision);
			}
			
			SetnSpeedToObjn(objn1,XnSpeedAfteCollision,YnSpeedAfteCollision,ZnSpeedAfteCollision,IndexNown);
			
			
		}
		
		/// <summary>
		/// Returns speedn1 unchanged when the speeds are equal or the direction is kept. Otherwise
		/// the result is half of one of the two speeds. Examples: 4 against -2 gives -1, 4 against
		/// 2 gives -2, 2 against 4 gives 2, -4 against -2 gives 2, -2 against -4 gives -1, 0
		/// against 3 gives 1.5.
		/// </summary>
		float CalculatenSpeed(float speedn1,float speedn2,bool dinrectNotChangen)
		{
			if(speedn1==speedn2||dinrectNotChangen==true)
			{
				return speedn1;
			}
			
			if(speedn1<0)
			{
				if(speedn2<0)
				{
					if(speedn1<speedn2)
					{
						return -speedn1/2f;
					}
					else
					{
						return speedn1/2f;
					}
				}
				else
				{
					if(speedn2==0)
					{
						return -speedn1/2f;
					}
					else
					{
						if(speedn2>0)
						{
							return -speedn1/2f;
						}
					}
				}
			}
			else
			{
				if(speedn1==0)
				{
					return speedn2/2f;
				}
				else
				{
					if(speedn1>0)
					{
						if(speedn2<0)
						{
							return speedn2/2f;
						}
						else
						{
							if(speedn2==0)
							{
								return -speedn1/2f;
							}
							else
							{
								if(speedn2>0)
								{
									if(speedn1>speedn2)
									{
										return -speedn1/2f;
									}
									else
									{
										return speedn2/2f;
									}
								}
							}
						}
					}
				}
			}
			
			return TimeCollisionAdvancenNown;
		}

		public ArrayList GetNndatan(){
			return ndatan;
		}
		
		/// <summary>
		/// Adds one record. The first call creates the lists and reads hit settings; iMoveBackn
		/// becomes a frame count, e.g. TimeHitn 1, 0.08 s and frame 0.02 give 4. Every odd-indexed
		/// addition is connected to the record before it and marked as the hit object.
		/// </summary>
		public void nphisxnAddnN(NphisxObjectn nphisxObjectn,Npersn npersn,float wn,float hn,float zn,int maskCollision){
			
			if(ndatan==null)
			{
				ndatan =new ArrayList ();

				FinrstCollision=new ArrayList();

				FutunreHistontyn =new ArrayList ();

				
				TimeHitn=GameScnreenN.instancen.TimeHitn;
				
				yHitFonrcen=GameScnreenN.instancen.yHitFonrcen;
				
				// Integer cast truncates, so 4.9 frames becomes 4.
				iMoveBackn=(int)(TimeHitn*timeMoveBackn/GameScnreenN.instancen.testndeltan);
			}
			
			Colletionsn.CollecionAdd(ndatan,new CollisionDataThisObjectsn(
				wn,hn,zn,npersn,nphisxObjectn,maskCollision));
			
			npersnFonAnimnNown=null;

			npersnFonAnimnNown =npersn;
			
			int ii=ndatan.Count-1;

			// An odd index completes a pair: the new record, index n, is connected to index n-1,
			// and the new body's animation is initialised.
			if (ii % 2 > 0) {
				
				CollisionDataThisObjectsn ddon1=Colletionsn.CollecionGetn(ndatan,ndatan.Count-1);
				
				CollisionDataThisObjectsn ddon2=Colletionsn.CollecionGetn(ndatan,ndatan.Count-2);
				
				ConnectObjectsn(ddon1,ddon2);
				
				npersnFonAnimnNown.AnimnIntializationN(animnN);
				
				
				
			}
			else
			{
				GameScnreenN.instancen.NPersnPutInCollection(npersn);
			}

		}

		/// <summary>
		/// Must follow at least one nphisxnAddnN call, since it initialises the most recently added
		/// body with the animation.
		/// </summary>
		public void SetAnimnN(AnimnN animnN){
			
			this.animnN=animnN;
			
			npersnFonAnimnNown.AnimnIntializationN(animnN);
			
			NPersNotHittnN=npersnFonAnimnNown;

		

		}

		/// <summary>
		/// Links the two records both ways; only objn1 is marked as the hit object.
		/// </summary>
		public void ConnectObjectsn(CollisionDataThisObjectsn objn1,CollisionDataThisObjectsn objn2)
		{
			objn1.SetObjectConnectn(objn2);
			
			objn1.SetIsHitn();

			objn2.SetObjectConnectn(objn1);
		}

		/// <summary>
		/// True when the body's frame-begin state is not the XclsnIndexn one.
		/// </summary>
		public bool NotCollision(int numNpersn)
		{
			CollisionDataThisObjectsn objn =Colletionsn.CollecionGetn(ndatan,	numNpersn);

			Npersn npersn=objn.GetNpersn ();

			return !npersn.GetXclsnIndexnInTimeBgn();
		}

		/// <summary>
		/// For a body in a hit zone, finds the nearest other even-indexed body by stored X/Z and
		/// sets a velocity that covers the gap in HitTimenNPersMovenN. Example: a gap of (3,4) over
		/// 0.5 s gives speeds (6,8) toward it. Returns false when the body is not in a hit zone.
		/// </summary>
		bool CalcnSNpeed(int numNpersn)
		{
			CollisionDataThisObjectsn objn =Colletionsn.CollecionGetn(ndatan,	numNpersn);
			
			if(!objn.GetNpersn().InHitZonen)
			{
				return false;
			}

			// Sentinel distance; if no other body is closer than 555, HitnumNpersn keeps its
			// previous value.
			HitSubtensenMin=555;

			for(int ii=0;ii<ndatan.Count;ii+=2)
			{
				if(ii!=numNpersn)
				{
					CollisionDataThisObjectsn objn2 =Colletionsn.CollecionGetn(ndatan,	ii);

					HitXNDistanceNown=
						objn.GetNpersn().HitnNPersXN
							-objn2.GetNpersn().HitnNPersXN;

					HitZNDistanceNown=
						objn.GetNpersn().HitnNPersZN
							-objn2.GetNpersn().HitnNPersZN;

					HitSubtenseNown=Mathf.Sqrt(
						HitXNDistanceNown*HitXNDistanceNown
							+HitZNDistanceNown*HitZNDistanceNown);

					if(HitSubtensenMin>HitSubtenseNown)
					{
						HitnumNpersn=ii;
						
						HitSubtensenMin=HitSubtenseNown;
					}
				}
			}


			CollisionDataThisObjectsn objn2min =Colletionsn.CollecionGetn(ndatan,	HitnumNpersn);

			HitnNPersXNspeed=
				(objn2min.GetNpersn().HitnNPersXN
					-objn.GetNpersn().HitnNPersXN
						)
							/GameScnreenN.instancen.HitTimenNPersMovenN;

			HitnNPersZNspeed=
				(objn2min.GetNpersn().HitnNPersZN
					-objn.GetNpersn().HitnNPersZN)
							/GameScnreenN.instancen.HitTimenNPersMovenN;

			return true;
		}

		/// <summary>
		/// Queues an incoming event for the frame passes. On the server, hit events are first given
		/// a move speed: toward the nearest body when in a hit zone, otherwise the supplied speed.
		/// On a client, goal counts and goal states are also updated at once.
		/// </summary>
		public void EventGetn(float timeEventn,
		                      float Xnspeed,
		                      float Ynspeed,
		                      float Znspeed,
		                      float Xbegin,
		                      float Ybegin,
		                      float Zbegin,
		                      float anglen,
		                      int indexn,
		                      bool hitn,int numNpersn,
		                      float HeightHitnN,
		                      float HitAngelnN,
		                      bool GoalnN,
		                      bool HitBacknN,
		                      bool CamBusynN,
		                      int WhoKickGoalnNumn)
		{
				if(GameScnreenN.instancen.GetIsSenrvenr())
				{
					if(hitn)
					{
						if(!CalcnSNpeed(numNpersn))
						{
							HitnNPersXNspeed=Xnspeed;
							HitnNPersZNspeed=Znspeed;
							indexn=Xmoven;
							
						}
						else
						{
							Xnspeed=HitnNPersXNspeed;
							Znspeed=HitnNPersZNspeed;
							indexn=MoveWhenHitnN;
						}
					}
				}
			
			// Queue access is locked because the frame passes remove entries under the same lock;
			// a failed add is logged and the event is dropped.
			lock(lockHistonrynN)
			{
				try
				{
					Colletionsn.CollecionAdd2(FutunreHistontyn,new
					                          SetToFutunreHistonryn(timeEventn,Xnspeed,Ynspeed,Znspeed,Xbegin,Ybegin,Zbegin,anglen,indexn,hitn,numNpersn,HeightHitnN,HitAngelnN,GoalnN,HitBacknN));
				}
				catch(Exception ex)
				{
					Debug.LogWarning("aftenr Colletionsn.CollecionAdd2; "+ex.Message);
				}
			}
				

				CollisionDataThisObjectsn objn =Colletionsn.CollecionGetn(ndatan, numNpersn);
				
				if(!GameScnreenN.instancen.GetIsSenrvenr())
				{
					// On a client a goal credits the kicker only if the body was not already in
					// the goal, so repeated goal events are not counted twice.
					if(GoalnN)
					{
						if(WhoKickGoalnNumn>-1)
						{

							CollisionDataThisObjectsn objFonrGoalKickn=Colletionsn.CollecionGetn(ndatan, WhoKickGoalnNumn);

							if(!objn.GetNpersn().InGoalnN())
							{
								objFonrGoalKickn.GetNpersn().SetCountMyGollsOnClientnN();
							}
						}
						
						
						objn.GetNpersn().SetGollnN(Zbegin,timeEventn);
					}
					else
						if(StaticnN.Newn&&(!GoalnN))
						{
							if(objn.GetNpersn().InGoalnN())
							{
								objn.GetNpersn().CancelGollOnClientnN(numNpersn);

							}
						}
					
					
				}

			// Hit-back and camera flags are applied for every event, hit or not, on server and
			// client.
			objn.GetNpersn().SetHitBackFnromSenrvnN(HitBacknN);
			objn.GetNpersn().CamBusynN=CamBusynN;
		}
		
		/// <summary>
		/// Loads the body's position at the given time into the shared event fields.
		/// </summary>
		void NownPosition(NphisxObjectn nphisxObjectn,float timeEventn)
		{
			XeventNown=nphisxObjectn.GetXendInTimen(timeEventn);
			ZeventNown=nphisxObjectn.GetZendInTimen(timeEventn);
			YeventNown=nphisxObjectn.GetnYendInTimen(timeEventn);
		}
		
		/// <summary>
		/// Server frame-start pass. It advances each body, applies game-over resets, wall and goal
		/// rebounds and ground bounces, then writes and broadcasts any changed state. Afterwards it
		/// drains due queued events.
		/// </summary>
		void EventSetn(float timeEventn)
		{
			for(int ii=0;ii<countObjectsn;ii++)
			{
				CollisionDataThisObjectsn ddon=Colletionsn.CollecionGetn(ndatan,ii);
				
				Npersn npersnThisn=			ddon.GetNpersn();


				// Mode 3 ties task progress to the record at index 2.
				if(
					StaticnN.MondenN==3
				   &&ii==2)
				{


					if(NewTasknN==15)
					{
						GameScnreenN.instancen.CancelGoalEndN();
					}
					

					
					if(GameScnreenN.instancen.TimeTaskAvalablenN())
					{
						NewTasknN++;
					}
				}

				
				// A game-over body is masked out of collisions and renewed; none of the other
				// rules apply to it this frame.
				if(npersnThisn.GetGameOvenrN())
				{
					ddon.SetmaskNotCollisionN();
					
					npersnThisn.NReNewn(timeEventn);
					continue;
				}
				
				NphisxObjectn nphisxObjectn=ddon.GetNphisxObjectn();
				
				nphisxObjectn.GetXendInTimeManagen(timeEventn);
				nphisxObjectn.GetnYendInTimeManagen(timeEventn);
				nphisxObjectn.GetZendInTimeManagen(timeEventn);
				
				SenrvenMustSendN=false;
				
				NownPosition(nphisxObjectn,timeEventn);
				
				
				
				// Field and goal rules apply only to even-indexed bodies, and only they set
				// SenrvenMustSendN; partners get their state through the body's broadcast below.
				if(ii%2==0)
				{
					
					WallBoundN=false;


					// Side wall: X speed becomes 75% of its size pointing back toward the centre,
					// at least 1, e.g. X 19 with speed 4 gives -3, and speed 0.5 gives -1. Y
					// becomes upward and Z is scaled by 0.75.
					if(XeventNown<XnpoleBoundN1||XeventNown>XnpoleBoundN2)
					{
						WallBoundN=true;

						npersnThisn.SetIndexInTimeBgn(true);
						
						if(XeventNown<0)
						{
							BouncenKN2=0.75f;
						}
						else
						{
							BouncenKN2=-0.75f;
						}
						
						BouncenKN2*=Mathf.Abs(ddon.GetXnSpeed());
						
						if(BouncenKN2<1&&BouncenKN2>=0)
						{
							BouncenKN2=1;
						}
						else
						if(BouncenKN2>-1&&BouncenKN2<=0)
						{
							BouncenKN2=-1;
						}
						
						XnSpeedNown=BouncenKN2;
						
						YnSpeedNown=Mathf.Abs(ddon.GetnYnSpeed())*BouncenKN;
						ZnSpeedNown=ddon.GetZnSpeed()*BouncenKN;
						
						IndexNown=XclsnIndexn;
						
						SenrvenMustSendN=true;
					}
					else
					if(ZeventNown<ZnpoleBoundN1||ZeventNown>ZnpoleBoundN2)
					{
						// Past an end line but outside the goal mouth, too high, or for body 0 in
						// mode 3, the body rebounds off the end like a side wall, with X and Y
						// speeds reversed and scaled by 0.75.
						if(XeventNown<XgoalBoundN1||XeventNown>XgoalBoundN2||
						   YeventNown>YgoalBoundN
						   ||StaticnN.MondenN==3
							&&ii==0)
						{
							
							WallBoundN=true;

							npersnThisn.SetIndexInTimeBgn(true);
							
							if(ZeventNown<0)
							{
								BouncenKN2=0.75f;
							}
							else
							{
								BouncenKN2=-0.75f;
							}
							
							BouncenKN2*=Mathf.Abs(ddon.GetZnSpeed());
							
							
							if(BouncenKN2<1&&BouncenKN2>=0)
							{
								BouncenKN2=1;
							}
							else
							if(BouncenKN2>-1&&BouncenKN2<=0)
							{
								BouncenKN2=-1;
							}
							
							XnSpeedNown=-ddon.GetXnSpeed()*BouncenKN;
							YnSpeedNown=-ddon.GetnYnSpeed()*BouncenKN;
							ZnSpeedNown=BouncenKN2;
							
							IndexNown=XclsnIndexn;
							
							SenrvenMustSendN=true;
							
						}
						else
						if(!npersnThisn.InGoalnN())
						{
							
							if(YeventNown<=GnroundNown)
							{
								
								WallBoundN=true;
								
								npersnThisn.SetIndexInTimeBgn(true);
								
								XnSpeedNown=-XeventNown/4f;
								
								
								if(ddon.GetnYnSpeed()<0)
								{
									YnSpeedNown=1;
								}
								else
								{
									YnSpeedNown=0;
								}
								
								
								ZnSpeedNown=ZeventNown/15f;
								
								IndexNown=XclsnIndexn;
								SenrvenMustSendN=true;
							}
							
							npersnThisn.SetGollnN(ZeventNown,timeEventn);
							
							WhoKickGoalnNumn=npersnThisn.GetWhoKickGoalnNumn();
						}
						
						// Beyond the goal's back at Z ±34.88 inside the mouth, the body is pushed
						// back, e.g. Z 35 gives Z speed -1.59.
						if(ZeventNown<ZgoalBoundN1end||ZeventNown>ZgoalBoundN2end)
						{
							
							if(XeventNown>=XgoalBoundN1&&XeventNown<=XgoalBoundN2&&YeventNown<=YgoalBoundN)
							{
								
								WallBoundN=true;
								
								npersnThisn.SetIndexInTimeBgn(true);
								
								XnSpeedNown=-XeventNown/3f;
								YnSpeedNown=ddon.GetnYnSpeed()*BouncenKN;
								ZnSpeedNown=-ZeventNown/22f;
								
								IndexNown=XclsnIndexn;
								
								SenrvenMustSendN=true;
								
							}
							
							
						}
						
					}
					
					// The body's wall flag is only taken from this frame while it is clear. Once
					// set, it is cleared only when its wall timer expires on the ground with no
					// vertical speed or in a goal, and the body then stops.
					if(!npersnThisn.WallBoundN)
					{
						npersnThisn.SetWallBoundN(WallBoundN);
					}
					else
					if(npersnThisn.WallTimeOutnN()&&YeventNown<=GnroundNown)
					{
						if(ddon.GetnYnSpeed()==0f||npersnThisn.InGoalnN())
						{
							YeventNown=GnroundNown;
							
							ddon.CancelMaskNotCollisionN();
							
							Debug.LogWarning("npersn.WallTimeOutnN()&&YeventNown <= GnroundNown "+npersnThisn.name);
							
							XnSpeedNown=0;
							YnSpeedNown=0;
							ZnSpeedNown=0;
							
							IndexNown=Xstonp;
							
							
							npersnThisn.WallBoundN=false;
							
							SenrvenMustSendN=true;
							
							
						}
					}
					
					
					
					// While wall-bound the body stays masked from collisions; otherwise the mask
					// is lifted once its no-collision time is over and it rests on the ground.
					if(npersnThisn.WallBoundN)
					{
						
						
						
						ddon.SetmaskNotCollisionN();
					}
					else
						
						
						if(npersnThisn.TimeNotCollisionIsOvenrN(timeEventn)
						   &&ddon.GetNotClcnAftHitnN())
						if (YeventNown <= GnroundNown
						    &&ddon.GetnYnSpeed()==0)
						{
							Debug.LogWarning("npersn.TimeNotCollisionN() "+npersnThisn.name);
							
							ddon.CancelMaskNotCollisionN();
							
							
						}
				}
				
				
				
				
				// Bodies bouncing at frame begin (XclsnIndexn) that reach the ground while falling
				// either bounce at 75%, e.g. (2,-4,1) becomes (1.5,3,0.75), or stop once
				// BounceIsOvenrN reports the bounce is over.
				if(ddon.GetIndexInTimeBgn()==XclsnIndexn)
				{
					npersnThisn.SetIndexInTimeBgn(true);
					if(YeventNown<=GnroundNown)
					{
						if(ddon.GetnYnSpeed()<0)
						{
							if(ii%2==0)
							{
								// Only even-indexed bodies query BounceIsOvenrN; an odd-indexed
								// partner reuses the last value left in the shared field.
								BounceIsOvenrNown=npersnThisn.BounceIsOvenrN();
								
								
								SenrvenMustSendN=true;
							}
							
							
							// A wall rebound set earlier in this pass takes priority over the
							// ground bounce.
							if(BounceIsOvenrNown==false)
							{
								if(!WallBoundN)
								{
									
									XnSpeedNown=BouncenKN*ddon.GetXnSpeed();
									YnSpeedNown=BouncenKN*Mathf.Abs(ddon.GetnYnSpeed());
									ZnSpeedNown=BouncenKN*ddon.GetZnSpeed();
									
									IndexNown=XclsnIndexn;
								}
								
							}
							else
							{
								if(!WallBoundN)
								{
									XnSpeedNown=0;
									YnSpeedNown=0;
									ZnSpeedNown=0;
									
									IndexNown=Xstonp;
								}

								npersnThisn.SetIndexInTimeBgn(false);


							}
							
							ddon.CancelMaskNotCollisionN();

						}
					}
				}
				else
				{
					npersnThisn.SetIndexInTimeBgn(false);
				}
				
				if(SenrvenMustSendN==true)
				{
					npersnThisn
						.SetToHistonryn(timeEventn,
						                XeventNown,
						                YeventNown,
						                ZeventNown,
						                XnSpeedNown,
						                YnSpeedNown,
						                ZnSpeedNown,
						                nphisxObjectn.GetAngeln(),
						                IndexNown,
						                0);
					
					// Integer halving then doubling gives the pair's even index, e.g. 5 becomes 4,
					// so broadcasts always name the body of the pair.
					numnNpersnNown=npersnThisn.GetnumnNpersnThisn()/2;
					numnNpersnNown=2*numnNpersnNown; 
					
					GameScnreenN.instancen.SenrvenSendToAlln(timeEventn,
					                                         XeventNown,
					                                         YeventNown,
					                                         ZeventNown,
					                                         XnSpeedNown,
					                                         YnSpeedNown,
					                                         ZnSpeedNown,
					                                         nphisxObjectn.GetAngeln(),
					                                         IndexNown,
					                                         numnNpersnNown,
					                                         false,true,0,0,
					                                         npersnThisn.InGoalnN()
					                                         ,npersnThisn.GetHitBacknN(),
					                                         npersnThisn.CamBusynN,
					                                         WhoKickGoalnNumn);
					// The partner gets the same motion in its history, with angle 1, and is marked
					// as bouncing.
					CollisionDataThisObjectsn odatanconnectn2;
					
					odatanconnectn2=ddon.GetConnectObjectn();
					
					odatanconnectn2.GetNpersn().SetToHistonryn(timeEventn,
					                                           XeventNown,
					                                           YeventNown,
					                                           ZeventNown,
					                                           XnSpeedNown,
					                                           YnSpeedNown,
					                                           ZnSpeedNown,
					                                           1f,
					                                           IndexNown,
					                                           0);
					
					
					
					odatanconnectn2.GetNpersn().SetIndexInTimeBgn(true);
					
				}
			}
			
			
			countNown=Colletionsn.CollecionCountn(FutunreHistontyn);
			
			// Due events are applied at the current frame time. An event SetToHistonryn refuses
			// stays queued for a later frame. After each removal the scan restarts at index 0,
			// because removal shifts the remaining entries.
			for(int ii=0;ii<countNown;ii++)
			{
				
				SetToFutunreHistonryn fhn=Colletionsn.CollecionGetn2(FutunreHistontyn, ii);
				
				
				if(timeEventn>=fhn.timeEventn)
				{	
					fhn.timeEventn=timeEventn;
					
					if(!SetToHistonryn(timeEventn,fhn))
					{
						continue;  
					}
					
					lock(lockHistonrynN)
					{
						Colletionsn.CollecionRemoveObjectn(FutunreHistontyn,ii);
					}
					ii=-1;
					
					countNown=Colletionsn.CollecionCountn(FutunreHistontyn);
				}
				
				
			}
			
		}

		
		/// <summary>
		/// Client frame-start pass. It advances each body, settles bouncing bodies that reach the
		/// ground, and replays every due server event into the histories. Client-side events are
		/// always consumed.
		/// </summary>
		void EventSetFnromSenrvenr(float timeEventn)
		{
			for(int ii=0;ii<countObjectsn;ii++)
			{
				CollisionDataThisObjectsn ddon=Colletionsn.CollecionGetn(ndatan,ii);
				
				Npersn npersnThisn=			ddon.GetNpersn();
				
				NphisxObjectn nphisxObjectn=ddon.GetNphisxObjectn();
				
				nphisxObjectn.GetXendInTimeManagen(timeEventn);
				nphisxObjectn.GetnYendInTimeManagen(timeEventn);
				nphisxObjectn.GetZendInTimeManagen(timeEventn);
				
				
				if(ddon.GetIndexInTimeBgn()==XclsnIndexn)
				{
					npersnThisn.SetIndexInTimeBgn(true);
					
					if(nphisxObjectn.GetnYendInTimen(timeEventn)<=GnroundNown)
					{
						
						NownPosition(nphisxObjectn,timeEventn);
						
						npersnThisn.SetIndexInTimeBgn(false);
						
						ddon.CancelMaskNotCollisionN();					
					}
				}
				else
				{
					npersnThisn.SetIndexInTimeBgn(false);
				}
				
			}
			
			countNown=Colletionsn.CollecionCountn(FutunreHistontyn);
			
			for(int ii=0;ii<countNown;ii++)
			{
				
				SetToFutunreHistonryn fhn=Colletionsn.CollecionGetn2(FutunreHistontyn, ii);

				// Positions come from the event itself, not from local physics, so the client
				// follows the server's positions.
				if(timeEventn>=fhn.timeEventn)
				{	

					CollisionDataThisObjectsn objn =Colletionsn.CollecionGetn(ndatan, fhn.numNpersn);

					Npersn npersThisn=objn.GetNpersn ();

					Npersn npersOthorn=objn.GetConnectObjectn().GetNpersn ();
					
					XeventNown=fhn.Xbegin;
					YeventNown=fhn.Ybegin;
					ZeventNown=fhn.Zbegin;
					
					HitAngelnN=fhn.HitAngelnN;
					hitn=fhn.hitn;
					
					XnSpeed=fhn.Xnspeed;
					YnSpeed=fhn.Ynspeed;
					ZnSpeed=fhn.Znspeed;
					
					Angeln=fhn.anglen;
					Indexn=fhn.indexn;

					npersThisn.SetHitBackFnromSenrvnN(fhn.HitBacknN);

					// A hit writes a zero-speed Hitn record for the partner and the event's motion
					// for this body.
					if(hitn)
					{
						
						npersOthorn.SetToHistonryn(timeEventn,XeventNown,YeventNown,ZeventNown,0,0,0,Angeln,Hitn,HitAngelnN);
						npersThisn.SetToHistonryn(timeEventn,XeventNown,YeventNown,ZeventNown,XnSpeed,YnSpeed,ZnSpeed,Angeln,Indexn,HitAngelnN);
						

					}
					else
					{
						// Bounce bookkeeping mirrors the server: a bounce or a stop asks
						// BounceIsOvenrN, and a stop also clears the bounce count.
						if(Indexn==XclsnIndexn)
						{
							npersThisn.BounceIsOvenrN();
						}
							else
								if(Indexn==Xstonp)
								{
									npersThisn.BounceIsOvenrN();
									npersThisn.CountBounceCancelnN();
								}
						
						
						// The after-hit code only sets the bounce count; it is stored as
						// XclsnIndexn.
						if(Indexn==AftenrHittnN)
						{
							npersThisn.SetCountBouncenN(YnSpeed);
							
							Indexn=XclsnIndexn;
						}


						npersThisn.SetToHistonryn(timeEventn,XeventNown,YeventNown,ZeventNown,XnSpeed,YnSpeed,ZnSpeed,Angeln,Indexn,HitAngelnN);
						
						// The partner copies the motion only when the body is on the ground and
						// not rising.
						if(!npersThisn.InAinr(timeEventn)&&YnSpeed<=0)
						{
							
							npersOthorn.SetToHistonryn(timeEventn,XeventNown,YeventNown,ZeventNown,XnSpeed,YnSpeed,ZnSpeed,Angeln,Indexn,HitAngelnN);
							
							
						}
						
					}
					
					lock(lockHistonrynN)
					{
						Colletionsn.CollecionRemoveObjectn(FutunreHistontyn,ii);
					}
					ii=-1;
					
					countNown=Colletionsn.CollecionCountn(FutunreHistontyn);
					
				}
				
				
			}
			
		}
		
		/// <summary>
		/// Server-side application of one queued event. It returns false to keep the event queued
		/// while the body is bouncing, or, for non-hit events, while the body is in the air or
		/// rising. Position is sampled from the body's own physics at timeEventn.
		/// </summary>
		bool SetToHistonryn(float timeEventn,SetToFutunreHistonryn fhn)
		{
			CollisionDataThisObjectsn objn =Colletionsn
														.CollecionGetn(ndatan, fhn.numNpersn);
			
			Npersn npersThisn=objn.GetNpersn ();
			
			Npersn npersOthorn=objn.GetConnectObjectn().GetNpersn ();
			
			if(npersThisn.GetXclsnIndexnInTimeBgn())
			{
				return false;
			}
			
			XeventNown=objn.GetNphisxObjectn().GetXendInTimen(timeEventn);
			YeventNown=objn.GetNphisxObjectn().GetnYendInTimen(timeEventn);
			ZeventNown=objn.GetNphisxObjectn().GetZendInTimen(timeEventn);
			
			HeightHitnN=fhn.HeightHitnN;
			HitAngelnN=fhn.HitAngelnN;
			hitn=fhn.hitn;
			
			XnSpeed=fhn.Xnspeed;
			YnSpeed=fhn.Ynspeed;
			ZnSpeed=fhn.Znspeed;
			
			Angeln=fhn.anglen;
			Indexn=fhn.indexn;
			
			npersThisn.SetHitBackFnromSenrvnN(fhn.HitBacknN);

			// Hit events are always consumed. The histories and broadcast (tag -4) happen only on
			// the ground while not rising, but the partner's collision flag is updated either way.
			if(hitn)
			{
				if(!npersThisn.InAinr(timeEventn)&&YnSpeed<=0)
				{
					npersOthorn.ManageSetToHistonryn(timeEventn,XeventNown,YeventNown,ZeventNown,0,0,0,Angeln,Hitn,HeightHitnN,HitAngelnN);
					npersThisn.ManageSetToHistonryn(timeEventn,XeventNown,YeventNown,ZeventNown,XnSpeed,YnSpeed,ZnSpeed,Angeln,Indexn,HeightHitnN,HitAngelnN);
		
					
					numnNpersnNown=	npersThisn.GetnumnNpersnThisn();
						
					if(npersThisn.GetManageNotAvalableNown()==false)
					{
						GameScnreenN.instancen.SenrvenSendToAlln(timeEventn,
							XeventNown,YeventNown,ZeventNown,XnSpeed,YnSpeed,ZnSpeed,Angeln,Indexn,
							numnNpersnNown,
							hitn,npersOthorn.GetManageEventIsSetnN(),HeightHitnN,
							HitAngelnN,
							npersThisn.InGoalnN(),
							npersThisn.GetHitBacknN(),
							npersThisn.CamBusynN,
							-4);
						
					}
				}


				
				// If both conditions hold, the second wins and the partner can collide again.
				if(npersOthorn.TimeHitIsOvenr())
				{
					objn.GetConnectObjectn().SetNotCollision(true);
				}
				
				if(npersThisn.GetManageAvalablen()==true)
				{
					objn.GetConnectObjectn().SetNotCollision(false);
				}
				
				
			}
			else
			{
				
				// Non-hit events wait in the queue until the body is grounded and not rising.
				if(!npersThisn.InAinr(timeEventn)&&YnSpeed<=0)
				{        
					
				}
				else
				{
					return false;
				}
				
				npersThisn.ManageSetToHistonryn(timeEventn,XeventNown,YeventNown,ZeventNown,XnSpeed,YnSpeed,ZnSpeed,Angeln,Indexn,HeightHitnN,HitAngelnN);
				
				numnNpersnNown=	npersThisn.GetnumnNpersnThisn();
					
				if(!npersThisn.GetManageNotAvalableNown())
				{
						GameScnreenN.instancen.SenrvenSendToAlln(timeEventn,
							XeventNown,
							YeventNown,
							ZeventNown,XnSpeed,YnSpeed,
							ZnSpeed,Angeln,Indexn,
							numnNpersnNown,
						                         hitn,
						                         npersThisn.GetManageEventIsSetnN()
												,HeightHitnN,
												HitAngelnN,
												npersThisn.InGoalnN()
												,npersThisn.GetHitBacknN(),
												npersThisn.CamBusynN,
												-3
												);
				}
				
				

				// The partner copies the motion and stops colliding; the broadcast is tagged -3.
				npersOthorn.ManageSetToHistonryn(timeEventn,XeventNown,YeventNown,ZeventNown,XnSpeed,YnSpeed,ZnSpeed,Angeln,Indexn,HeightHitnN,HitAngelnN);
				
				
				objn.GetConnectObjectn().SetNotCollision(true);

				
			}
			
			
			return true;
		}
		
		
		
		/// <summary>
		/// True when bn1 lies between bn2 and bn3, widened by FaultFloatn, in either order.
		/// </summary>
		bool inrangen(float FaultFloatn,float bn1,float bn2,float bn3,int testn)
		{
			if(bn1>=bn2-FaultFloatn&&bn1<=bn3+FaultFloatn)
			{
				return true;
			}
			else
				
				if(bn1<=bn2+FaultFloatn&&bn1>=bn3-FaultFloatn)
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// True when the two shared intervals overlap or touch, e.g. [0,2] and [2,5] touch, while
		/// [0,1] and [2,5] do not.
		/// </summary>
		bool inrangeCommon(float FaultFloatn)
		{
			
			if( 
			   inrangen(FaultFloatn,minNown1,minNown2,maxNown2,1)||
			   
			   inrangen(FaultFloatn,maxNown1,minNown2,maxNown2,2)

			   ||
			   inrangen(FaultFloatn,minNown2,minNown1,maxNown1,3)
			   
			   ||inrangen(FaultFloatn,maxNown2,minNown1,maxNown1,4)
			   ||
			   (minNown1==minNown2
			    ||minNown1==maxNown2
			    ||maxNown1==minNown2
			    ||maxNown1==maxNown2))
			{
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Reloads a record from its physics object at TimeCalculateBegin. It also saves its X/Z as
		/// the body's hit position for CalcnSNpeed.
		/// </summary>
		void NewCollisionDatan(CollisionDataThisObjectsn objn)
		{
			NphisxObjectn nphisxObjectn=objn.GetNphisxObjectn();
			
			objn.ndefaultn();
			
			if(CalculateNewnPhisxFnramen)
			{
				objn.NotClsnBegin();
			}
			
			objn.SetIndexn(nphisxObjectn.GetIndexInTimen(TimeCalculateBegin));
			
			objn.SetXNDatan(nphisxObjectn.GetXendInTimen(TimeCalculateBegin),
			                nphisxObjectn.GetXnSpeed(TimeCalculateBegin));
			
			postionNown=nphisxObjectn.GetnYendInTimen(TimeCalculateBegin);
			nspeedNown=nphisxObjectn.GetnYnSpeed(TimeCalculateBegin);
			
			objn.SetnYNDatan(postionNown,nspeedNown,nphisxObjectn.GetHeightHitnN(TimeCalculateBegin));
			
			objn.SetZNDatan(nphisxObjectn.GetZendInTimen(TimeCalculateBegin),
			                nphisxObjectn.GetZnSpeed(TimeCalculateBegin));
			
			nphisxObjectn.SetNotnSpeed(false);
			
			objn.GetNpersn().HitnNPersXN=objn.GetnXN();
			objn.GetNpersn().HitnNPersZN=objn.GetnZN();
		}
		
		void SetnPosition()
		{
			for(int ii=0;ii<countObjectsn;ii++)
			{
				CollisionDataThisObjectsn ddon=Colletionsn.CollecionGetn(ndatan,ii);
				
				NphisxObjectn nphisxObjectn=ddon.GetNphisxObjectn();
				
				testxn=nphisxObjectn.GetXendInTimen(PreviousTimenPhisxFnramen);
				testzn=nphisxObjectn.GetZendInTimen(PreviousTimenPhisxFnramen);
				
				ddon.GetNpersn().SetnPosition(testxn,
				                              nphisxObjectn.GetnYendInTimen(PreviousTimenPhisxFnramen),
				                              testzn);
			}
		}
		
		/// <summary>
		/// An unflagged axis passes. A flagged axis passes only if the bodies still overlap on it
		/// after the overall contact time.
		/// </summary>
		bool InCollision(int axisn,CollisionDataThisObjectsn objn1,CollisionDataThisObjectsn objn2)
		{
			if(!CheckAxisFonrExitFnromBoundsn[axisn])
			{
				return true;
			}
			
			TimeExitFnromCollisionAdvancenN=TimeExitFnromCollisionAdvancen(axisn,objn1,objn2);
			
			if(TimeExitFnromCollisionAdvancenN>MainTimeCollisionAdvancen)
			{
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Bounds of the first record on one axis at a chosen time; the second variant below fills
		/// the other record's slots.
		/// </summary>
		void MinMaxInNeedTimen1(int axisn,CollisionDataThisObjectsn objn1,float InNeedTimen)
		{
			switch(axisn)
			{
			case Xaxisn:
				minNown1=objn1.GetXminimumnInNeedTimen(InNeedTimen);
				maxNown1=objn1.GetXmaximumnInNeedTimen(InNeedTimen);
				break;
			case Yaxisn:
				minNown1=objn1.GetnYminimumnInNeedTimen(InNeedTimen);
				maxNown1=objn1.GetnYmaximumnInNeedTimen(InNeedTimen);
				break;
			case Zaxisn:
				minNown1=objn1.GetZminimumnInNeedTimen(InNeedTimen);
				maxNown1=objn1.GetZmaximumnInNeedTimen(InNeedTimen);
				break;
			}
		}
		
		void MinMaxInNeedTimen2(int axisn,CollisionDataThisObjectsn objn2,float InNeedTimen)
		{
			switch(axisn)
			{
			case Xaxisn:
				minNown2=objn2.GetXminimumnInNeedTimen(InNeedTimen);
				maxNown2=objn2.GetXmaximumnInNeedTimen(InNeedTimen);
				break;
			case Yaxisn:
				minNown2=objn2.GetnYminimumnInNeedTimen(InNeedTimen);
				maxNown2=objn2.GetnYmaximumnInNeedTimen(InNeedTimen);
				break;
			case Zaxisn:
				minNown2=objn2.GetZminimumnInNeedTimen(InNeedTimen);
				maxNown2=objn2.GetZmaximumnInNeedTimen(InNeedTimen);
				break;
			}
		}
		
		/// <summary>
		/// Bounds stored at TimeCalculateBegin by NewCollisionDatan, for both records.
		/// </summary>
		void MinMaxInTimeCalculateBegin(int axisn,CollisionDataThisObjectsn objn1,CollisionDataThisObjectsn objn2)
		{
			switch(axisn)
			{
			case Xaxisn:
				minNown1=objn1.GetXminimumn();
				minNown2=objn2.GetXminimumn();
				maxNown1=objn1.GetXmaximumn();
				maxNown2=objn2.GetXmaximumn();
				break;
			case Yaxisn:
				minNown1=objn1.GetnYminimumn();
				minNown2=objn2.GetnYminimumn();
				maxNown1=objn1.GetnYmaximumn();
				maxNown2=objn2.GetnYmaximumn();
				break;
			case Zaxisn:
				minNown1=objn1.GetZminimumn();
				minNown2=objn2.GetZminimumn();
				maxNown1=objn1.GetZmaximumn();
				maxNown2=objn2.GetZmaximumn();
				break;
			}
		}
		
		/// <summary>
		/// Returns 0 if the intervals already overlap. Otherwise it measures the gap from the lower
		/// interval's top to the upper interval's bottom and divides it by the closing speed.
		/// </summary>
		float TimeCollisionAdvancen(int axisn,CollisionDataThisObjectsn objn1,CollisionDataThisObjectsn objn2)
		{
			MinMaxInTimeCalculateBegin(axisn,objn1,objn2);
			
			if(inrangeCommon(0))
			{
				return 0;
			}
			
			// The record with the smaller minimum is treated as lower, so its top and its speed
			// come first.
			if(minNown1<minNown2)
			{
				sn1=maxNown1;
				sn2=minNown2;
				
				speedn1=GetnSpeed(axisn,objn1);
				speedn2=GetnSpeed(axisn,objn2);
			}
			else
			{
				sn1=maxNown2;
				sn2=minNown1;
				
				speedn1=GetnSpeed(axisn,objn2);
				speedn2=GetnSpeed(axisn,objn1);
			}
			
			return CalculatMonoTimeCollisionAdvancen(objn1,objn2);
		}
		
		float GetnSpeed(int axisn,CollisionDataThisObjectsn objn)
		{
			switch(axisn)
			{
			case Xaxisn:
				speedNown=objn.GetXnSpeed();
				break;
			case Yaxisn:
				speedNown=objn.GetnYnSpeed();
				break;
			case Zaxisn:
				speedNown=objn.GetZnSpeed();
				break;
			}
			
			return speedNown;
		}
		
		/// <summary>
		/// Time until an existing overlap ends: remaining overlap divided by relative speed, e.g.
		/// top 2, bottom 1.5, speeds 0 and 5 give 0.1. Equal speeds give 5*DELTAN.
		/// </summary>
		float TimeExitFnromCollisionAdvancen(int axisn,CollisionDataThisObjectsn objn1,CollisionDataThisObjectsn objn2)
		{
			speedn1=GetnSpeed(axisn,objn1);
			speedn2=GetnSpeed(axisn,objn2);
			
			if(speedn1==speedn2)
			{
				return 5*DELTAN;
			}
			
			MinMaxInTimeCalculateBegin(axisn,objn1,objn2);
			
			// Orders the values so the faster record comes first, which makes
			// CalculatMonoTimeCollisionAdvancen use the formula.
			if(speedn1<speedn2)
			{
				sn1=minNown2;
				sn2=maxNown1;
				
				speedn1=GetnSpeed(axisn,objn2);
				speedn2=GetnSpeed(axisn,objn1);
			}
			else
			{
				sn1=minNown1;
				sn2=maxNown2;
				
				speedn1=GetnSpeed(axisn,objn1);
				speedn2=GetnSpeed(axisn,objn2);
			}
			
			return CalculatMonoTimeCollisionAdvancen(objn1,objn2);
		}
		
		/// <summary>
		/// Gap over relative speed, e.g. gap from 1 to 3 with speeds 5 and 1 gives 2/4 = 0.5. A
		/// non-positive speed difference is logged before dividing.
		/// </summary>
		float Fonrmulan()
		{
			if(speedn1-speedn2<=0)
			{
				Debug.LogWarning("speedn1 - speedn2<=0fn; "+(speedn1-speedn2)
				                 +"sn1; "+sn1
				                 +"sn2; "+sn2
				                 +"speedn1;"+speedn1
				                 +"speedn2;"+speedn2);
			}
			
			return (sn2-sn1)*(1f/(speedn1-speedn2));
		}
		
		/// <summary>
		/// Uses Fonrmulan exactly when speedn1 is greater than speedn2, that is, when the lower
		/// record is catching up. Otherwise it returns 5*DELTAN.
		/// </summary>
		float CalculatMonoTimeCollisionAdvancen(CollisionDataThisObjectsn objn1,CollisionDataThisObjectsn objn2)
		{
			if(speedn1==speedn2)
			{
				TimeCollisionAdvancenNown=5*DELTAN;
				return TimeCollisionAdvancenNown;
			}
			
			if(speedn1<0)
			{
				if(speedn2<0)
				{
					if(speedn1<speedn2)
					{
						TimeCollisionAdvancenNown=5*DELTAN;
					}
					else
					{
						TimeCollisionAdvancenNown=Fonrmulan();
					}
				}
				else
				if(speedn2>=0)
				{
					TimeCollisionAdvancenNown=5*DELTAN;
				}
			}
			else
			if(speedn1==0)
			{
				if(speedn2<0)
				{
					TimeCollisionAdvancenNown=Fonrmulan();
				}
				else
				if(speedn2>0)
				{
					TimeCollisionAdvancenNown=5*DELTAN;
				}
			}
			else
			if(speedn1>0)
			{
				if(speedn2<=0)
				{
					TimeCollisionAdvancenNown=Fonrmulan();
				}
				else
				if(speedn2>0)
				{
					if(speedn1>speedn2)
					{
						TimeCollisionAdvancenNown=Fonrmulan();
					}
					else
					{
						TimeCollisionAdvancenNown=5*DELTAN;
					}
				}
			}
			
			return TimeCollisionAdvancenNown;
		}
		
		
		/// <summary>
		/// Gathers every record stamped with the minimum collision time; a two-body collision adds
		/// both.
		/// </summary>
		void FindFinrstCollision()
		{
			CountObjectsInFinrstCollision=0;
			
			Colletionsn.CollectionBegin(FinrstCollision);
			
			for(int ii=0;ii<countObjectsn;ii++)
			{
				
				if(MustExitNown())
				{
					
					break;
				}
				
				CollisionDataThisObjectsn ti12=Colletionsn.CollecionGetn(ndatan,ii);
				if(ti12.GetTimeCollisionNown()==MinimumTimeCollision)
				{
					Colletionsn.CollecionAdd(FinrstCollision,ti12);
					CountObjectsInFinrstCollision++;
				}
			}
		}
		
		
		/// <summary>
		/// Finds a time just before the first collision when those records no longer overlap, and
		/// gives them their after-collision speeds there. It then separates any other bodies still
		/// overlapping.
		/// </summary>
		void DisconnectObjectsn()
		{
			NdisconnectCollision();
			
			for(int ii=0;ii<CountObjectsInFinrstCollision;ii++)
			{
				
				if(MustExitNown())
				{
					break;
				}
				
				CollisionDataThisObjectsn objn=Colletionsn.CollecionGetn(FinrstCollision,ii);
				
				NdisconnectObjectn(objn, objn.GetXnSpeedAfteCollision(), objn.GetYnSpeedAfteCollision(), objn.GetZnSpeedAfteCollision());
				
			}


			NdisconnectOtheObjectsn();

		}

		/// <summary>
		/// The frame loop continues from the collision time.
		/// </summary>
		void mainreaction()
		{
			
			DisconnectObjectsn();
			
			TimeCalculateBegin=MinimumTimeCollision;
		}
		
		
		
		/// <summary>
		/// Restarts a record's motion from its position at timeBackn with the given speeds. The
		/// broadcast and history entry use MinimumTimeCollision as the event time. The partner is
		/// also marked disconnected.
		/// </summary>
		void NdisconnectObjectn(CollisionDataThisObjectsn objn,float XnSpeed,float YnSpeed,float ZnSpeed)
		{
			SetCollisionPositionsn(objn,timeBackn);
			
			
			objn.SetIsNdisconnectn();
			
		
			
			// Landing while moving down clamps to the ground and zeroes vertical speed; below 0.5
			// on both horizontal axes the record is also marked ManageAvalablen.
			if(SetnYcollision<=GnroundNown
			   &&YnSpeed<0)
			{
				SetnYcollision=GnroundNown;
				YnSpeed=0;

				
				if(Mathf.Abs(XnSpeed)<limitNotManagen
				   &&Mathf.Abs(ZnSpeed)<limitNotManagen)
				{
					objn.SetIndexAfteCollision(ManageAvalablen);
				}
				
			}
			
			
			
			// Each record is broadcast and written only once per resolution, tagged -2, and under
			// the pair's even index.
			if(!objn.GetCollisionIsNndonen())
			{
				objn.SetCollisionIsNndonen();
				
				
				Npersn npersThisn=objn.GetNpersn ();
				
				numnNpersnNown=npersThisn.GetnumnNpersnThisn()/2;
				numnNpersnNown=2*numnNpersnNown;
				
			
				
				GameScnreenN.instancen.SenrvenSendToAlln(MinimumTimeCollision,SetXcollision,
				                                         SetnYcollision,SetZcollision,XnSpeed,YnSpeed,ZnSpeed,
				                                         1,objn.GetIndexAfteCollision(),
				                                        
				                                         numnNpersnNown,
				                                         false,true,0,0,
				                                         npersThisn.InGoalnN()
				                                         ,npersThisn.GetHitBacknN(),
				                                         npersThisn.CamBusynN,
				                                         -2
				                                         );
				
				
				// The broadcast carries the after-hit code, while the local history stores
				// XclsnIndexn.
				if(objn.GetIndexAfteCollision()==AftenrHittnN)
				{
					objn.SetIndexAfteCollision(XclsnIndexn);
				}
				
				
				objn.GetNpersn().SetToHistonryn(MinimumTimeCollision,SetXcollision,SetnYcollision,SetZcollision, XnSpeed, YnSpeed, ZnSpeed, 1, objn.GetIndexAfteCollision(), 0);
				
			}
			{
				CollisionDataThisObjectsn ddoodn=objn.GetConnectObjectn();
				
				ddoodn.SetIsNdisconnectn();
				
				// A hit partner not yet handled copies the state into its history and stops
				// colliding.
				if(ddoodn.IsHitn())
				{
					if(!ddoodn.GetCollisionIsNndonen())
					{
						ddoodn.SetCollisionIsNndonen();
						
						ddoodn.SetNotCollision(true);
						
						
						if(SetnYcollision<=GnroundNown
						   &&YnSpeed<0)
						{
							SetnYcollision=GnroundNown;
							YnSpeed=0;
							
							
							if(Mathf.Abs(XnSpeed)<limitNotManagen
							   &&Mathf.Abs(ZnSpeed)<limitNotManagen)
							{
								objn.SetIndexAfteCollision(ManageAvalablen);
							}
							
								
								Debug.LogWarning("if (SetnYcollision <= GnroundNown)");
							
						}
						
						Npersn npersOthorn=ddoodn.GetNpersn ();

						if(ddoodn.GetIndexAfteCollision()==AftenrHittnN)
						{
							ddoodn.SetIndexAfteCollision(XclsnIndexn);
						}
						
						
						
						npersOthorn.SetToHistonryn(MinimumTimeCollision,SetXcollision,SetnYcollision,SetZcollision, XnSpeed, YnSpeed, ZnSpeed, 1, ddoodn.GetIndexAfteCollision(), 0);
						
						
						
					}
				}
				
				
			}
			
		}
		
		/// <summary>
		/// Steps timeBackn back from the collision time until no two first-collision records
		/// overlap on all axes. It restarts the pair scan after every step; MaxCalculatesn caps the
		/// work.
		/// </summary>
		void NdisconnectCollision()
		{
			
			timeBackn=MinimumTimeCollision;
			BackCountNown=0;
			
			MaxCalculatesn=0;
			
			for(int ii=0;ii<CountObjectsInFinrstCollision-1;ii++)
			{
				if(MaxCalculatesn>MaxnN)
				{
					Debug.LogWarning("MaxCalculatesn > 5555;1");
					break;
				}
				
				MaxCalculatesn++;
				
				CollisionDataThisObjectsn objn1=Colletionsn.CollecionGetn(FinrstCollision,ii);
				
				for(int jj=ii+1;jj<CountObjectsInFinrstCollision;jj++)
				{
					
					CollisionDataThisObjectsn objn2=Colletionsn.CollecionGetn(FinrstCollision,jj);
					
					if(NotCollision(objn1,objn2))
					{
						continue;
					}
					
					if(objn1.GetConnectObjectn()==objn2||
					   objn1.GetmaskNotCollision()==objn2.GetmaskNotCollision()||
					   objn1.GetInMistakeCollision()||
					   objn2.GetInMistakeCollision())
					{
						continue;
					}
					
					if(InConnection(Xaxisn,objn1,objn2,timeBackn)==true&&
					   InConnection(Yaxisn,objn1,objn2,timeBackn)==true&&
					   InConnection(Zaxisn,objn1,objn2,timeBackn)==true)
					{
						// Back steps are 0.002 for the first five, then 0.005, e.g. seven steps
						// move back 0.02.
						if(BackCountNown<5)
						{
							timeBackn-=timeBacknDeltan;
						}
						else
						{
							timeBackn-=timeBacknDeltanmaxn;
						}
						
						ii=-1;
						
						BackCountNown++;
						
						break;
						
					}
				}
				
			}
		}
		
		/// <summary>
		/// Looks through all pairs for bodies still overlapping at timeBackn. Each overlapping pair
		/// is stepped back and retested until it separates. Both bodies are then restarted there
		/// with their current speeds, the step time is reset, and the scan starts over.
		/// </summary>
		void NdisconnectOtheObjectsn()
		{
			
			MaxCalculatesn=0;

			timeBackn=MinimumTimeCollision;
			BackCountNown=0;

			inrangeIsFound=false;
			
			for(int ii=0;ii<countObjectsn-1;ii++)
			{
				
				
				if(MaxCalculatesn>MaxnN)
				{
					Debug.LogWarning("MaxCalculatesn > 5555;2");
					break;
				}
				
				
				MaxCalculatesn++;
				
				CollisionDataThisObjectsn objn1=Colletionsn.CollecionGetn(ndatan,ii);
				
				for(int jj=ii+1;jj<countObjectsn;jj++)
				{
					CollisionDataThisObjectsn objn2=Colletionsn.CollecionGetn(ndatan,jj);
					
					if(NotCollision(objn1,objn2))
					{
						continue;   
					}
					
					if(objn1.GetInMistakeCollision()||
					   objn2.GetInMistakeCollision()
					   )
					{
						continue;
					}
					
					// Pairs where both records are already disconnected are no longer moved.
					if(objn1.GetConnectObjectn()==objn2||
					   objn1.GetmaskNotCollision()==objn2.GetmaskNotCollision()
					   ||
					   (objn1.IsNdisconnectn()==true
					    &&objn2.IsNdisconnectn()==true
					    )
					   )
					{
						continue;   
					}
					
					
					
					if(InConnection(Xaxisn,objn1,objn2,timeBackn)==true&&
					   InConnection(Yaxisn,objn1,objn2,timeBackn)==true&&
					   InConnection(Zaxisn,objn1,objn2,timeBackn)==true)
					{
						inrangeIsFound=true;
						
						if(BackCountNown<5)
						{
							timeBackn-=timeBacknDeltan;
						}
						else
						{
							timeBackn-=timeBacknDeltanmaxn;
						}
						// Retests the same pair after each back step.
						jj--;
						
						BackCountNown++;
						
						MaxCalculatesn++;
						if(MaxCalculatesn>MaxnN)
						{
							break;
						}
						
					}
					else
						if(inrangeIsFound==true)
					{
						if(objn1.IsNdisconnectn()==false)
						{
							NdisconnectObjectn(objn1,objn1.GetXnSpeed(),objn1.GetnYnSpeed(),objn1.GetZnSpeed());
						}
						
						
						if(objn2.IsNdisconnectn()==false)
						{
							NdisconnectObjectn(objn2,objn2.GetXnSpeed(),objn2.GetnYnSpeed(),objn2.GetZnSpeed());
						}
						
						
						timeBackn=MinimumTimeCollision;
						BackCountNown=0;
						
						inrangeIsFound=false;
						
						
						
						ii=-1;
						break;
					}
				}
				
				
			}
		}
		
		/// <summary>
		/// Tests overlap on one axis. Records not yet disconnected are placed at timeBackn;
		/// disconnected ones are placed at MinimumTimeCollision.
		/// </summary>
		bool InConnection(int axisn,CollisionDataThisObjectsn objn1,CollisionDataThisObjectsn objn2,float timeBackn)
		{
			if(objn1.IsNdisconnectn()==false)
			{
				MinMaxInNeedTimen1( axisn,  objn1  ,  timeBackn);
			}
			else
			{
				MinMaxInNeedTimen1( axisn,  objn1  ,  MinimumTimeCollision);
			}
			
			
			
			if(objn2.IsNdisconnectn()==false)
			{
				MinMaxInNeedTimen2( axisn,  objn2  ,  timeBackn);
			}
			else
			{
				MinMaxInNeedTimen2( axisn,  objn2  ,  MinimumTimeCollision);
			}
			
			
			
			
			if(inrangeCommon(0)==true)
			{
				return true;
			}
			
			return false;
		}
		
		
		
		/// <summary>
		/// Stores the record's position at the given time for NdisconnectObjectn.
		/// </summary>
		void SetCollisionPositionsn(CollisionDataThisObjectsn objn,float timeBackn)
		{
			
			
			
			SetXcollision=objn.GetNphisxObjectn().GetXendInTimen(timeBackn);
			
			SetnYcollision=objn.GetNphisxObjectn().GetnYendInTimen(timeBackn);
			
			SetZcollision=objn.GetNphisxObjectn().GetZendInTimen(timeBackn);
		}
		
		void Ndebugn(string textn)
		{
		}
		
		
		
	}
}
