/*
 * Turns right mouse button input, treated as a touch, into joystick motion, camera, zoom and
 * gun-change button presses, and a hit button that sets hit height and angle. All positions are
 * worked in screen-independent units, and a 3:2 play window is fitted inside the screen.
 * ScreenFonXY must run before any other method, because it sets the scale and the window and
 * fetches the images from GameScnreenN.instancen. Each frame UsenrChangeContnroln feeds SinCosn,
 * which sends the touch to the buttons, to gun sight and camera drags, or to the joystick.
 * SetToFutunreHistonryn is a plain record of one movement or hit event.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FootBallnN
{
	public class ManageInputnNunitynRedactn 
	{
		Image imagen ;
		Image imageCentnr;
		Image imageHittnN;
		Image imageGunSightnN;
		Image ZoomHandlenN;
		/// <summary>
		/// Home position of the joystick knob. imageCentnrMoveBackn eases the knob from
		/// imageCentnrPositionNown back to this point.
		/// </summary>
		Vector3 imageCentnrPosition;
		Vector3 imageCentnrPositionNown;
		/// <summary>
		/// Progress of the knob's return. It stops at 2, but Vector3.Lerp clamps its factor to 1,
		/// so the knob rests at home once this reaches 1.
		/// </summary>
		float timeBackn = 0f;

		//переменные пересчитываемые под любой разрешенный экран
		float CAMERA_HEIGHT = 533; //высота камеры в пк
		float CAMERA_WIDTH;
		float rationWH;
		float heightWindow;
		float widthWindow;
		float UnitsNnperPixeln;
		float fXlimitHitButton;
		/// <summary>
		/// Screen size in pixels. XlimitHitButton and HeightHitBtnN are kept in pixels too, so they
		/// can be compared directly with Input.mousePosition.
		/// </summary>
		int wn,hn;
		int 	XlimitHitButton;
		float shiftnW = 0f;
		float shiftnH = 0f;
		int  canvasShiftnN;
		// окончание переменных пересчитываемых под любой разрешенный экран
		float XinUnitn,YinUnitn,XnSinden,YnSinden,XnSpeed,ZnSpeed;
		float HeghtHitnN;
		float subtensen;
		float subtensenIn2;
		float TimeOfChangeEventn;
		float ugolnXnSpeed;
		float ConrectionN = 360;
		float CamnRotatenN;
		float KxnN;
		float KynN;
		float KCommonN;
		float KNRotaten;
		/// <summary>
		/// Degrees-to-radians factor. The 57.29578 used below is its inverse.
		/// </summary>
		float UnitAngeln = 0.017453292f;
		bool CamnRotActnN = true;
		float XNRotnBGN;
		float KZoomnN = 0f;
		float MaxZoomnN = 0f;
		float MinZoomnN = 0f;
		float HeightZoomnN;
		float MaxSubtensen;
		float XinUnitNown,YinUnitNown,XinUnitNown2,YinUnitNown2;
		float imageGunSightnXBGN;
		float imageGunSightnYBGN;
		/// <summary>
		/// Hit height range: HitMinN plus HitKMaxMinN gives HitMaxnN (4 + 5.5 = 9.5).
		/// </summary>
		const float HitMaxnN = 9.5f;const float HitMinN = 4.0f;const float HitKMaxMinN = 5.5f;
		bool GunSightIsChoosenN = false;
		/// <summary>
		/// Set on the first frame GunSightMovenN runs during a touch. The gun sight can only be
		/// picked on that first frame, and Stonp clears it.
		/// </summary>
		bool IsTouchOnlynN = false;
		bool ZoomStillActivnN = true;
		float GunSightAnglenXN;
		float GunSightAnglenYN;
		float priviousXnSpeed;
		float priviousZnSpeed;
		float Zsign;
		float angeln;
		float sin225n,sin45n,sin675n;
		float szn = 52.0f;
		float XmanageCentnren;
		float YmanageCentnren;
		float HeightHitBtnN;
		float fXHitBtnCentnrN;
		float XHitBtnCentnrN;
		float XinUnitHitNown,YinUnitHitNown;
		float AngleHittnN =0f;float MaxAnglnN = 95.0f;
		float XTNown,YTNown;
		bool TouchIsHittnN = false;
		/// <summary>
		/// True while no hit-button press is active. It makes ButtonsOnN and ButtonsOffnN fire once
		/// per press instead of every frame.
		/// </summary>
		bool HitnNRelesenN = true;
		float GunNPosXnN;

		public ManageInputnNunitynRedactn()
		{ 
		
		}
		public void imageCentnrMoveBackn()
		{
			// At 8 per second the knob gets home in 1/8 s, about 8 frames at 60 fps.
			timeBackn +=8*Time.deltaTime;
			if(timeBackn<2f)	
				imageCentnr.rectTransform.localPosition = Vector3.Lerp(imageCentnrPositionNown, imageCentnrPosition, timeBackn);
			else
				timeBackn = 2f;
		}
		/// <summary>
		/// Call this on release, before the imageCentnrMoveBackn frames, so the return starts from
		/// where the knob was left.
		/// </summary>
		public void imageCentnrPositionNowSetnN()
		{
			imageCentnrPositionNown = imageCentnr.rectTransform.localPosition;
			timeBackn = 0f;
		}
	
		void CancelActivnN(GameObject gn)
		{
			if(gn.activeSelf)
				gn.SetActive(false);
		}
		void ActivateGameObjectnN(GameObject gn)
		{
			if(!gn.activeSelf)
				gn.SetActive(true);
		}

		/// <summary>
		/// Runs while the hit button is not held. It turns the hit image back toward 0° at 253° per
		/// second, snaps to 0 and dims the gun sight once zero is crossed, and sends ButtonsOffnN
		/// only if a press was still active.
		/// </summary>
		void CancelHittButtonN()
		{
			if(AngleHittnN!=0f)
			{
				if(AngleHittnN<0.0f)
				{
					AngleHittnN+=Time.deltaTime*253.0f;
					if(AngleHittnN>0f)
					{
						imageGunSightnN.canvasRenderer.SetAlpha(0.095f);
						AngleHittnN= 0.0f;
					}
				}
				else if(AngleHittnN>0.0f)
				{
					AngleHittnN-=Time.deltaTime*253.0f;
					if(AngleHittnN<0f)
					{
						imageGunSightnN.canvasRenderer.SetAlpha(0.095f);
						AngleHittnN= 0.0f;
					}
				}
				imageHittnN.rectTransform.localRotation = Quaternion.Euler(0.0f,0.0f,AngleHittnN);
				
			}
			if(!HitnNRelesenN)
				GameScnreenN.instancen.ButtonsOffnN(Color.white);
			HitnNRelesenN = true;
		}

		/// <summary>
		/// Called on every held frame. Only the first frame of a press reports the current angle
		/// and height through ButtonsOnN and makes the gun sight opaque.
		/// </summary>
		void HittButonSetCNn()
		{
			if(HitnNRelesenN)
			{
				GameScnreenN.instancen.ButtonsOnN(Color.red,AngleHittnN,HeghtHitnN);
				imageGunSightnN.canvasRenderer.SetAlpha(1.0f);
			}
			HitnNRelesenN = false;
		}
		public void ScreenFonXY()
		{
			wn = Screen.width; 
			hn = Screen.height;
			// All layout math runs in "units": the screen is rescaled so its height is always 533
			// units. Example: on a 1066-pixel-high screen UnitsNnperPixeln = 533/1066 = 0.5 units
			// per pixel. A zero screen height would divide by zero here.
			UnitsNnperPixeln = CAMERA_HEIGHT / hn; 
			CAMERA_WIDTH = CAMERA_HEIGHT * wn / hn; 
			rationWH = CAMERA_WIDTH / CAMERA_HEIGHT;
			// Fits a 3:2 window. Example: a 1920x1080 screen gives CAMERA_WIDTH ≈ 947.6 and a
			// ratio ≈ 1.78, so the window is 799.5 x 533 and is centred with shiftnW ≈ 74.
			// Narrower screens keep the full width and get a vertical shiftnH instead.
			if(rationWH>1.5f)
			{ widthWindow = 3f*CAMERA_HEIGHT/2f; heightWindow = CAMERA_HEIGHT;shiftnW = (CAMERA_WIDTH-widthWindow)/2f; shiftnH = 0f;}
			else if(rationWH<1.5f)
			{ widthWindow = CAMERA_WIDTH; heightWindow = 2f*CAMERA_WIDTH/3f;shiftnW = 0f; shiftnH  = (CAMERA_HEIGHT-heightWindow)/2f;}
			else 
			{widthWindow = CAMERA_WIDTH; heightWindow = CAMERA_HEIGHT; shiftnW =0f; shiftnH = 0f;}

			imagen = GameScnreenN.instancen.imagen;
			imageCentnr = GameScnreenN.instancen.imageCentnr;
			ZoomHandlenN = GameScnreenN.instancen.ZoomHandlenN;
			imageHittnN = GameScnreenN.instancen.imageHittnN;
			imageGunSightnN = GameScnreenN.instancen.imageGunSightnN;
			imageGunSightnXBGN = imageGunSightnN.transform.position.x * UnitsNnperPixeln;
			imageGunSightnYBGN = imageGunSightnN.transform.position.y * UnitsNnperPixeln;
			// Canvas elements assume an 800-wide layout. Extra width is split to each side; for
			// 947.6 units, (947 - 800) / 2 = 73 in integer math.
			canvasShiftnN = ((int)CAMERA_WIDTH-800)/2;
			if(canvasShiftnN<0)canvasShiftnN=0;
			imagen.rectTransform.localPosition = new Vector2(-400-canvasShiftnN, -266.5f);
			imageCentnr.rectTransform.localPosition = new Vector2(-272-canvasShiftnN, -138.5f);
			imageCentnrPosition = imageCentnr.rectTransform.localPosition;
			imageCentnrPositionNown = imageCentnrPosition ;
			GameScnreenN.instancen.SetnNPosMenunN(new Vector3(-400-canvasShiftnN, 266.5f), new Vector3(-400-canvasShiftnN+128, 266.5f),  new
			                                      Vector3(-400-canvasShiftnN+142, 266.5f),  new Vector3(400+canvasShiftnN-64, 266.5f),   new Vector3(-400-canvasShiftnN+128,266.5f));

			// Centre of the joystick in units, 128 scaled units in from the lower left of the
			// window. The same distance is the largest radius the knob may move from it.
			XmanageCentnren =128f*heightWindow/CAMERA_HEIGHT;
			YmanageCentnren=shiftnH+128f*heightWindow/CAMERA_HEIGHT;
			MaxSubtensen = XmanageCentnren;

			CamnRotActnN = StaticnN.NDefaultConerCamnN;
			fXlimitHitButton = CAMERA_WIDTH/2f;
			// The hit-button area is the right half of the screen, stored in pixels. Example: 1920
			// wide gives 960.
			XlimitHitButton = (int)(fXlimitHitButton/UnitsNnperPixeln);
			AngleHittnN =0f;
			fXHitBtnCentnrN = CAMERA_WIDTH-200f*heightWindow/CAMERA_HEIGHT;
			XHitBtnCentnrN = (int)(fXHitBtnCentnrN/UnitsNnperPixeln);
			// Top edge of the hit-button area in pixels. Example: 1080 high gives 256 / 0.4935 ≈
			// 518.
			HeightHitBtnN =(int)((shiftnH+256f*heightWindow/CAMERA_HEIGHT)/UnitsNnperPixeln);
		}
		public void SetMyAnglenN(float anglen)
		{
			CamnRotatenN = anglen;
		}
		public bool IsTouchMoven()
		{
			// && binds tighter than ||, so this is true while the right button is held outside the
			// bottom-right hit-button area, that is, left of XlimitHitButton or above
			// HeightHitBtnN.
			if(Input.GetMouseButton(1)&&Input.mousePosition.x<XlimitHitButton||Input.GetMouseButton(1)&&Input.mousePosition.y>HeightHitBtnN)
				return true;
			
			return false;
		}
		public void CancelTouchnN()
		{
			
		}

		/// <summary>
		/// Places the hit image at the bottom edge of the 533-unit canvas (-266.5), offset from the
		/// right side by xshiftn.
		/// </summary>
		public void SetNPosHittBtnN(int xshiftn)
		{
			imageHittnN.rectTransform.localPosition = new Vector3(400-xshiftn+canvasShiftnN,-266.5f,0);
		}
	
		public void TouchInUnitn()
		{
			XinUnitn = Input.mousePosition.x * UnitsNnperPixeln ;
			YinUnitn = Input.mousePosition.y * UnitsNnperPixeln ;
		}

		float GetSystemTimen()
		{
			return CollisionN.instancen.systemTimen.GetFloatSystemTimen();
		}

		public float GetXnSpeed()
		{
			return XnSpeed;
		}
		public float GetZnSpeed()
		{
			return ZnSpeed;
		}
		/// <summary>
		/// On the press frame this always records the start X for a later camera drag, even when
		/// the press misses the button. The button is the top strip (above 469 scaled units) left
		/// of 128 scaled units, and it is ignored when StaticnN.MondenN is 2.
		/// </summary>
		public bool CamButtonN()
		{
		
			if(!GameScnreenN.instancen.CamBtnIsActivatenN())return false;
			if(Input.GetMouseButtonDown(1))
			{
				XNRotnBGN = XinUnitn;
				if(YinUnitn >shiftnH+469*heightWindow/CAMERA_HEIGHT && XinUnitn < 128*heightWindow/CAMERA_HEIGHT && StaticnN.MondenN != 2)return true;
			}
			return false;
		}

		/// <summary>
		/// Same top strip as the camera button, between 128 and 192 scaled units, and only in the
		/// default corner camera mode.
		/// </summary>
		public bool ZoomButtonN()
		{
			if(!GameScnreenN.instancen.CamBtnIsActivatenN())return false;
			if(Input.GetMouseButtonDown(1)&&StaticnN.NDefaultConerCamnN)
			{
				XNRotnBGN = XinUnitn;
				if(YinUnitn>shiftnH+469*heightWindow/CAMERA_HEIGHT && XinUnitn > 128*heightWindow/CAMERA_HEIGHT && XinUnitn< 192*heightWindow/CAMERA_HEIGHT && StaticnN.MondenN != 2)return true;
			}
			return false;
		}
		/// <summary>
		/// Only works outside the default corner camera mode. It covers X from 64 to 256 scaled
		/// units in the top strip, which overlaps the camera button's area; SinCosn tests the
		/// camera button first.
		/// </summary>
		public bool GunChangeButtonN()
		{
			if(StaticnN.NDefaultConerCamnN||!GameScnreenN.instancen.GunBtnIsActivatenN())return false;
			if(Input.GetMouseButtonDown(1))
			{
				XNRotnBGN = XinUnitn;
				if(YinUnitn>shiftnH+469*heightWindow/CAMERA_HEIGHT && XinUnitn > 64*heightWindow/CAMERA_HEIGHT && XinUnitn < 256*heightWindow/CAMERA_HEIGHT )
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Maps the touch height, clamped to the upper half of the window, onto a camera distance
		/// from 3 at the middle to 0 at the top. Example: window 533 high and Y = 400 gives 3 * 133
		/// / 266.5 ≈ 1.5.
		/// </summary>
		public void ZoomCalculatenN()
		{
			if(StaticnN.NDefaultConerCamnN && ZoomStillActivnN &&  Input.GetMouseButton(1))
			{
				MaxZoomnN = shiftnH+heightWindow;
				MinZoomnN = shiftnH+heightWindow/2f;
				HeightZoomnN = heightWindow/2f;

				YinUnitNown = Input.mousePosition.y*UnitsNnperPixeln;
				if(YinUnitNown<MinZoomnN)YinUnitNown = MinZoomnN;
				else if(YinUnitNown> MaxZoomnN)
					YinUnitNown = MaxZoomnN;
				GameScnreenN.instancen.CamnNDistancen(3.0f*(MaxZoomnN-YinUnitNown)/HeightZoomnN);
				ZoomHandlenN.transform.position = new Vector3(ZoomHandlenN.transform.position.x, YinUnitNown/UnitsNnperPixeln);
			}

		}
		public bool CancelZoomnN()
		{
			return Input.GetMouseButtonUp(1);
		}
		public bool NReliseFingernN()
		{
			return Input.GetMouseButtonUp(0) ||Input.GetMouseButtonUp(1) ;
		}

		/// <summary>
		/// Keeps the knob inside the joystick circle by scaling its offset from the centre down to
		/// MaxSubtensen. It reads subtensen, so SinCosn must compute that first. Example: centre
		/// (128,128), radius 128, touch at (384,128) gives distance 256 and a knob x of 128 + 256 *
		/// 128 / 256 = 256.
		/// </summary>
		void NPosBoundsn()
		{
			XinUnitNown = Input.mousePosition.x*UnitsNnperPixeln;
			YinUnitNown = Input.mousePosition.y*UnitsNnperPixeln ;
		
			if(subtensen>MaxSubtensen)
			{
				XinUnitNown = (XinUnitNown-XmanageCentnren)*MaxSubtensen/subtensen;
				YinUnitNown = (YinUnitNown-YmanageCentnren)*MaxSubtensen/subtensen;
				XinUnitNown+=XmanageCentnren; YinUnitNown+=YmanageCentnren;	
			}
			imageCentnr.transform.position = new Vector3(XinUnitNown/UnitsNnperPixeln,YinUnitNown/UnitsNnperPixeln,0);
		}

		/// <summary>
		/// Only active when StaticnN.HittButtonsnN is set. A touch within ±16 scaled units of the
		/// gun sight selects it, and the selection stays on until Stonp. The X angle is clamped to
		/// [-1,1] before Asin, and a negative Y angle is set to 0.
		/// </summary>
		bool GunSightMovenN()
		{
			if(!StaticnN.HittButtonsnN)return false;
			XinUnitNown = Input.mousePosition.x*UnitsNnperPixeln;
			YinUnitNown = Input.mousePosition.y*UnitsNnperPixeln;
			XinUnitNown2 = imageGunSightnN.transform.position.x*UnitsNnperPixeln;
			YinUnitNown2 = imageGunSightnN.transform.position.y*UnitsNnperPixeln;
			if(XinUnitNown<XinUnitNown2+16f*heightWindow/CAMERA_HEIGHT && XinUnitNown>XinUnitNown2-16f*heightWindow/CAMERA_HEIGHT &&
			   YinUnitNown<YinUnitNown2+16f*heightWindow/CAMERA_HEIGHT && YinUnitNown>YinUnitNown2-16f*heightWindow/CAMERA_HEIGHT )	
			{
				if(!IsTouchOnlynN)
					GunSightIsChoosenN = true;
				GunSightAnglenXN = 0.86025f*(imageGunSightnXBGN-XinUnitNown)/400f;
				if(Mathf.Abs(GunSightAnglenXN)>1f)
				{
					if(GunSightAnglenXN<0f)GunSightAnglenXN = -1f;
					else GunSightAnglenXN = 1f;
				}
				GunSightAnglenXN = Mathf.Asin(GunSightAnglenXN);
				GunSightAnglenXN = 57.29578f*GunSightAnglenXN;
				GunSightAnglenYN = 0.75f*(YinUnitNown-imageGunSightnYBGN)/265f;
				GunSightAnglenYN = Mathf.Asin(GunSightAnglenYN);
				GunSightAnglenYN = 57.29578f*GunSightAnglenYN;
				if(GunSightAnglenYN<0f)GunSightAnglenYN=0f;
			}
			IsTouchOnlynN  =true;

			return GunSightIsChoosenN;
		}

		public float GetGunSightAnglenXN()
		{
			return GunSightAnglenXN;
		}
		public float GetGunLocalXnN()
		{
			return imageGunSightnN.rectTransform.localPosition.x;
		}
		/// <summary>
		/// With hit buttons, the height comes from the gun-sight Y angle. Example: 20° gives 4 + 20
		/// / 5 = 8. Otherwise it is the value set by TouchHitButton.
		/// </summary>
		public float GetHeghtHitnN()
		{
			if(StaticnN.HittButtonsnN)
				return HitMinN+GunSightAnglenYN/5f;
			return HeghtHitnN;
		}

		/// <summary>
		/// Returns true only when the joystick produced a changed speed. The buttons are checked in
		/// a fixed order, each returning false, then gun sight or camera drags in the upper area
		/// when camera rotation is off, and only then the joystick.
		/// </summary>
		bool SinCosn()
		{
			CamnRotActnN = StaticnN.NDefaultConerCamnN;

			if(GameScnreenN.instancen.NPenaltyInfoAcivenN())
				return false;

			if(CamButtonN())
			{
				CamnRotActnN = !CamnRotActnN;
				GameScnreenN.instancen.SetCamBtnN();
				return false;
			}
			else if(ZoomButtonN())
			{
				GameScnreenN.instancen.ActivZoomnN();	
				return false;
			}
			else if(GunChangeButtonN())
			{
					GameScnreenN.instancen.GunContnrolChangenN();	
					return false;
			}
			else if(!CamnRotActnN && YinUnitn>shiftnH+256f*heightWindow/CAMERA_HEIGHT)
			{
				if(!GunSightMovenN())
				GameScnreenN.instancen.UsenrCamnNRotaten((XinUnitn-XNRotnBGN)/1.5f);
				else  imageGunSightnN.transform.position = new Vector2(XinUnitNown/UnitsNnperPixeln,YinUnitNown/UnitsNnperPixeln);
				return false;
			}
		
			XnSinden = XinUnitn-XmanageCentnren;
			YnSinden = YinUnitn-YmanageCentnren;


			subtensenIn2 = XnSinden*XnSinden+YnSinden*YnSinden;
			subtensen = Mathf.Sqrt(subtensenIn2);
			NPosBoundsn();
			XnSpeed = XnSinden/subtensen;
			ZnSpeed = YnSinden/subtensen;

			// The joystick direction in degrees. It is turned by 90° in camera rotation mode and
			// then wrapped into [0, 360).
			ugolnXnSpeed = 57.29578f*Mathf.Atan2(YnSinden,XnSinden);

			if(CamnRotActnN) 
			{
				ugolnXnSpeed +=90.0f;
			}
			if(ugolnXnSpeed<0.0f)
			{
				ugolnXnSpeed +=ConrectionN;
			}
			// Builds a camera turn rate. It falls linearly from 90 at 315° to 0 at 45° (45 at 0°),
			// and from 0 at 135° to -90 at 225°, and is 0 elsewhere. It is then doubled. Example:
			// 20° gives 25, then 50.
			if(ugolnXnSpeed<45f && ugolnXnSpeed >= 0f)
			{
				KNRotaten = 45f-ugolnXnSpeed;
			}
			else if(ugolnXnSpeed<360f && ugolnXnSpeed >= 315f)
			{
				KNRotaten = Mathf.Abs(ugolnXnSpeed-360f)+45f;
			}
			else if(ugolnXnSpeed>135f && ugolnXnSpeed <= 225f)
			{
				KNRotaten = 135f-ugolnXnSpeed;
			}
			else KNRotaten = 0f;
			KNRotaten*=2f;
			GameScnreenN.instancen.ManageCamnNRotaten(KNRotaten);
		
			if(!GameScnreenN.instancen.CamMainOnN())
			ugolnXnSpeed+=CamnRotatenN;
			// The speed multiplier grows with the knob's offset on each axis. Each factor is
			// clamped to [1, 3.95], so KCommonN lies between about 1.41 and 5.59.
			KxnN = 5.0f *Mathf.Abs(XnSinden)/XmanageCentnren;
			if(KxnN<1f)KxnN = 1f;
			if(KxnN>3.95f)KxnN=3.95f;
			KynN = 5.0f*Mathf.Abs(YnSinden)/MaxSubtensen;
			if(KynN<1f)KynN = 1f;
			if(KynN>3.95f)KynN=3.95f;
			KCommonN = Mathf.Sqrt(KxnN*KxnN+KynN*KynN);
			XnSpeed = Mathf.Cos(ugolnXnSpeed*UnitAngeln);
			ZnSpeed = Mathf.Sin(ugolnXnSpeed*UnitAngeln);

			// Dead zone and rate limit: no event within 5 scaled units of the centre, or within
			// 0.08 s of the last recorded change.
			if(subtensen<5*heightWindow/CAMERA_HEIGHT || GetSystemTimen()-TimeOfChangeEventn<0.08f)return false;

			if(ZnSpeed>=0.0f)Zsign = 1.0f;
			else Zsign = -1.0f;
			return NewEventn();
		}
	
		/// <summary>
		/// Called when a touch ends. It stores the zero speed as the previous value with a fresh
		/// time, so the next joystick move counts as a change, and clears the gun-sight selection.
		/// </summary>
		public void Stonp()
		{
			XnSpeed = 0f; ZnSpeed = 0f;
			previousn();
			IsTouchOnlynN = false;
			GunSightIsChoosenN = false;
			imagen.canvasRenderer.SetColor(Color.white);
		}

		void previousn()
		{
			priviousXnSpeed = XnSpeed;
			priviousZnSpeed = ZnSpeed;
			TimeOfChangeEventn 	= GetSystemTimen();
		}

		public float GetAngeln()
		{
			return angeln;
		}

		/// <summary>
		/// Stores the direction angle in degrees, scales the unit direction by KCommonN, and
		/// reports a change only when either component differs from the last stored pair. It then
		/// restarts the 0.08 s timer.
		/// </summary>
		bool NewEventn()
		{
			if(ZnSpeed>=0.0f)Zsign = 1.0f;
			else Zsign = -1.0f;

			angeln = 57.29578f*Mathf.Atan2(ZnSpeed,XnSpeed);
			 XnSpeed = KCommonN * XnSpeed;
			 ZnSpeed = KCommonN * ZnSpeed;

			if(priviousXnSpeed!=XnSpeed || priviousZnSpeed!=ZnSpeed)
			{
				previousn();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Per-frame entry for movement. It does nothing unless IsTouchMoven finds a held touch
		/// outside the hit-button area, and it tints the pad red while one is found.
		/// </summary>
		public bool UsenrChangeContnroln()
		{
			if(IsTouchMoven())
			{
				TouchInUnitn();
				imagen.canvasRenderer.SetColor(Color.red);
				return  SinCosn();
			}
			else
			{
				 return false;
			}
		}

		bool TouchHitButton()
		{
			XTNown = Input.mousePosition.x;
			YTNown = Input.mousePosition.y;
			// With hit buttons off, a hit counts only on the release frame inside the area. With
			// them on, it counts on every held frame inside the area.
			TouchIsHittnN = Input.GetMouseButtonUp(1) && XTNown >= XlimitHitButton && YTNown < HeightHitBtnN && !StaticnN.HittButtonsnN ||
				Input.GetMouseButton(1) && XTNown >= XlimitHitButton && YTNown < HeightHitBtnN && StaticnN.HittButtonsnN ;
			if(Input.GetMouseButton(1) )
			{
				if(XTNown >= XlimitHitButton && YTNown < HeightHitBtnN)
				{
					// Height rises linearly over the lower 256 scaled units and is clamped to [4,
					// 9.5]. Example: window 533 high, shiftnH 0, touch at 128 units gives 5.5 *
					// 0.5 + 4 = 6.75.
					HeghtHitnN = HitKMaxMinN*(YTNown*UnitsNnperPixeln-shiftnH)/(256f*heightWindow/CAMERA_HEIGHT)+HitMinN;
					if(HeghtHitnN<HitMinN)
						HeghtHitnN = HitMinN;
					if(HeghtHitnN> HitMaxnN)
						HeghtHitnN = HitMaxnN;
					XinUnitHitNown = XTNown*UnitsNnperPixeln-fXHitBtnCentnrN;
					YinUnitHitNown = YTNown*UnitsNnperPixeln-shiftnH;
					if(XinUnitHitNown<-200*heightWindow/CAMERA_HEIGHT)
						XinUnitHitNown=-200*heightWindow/CAMERA_HEIGHT;
					// Offsets within 52 scaled units of the button centre count as 0, and larger
					// ones are moved 52 toward zero, so small sideways drags give no angle.
					if((XinUnitHitNown> -szn*heightWindow/CAMERA_HEIGHT && XinUnitHitNown<0f ) 
					   || (XinUnitHitNown< szn*heightWindow/CAMERA_HEIGHT && XinUnitHitNown>0f))
					{
						XinUnitHitNown = 0.0f;
					}
					else
					{
						if(XinUnitHitNown>0.0f)XinUnitHitNown -=szn*heightWindow/CAMERA_HEIGHT; 
						else if(XinUnitHitNown<0f)XinUnitHitNown +=szn*heightWindow/CAMERA_HEIGHT; 
					}
					if(YinUnitHitNown>256f*heightWindow/CAMERA_HEIGHT)YinUnitHitNown=256f*heightWindow/CAMERA_HEIGHT;
					else if(YinUnitHitNown<50f*heightWindow/CAMERA_HEIGHT)
						YinUnitHitNown=50f*heightWindow/CAMERA_HEIGHT;
					// An offset straight up gives 0°, offsets to the right give negative angles,
					// and the result is clamped to ±95°.
					if(YinUnitHitNown>0f)
						AngleHittnN = 57.29578f*Mathf.Atan2(YinUnitHitNown,XinUnitHitNown)-90;
					else
					{
						AngleHittnN = 57.29578f*Mathf.Acos(XinUnitHitNown/(128f*heightWindow/CAMERA_HEIGHT))-90;
					}
					if(AngleHittnN<-180f)AngleHittnN +=360f;
					if(AngleHittnN<-MaxAnglnN)
						AngleHittnN = -MaxAnglnN;
					else if(AngleHittnN>MaxAnglnN)
						AngleHittnN = MaxAnglnN;
					imageHittnN.rectTransform.localRotation = Quaternion.Euler(0.0f,0.0f,AngleHittnN);
					GunSightMoveHitnN();
					HittButonSetCNn();	
					return TouchIsHittnN;
				}
			}
			else
			{
				CancelHittButtonN();
			}
			return TouchIsHittnN;
		}
		/// <summary>
		/// Outside the default corner camera mode the on-screen hit button is used. Otherwise the Z
		/// key triggers the hit.
		/// </summary>
		public bool HitIsTouchn()
		{
			if(!StaticnN.NDefaultConerCamnN)
			{
				return TouchHitButton();
			}
			return Input.GetKeyDown(KeyCode.Z);
		}

		/// <summary>
		/// Puts the gun sight where the hit aims: ±42° spans the full window width, and the hit
		/// height spans from the screen middle to half a window above it. Example: 21° sets X to
		/// CAMERA_WIDTH / 2 minus a quarter of the window width.
		/// </summary>
		bool GunSightMoveHitnN()
		{
			GunSightAnglenXN = 1.25f* AngleHittnN;
			GunNPosXnN =AngleHittnN/42f;
			if(Mathf.Abs(GunNPosXnN)>1)
				GunNPosXnN = Mathf.Sign(AngleHittnN);
			XinUnitHitNown =  CAMERA_WIDTH/2f-GunNPosXnN*widthWindow/2f;
			YinUnitHitNown = CAMERA_HEIGHT/2f+(HeghtHitnN-HitMinN)/HitKMaxMinN*heightWindow/2f;
			imageGunSightnN.transform.position = new Vector3(XinUnitHitNown/UnitsNnperPixeln,YinUnitHitNown/UnitsNnperPixeln,0);
			return GunSightIsChoosenN;
		}
	}
	
	/// <summary>
	/// Holds one event's time, speeds, start point, angle, hit data and flags. The constructor
	/// copies every argument into the field of the same name.
	/// </summary>
	public class SetToFutunreHistonryn
	{
		public float timeEventn;
		public float Xnspeed;
		public float Ynspeed;
		public float Znspeed;
		public float Xbegin;
		public float Ybegin;
		public float Zbegin;
		public float anglen;
		public float HeightHitnN;
		public float HitAngelnN;
		public int indexn;
		public int numNpersn;
		public bool hitn;
		public bool GoalnN;
		public bool HitBacknN;

		public SetToFutunreHistonryn(float timeEventn, float Xnspeed, float Ynspeed, float Znspeed,
		                             float Xbegin, float Ybegin, float Zbegin, float anglen,int indexn, bool hitn, 
		                             int numNpersn, float HeightHitnN, float HitAngelnN, bool GoalnN, bool HitBacknN)
		{
			this.timeEventn = timeEventn;
			this.Xnspeed = Xnspeed;
			this.Ynspeed = Ynspeed;
			this.Znspeed = Znspeed;
			this.Xbegin = Xbegin; 
			this.Ybegin = Ybegin;
			this.Zbegin = Zbegin;
			this.anglen = anglen;
			this.indexn = indexn;
			this.numNpersn = numNpersn;
			this.hitn = hitn;
			this.HeightHitnN = HeightHitnN;
			this.HitAngelnN = HitAngelnN;
			this.GoalnN = GoalnN;			
			this.HitBacknN = HitBacknN;
		}
	}

}
