/*
 * Turns the frame's touches into game controls on a Unity UI: a left-side virtual joystick that
 * yields a movement direction and strength, a top band for the camera, zoom and gun-control
 * buttons, camera rotation and gun-sight dragging, and a bottom-right hit button whose touch
 * height and angle set hit height and aim. ScreenFonXY has to run first, since it fetches the UI
 * images from GameScnreenN.instancen and derives the unit scale, region bounds and button centres
 * the other methods read. Each frame, UsenrChangeContnroln runs TouchInUnitn and then SinCosn to
 * report a new movement event, and HitIsTouchn handles the hit button. Touch pixels are converted
 * into a 533-unit-high camera space, and results go back through getters and calls on
 * GameScnreenN.
 */
using UnityEngine;
using UnityEngine.UI;

namespace FootBallnN
{
   public class ManageInputnN
   { 
     /// <summary>
     /// UI images fetched from GameScnreenN in ScreenFonXY: the joystick base (tinted red while in
     /// use), its knob, the hit button, the gun sight and the zoom handle.
     /// </summary>
     private Image imagen;
     private Image imageCentnr;
     private Image imageHittnN;
     private Image imageGunSightnN;  
     private Image ZoomHandlenN;
     
     /// <summary>
     /// Rest position of the joystick knob and the position it was released from;
     /// imageCentnrMoveBackn interpolates between them with timeBackn as the fraction.
     /// </summary>
     private Vector3 imageCentnrPosition; 
     private Vector3 imageCentnrPositionNown; 
     private float timeBackn;  
     

     private float CAMERA_WIDTH; 
     /// <summary>
     /// Height of camera space in units. Touch pixels are multiplied by UnitsNnperPixeln =
     /// CAMERA_HEIGHT / Screen.height, so a 1080-pixel-high screen gives about 0.4935 units per
     /// pixel.
     /// </summary>
     private float CAMERA_HEIGHT = 533f;

     private float rationWH;
     /// <summary>
     /// widthWindow and heightWindow form a 3:2 play window fitted inside camera space, and shiftnW
     /// and shiftnH are the margins around it. Layout sizes are written for a 533-unit window and
     /// scaled by heightWindow / CAMERA_HEIGHT.
     /// </summary>
     private float heightWindow;
     private float widthWindow;
     private float UnitsNnperPixeln;

     private float fXlimitHitButton;  
     private int wn;
     private int hn;
     /// <summary>
     /// Pixel x from which a touch counts as being on the hit-button side, which is half the screen
     /// width.
     /// </summary>
     private int XlimitHitButton;
     private float shiftnW;
     private float shiftnH;
     private int canvasShiftnN;      
     private float XinUnitn;
     private float YinUnitn;
     private float XinUnitCamn;
     private float YinUnitCamn;
     private float TouchHeightnN;
     private float HeightBtnN; 

     private float XnSinden;
     private float YnSinden;
     private float ConrectionN = 360f;
     private float UnitAngeln = 0.01745329252f;
     /// <summary>
     /// Indices into the Input touches for the joystick touch and the camera-band touch; -1 means
     /// none. They are assigned only when a single touch begins.
     /// </summary>
     private int TouchCamNumn;
     private int TouchNpersMoveNumn;
     private bool XisGetNown;
     private float XnSpeed;
     private float ZnSpeed;
     private float HeghtHitnN;
     /// <summary>
     /// Distance of the joystick touch from the joystick centre in units, and its square.
     /// </summary>
     private float subtensen; 
     private float subtensenIn2; 
     /// <summary>
     /// System time of the last accepted movement change; SinCosn ignores new events within 0.08 s
     /// of it.
     /// </summary>
     private float TimeOfChangeEventn; 
     private float ugolnXnSpeed;
     private float CamnRotatenN; 

     /// <summary>
     /// Per-axis strength factors, each clamped to [1, 3.95], and their Euclidean length KCommonN,
     /// which scales the direction vector.
     /// </summary>
     private float KxnN; 
     private float KynN;
     private float KCommonN;
     /// <summary>
     /// Hit heights are mapped or clamped into [HitMinN, HitMaxnN]; HitKMaxMinN is the width of
     /// that range.
     /// </summary>
     private const float HitMaxnN = 9.5f; 
     private const float HitMinN = 4f; 
     private const float HitKMaxMinN = 5.5f; 
     private float KNRotaten;  
      

     /// <summary>
     /// Copied from StaticnN.NDefaultConerCamnN on each SinCosn call. When it is true, the joystick
     /// angle is turned by 90 degrees and top-band drags skip the camera-rotation path.
     /// </summary>
     private bool CamnRotActnN;  
     private float XNRotnBGN;       

     private float KZoomnN;
     private float MaxZoomnN; 
     private float MinZoomnN; 
     private float HeightZoomnN; 
     /// <summary>
     /// NReliseFingern records whether any touch ended during the last CancelZoomnN call; nzoomn
     /// counts ended touches since the zoom button was armed.
     /// </summary>
     private bool NReliseFingern;
     private bool ZoomStillActivnN; 
     private int nzoomn;


     private float MaxSubtensen; 

     

     private float XinUnitNown;
     private float YinUnitNown;
     /// <summary>
     /// GunSightIsChoosenN is set when a camera-band touch lands on the gun sight. IsTouchOnlynN
     /// blocks this after the first frame of a touch, so a drag that started elsewhere cannot grab
     /// the sight.
     /// </summary>
     private bool GunSightIsChoosenN;
     private bool IsTouchOnlynN;   
     
     
     private float GunSightAnglenXN;
     private float GunSightAnglenYN; 
  
     private float XinUnitNown2;
     private float YinUnitNown2; 
     /// <summary>
     /// Starting position of the gun sight in units, taken in ScreenFonXY and used as the zero
     /// point for the sight angles.
     /// </summary>
     private float imageGunSightnXBGN; 
     private float imageGunSightnYBGN; 
     
     private float GUNszn;
     /// <summary>
     /// Half-width, in 533-scale units, of the dead zone around the hit button centre in
     /// TouchHitButton2.
     /// </summary>
     private float szn = 52f;



     /// <summary>
     /// Last speeds reported by NewEventn or Stonp; a new event is raised only when the scaled
     /// speeds differ from these.
     /// </summary>
     private float priviousXnSpeed;
     private float priviousZnSpeed;
     private float Zsign;
     
     private float MaxAnglnN = 95f;
     private float angeln;  
     private float sin225n;  
     private float sin45n;  
     private float sin675n;  
     private float cosn1125n; 
     private float cosn225n; 
     private float cosn45n; 
     private float cosn675n;
     private float cosn3375n; 
     private float cosn5625n;
     private float cosn7875n;     

     /// <summary>
     /// Joystick centre in camera units: 128 scaled units in from the left edge and up from the
     /// bottom of the play window.
     /// </summary>
     private float XmanageCentnren;
     private float YmanageCentnren;
     
     private float HeightHitBtnN;
     private float fXHitBtnCentnrN; 
     private float XHitBtnCentnrN; 
     
     private float XinUnitHitNown;
     private float YinUnitHitNown;
     private float AngleHittnN;

     private float XTNown;
     private float YTNown;
     private float GunNPosXnN;

     private bool TouchIsHittnN;
     /// <summary>
     /// True while the hit button is not held. HittButonSetCNn and CancelHittButtonN use it so the
     /// on and off calls fire once per press.
     /// </summary>
     private bool HitnNRelesenN = true;

    public ManageInputnN() { }

    /// <summary>
    /// Slides the joystick knob back toward its rest position and is called each frame after
    /// imageCentnrPositionNowSetnN. timeBackn grows by 8 per second, so the knob arrives after
    /// 0.125 s. Vector3.Lerp clamps the fraction at 1, and the counter is held at 2.
    /// </summary>
    public void imageCentnrMoveBackn()
    {
      timeBackn+=8f*Time.deltaTime;
      if(timeBackn < 2f)
      {
        imageCentnr.rectTransform.localPosition =  Vector3.Lerp(imageCentnrPositionNown, imageCentnrPosition, timeBackn);
      }
      else
      {
        timeBackn = 2f;  
      }
    }

    /// <summary>
    /// Records the knob's current position as the start of the slide back and restarts its timer.
    /// </summary>
    public void imageCentnrPositionNowSetnN()
    {
      imageCentnrPositionNown = imageCentnr.rectTransform.localPosition; 
      timeBackn = 0f;
    }

    private void CancelActivnN(GameObject gn)
    {
      if(gn.activeSelf)
      {
        gn.SetActive(false);
      }
    }

     private void ActivateGameObjectnN(GameObject gn)
    {
      if(!gn.activeSelf)
      {
        gn.SetActive(true);
      }
    }

    /// <summary>
    /// Turns the hit button image back toward 0 degrees at 253 degrees per second, so a full
    /// 95-degree tilt unwinds in about 0.38 s; on reaching 0 the gun sight is dimmed to alpha
    /// 0.095. If the button was held, GameScnreenN is told to switch the buttons off, and then the
    /// button is marked released.
    /// </summary>
    private void CancelHittButtonN()
    {
      if(AngleHittnN != 0f)
      { 
        if(AngleHittnN < 0f)
        {
          AngleHittnN+=Time.deltaTime*253f;
          // An overshoot past zero is snapped to exactly 0, so this branch stops running on later
          // frames.
          if(AngleHittnN > 0f)
          {
            imageGunSightnN.canvasRenderer.SetAlpha(0.095f);
            AngleHittnN = 0f;
          }
        }
        else if(AngleHittnN > 0f)
        {
          AngleHittnN-=Time.deltaTime*253f;
         
          if(AngleHittnN < 0f)
          {
            imageGunSightnN.canvasRenderer.SetAlpha(0.095f);
            AngleHittnN = 0f;
          }
        } 
        imageHittnN.rectTransform.localRotation = Quaternion.Euler(0.0f, 0.0f, AngleHittnN);   
      }
      if (!HitnNRelesenN)
      {  
         GameScnreenN.instancen.ButtonsOffnN(Color.white);
      }
      HitnNRelesenN = true;  
    }

    /// <summary>
    /// Runs the press actions only on the change from released to held: GameScnreenN receives the
    /// current angle and hit height, and the gun sight becomes fully opaque.
    /// </summary>
    private void HittButonSetCNn()
    {
       if(HitnNRelesenN)
       {
          GameScnreenN.instancen.ButtonsOnN(Color.red, AngleHittnN, HeghtHitnN);
          imageGunSightnN.canvasRenderer.SetAlpha(1f);
       }
       HitnNRelesenN = false; 
    }

     /// <summary>
     /// Derives the layout from the screen size. A 1920x1080 screen gives CAMERA_WIDTH about 947.6
     /// and a ratio of 1.78, which is above 1.5, so the window is 799.5 by 533 with shiftnW about
     /// 74. A 1024x768 screen gives a ratio of 1.33, a 710.7 by 473.8 window and shiftnH about
     /// 29.6.
     /// </summary>
     public void ScreenFonXY()
    {
      wn = Screen.width;
      hn = Screen.height;
      UnitsNnperPixeln = CAMERA_HEIGHT/hn;
      // CAMERA_HEIGHT * wn is a float product, so dividing by hn does not truncate.
      CAMERA_WIDTH = CAMERA_HEIGHT * wn/hn;     
      rationWH = CAMERA_WIDTH / CAMERA_HEIGHT;
      
      if(rationWH > 1.5f)
      {
         widthWindow = 1.5f * CAMERA_HEIGHT;
         heightWindow = CAMERA_HEIGHT; 

         shiftnW = (CAMERA_WIDTH - widthWindow)/2f; 
         shiftnH = 0f;
      } 
      else if(rationWH < 1.5f)
      {  
          widthWindow = CAMERA_WIDTH;
          heightWindow = 2f*CAMERA_WIDTH/3f;

          shiftnW = 0f;
          shiftnH = (CAMERA_HEIGHT - heightWindow)/2f;
      }
      else 
      { 
         widthWindow = CAMERA_WIDTH;
         heightWindow = CAMERA_HEIGHT; 
         shiftnW = 0f;
         shiftnH = 0f;
      }

      CamnRotActnN = StaticnN.NDefaultConerCamnN; 
      ZoomHandlenN = GameScnreenN.instancen.ZoomHandlenN;    
      imagen = GameScnreenN.instancen.imagen;
      imageCentnr = GameScnreenN.instancen.imageCentnr;
      imageHittnN = GameScnreenN.instancen.imageHittnN;

      imageGunSightnN = GameScnreenN.instancen.imageGunSightnN; 
      imageGunSightnXBGN = imageGunSightnN.transform.position.x*UnitsNnperPixeln;
      imageGunSightnYBGN = imageGunSightnN.transform.position.y*UnitsNnperPixeln;
     
      // The cast applies before the integer division, so 947.6 gives 147 / 2 = 73, and narrower
      // screens are held at 0. The positions below use x = ±400 and y = ±266.5 and are pushed
      // outward by this amount.
      canvasShiftnN = (int)(CAMERA_WIDTH - 800)/2; 
      if(canvasShiftnN < 0)
      {  
        canvasShiftnN = 0;
      }
   
      // The knob is placed 128 units right of and 128 units above the joystick base.
      imagen.rectTransform.localPosition = new Vector3(-400f - canvasShiftnN, -266.5f);
      imageCentnr.rectTransform.localPosition = new Vector3(-272f - canvasShiftnN, -138.5f);

      imageCentnrPosition = imageCentnr.rectTransform.localPosition;
      imageCentnrPositionNown = imageCentnrPosition;
      GameScnreenN.instancen.SetnNPosMenunN(new Vector3(-400f - canvasShiftnN, 266.5f),
                                            new Vector3(-400f - canvasShiftnN + 128f, 266.5f),
                                            new Vector3(-400f - canvasShiftnN + 142f, 266.5f),
                                            new Vector3(400f + canvasShiftnN - 64f, 266.5f),
                                            new Vector3(-400f - canvasShiftnN + 128f, 266.5f)); 

      XmanageCentnren = 128f * heightWindow/CAMERA_HEIGHT;
      YmanageCentnren = shiftnH + 128f * heightWindow/CAMERA_HEIGHT;
      // UnitAngeln is π/180, so these lines store sines and cosines at multiples of 11.25 degrees.
      // After this, angeln holds 78.75 degrees in radians until NewEventn overwrites it.
      angeln = UnitAngeln*22.5f;
      sin225n = Mathf.Sin(angeln);
      angeln = UnitAngeln*45f;
      sin45n = Mathf.Sin(angeln);
      angeln = UnitAngeln*67.5f;
      sin675n = Mathf.Sin(angeln);
      angeln = UnitAngeln*11.25f;
      cosn1125n = Mathf.Cos(angeln);
      angeln = UnitAngeln*22.5f;
      cosn225n = Mathf.Cos(angeln);
      angeln = UnitAngeln*45f;
      cosn45n = Mathf.Cos(angeln);
      angeln = UnitAngeln*67.5f;
      cosn675n = Mathf.Cos(angeln);
      angeln = UnitAngeln*33.75f;
      cosn3375n = Mathf.Cos(angeln); 
      angeln = UnitAngeln * 56.25f;
      cosn5625n = Mathf.Cos(angeln);
      angeln = UnitAngeln * 78.75f;
      cosn7875n = Mathf.Cos(angeln); 
      // The joystick knob is kept within a radius equal to the centre's x offset, which is 128
      // scaled units.
      MaxSubtensen = XmanageCentnren;     

      ZoomStillActivnN = false;
      // Threshold for the top band holding the camera, zoom and gun buttons (469 scaled units),
      // and the zoom slider's range, which runs from mid-window to the window top.
      HeightBtnN = shiftnH + 469f * heightWindow/CAMERA_HEIGHT; 
      MaxZoomnN = shiftnH + heightWindow;
      MinZoomnN = shiftnH + heightWindow/2f;
      HeightZoomnN = heightWindow/2f;   
      nzoomn = 0; 

      // The hit-button bounds are kept in pixels so they can be compared directly with touch
      // positions: x starts at half the screen width, and y lies below 256 scaled units. The
      // button centre fXHitBtnCentnrN stays in units, 200 scaled units left of the right edge.
      fXlimitHitButton = CAMERA_WIDTH/2f;
      XlimitHitButton = (int)(fXlimitHitButton/UnitsNnperPixeln);      
      AngleHittnN = 0f;    
        
      fXHitBtnCentnrN = CAMERA_WIDTH - 200f * heightWindow/CAMERA_HEIGHT;      
      XHitBtnCentnrN = (int)(fXHitBtnCentnrN/UnitsNnperPixeln);
      HeightHitBtnN = (int)((shiftnH + 256f * heightWindow/CAMERA_HEIGHT)/UnitsNnperPixeln); 
    }           

     public void SetMyAnglenN(float anglen)
    { 
      CamnRotatenN = anglen; 
    }

    /// <summary>
    /// True when any touch lies outside the bottom-right hit-button region, meaning in the left
    /// half or above HeightHitBtnN.
    /// </summary>
    public bool IsTouchMoven()
    {
          for (int i = 0 ; i < Input.touchCount ; ++i)
          {
            if((Input.GetTouch(i).position.x < XlimitHitButton) || (Input.GetTouch(i).position.y > HeightHitBtnN))
            {
              return true;
            }             
          }
          return false;
    }

  /// <summary>
  /// Forgets the joystick and camera touch indices once no finger is down, so the next single touch
  /// assigns them afresh.
  /// </summary>
  public void CancelTouchnN()
  {
      if(Input.touchCount == 0)
      {  
          TouchNpersMoveNumn = -1; 
          TouchCamNumn = -1;   
      }
  } 

  /// <summary>
  /// Places the hit button on the bottom edge, xshiftn units left of the right canvas edge, moved
  /// outward by canvasShiftnN.
  /// </summary>
  public void SetNPosHittBtnN(int xshiftn)
  {  
       imageHittnN.rectTransform.localPosition = new Vector3(400f - xshiftn + canvasShiftnN, -266.5f, 0f); 
  }
  
   /// <summary>
   /// Joystick touches below the 256-unit band set XinUnitn and YinUnitn, and camera-band touches
   /// set XinUnitCamn and YinUnitCamn. Touches in the hit region are skipped, or they end the scan
   /// when hit-buttons mode is off, the camera is not default and the joystick was already read. If
   /// the loop runs to its end, the joystick falls back to the centre, giving SinCosn a zero
   /// offset.
   /// </summary>
   public void TouchInUnitn()
    {    
      XinUnitCamn = 0f;
      YinUnitCamn = 0f;
       XisGetNown = false;       
      for (int i = 0 ; i < Input.touchCount ; ++i)
      {
          XTNown = Input.GetTouch(i).position.x; 
          YTNown = Input.GetTouch(i).position.y;
          TouchHeightnN = YTNown * UnitsNnperPixeln;	
          if(XTNown < XlimitHitButton || TouchHeightnN > (shiftnH + 256f * heightWindow/CAMERA_HEIGHT))
          { 
            // A lone new touch decides the roles. A touch that starts low becomes the joystick
            // (index 0), and a later second touch becomes the camera touch (index 1). A touch that
            // starts high becomes the camera touch (index 0), with no joystick.
            if((Input.GetTouch(i).phase == TouchPhase.Began)&&(Input.touchCount == 1))
            {  
              if(TouchHeightnN <= (shiftnH + 256f * heightWindow/CAMERA_HEIGHT))
              {  
                TouchNpersMoveNumn = 0;
                TouchCamNumn = 1;
              }
              else
              {
                TouchNpersMoveNumn = -1;
                TouchCamNumn = 0;
              }
            }
            if(TouchHeightnN <= (shiftnH + 256f * heightWindow/CAMERA_HEIGHT) && i == TouchNpersMoveNumn)
            { 
              XinUnitn = XTNown * UnitsNnperPixeln;   
              YinUnitn = TouchHeightnN;
              XisGetNown = true;
            }
             else if(TouchHeightnN > (shiftnH + 256f * heightWindow/CAMERA_HEIGHT) && i == TouchCamNumn)
             {
               XinUnitCamn = XTNown * UnitsNnperPixeln;   
               YinUnitCamn = TouchHeightnN;
               // In default camera mode, a camera-band touch also drives the joystick position.
               if(StaticnN.NDefaultConerCamnN)
               {
                  XinUnitn = XinUnitCamn;
                  YinUnitn = YinUnitCamn;
               }               
              // The x where the touch began is the origin for camera rotation in SinCosn. Lifting
              // the finger clears the camera Y so the band tests fail, resets gun-sight selection
              // and cancels the rotation.
              if(Input.GetTouch(i).phase == TouchPhase.Began)
               {
                 XNRotnBGN =  XinUnitCamn;
                }
                else if(Input.GetTouch(i).phase == TouchPhase.Ended)
                {            
                    YinUnitCamn = 0f; 
                      IsTouchOnlynN = false;  
                GunSightIsChoosenN = false;
                         GameScnreenN.instancen.CamnRotnNCanseln();
                } 
            }  
            // Returning at the last touch keeps the positions just read instead of recentring the
            // joystick.
            if(i == Input.touchCount-1)
            {
              return;
            }
          }
          else if(!StaticnN.NDefaultConerCamnN && !StaticnN.HittButtonsnN && XisGetNown)
          {  
             return;
          }          
   }
      XinUnitn = XmanageCentnren;
      YinUnitn = YmanageCentnren; 
   }

  private float GetSystemTimen()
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
    /// True when the camera button is enabled, a touch began this frame, and the stored
    /// camera-touch position is in the top band left of 128 scaled units; a MondenN of 2 disables
    /// it. The position test uses XinUnitCamn and YinUnitCamn, not the position of touch i.
    /// </summary>
    public bool CamButtonN()
    {
        if(!GameScnreenN.instancen.CamBtnIsActivatenN())
        { 
          return false;
        }     
        for (int i = 0 ; i < Input.touchCount ; ++i)
        {   
          if (Input.GetTouch(i).phase == TouchPhase.Began &&
           YinUnitCamn > HeightBtnN &&
            XinUnitCamn < 128f * heightWindow/CAMERA_HEIGHT && StaticnN.MondenN != 2)
          {  
            return true;  
          }                 
        }
        return false;  
    }


    /// <summary>
    /// Zoom button, between 128 and 192 scaled units in the top band, in default camera mode only.
    /// It returns true on any frame with a touch while the camera touch is there, and a touch
    /// beginning there arms ZoomStillActivnN. nzoomn is cleared only while zoom is not armed.
    /// </summary>
    public bool ZoomButtonN()
    {   
      if(!GameScnreenN.instancen.CamBtnIsActivatenN())
      { 
        return false;
      }
      if(StaticnN.MondenN == 2 || !StaticnN.NDefaultConerCamnN)
      { 
        return false;
      }
      for (int i = 0 ; i < Input.touchCount ; ++i)
        {
          if(YinUnitCamn > HeightBtnN && XinUnitCamn > 128f * heightWindow/CAMERA_HEIGHT && XinUnitCamn < 192f * heightWindow/CAMERA_HEIGHT)
          {
            if(!ZoomStillActivnN)
            {
              nzoomn = 0;  
            }
             if(Input.GetTouch(i).phase == TouchPhase.Began)
             {      
                ZoomStillActivnN = true;
             } 
              
             return true;
          }  
        }         
      return false;
    }
    
    /// <summary>
    /// Gun-control button, between 64 and 256 scaled units in the top band. It works only outside
    /// default camera mode and only on a touch that began this frame.
    /// </summary>
    public bool GunChangeButtonN()
    {
      if(StaticnN.NDefaultConerCamnN || !GameScnreenN.instancen.GunBtnIsActivatenN())
      { 
        return false; 
      }
      for (int i = 0 ; i < Input.touchCount ; ++i)
        {
          if(YinUnitCamn > HeightBtnN && XinUnitCamn > 64f * heightWindow/CAMERA_HEIGHT && XinUnitCamn < 256f * heightWindow/CAMERA_HEIGHT)
          {
             if(Input.GetTouch(i).phase == TouchPhase.Began)
             {      
                return true;
             }        
          }  
        }         
      return false;
    }
   /// <summary>
   /// While zoom is armed, each touch that is not ending and lies above mid-window sets the camera
   /// distance from its height: 0 at the window top and 3 at mid-window. With a 533-unit window and
   /// no margin, y = 400 gives 3 * 133 / 266.5 ≈ 1.5. The handle image follows the touch height.
   /// </summary>
   public void ZoomCalculatenN()
   {
      if(StaticnN.NDefaultConerCamnN && ZoomStillActivnN)
      { 
          for (int i = 0 ; i < Input.touchCount ; ++i)
          {   
             YinUnitNown = Input.GetTouch(i).position.y*UnitsNnperPixeln;
             if(Input.GetTouch(i).phase != TouchPhase.Ended && YinUnitNown > MinZoomnN)
             {
               if(YinUnitNown < MinZoomnN)
               {
                  YinUnitNown =  MinZoomnN;
               } 
               else if(YinUnitNown > MaxZoomnN)
               {
                 YinUnitNown = MaxZoomnN;
               }
                  
               GameScnreenN.instancen.CamnNDistancen(3f*(MaxZoomnN-YinUnitNown)/HeightZoomnN); 
               ZoomHandlenN.transform.position =  new Vector3(ZoomHandlenN.transform.position.x, YinUnitNown/UnitsNnperPixeln);
             }

          }
      } 
   }

  /// <summary>
  /// Ends zoom on the second touch release counted since arming; the first ended touch only
  /// increments nzoomn. Also records whether any touch ended, for NReliseFingernN.
  /// </summary>
  public bool CancelZoomnN()
  {    
      NReliseFingern = false;
      for (int i = 0 ; i < Input.touchCount ; ++i)
          {
             if(Input.GetTouch(i).phase == TouchPhase.Ended)
             {
                NReliseFingern = true;
                if(nzoomn > 0)
                {
                    ZoomStillActivnN = false;
                    return true; 
                }
                nzoomn++; 
             }
          }
          return false; 
  }

  public bool NReliseFingernN()
  {
     return NReliseFingern;
  }

  /// <summary>
  /// Moves the knob image to the touch, pulled back onto the circle of radius MaxSubtensen if the
  /// touch is farther out. With centre (128, 128) and scale 1, a touch at (428, 128) is 300 away,
  /// so the offset shrinks to 128 and the knob sits at (256, 128). It needs subtensen from SinCosn.
  /// </summary>
  private void NPosBoundsn()
  {
          XinUnitNown = XinUnitn;
          YinUnitNown = YinUnitn;
          if(subtensen > MaxSubtensen)
          {
             XinUnitNown = (XinUnitNown - XmanageCentnren) * MaxSubtensen/subtensen;
             YinUnitNown = (YinUnitNown - YmanageCentnren) * MaxSubtensen/subtensen; 
             XinUnitNown = XinUnitNown + XmanageCentnren;
             YinUnitNown = YinUnitNown + YmanageCentnren;
          }
          imageCentnr.transform.position =  new Vector3(XinUnitNown/UnitsNnperPixeln, YinUnitNown/UnitsNnperPixeln, 0f);
  }


/// <summary>
/// Tests whether the camera touch is within GUNszn (85 scaled units) of the gun sight on both axes,
/// and if so converts it into aim angles relative to the sight's starting point. Returns false when
/// hit-buttons mode is off; otherwise it returns the selection flag, which only the first frame of
/// a touch can set.
/// </summary>
private bool GunSightMovenN()
{
     XinUnitNown = XinUnitCamn;
     YinUnitNown = YinUnitCamn;
     XinUnitNown2 = imageGunSightnN.transform.position.x*UnitsNnperPixeln; 
     YinUnitNown2 = imageGunSightnN.transform.position.y*UnitsNnperPixeln; 
     GUNszn = 85 * heightWindow/CAMERA_HEIGHT;
     if(!StaticnN.HittButtonsnN)
     {
        return false;
     }
        if((XinUnitNown < (XinUnitNown2+GUNszn)) && (XinUnitNown > (XinUnitNown2-GUNszn)) && (YinUnitNown < (YinUnitNown2+GUNszn)) && (YinUnitNown > (YinUnitNown2-GUNszn)))
        {   
          if(!IsTouchOnlynN)
          {  
              GunSightIsChoosenN = true; 
          } 
          // Horizontal aim: a touch 100 units left of the start gives asin(0.86025 * 100 / 400) =
          // asin(0.215) ≈ 12.4 degrees. The ratio is clamped to ±1 so that Asin stays defined.
          GunSightAnglenXN = 0.86025f*(imageGunSightnXBGN - XinUnitNown)/400f;
          if(Mathf.Abs(GunSightAnglenXN) > 1f)
          { 
             if(GunSightAnglenXN < 0f)
             {
                GunSightAnglenXN = -1f;
             }
             else
             {
               GunSightAnglenXN = 1f;
             }
          }
          GunSightAnglenXN = Mathf.Asin(GunSightAnglenXN);
          GunSightAnglenXN = 57.29578f*GunSightAnglenXN;

          // Vertical aim grows upward from the start height and is floored at 0 degrees.
          GunSightAnglenYN = 0.75f*(YinUnitNown - imageGunSightnYBGN)/265f;
          GunSightAnglenYN = Mathf.Asin(GunSightAnglenYN);
          GunSightAnglenYN = 57.29578f*GunSightAnglenYN;
          if(GunSightAnglenYN < 0f)
          { 
            GunSightAnglenYN = 0f;
          }
        }                 
  IsTouchOnlynN = true;
  return GunSightIsChoosenN;        
}

 public float GetGunLocalXnN()
 {
   return imageGunSightnN.rectTransform.localPosition.x;
 }

 public float GetGunSightAnglenXN()
 {
   return GunSightAnglenXN;
 }

 public float GetHeghtHitnN()
 {
   return HeghtHitnN;
 }

    /// <summary>
    /// Per-frame joystick and camera logic, returning true only for a new movement event. Penalty
    /// info and the camera, zoom and gun buttons each use up the frame. Outside rotation mode, a
    /// top-band touch either drags the gun sight or rotates the camera by the drag distance / 1.5.
    /// Otherwise the joystick offset becomes a direction angle, a camera turn amount, a strength
    /// factor and a unit vector.
    /// </summary>
    private  bool SinCosn()
    { 
        CamnRotActnN = StaticnN.NDefaultConerCamnN; 
        if(GameScnreenN.instancen.NPenaltyInfoAcivenN())
        {
            return false;
        }        
        if(CamButtonN())
        {
          CamnRotActnN = !CamnRotActnN;
          GameScnreenN.instancen.SetCamBtnN(); 
          return false; 
        }
        if(ZoomButtonN())
        { 
          GameScnreenN.instancen.ActivZoomnN(); 
          return false; 
        }
        if(GunChangeButtonN())
        {
          GameScnreenN.instancen.GunContnrolChangenN();
          return false;
        }

    if(!CamnRotActnN && YinUnitCamn > (shiftnH + 256f * heightWindow/CAMERA_HEIGHT))
    {
       if(!GunSightMovenN())
       {    
          GameScnreenN.instancen.UsenrCamnNRotaten((XinUnitCamn - XNRotnBGN)/1.5f);
       }
       else
       {
          imageGunSightnN.transform.position = new Vector2(XinUnitNown/UnitsNnperPixeln, YinUnitNown/UnitsNnperPixeln);
       }
       return false;
    }    
          XnSinden = XinUnitn - XmanageCentnren;  
          YnSinden = YinUnitn - YmanageCentnren;   
          subtensenIn2 = XnSinden*XnSinden + YnSinden*YnSinden;			
          subtensen = Mathf.Sqrt(subtensenIn2);
          NPosBoundsn();  
          
          XnSpeed = XnSinden/subtensen;
          ZnSpeed = YnSinden/subtensen; 

          // The direction angle in degrees comes from Atan2 in (-180, 180]. In rotation mode it is
          // turned by 90, and negative values are moved up by 360.
          ugolnXnSpeed = 57.29578f*(Mathf.Atan2(YnSinden, XnSinden));
          if(CamnRotActnN)
          {
            ugolnXnSpeed+=90f;
          }
          if(ugolnXnSpeed < 0f)
          {
            ugolnXnSpeed+=ConrectionN;
          }

          if(ugolnXnSpeed < 0f)
          {
            ugolnXnSpeed+=ConrectionN;
          }
          // Camera turn from the angle: 10 gives 45 - 10 = 35, 350 gives 10 + 45 = 55, and 180
          // gives -45. Angles from 45 to 135 and between 225 and 315 give 0. The value is then
          // doubled, so an angle of 10 sends 70.
          if((ugolnXnSpeed < 45f) && (ugolnXnSpeed >= 0f))
          {
            KNRotaten = 45f - ugolnXnSpeed;
          }
          else if((ugolnXnSpeed < 360f) && (ugolnXnSpeed >= 315f))
          {
            KNRotaten = Mathf.Abs(ugolnXnSpeed - 360f) + 45f;
          }
          else if((ugolnXnSpeed > 135f) && (ugolnXnSpeed <= 225f))
          {  
            KNRotaten = 135f - ugolnXnSpeed;
          }
          else
          {  
            KNRotaten = 0f;
          }
         
          KNRotaten*=2f;
         
          GameScnreenN.instancen.ManageCamnNRotaten(KNRotaten); 
          // Off the main camera, the angle set by SetMyAnglenN is added to the direction.
          if(!GameScnreenN.instancen.CamMainOnN())
          {
            ugolnXnSpeed+=CamnRotatenN; 
          }
         
          // Each axis offset is taken as a fraction of the 128-unit radius, times 5, and clamped
          // to [1, 3.95], so KCommonN lies between about 1.41 and 5.59. At scale 1, dx = 64 and dy
          // = 0 give Kx = 2.5, Ky = 1 and KCommonN ≈ 2.69.
          KxnN = 5f*(Mathf.Abs(XnSinden))/XmanageCentnren;
          if(KxnN < 1f)
          {
            KxnN = 1f;           
          }
          if(KxnN > 3.95f)
          { 
            KxnN = 3.95f;
          }

          KynN = 5f*(Mathf.Abs(YnSinden))/MaxSubtensen;
          if(KynN < 1f)
          {
            KynN = 1f;
          }
          if(KynN > 3.95f)
          {
            KynN = 3.95f;
          }
          KCommonN = Mathf.Sqrt(KxnN*KxnN+KynN*KynN);
          
          XnSpeed = Mathf.Cos(ugolnXnSpeed*UnitAngeln);
          ZnSpeed = Mathf.Sin(ugolnXnSpeed*UnitAngeln);

          if(ZnSpeed >= 0f)
          {
            Zsign = 1f;
          }
          else
          {
            Zsign = -1f;
          }
          // Applies a dead zone of 5 scaled units around the centre and allows at most one event
          // per 0.08 s of system time.
          if(subtensen < 5f * heightWindow/CAMERA_HEIGHT || (GetSystemTimen() - TimeOfChangeEventn) < 0.08f)
          {
            return false;
          }        
          return NewEventn();  
    }

    /// <summary>
    /// Stops movement. The zero speeds become the previous values, so the next nonzero direction
    /// counts as a change, and the gun-sight selection and joystick tint are reset.
    /// </summary>
    public void Stonp()
    {  
       XnSpeed = 0f;
       ZnSpeed = 0f;       
       previousn(); 
       IsTouchOnlynN = false;  
       GunSightIsChoosenN = false;
       imagen.canvasRenderer.SetColor(Color.white);     
    } 

  /// <summary>
  /// Remembers the speeds last reported and stamps the time used by the 0.08 s throttle.
  /// </summary>
  private void previousn()
  {
     priviousXnSpeed = XnSpeed; 
     priviousZnSpeed = ZnSpeed; 
     TimeOfChangeEventn = GetSystemTimen();
  }
  
  /// <summary>
  /// Direction of the last event in degrees, as set by NewEventn; before any event it holds the
  /// radian value left by ScreenFonXY.
  /// </summary>
  public float GetAngeln()
  {
    return angeln;
  }

  /// <summary>
  /// Stores the direction angle and scales the unit vector by KCommonN. Reports true only when the
  /// scaled speeds differ exactly from the previous ones, and then records them as the new previous
  /// values.
  /// </summary>
  private bool NewEventn()
  {      
     if(ZnSpeed >= 0f)
     {
        Zsign = 1f;
     }
     else
     {
       Zsign = -1f;
     }
     angeln = 57.29578f*(Mathf.Atan2(ZnSpeed, XnSpeed));
       XnSpeed = KCommonN*XnSpeed; 
       ZnSpeed = KCommonN*ZnSpeed;
   
      if((priviousXnSpeed != XnSpeed) || (priviousZnSpeed != ZnSpeed))
      {
         previousn();
         return true;
      }
     
    return false;            
  }

   /// <summary>
   /// Entry point for movement each frame. Only when some touch lies outside the hit region are the
   /// touches read, the joystick base tinted red and SinCosn run.
   /// </summary>
   public bool UsenrChangeContnroln()
   {    
        if(IsTouchMoven())
        {
          TouchInUnitn(); 
          imagen.canvasRenderer.SetColor(Color.red); 
          return SinCosn();
        }
     return false;
   }

//---------------------------------------------------------------------
//                HittButton part

  private bool TouchHitButton()
  { 
    // Default-camera hit button. The first touch in the bottom-right region sets the hit height to
    // its height in units divided by GameScnreenN.HeightSenpanratnN, clamped to [4, 9.5], and
    // marks the button held. With no such touch, the button is released and false is returned.
    for (int i = 0 ; i < Input.touchCount ; ++i)
    {
        if(Input.GetTouch(i).position.x >= XlimitHitButton)
        { 
          if(Input.GetTouch(i).position.y < HeightHitBtnN)
          {
          
            HeghtHitnN = Input.GetTouch(i).position.y*UnitsNnperPixeln; 
            HeghtHitnN /= GameScnreenN.HeightSenpanratnN;
            if(HeghtHitnN < HitMinN)
            {
                HeghtHitnN = HitMinN;
            }
            if(HeghtHitnN > HitMaxnN)
            {
              HeghtHitnN = HitMaxnN;
            }  
            HittButonSetCNn(); 
            return true;
          }
        }     
     } 
    CancelHittButtonN();
    return false;
  }
  /// <summary>
  /// Hit button outside default camera mode. With hit-buttons mode off, the result is true only on
  /// the frame a finger lifts in the region; with it on, the result is true while a finger is down
  /// there. The first touch in the region also sets the height and angle and moves the gun sight.
  /// </summary>
  private bool TouchHitButton2()
  {
    TouchIsHittnN = false;
    for (int i = 0 ; i < Input.touchCount ; ++i)
    {   
        XTNown = Input.GetTouch(i).position.x;
        YTNown = Input.GetTouch(i).position.y;
        TouchIsHittnN = (Input.GetTouch(i).phase == TouchPhase.Ended && XTNown >= XlimitHitButton && YTNown < HeightHitBtnN && !StaticnN.HittButtonsnN) ||
                          (Input.GetTouch(i).phase == TouchPhase.Began && XTNown >= XlimitHitButton && YTNown < HeightHitBtnN && StaticnN.HittButtonsnN) ||
                          (Input.GetTouch(i).phase == TouchPhase.Moved && XTNown >= XlimitHitButton && YTNown < HeightHitBtnN && StaticnN.HittButtonsnN) ||
                          (Input.GetTouch(i).phase == TouchPhase.Stationary && XTNown >= XlimitHitButton && YTNown < HeightHitBtnN && StaticnN.HittButtonsnN);
        if(XTNown >= XlimitHitButton && YTNown < HeightHitBtnN)
        {   
            // Maps the touch's height within the 256-unit band linearly onto [4, 9.5]: at scale 1
            // with no margin, y = 128 units gives 5.5 * 0.5 + 4 = 6.75.
            HeghtHitnN = HitKMaxMinN*(YTNown*UnitsNnperPixeln - shiftnH)/(256f * heightWindow/CAMERA_HEIGHT);
            HeghtHitnN += HitMinN; 

            if(HeghtHitnN < HitMinN)
            {
                HeghtHitnN = HitMinN;
            }
            if(HeghtHitnN > HitMaxnN)
            {
              HeghtHitnN = HitMaxnN;
            }

            // Horizontal offset from the button centre, limited to 200 scaled units on the left.
            // Within ±52 scaled units it becomes 0, and beyond that it is moved 52 units toward 0,
            // so the angle grows from zero at the dead-zone edge.
            XinUnitHitNown = XTNown*UnitsNnperPixeln - fXHitBtnCentnrN;
            YinUnitHitNown = YTNown*UnitsNnperPixeln - shiftnH; 
            if(XinUnitHitNown < -200f * heightWindow/CAMERA_HEIGHT)
            {
               XinUnitHitNown = -200f * heightWindow/CAMERA_HEIGHT;
            }
            if(((XinUnitHitNown > -szn * heightWindow/CAMERA_HEIGHT) && (XinUnitHitNown < 0f)) || ((XinUnitHitNown < szn * heightWindow/CAMERA_HEIGHT) && (XinUnitHitNown > 0f)))
            {
              XinUnitHitNown = 0f;
            }
            else if(XinUnitHitNown > 0f)
            {
              XinUnitHitNown-=szn* heightWindow/CAMERA_HEIGHT;
            }
            else if(XinUnitHitNown < 0f)
            {
              XinUnitHitNown+=szn* heightWindow/CAMERA_HEIGHT;
            }
            // Keeps the vertical offset in [50, 256] scaled units, which keeps the angle away from
            // the horizontal.
            if(YinUnitHitNown > 256f * heightWindow/CAMERA_HEIGHT)
            {
              YinUnitHitNown = 256f * heightWindow/CAMERA_HEIGHT;
            }
            else if(YinUnitHitNown < 50f *heightWindow/CAMERA_HEIGHT)
            {
              YinUnitHitNown = 50f * heightWindow/CAMERA_HEIGHT;
            }

            // Angle from straight up, positive when the touch is left of centre: x = -100, y = 100
            // gives 135 - 90 = 45 degrees. The result is limited to ±95 degrees.
            if(YinUnitHitNown > 0f)
            { 
              AngleHittnN = 57.29578f*(Mathf.Atan2(YinUnitHitNown, XinUnitHitNown)) - 90f;
            }
            else
            {
              AngleHittnN = 57.29578f*(Mathf.Acos(XinUnitHitNown/(128f * heightWindow/CAMERA_HEIGHT))) - 90f;
            }
            
             
           if(AngleHittnN < -180f)
            {
              AngleHittnN+=360f;
            }

            if(AngleHittnN < -MaxAnglnN)
            {
              AngleHittnN = -MaxAnglnN;
            }
            else if(AngleHittnN > MaxAnglnN)
            {
              AngleHittnN = MaxAnglnN;
            }
            
            imageHittnN.rectTransform.localRotation = Quaternion.Euler(0.0f, 0.0f, AngleHittnN);  
            GunSightMoveHitnN();         
            HittButonSetCNn();
            return TouchIsHittnN;       
        } 
    }
    CancelHittButtonN();   
    return TouchIsHittnN;
  }   

  /// <summary>
  /// Chooses the hit-button handler by camera mode.
  /// </summary>
  public bool HitIsTouchn()
  { 
    if(!StaticnN.NDefaultConerCamnN)
    {
      return TouchHitButton2(); 
    }
    return TouchHitButton();
  }
  
  /// <summary>
  /// Places the gun sight from the hit button. Horizontal aim is 1.25 times the button angle. The
  /// screen x moves left of centre by angle / 42 of half the window width, reaching the full amount
  /// at 42 degrees or more. The y rises from mid-window at height 4 to the window top at 9.5. An
  /// angle of 21 gives x = CAMERA_WIDTH / 2 - widthWindow / 4.
  /// </summary>
  private bool GunSightMoveHitnN()
  { 
      GunSightAnglenXN = 1.25f*AngleHittnN;
      GunNPosXnN = AngleHittnN/42f;
      if(Mathf.Abs(GunNPosXnN) > 1f)
      {
        GunNPosXnN = Mathf.Sign(AngleHittnN);
      }
      XinUnitHitNown = CAMERA_WIDTH/2f - GunNPosXnN * widthWindow/2f;
      YinUnitHitNown = CAMERA_HEIGHT/2f + (HeghtHitnN - HitMinN)/HitKMaxMinN *heightWindow/2f; 
      imageGunSightnN.transform.position =  new Vector3(XinUnitHitNown/UnitsNnperPixeln, YinUnitHitNown/UnitsNnperPixeln, 0f);
     
      return GunSightIsChoosenN;
      
  }
     
  }
}
