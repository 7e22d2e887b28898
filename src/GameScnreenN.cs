/*
 * Runs one match screen. It picks the level, prize and start points for the current game mode,
 * spawns the player objects and then, once play is running, turns each frame's touch input into
 * move and kick events. On the host those events go straight into the shared CollisionN
 * simulation; a client packs them with ExecutenPacksnN and sends them to the host, and packets
 * coming back arrive through getmessagen. Update first runs the start handshake (ping or
 * game-started query), calls physics only after SetItMynN, then hands the countdown and clock to
 * the mode-specific ShowTimenN branch. Goals arrive through SetSconrenN, which counts down side
 * sizes and ends the match with the win or lose panel, coin rewards and saved progress, while mode
 * 3 is a tutorial stepping through numbered tasks with TasknN and a bot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FootBallnN
{
	/// <summary>
	/// One instance per scene is assumed. Awake stores it in the public static instancen, and the
	/// same object is the monitor for every lock block in this class.
	/// </summary>
	public class GameScnreenN : MonoBehaviour
	{
		/// <summary>
		/// Awake overwrites this with a new ManageInputnN and calls ScreenFonXY on it, so a value
		/// assigned in the inspector is replaced before Start runs.
		/// </summary>
		public ManageInputnN manageInputn;

		[SerializeField]
		private GameObject gamenrn;

		[SerializeField]
		private GameObject gamenrn2;

		[SerializeField]
		private GameObject BtnCamNextnN;

		[SerializeField]
		private GameObject BtnActCamnN;

		[SerializeField]
		private GameObject BtnNRematchnN;

		[SerializeField]
		private GameObject CamImagenN1;

		[SerializeField]
		private GameObject CamImagenN2;

		[SerializeField]
		private GameObject ZoomImagenN;

		[SerializeField]
		private GameObject ExitButtonN;

		[SerializeField]
		private GameObject NPanelContnrolnN;

		[SerializeField]
		private GameObject NPanelInfoMathnN;

		[SerializeField]
		private GameObject NPanelComand;

		[SerializeField]
		private GameObject NPanelInfoNPenaltyn;

		[SerializeField]
		private GameObject PanelLosenN;

		[SerializeField]
		private GameObject PanelWinN;

		[SerializeField]
		private GameObject IndicatonrN;

		[SerializeField]
		private GameObject ImageZoomHandlenN;

		[SerializeField]
		private GameObject ImageZoomFonN;

		[SerializeField]
		private GameObject UnderHittButtonN;

		[SerializeField]
		private Text TextTasknN;

		[SerializeField]
		private Text TextInfoTasknN;

		[SerializeField]
		private Text TextSuchFingenrN;

		[SerializeField]
		private Text TextLosenN;

		[SerializeField]
		private Text TextInfoLosenN;

		[SerializeField]
		private Text TextBtnLosenN;

		[SerializeField]
		private Text CamandNamen1;

		[SerializeField]
		private Text CamandNamen2;

		[SerializeField]
		private Text TextWinN;

		[SerializeField]
		private Text TextCoinN;

		[SerializeField]
		private Text TextInfoWinN;

		[SerializeField]
		private Text TextNextButtonN;

		[SerializeField]
		private Text TextMathNamen;

		[SerializeField]
		private Text TextCountGollsnN;

		[SerializeField]
		private Text TextNPrizen;

		[SerializeField]
		private Text TextNewCamenran;

		[SerializeField]
		private Text TextSetCamnNpersn;

		public Image imagen;

		public Image imageCentnr;

		public Image imageCentnr2;

		public Image imageHittnN;

		public Image imageGunSightnN;

		public Image imageGunSightnN2;

		public Image ZoomHandlenN;

		public Image HandBgnN;

		public Image imageHandBgnN;

		[SerializeField]
		private GameObject PanelZoomnN;

		[SerializeField]
		private GameObject ImageGunBtnN;

		[SerializeField]
		private GameObject ImageGunNRowBtnN;

		[SerializeField]
		private GameObject NPanelTablonN;

		[SerializeField]
		private GameObject PanelNamesn;

		/// <summary>
		/// Set by ActivZoomnN and cleared by CancelZoomnN. CancelZoomnN reports the zoom scale to
		/// analytics only when this was set, so closing a zoom that was never opened sends nothing.
		/// </summary>
		private bool ZoomIsActivnN;

		[SerializeField]
		private Image imageNPanelHittBtnsnN;

		[SerializeField]
		private Image imageNPanelHittBtnsnN2;

		[SerializeField]
		private Image imageBtnN1;

		[SerializeField]
		private Image imageBtnN2;

		[SerializeField]
		private Image imageBtnN3;

		[SerializeField]
		private Image imageBtnN4;

		[SerializeField]
		private Image imageBtnN12;

		[SerializeField]
		private Image imageBtnN22;

		[SerializeField]
		private Image imageBtnN32;

		/// <summary>
		/// Assigned in Awake. Besides giving global access to the screen, it is the object the lock
		/// blocks here lock on.
		/// </summary>
		public static GameScnreenN instancen;

		/// <summary>
		/// Index of the player object controlled from this device. It is always even: the GnpgsnN
		/// slot times 2 online, 0 offline, and 2 * NumnPersnCamnN after a spectator takeover.
		/// Events sent from here carry it as numNpersn.
		/// </summary>
		private int ItMyn;

		private ExecutenPacksnN executenPacksnN;

		public static int testTNn = 0;

		public float testndeltan = 0.02f;

		public float HitSnpeed = 2f;

		public float TimeOutnN = 1.05f;

		public float TimeOutBefoHitnN = 0.05f;

		public float TimeHitn = 0.5f;

		public float yHitFonrcen = 15f;

		public float HitTimenNPersMovenN = 0.2f;

		public float XstonpTimenN = 0.085f;

		public float AiTimeNotAvalablen = 0.25f;

		public float AiTestAnglenN;

		/// <summary>
		/// Start points per player pair, read through GetnXNown and GetnZNown. SetBeginNPosn fills
		/// slots 0 to 7 in team and solo modes and only slots 0 and 1 in penalty levels and the
		/// tutorial.
		/// </summary>
		private float[] XNown = new float[22];

		private float[] ZNown = new float[22];

		/// <summary>
		/// Mean of the eight start points. SetBeginNPosn adds into the current value before
		/// dividing, so this must be 0 when that loop starts; Update orbits the intro camera around
		/// it.
		/// </summary>
		public float XCamCentnrN;

		public float ZCamCentnrN;

		/// <summary>
		/// Level number from 1 to MaxLevelsnN, or -1 in the tutorial. It indexes the prize and
		/// enemy-name arrays with an offset of one and advances on a win in SaveSconrenN.
		/// </summary>
		private int NumGameNown;

		/// <summary>
		/// Coins for winning the current level, taken from the per-mode prize array or fixed at
		/// 1500 in mode 11; SaveSconrenN adds it to StaticnN.MyCoinsnN.
		/// </summary>
		private int CastOfWinNown;

		private TasknN taskn;

		[SerializeField]
		private Image ImageCmndN2;

		[SerializeField]
		private Sprite NPersBgnN;

		[SerializeField]
		private Sprite NPersStandN;

		[SerializeField]
		private Sprite NPersMinionN;

		[SerializeField]
		private Sprite NPersNRainbownN;

		public int NumnNPersTextunrenN;

		public int NumnBootTextunrenN;

		private bool MyNameIsSetnN;

		private AnaliticknN analitickn;

		private bool MatchIsSavenN;

		private bool MustSendMyNPingn;

		private int minNPingn;

		private string NamenNPingn;

		private float xbgn = 0f;

		public GameObject CamMain;

		public GameObject MAINCAMNPOINTN;

		public GameObject CamFonrLookAtnN;

		private string NamenPersInNProjectn;

		private int IncnumnNpersn = 0;

		/// <summary>
		/// Move-state codes carried as indexn in events. This class assigns IndexNown only Xmoven,
		/// while the stick is held, and Xstonp, when it is released or control is locked.
		/// </summary>
		private const int Jindxn = 5;

		private const int Xmoven = 2;

		private const int Xstonp = 3;

		private const int XclsnIndexn = 4;

		private const int ManageAvalablen = 6;

		private const int Hitn = 7;

		private const int IsHitTouchn = 8;

		private const int MoveWhenHitnN = 9;

		private float XnSpeedUin;

		private float HeghtHitUinN = 0f;

		private float ZnSpeedUin;

		private float previousXnSpeedUin;

		private float previousZnSpeedUin;

		private float anglen;

		private float HitAngelnNown = 0f;

		private float timeHitn;

		private bool priviosTouchn;

		private bool NowTouchn;

		private bool HitIsTouchn;

		private bool EventIsCollision = false;

		private bool hitn = false;

		private bool previousHitn = false;

		private bool HitAvalablenN = true;

		private bool ChangeContnroln;

		private bool UsenrContnrolIsChangen = false;

		private int IndexNown;

		private int priviosIndexNown;

		/// <summary>
		/// Multiplier applied to the raw stick values in GetnSpeedn; a stick reading of 0.4 becomes
		/// a speed of 0.6.
		/// </summary>
		private const float KnspeednN = 1.5f;

		private bool MyHittAnimnN;

		private bool AftenrCollision = false;

		private float XnSpeedUiTonpCamnN = 0f;

		private float ZnSpeedUiTonpCamnN = 0f;

		private bool HitIsTouchNown;

		private float TimeFoSendN;

		private bool NDataIsGetnN;

		private Npersn MyNpersn;

		private int CountnPhisxObjectsnN;

		private float speednXN = 2f;

		private float speednYN;

		private float speednZN = 2f;

		private float TimeFoNPingn;

		private float SenrvTimeFoNPingn;

		private float TimeFonNamesn;

		private float deltaTimenN;

		private float TimenNRotCamBgnN;

		private float ZCamMainN = -15f;

		private float StenpSendNpingn;

		private float WaitOnlineGameSecondsnN = 0f;

		private Vector3 NPosNRotCamnN1;

		private bool CanShowInvitenN = false;

		[SerializeField]
		private GameObject NPanelnRandomInvitenN;

		/// <summary>
		/// One reusable packet buffer: messagen clears it and writes the marker, a send method
		/// appends the payload, and ToArray copies the bytes out before the buffer is used again.
		/// </summary>
		private List<byte> _updateMessage;

		/// <summary>
		/// Time offsets added to event stamps: belaten2 to local input events and bot moves,
		/// belaten1 to events the host broadcasts in SenrvenSendToAlln.
		/// </summary>
		private float belaten1;

		private float belaten2;

		private long convenrt_msn = 10000;

		private long subtntactn = 636684000000000000;

		private long fsubtnractn = 636686100000000000;

		private Vector3[] TextNPosesn = new Vector3[8];

		[SerializeField]
		private Text[] TextNamesn = new Text[8];

		[SerializeField]
		private Text TextCountGollsnN1;

		[SerializeField]
		private Text TextCountGollsnN2;

		[SerializeField]
		private Text TextCountGollsnN3;

		private float HitAngelnNownRangen;

		private float CamnRotateShiftnNRangen;

		[SerializeField]
		private Sprite HandN1;

		[SerializeField]
		private Sprite HandN2;

		[SerializeField]
		private GameObject OkButtonBgnN;

		private float TimeTextSetnN;

		private int lenghtTextNown;

		private int lenghtTextInfoNown;

		private float TimeTasknN;

		/// <summary>
		/// Current tutorial step, starting at 1. NewTasknN advances it once the step's task is
		/// solved, and TextTaskEndN displays it.
		/// </summary>
		private int TaskNumn = 1;

		private string TextTaskBgnN = string.Empty;

		private string TxtSuchFingenrN = string.Empty;

		private int testn = 0;

		private int MaxLevelsnN = 7;

		private bool MustCanselnN = false;

		[SerializeField]
		private AudioClip WinsndnN;

		[SerializeField]
		private AudioClip Gon321N;

		[SerializeField]
		private AudioClip FootBallSoundN;

		private int NumnPersnCamnN = 0;

		private int MyNumCommandN;

		private bool NRotateOnN = true;

		private float CamnRotateShiftnN;

		private float CamnRotatenNPastn;

		private bool MainCamActivnN = false;

		private bool NotContnrolnN = false;

		private bool BtnIsTouchnN;

		/// <summary>
		/// Player objects in registration order, added by NPersnPutInCollection. The spectator
		/// camera and the customization code look players up here by index.
		/// </summary>
		private ArrayList CollectionNPersn;

		/// <summary>
		/// Cleared when sendToSenrven sends a move and set again by getmessagen when the host
		/// echoes this player's event within LimitUsenrTimenN seconds.
		/// </summary>
		private bool UsenrMsgHasSend = true;

		private float TimeAfteUsenrSend = 0;

		private float TimeAfteUsenrSendBGN = 0;

		private const float LimitUsenrTimenN = 0.2f;

		public bool GameIsBeginN = false;

		public bool GameIsBeginNonlinen = false;

		public bool GameisOvenr = false;

		private bool IsSenrvenr;

		private bool OnLineNn;

		private bool PingIsCalculaten;

		private float CamnRotatenN;

		private int checkn = 78625;

		private AINbotn ain;

		public bool SenrvenGameIsLaunchnN;

		private int sconrenN1;

		private int sconrenN2;

		/// <summary>
		/// Players left on each side. Awake counts them per spawn and SetSconrenN decrements the
		/// scored-on side, ending the match when a side reaches 0.
		/// </summary>
		private int[] CountNPersInComandN = new int[2];

		private int CountnNPersn;

		/// <summary>
		/// Match length in seconds: 180 by default, 25 in test builds, and 2 to 6 for penalty
		/// levels as set in SetBeginNPosn.
		/// </summary>
		private int TimeLimitnN = 180;

		private bool MathIsOvenrN;

		private bool YouWinN;

		private bool NothingN;

		public Text SconrenN;

		public Text TimenN;

		public Text textn1;

		public Text textn2;

		public Text textn3;

		public Text ZagnruzTextnN;

		public Text TextSecondBefonNPenaltyn;

		private bool TimenAcitvnN;

		private bool ZagnruzkanIsnNDonen;

		private bool MathIsBeginN;

		private int TimeNown;

		private int TimeInSecondN;

		private string TimeTextnN;

		private string SconreTextnN;

		/// <summary>
		/// Shared-clock time before which the team-mode countdown cannot start. Awake sets 6.5, and
		/// an online client still waiting for the start broadcast keeps it two seconds ahead of
		/// now.
		/// </summary>
		private float TimeWaitBgnN = 1.5f;

		private bool SoundBgnN;

		public bool SimultaneouslynN;

		public float TimeBefoSimultaneouslynN = 0;

		private bool ShownNPanelNamesn = false;

		private float TimeShownNPanelNamesn;

		private float TimeWaitnN;

		/// <summary>
		/// Seconds of countdown added to the time limit in TimeCalcnN so the match clock does not
		/// run down during 3, 2, 1.
		/// </summary>
		private const int MaxWaitGameBgnN = 3;

		public bool NPenaltyGameBgnN;

		private float TimeBlinkingnN = 0;

		[SerializeField]
		private GameObject NPanelQuitMathnN;

		[SerializeField]
		private Text TextCanption;

		[SerializeField]
		private Text TextInfonN;

		[SerializeField]
		private Text TextYesnN;

		[SerializeField]
		private Text TextNon;

		private bool QestnN = false;

		private bool SetMySenrvenN;

		private bool WinnerISetnN;

		[SerializeField]
		private GameObject NPanelMinionWinN;

		[SerializeField]
		private GameObject PanelBestWinersnN;

		[SerializeField]
		private Text TextWinersnN;

		private Npersn npersnN1 = null;

		private Npersn npersnN2 = null;

		private Npersn npersnN3 = null;

		private string TxtWinersnN;

		private string TxtCountBallsnN;

		private string NameNown;

		private int NPlacen1;

		private int NPlacen2;

		private int NPlacen3;

		public static int HeightSenpanratnN = 22;

		/// <summary>
		/// The two camera icons share NPosn1 and the two gun buttons share NPosn5; SetBtnCamnN and
		/// SetStateGunBtnN show at most one of each pair at a time.
		/// </summary>
		public void SetnNPosMenunN(Vector3 NPosn1, Vector3 NPosn2, Vector3 NPosn3, Vector3 NPosn4, Vector3 NPosn5)
		{
			CamImagenN1.GetComponent<Image>().rectTransform.localPosition = NPosn1;
			CamImagenN2.GetComponent<Image>().rectTransform.localPosition = NPosn1;
			ZoomImagenN.GetComponent<Image>().rectTransform.localPosition = NPosn2;
			ImageZoomHandlenN.GetComponent<Image>().rectTransform.localPosition = NPosn2;
			ImageZoomFonN.GetComponent<Image>().rectTransform.localPosition = NPosn3;
			ExitButtonN.GetComponent<Image>().rectTransform.localPosition = NPosn4;
			ImageGunBtnN.GetComponent<Image>().rectTransform.localPosition = NPosn5;
			ImageGunNRowBtnN.GetComponent<Image>().rectTransform.localPosition = NPosn5;
		}

		/// <summary>
		/// Stores whether the main follow camera is used and applies it at once through
		/// CamChangenN, which needs MyNpersn to be set already.
		/// </summary>
		public void SetCamnN(bool CamnRotActnN)
		{
			NRotateOnN = CamnRotActnN;
			CamChangenN();
		}

		/// <summary>
		/// Toggles the corner camera setting and copies it into the saved setting, then refreshes
		/// the buttons, switches the camera and reports the new choice to analytics.
		/// </summary>
		public void SetCamBtnN()
		{
			StaticnN.NDefaultConerCamnN = !StaticnN.NDefaultConerCamnN;
			StaticnN.NDefaultConerCamSavenN = StaticnN.NDefaultConerCamnN;
			SetBtnCamnN(StaticnN.NDefaultConerCamnN);
			SetCamnN(StaticnN.NDefaultConerCamnN);
			analitickn.InGameScnreenN1(StaticnN.NDefaultConerCamnN);
		}

		/// <summary>
		/// With the corner camera on, the second camera icon and the zoom button show and both gun
		/// buttons hide. Otherwise the first camera icon shows except in the tutorial, where
		/// CancelGoalEndN reveals it at step 8, and the zoom panel closes.
		/// </summary>
		private void SetBtnCamnN(bool CamConerActivnN)
		{
			if (CamConerActivnN)
			{
				ActivateGameObjectnN(CamImagenN2);
				ActivateGameObjectnN(ZoomImagenN);
				CancelActivnN(CamImagenN1);
				CancelActivnN(ImageGunBtnN);
				CancelActivnN(ImageGunNRowBtnN);
				SetStateGunBtnN();
			}
			else
			{
				if (StaticnN.MondenN != 3)
				{
					ActivateGameObjectnN(CamImagenN1);
				}
				CancelActivnN(CamImagenN2);
				CancelActivnN(PanelZoomnN);
				CancelActivnN(ZoomImagenN);
				SetStateGunBtnN();
			}
		}

		public void CamnNDistancen(float ZoomScalenN)
		{
			// The camera sits on a 25 degree line behind and above the pivot at distance
			// ZoomScalenN; for 10 it lands at y = -2 + 10*sin25 ≈ 2.23 and z = -2 - 10*cos25 ≈
			// -11.06.
			CamMain.transform.localPosition = new Vector3(0f, -2f + ZoomScalenN * Mathf.Sin(25f * Mathf.PI / 180f), -2f - ZoomScalenN * Mathf.Cos(25f * Mathf.PI / 180f));
			CamMain.transform.localEulerAngles = new Vector3(25f, 0f, 0f);
			StaticnN.ZoomScalenN = ZoomScalenN;
		}

		/// <summary>
		/// Toggles the zoom panel and tints the zoom icon red while it is open. BtnIsTouchnN blocks
		/// movement input in UsenrChangeContnroln until ManageInputnN reports the finger released.
		/// </summary>
		public void ActivZoomnN()
		{
			if (!ZoomIsActivnN)
			{
				ActivateGameObjectnN(PanelZoomnN);
				BtnIsTouchnN = true;
				ZoomIsActivnN = true;
				ZoomImagenN.GetComponent<Image>().canvasRenderer.SetColor(Color.red);
			}
			else
			{
				CancelZoomnN();
			}
		}

		/// <summary>
		/// Closes the zoom panel whether or not it was open and puts the icon colour back to white.
		/// </summary>
		private void CancelZoomnN()
		{
			CancelActivnN(PanelZoomnN);
			if (ZoomIsActivnN)
			{
				analitickn.InGameScnreenN2(StaticnN.ZoomScalenN);
			}
			ZoomIsActivnN = false;
			ZoomImagenN.GetComponent<Image>().canvasRenderer.SetColor(Color.white);
		}

		/// <summary>
		/// In the tutorial the switch is ignored before step 4. Elsewhere it only works while the
		/// corner camera is off, flipping between arrow and button kick modes and reporting the new
		/// mode.
		/// </summary>
		public void GunContnrolChangenN()
		{
			if (StaticnN.MondenN == 3 && TaskNumn < 4)
			{
				return;
			}
			if (!StaticnN.NDefaultConerCamnN)
			{
				StaticnN.HittButtonsnN = !StaticnN.HittButtonsnN;
				SetStateGunBtnN();
				analitickn.InGameScnreenN3(StaticnN.HittButtonsnN);
			}
		}

		/// <summary>
		/// Chooses between two kick layouts. In button mode or with the corner camera, the panel of
		/// hit buttons replaces the single hit button and the gun sight is moved and shown;
		/// otherwise the single hit button and its backdrop show and the sight is hidden.
		/// SetNPosHittBtnN gets 64 with the corner camera and 200 in every other case.
		/// </summary>
		private void SetStateGunBtnN()
		{
			if (StaticnN.HittButtonsnN || StaticnN.NDefaultConerCamnN)
			{
				if (!StaticnN.NDefaultConerCamnN)
				{
					ActivateGameObjectnN(ImageGunBtnN);
				}
				else
				{
					CancelActivnN(ImageGunBtnN);
				}
				CancelActivnN(ImageGunNRowBtnN);
				imageGunSightnN.rectTransform.localPosition = new Vector2(0f, 128f);
				imageGunSightnN.canvasRenderer.SetAlpha(1f);
				if (StaticnN.NDefaultConerCamnN)
				{
					manageInputn.SetNPosHittBtnN(64);
				}
				else
				{
					manageInputn.SetNPosHittBtnN(200);
				}
				imageNPanelHittBtnsnN.rectTransform.localPosition = imageHittnN.rectTransform.localPosition;
				imageNPanelHittBtnsnN2.rectTransform.localPosition = imageHittnN.rectTransform.localPosition;
				if (StaticnN.NDefaultConerCamnN)
				{
					ActivateGameObjectnN(imageNPanelHittBtnsnN.gameObject);
					CancelActivnN(imageNPanelHittBtnsnN2.gameObject);
				}
				else
				{
					ActivateGameObjectnN(imageNPanelHittBtnsnN2.gameObject);
					CancelActivnN(imageNPanelHittBtnsnN.gameObject);
				}
				CancelActivnN(UnderHittButtonN);
				CancelActivnN(imageHittnN.gameObject);
				return;
			}
			ActivateGameObjectnN(imageHittnN.gameObject);
			if (!StaticnN.NDefaultConerCamnN)
			{
				ActivateGameObjectnN(ImageGunNRowBtnN);
			}
			else
			{
				CancelActivnN(ImageGunNRowBtnN);
			}
			CancelActivnN(ImageGunBtnN);
			imageGunSightnN.canvasRenderer.SetAlpha(0f);
			manageInputn.SetNPosHittBtnN(200);
			UnderHittButtonN.GetComponent<Image>().rectTransform.localPosition = imageHittnN.rectTransform.localPosition;
			ActivateGameObjectnN(UnderHittButtonN);
			CancelActivnN(imageNPanelHittBtnsnN.gameObject);
			CancelActivnN(imageNPanelHittBtnsnN2.gameObject);
		}

		/// <summary>
		/// Tints every kick button with one colour, covering the buttons of both layouts.
		/// </summary>
		public void ButtonsOffnN(Color cn)
		{
			imageHittnN.canvasRenderer.SetColor(cn);
			imageBtnN1.canvasRenderer.SetColor(cn);
			imageBtnN2.canvasRenderer.SetColor(cn);
			imageBtnN3.canvasRenderer.SetColor(cn);
			imageBtnN4.canvasRenderer.SetColor(cn);
			imageBtnN12.canvasRenderer.SetColor(cn);
			imageBtnN22.canvasRenderer.SetColor(cn);
			imageBtnN32.canvasRenderer.SetColor(cn);
		}

		/// <summary>
		/// Lights only the button matching the kick. With the corner camera height decides: 7 gives
		/// imageBtnN32, 5 gives imageBtnN22, 3 gives imageBtnN12. Otherwise the angle decides
		/// first, -10 giving imageBtnN3 and 10 giving imageBtnN4; within -8..8 a height of 7 gives
		/// imageBtnN1 and 5 gives imageBtnN2.
		/// </summary>
		public void ButtonsOnN(Color cn, float AngleHittnN, float HeghtHitnN)
		{
			imageHittnN.canvasRenderer.SetColor(cn);
			if (StaticnN.NDefaultConerCamnN)
			{
				if (HeghtHitnN > 6.85f)
				{
					imageBtnN32.canvasRenderer.SetColor(cn);
				}
				else if (HeghtHitnN > 4f)
				{
					imageBtnN22.canvasRenderer.SetColor(cn);
				}
				else
				{
					imageBtnN12.canvasRenderer.SetColor(cn);
				}
			}
			else if (AngleHittnN < -8f)
			{
				imageBtnN3.canvasRenderer.SetColor(cn);
			}
			else if (AngleHittnN > 8f)
			{
				imageBtnN4.canvasRenderer.SetColor(cn);
			}
			else if (HeghtHitnN > 6.5f)
			{
				imageBtnN1.canvasRenderer.SetColor(cn);
			}
			else
			{
				imageBtnN2.canvasRenderer.SetColor(cn);
			}
		}

		public int GetNumGameNown()
		{
			return NumGameNown;
		}

		/// <summary>
		/// Runs from Awake before any object is spawned. Each mode reads its saved level and the
		/// prize for it; levels start at 1, so level 3 reads index 2 of the prize array. Mode 11 is
		/// fixed to level 1 with 1500 coins, and the tutorial uses level -1 with its own TasknN.
		/// </summary>
		private void SetBeginNPosn()
		{
			if (StaticnN.MondenN == 1)
			{
				NumGameNown = StaticnN.NumGameAloneGoalnN;
				CastOfWinNown = StaticnN.CastOfWinN1[NumGameNown - 1];
			}
			else if (StaticnN.MondenN == 11)
			{
				NumGameNown = 1;
				CastOfWinNown = 1500;
			}
			else if (StaticnN.MondenN == 21)
			{
				NumGameNown = StaticnN.NumGameAloneGoalnNfindgamen;
				CastOfWinNown = StaticnN.CastOfWinN1findgamen[NumGameNown - 1];
			}
			else if (StaticnN.MondenN == 0)
			{
				NumGameNown = StaticnN.NumGameMultyGoalnN;
				CastOfWinNown = StaticnN.CastOfWinN2[NumGameNown - 1];
			}
			else if (StaticnN.MondenN == -1)
			{
				NumGameNown = StaticnN.NumGameAllVsAllnN;
				CastOfWinNown = StaticnN.CastOfWinN3[NumGameNown - 1];
			}
			else if (StaticnN.MondenN == 2)
			{
				NumGameNown = StaticnN.NumGameNPenaltynN;
				CastOfWinNown = StaticnN.CastOfWinN4[NumGameNown - 1];
			}
			else if (StaticnN.MondenN == 3)
			{
				taskn = new TasknN();
				NumGameNown = -1;
				CancelActivnN(NPanelTablonN);
				ActivateGameObjectnN(imageCentnr2.gameObject);
			}
			// In the tutorial MatchNamenN receives -1.
			TextMathNamen.text = StaticnN.MatchNamenN(NumGameNown);
			if (StaticnN.MondenN != 2)
			{
				if (NumGameNown == -1)
				{
					XNown[0] = 0f;
					ZNown[0] = 5f;
					XNown[1] = 0f;
					ZNown[1] = 11f;
				}
				else if (NumGameNown == 1 || StaticnN.ChooseOnlineN)
				{
					// Online matches use this level 1 layout whatever level was saved.
					XNown[0] = -5f;
					ZNown[0] = -3f;
					XNown[1] = -5f;
					ZNown[1] = 3f;
					XNown[2] = -2f;
					ZNown[2] = -5f;
					XNown[3] = -2f;
					ZNown[3] = 5f;
					XNown[4] = 2f;
					ZNown[4] = -5f;
					XNown[5] = 2f;
					ZNown[5] = 5f;
					XNown[6] = 5f;
					ZNown[6] = -3f;
					XNown[7] = 5f;
					ZNown[7] = 3f;
				}
				else if (NumGameNown == 2)
				{
					XNown[0] = 0f;
					ZNown[0] = -3.75f;
					XNown[1] = 0f;
					ZNown[1] = 3.875f;
					XNown[2] = -3f;
					ZNown[2] = -2.75f;
					XNown[3] = -3f;
					ZNown[3] = 2.75f;
					XNown[4] = 3f;
					ZNown[4] = -2.85f;
					XNown[5] = 3f;
					ZNown[5] = 2.85f;
					XNown[6] = 0f;
					ZNown[6] = -7f;
					XNown[7] = 0f;
					ZNown[7] = 7f;
				}
				else if (NumGameNown == 3)
				{
					XNown[0] = 12f;
					ZNown[0] = -19.05f;
					XNown[1] = 12f;
					ZNown[1] = 19.05f;
					XNown[2] = -12f;
					ZNown[2] = -19f;
					XNown[3] = -12f;
					ZNown[3] = 19f;
					XNown[4] = 8.3f;
					ZNown[4] = -12.75f;
					XNown[5] = 8.3f;
					ZNown[5] = 12.85f;
					XNown[6] = -8.3f;
					ZNown[6] = -12.75f;
					XNown[7] = -8.3f;
					ZNown[7] = 12.85f;
				}
				else if (NumGameNown == 4)
				{
					XNown[0] = 5f;
					ZNown[0] = -16f;
					XNown[2] = -5f;
					ZNown[2] = -16f;
					XNown[4] = 8.3f;
					ZNown[4] = -12.75f;
					XNown[6] = -8.3f;
					ZNown[6] = -12.75f;
					XNown[1] = 8f;
					ZNown[1] = 0f;
					XNown[3] = -8f;
					ZNown[3] = 0f;
					XNown[5] = 3f;
					ZNown[5] = 0f;
					XNown[7] = -3f;
					ZNown[7] = 0f;
				}
				else if (NumGameNown == 5)
				{
					XNown[0] = 2f;
					ZNown[0] = -18f;
					XNown[2] = -2f;
					ZNown[2] = -18f;
					XNown[4] = 8.3f;
					ZNown[4] = -12.75f;
					XNown[6] = -8.3f;
					ZNown[6] = -12.75f;
					XNown[1] = 8f;
					ZNown[1] = -2f;
					XNown[3] = -8f;
					ZNown[3] = -2f;
					XNown[5] = 3f;
					ZNown[5] = -7f;
					XNown[7] = -3f;
					ZNown[7] = -7f;
				}
				else if (NumGameNown == 6)
				{
					XNown[0] = 2f;
					ZNown[0] = -16f;
					XNown[2] = -2f;
					ZNown[2] = -16f;
					XNown[4] = 5f;
					ZNown[4] = -16f;
					XNown[6] = -5f;
					ZNown[6] = -16f;
					XNown[1] = 3f;
					ZNown[1] = -12.75f;
					XNown[3] = -3f;
					ZNown[3] = -12.75f;
					XNown[5] = 8.3f;
					ZNown[5] = -12.75f;
					XNown[7] = -8.3f;
					ZNown[7] = -12.75f;
				}
				else if (NumGameNown == 7)
				{
					XNown[0] = 1.2f;
					ZNown[0] = -18.92f;
					XNown[2] = -1.2f;
					ZNown[2] = -18.92f;
					XNown[4] = 2.72f;
					ZNown[4] = -18.92f;
					XNown[6] = -2.72f;
					ZNown[6] = -18.92f;
					XNown[1] = 2f;
					ZNown[1] = -16f;
					XNown[3] = -2f;
					ZNown[3] = -16f;
					XNown[5] = 5f;
					ZNown[5] = -16f;
					XNown[7] = -5f;
					ZNown[7] = -16f;
				}
				// The rotating intro camera orbits the mean of the eight start points; with the
				// NumGameNown == 1 layout the mean is (0, 0).
				for (int i = 0; i < 8; i++)
				{
					XCamCentnrN += XNown[i];
					ZCamCentnrN += ZNown[i];
				}
				XCamCentnrN /= 8f;
				ZCamCentnrN /= 8f;
				NPosNRotCamnN1 = new Vector3(XCamCentnrN, 8.5f, ZCamCentnrN);
			}
			else
			{
				// Penalty levels place only two points and set a short time limit, from 2 to 6
				// seconds, together with the localized hint text.
				if (NumGameNown == 1)
				{
					XNown[0] = 0f;
					ZNown[0] = 3f;
					XNown[1] = 0f;
					ZNown[1] = 8f;
					TimeLimitnN = 5;
					if (StaticnN.LanguagenN == 0)
					{
						TextInfoTasknN.text = "Score the ball into the goal befor end time.(Use aim mark)";
					}
					else
					{
						TextInfoTasknN.text = "Забей соперника в ворота до остановки таймера.(Используй прицельную марку).";
					}
				}
				else if (NumGameNown == 2)
				{
					XNown[0] = 0f;
					ZNown[0] = 7f;
					XNown[1] = 0f;
					ZNown[1] = 2f;
					TimeLimitnN = 5;
					if (StaticnN.LanguagenN == 0)
					{
						TextInfoTasknN.text = "Kick through myself.";
					}
					else if (StaticnN.LanguagenN == 1)
					{
						TextInfoTasknN.text = "Пинок через себя.";
					}
				}
				else if (NumGameNown == 3)
				{
					XNown[0] = 0f;
					ZNown[0] = 0f;
					XNown[1] = 8.5f;
					ZNown[1] = 13f;
					TimeLimitnN = 6;
					if (StaticnN.LanguagenN == 0)
					{
						TextInfoTasknN.text = "Penalty ball.";
					}
					else if (StaticnN.LanguagenN == 1)
					{
						TextInfoTasknN.text = "Штрафной мяч.";
					}
				}
				else if (NumGameNown == 4)
				{
					XNown[0] = -11.65f;
					ZNown[0] = 11f;
					XNown[1] = -8.2f;
					ZNown[1] = 13.2f;
					TimeLimitnN = 5;
					if (StaticnN.LanguagenN == 0)
					{
						TextInfoTasknN.text = "Corner ball.";
					}
					else if (StaticnN.LanguagenN == 1)
					{
						TextInfoTasknN.text = "Угловой мяч.";
					}
				}
				else if (NumGameNown == 5)
				{
					XNown[0] = -8.2f;
					ZNown[0] = 13f;
					XNown[1] = 4.72f;
					ZNown[1] = 16f;
					TimeLimitnN = 4;
					if (StaticnN.LanguagenN == 0)
					{
						TextInfoTasknN.text = "Corner ball.";
					}
					else if (StaticnN.LanguagenN == 1)
					{
						TextInfoTasknN.text = "Угловой мяч.";
					}
				}
				else if (NumGameNown == 6)
				{
					XNown[0] = 8.2f;
					ZNown[0] = 13f;
					XNown[1] = -4.72f;
					ZNown[1] = 16f;
					TimeLimitnN = 4;
					if (StaticnN.LanguagenN == 0)
					{
						TextInfoTasknN.text = "Corner ball.";
					}
					else if (StaticnN.LanguagenN == 1)
					{
						TextInfoTasknN.text = "Угловой мяч.";
					}
				}
				else if (NumGameNown == 7)
				{
					XNown[0] = -12f;
					ZNown[0] = 18.85f;
					XNown[1] = -8.52f;
					ZNown[1] = 18f;
					TimeLimitnN = 2;
					if (StaticnN.LanguagenN == 0)
					{
						TextInfoTasknN.text = "Corner ball.";
					}
					else if (StaticnN.LanguagenN == 1)
					{
						TextInfoTasknN.text = "Угловой мяч.";
					}
				}
				// Both penalty start points move 3 units along z before the camera pivot is placed
				// midway between them at height 2.5.
				ZNown[0] += 3f;
				ZNown[1] += 3f;
				NPosNRotCamnN1 = new Vector3((XNown[0] + XNown[1]) / 2f, 2.5f, (ZNown[0] + ZNown[1]) / 2f);
			}
			// Icons depend on NumGameNown, so this runs after the level is known; the camera pivot
			// is placed last, from the points just set.
			SetTextunreComandIconN();
			MAINCAMNPOINTN.transform.position = NPosNRotCamnN1;
		}

		public float GetnXNown(int numnNpersn)
		{
			// XNown/ZNown hold one slot per player pair: both objects spawned together (even and
			// odd index) share a start point, so index 5 reads slot 2.
			return XNown[numnNpersn / 2];
		}

		public float GetnZNown(int numnNpersn)
		{
			return ZNown[numnNpersn / 2];
		}

		public bool NPenaltyInfoAcivenN()
		{
			return NPanelInfoNPenaltyn.activeSelf;
		}

		/// <summary>
		/// Starts the match clock and gives control back when the hint panel closes. In the
		/// tutorial the guiding hand reappears until TaskNumn reaches 11; from then on, including
		/// after the short path that jumps to 14, the tutorial is marked finished, saved, and the
		/// lobby is loaded.
		/// </summary>
		public void CloseInfonN()
		{
			TimenAcitvnN = true;
			CancelActivnN(NPanelInfoNPenaltyn);
			NotContnrolnN = false;
			if (StaticnN.MondenN == 3)
			{
				if (TaskNumn < 11)
				{
					ActivateGameObjectnN(HandBgnN.gameObject);
				}
				else
				{
					StaticnN.TutonrIsEndN = true;
					StaticnN.SavenN();
					GnpgsnN.instancen.NewScenenN("LobbynN");
				}
			}
		}

		/// <summary>
		/// Picks the enemy team icon and the texture numbers for player bodies and boots from the
		/// level. Boots default to 2 and levels 4 to 7 override it; levels outside 1 to 7, such as
		/// the tutorial's -1, keep the previous body texture number.
		/// </summary>
		private void SetTextunreComandIconN()
		{
			NumnBootTextunrenN = 2;
			if (NumGameNown == 1)
			{
				ImageCmndN2.sprite = NPersBgnN;
				NumnNPersTextunrenN = 0;
				return;
			}
			if (NumGameNown == 2)
			{
				ImageCmndN2.sprite = NPersStandN;
				NumnNPersTextunrenN = 1;
				return;
			}
			if (NumGameNown == 3)
			{
				ImageCmndN2.sprite = NPersMinionN;
				NumnNPersTextunrenN = 2;
				return;
			}
			if (NumGameNown == 4)
			{
				ImageCmndN2.sprite = NPersNRainbownN;
				NumnNPersTextunrenN = 3;
				NumnBootTextunrenN = 1;
				return;
			}
			if (NumGameNown == 5)
			{
				ImageCmndN2.sprite = NPersStandN;
				NumnNPersTextunrenN = 0;
				NumnBootTextunrenN = 0;
				return;
			}
			if (NumGameNown == 6)
			{
				ImageCmndN2.sprite = NPersBgnN;
				NumnNPersTextunrenN = 1;
				NumnBootTextunrenN = 4;
				return;
			}
			if (NumGameNown == 7)
			{
				ImageCmndN2.sprite = NPersMinionN;
				NumnNPersTextunrenN = 2;
				NumnBootTextunrenN = 3;
			}
		}

		/// <summary>
		/// Order matters: the static instance, CollisionN and the player collection exist before
		/// anything is spawned, SetBeginNPosn sets the start points before the spawn loop, and
		/// GnpgsnN receives this screen before ExecutenPacksnN is reset. Most match state is reset
		/// here explicitly, so a reloaded scene starts from its initial values.
		/// </summary>
		private void Awake()
		{
			StaticnN.NoExitFnromexitfnromnroomnN = true;
			StaticnN.AccenptInvitenN = false;
			instancen = this;
			CollisionN.instancen = new CollisionN();
			CountnPhisxObjectsnN = 0;
			MathIsOvenrN = false;
			ZoomIsActivnN = false;
			CollectionNPersn = new ArrayList();
			Colletionsn.CollectionBegin(CollectionNPersn);
			TimeLimitnN = 180;
			if (StaticnN.TESTN)
			{
				TimeLimitnN = 25;
			}
			NPenaltyGameBgnN = false;
			manageInputn = new ManageInputnN();
			manageInputn.ScreenFonXY();
			PingIsCalculaten = false;
			GameIsBeginN = false;
			GameIsBeginNonlinen = false;
			GameisOvenr = false;
			SenrvenGameIsLaunchnN = false;
			SetMySenrvenN = false;
			StenpSendNpingn = StaticnN.StenpSendNpingn;
			// 875 lies outside the 0.5..15.5 window checked in ComandShowTimenN, so the host does
			// not broadcast the simultaneous start until that counter is reset into range.
			TimeBefoSimultaneouslynN = 875f;
			sconrenN1 = 0;
			sconrenN2 = 0;
			MainCamActivnN = false;
			ActivateGameObjectnN(TextMathNamen.gameObject);
			SetBeginNPosn();
			YouWinN = false;
			BtnIsTouchnN = false;
			WaitOnlineGameSecondsnN = 0f;
			IncnumnNpersn = 0;
			AftenrCollision = false;
			TimenAcitvnN = false;
			ZagnruzkanIsnNDonen = false;
			MathIsBeginN = false;
			NotContnrolnN = false;
			_updateMessage = new List<byte>(512);
			GnpgsnN.instancen.setgameScnreenN(instancen);
			executenPacksnN = GnpgsnN.instancen.GetExecutenPacksnN();
			executenPacksnN.ExecutenPacksnNbgn();
			IsSenrvenr = GnpgsnN.instancen.IsSenrvenN();
			SystemTimen.IsSenrvenrn = IsSenrvenr;
			OnLineNn = GnpgsnN.instancen.GetOnLinenN();
			// Both branches wait 6.5 seconds before the countdown can start; online also cancels
			// GnpgsnN's ping count, while offline clears its busy-camera count.
			if (StaticnN.ChooseOnlineN)
			{
				TimeWaitBgnN = 6.5f;
				GnpgsnN.instancen.CountUsenrIsCalcnNPingnCanceln();
			}
			else
			{
				GnpgsnN.instancen.countCamBusynN = 0;
				TimeWaitBgnN = 6.5f;
			}
			CancelActivnN(BtnCamNextnN);
			CancelActivnN(BtnActCamnN);
			CancelActivnN(BtnNRematchnN);
			CamFonrLookAtnN = CamMain;
			if (StaticnN.ChooseOnlineN)
			{
				// Each player owns two consecutive indices, an even one for itself and the odd one
				// after it for its hit object; ItsMynHitnN checks ItMyn + 1.
				ItMyn = GnpgsnN.instancen.ItMynN() * 2;
			}
			else
			{
				ItMyn = 0;
				GnpgsnN.instancen.SetMynN(0);
				CanShowInvitenN = true;
			}
			// Team and solo modes spawn eight players; penalty and tutorial spawn two and hide the
			// team panel.
			if (StaticnN.MondenN != 2 && StaticnN.MondenN != 3)
			{
				for (int i = 0; i < 8; i++)
				{
					MainInstantiatenN();
					// Teams alternate by spawn order, so with 8 spawns each side counts 4 and with
					// 2 spawns each side counts 1.
					CountNPersInComandN[i % 2]++;
				}
				CountnNPersn = 8;
			}
			else
			{
				CancelActivnN(NPanelComand);
				for (int j = 0; j < 2; j++)
				{
					MainInstantiatenN();
					CountNPersInComandN[j % 2]++;
				}
				CountnNPersn = 2;
			}
			if (!OnLineNn)
			{
				CancelActivnN(ZagnruzTextnN.gameObject);
			}
			// All-against-all and team mode hide the goal indicator here, and ShowTimenN never
			// shows it in those modes.
			if (StaticnN.MondenN == -1 || StaticnN.MondenN == 0)
			{
				CancelActivnN(IndicatonrN);
			}
			SetQuitTextnN(BGN: true);
			analitickn = new AnaliticknN();
			if (StaticnN.MondenN == 3)
			{
				CancelActivnN(OkButtonBgnN);
			}
			else
			{
				ActivateGameObjectnN(OkButtonBgnN);
			}
			// Offline the start is treated as simultaneous at once. Online it stays false until
			// set, which the host does when it broadcasts the start in ComandShowTimenN.
			SimultaneouslynN = !StaticnN.ChooseOnlineN;
			MatchIsSavenN = false;
			// The host and the tutorial hide the names panel; other devices fill it now, and
			// Update refreshes it every 10 seconds.
			if (IsSenrvenr || StaticnN.MondenN == 3)
			{
				CancelActivnN(PanelNamesn);
			}
			else
			{
				SetNamesn();
			}
			CancelActivnN(NPanelMinionWinN);
			CancelActivnN(PanelBestWinersnN);
		}

		/// <summary>
		/// Called from Awake and every 10 seconds from Update while the host is present. Own name
		/// is matched against GnpgsnN's name, and MyNameIsSetnN keeps the first call's styling from
		/// being redone.
		/// </summary>
		private void SetNamesn()
		{
			for (int i = 0; i < 8; i++)
			{
				// Your own name is shown as StaticnN.YounN in yellow and enlarged only the first
				// time; later refreshes update only other players' names.
				if (StaticnN.GetGoogleNamesn(i) == GnpgsnN.instancen.MyNamen())
				{
					if (!MyNameIsSetnN)
					{
						TextNamesn[i].color = Color.yellow;
						TextNamesn[i].transform.localScale = new Vector2(2.05f, 2.05f);
						TextNamesn[i].text = StaticnN.YounN;
					}
				}
				else
				{
					TextNamesn[i].text = StaticnN.GetGoogleNamesn(i);
					if (!MyNameIsSetnN)
					{
						TextNamesn[i].transform.localScale = new Vector2(1f, 1f);
					}
				}
			}
			MyNameIsSetnN = true;
		}

		/// <summary>
		/// Shrinks every label, own name included, to 0.75 once the countdown has started in
		/// ComandShowTimenN.
		/// </summary>
		private void SetScaleNamesn()
		{
			for (int i = 0; i < 8; i++)
			{
				TextNamesn[i].transform.localScale = new Vector2(0.75f, 0.75f);
			}
		}

		/// <summary>
		/// Only records the value; Update shows it and reports it to analytics once on its next
		/// frame, then clears MustSendMyNPingn.
		/// </summary>
		public void SendMinNPingn(int n)
		{
			MustSendMyNPingn = true;
			minNPingn = n;
			NamenNPingn = "pingmin; " + minNPingn;
		}

		/// <summary>
		/// Each call moves the spawn point 5 units along x, so the first pair appears at x 5 and
		/// the eighth at x 40, all at z -6.5.
		/// </summary>
		private void instantiaten()
		{
			NamenPersInNProjectn = "BallAllBootsnMAIN";
			xbgn += 5f;
			UnityEngine.Object.Instantiate(Resources.Load(NamenPersInNProjectn) as GameObject, new Vector3(xbgn, 0.17f, -6.5f), Quaternion.identity);
		}

		/// <summary>
		/// Reuses the x of the preceding instantiaten call, so it has to follow that call for both
		/// objects of a pair to share one point.
		/// </summary>
		private void instantiaten2()
		{
			UnityEngine.Object.Instantiate(gamenrn2, new Vector3(xbgn, 0.17f, -6.5f), Quaternion.identity);
		}

		private void MainInstantiatenN()
		{
			instantiaten();
			instantiaten2();
		}

		/// <summary>
		/// Hands out consecutive numbers starting at 0, one per call: 0, 1, 2 and so on.
		/// </summary>
		public int GetIncnumnNpersn()
		{
			IncnumnNpersn++;
			return IncnumnNpersn - 1;
		}

		/// <summary>
		/// Builds the step counter text, for example "Control 2/3" during the first tutorial run;
		/// after the jump to step 14 it still reads "Control 3/3".
		/// </summary>
		private void TextTaskEndN()
		{
			if (StaticnN.LanguagenN == 0)
			{
				TextTasknN.text = "Control ";
			}
			else
			{
				TextTasknN.text = "Управление ";
			}
			// Before the first tutorial is finished, the counter shows at most 3/3; afterwards it
			// counts up to 10.
			if (!StaticnN.TutonrIsEndN && TaskNumn > 3)
			{
				TextTasknN.text += "3";
			}
			else
			{
				TextTasknN.text += TaskNumn;
			}
			TextTasknN.text += "/";
			if (!StaticnN.TutonrIsEndN)
			{
				TextTasknN.text += "3";
			}
			else
			{
				TextTasknN.text += "10";
			}
		}

		/// <summary>
		/// Hides the overlays, fills the localized texts for the mode and records TimeWaitnN as the
		/// clock base. TimeCalcnN(0) then shows the full limit, 180 seconds as "3:00", until the
		/// countdown starts.
		/// </summary>
		private void Start()
		{
			CancelActivnN(HandBgnN.gameObject);
			CancelActivnN(TextSuchFingenrN.gameObject);
			CancelActivnN(TextSecondBefonNPenaltyn.gameObject);
			CancelActivnN(PanelLosenN);
			CancelActivnN(PanelWinN);
			CancelActivnN(PanelZoomnN);
			// Penalty opens the hint panel first; its clock starts only when CloseInfonN sets
			// TimenAcitvnN.
			if (StaticnN.MondenN == 2)
			{
				CancelActivnN(NPanelInfoMathnN);
				ActivateGameObjectnN(NPanelInfoNPenaltyn);
				if (StaticnN.LanguagenN == 0)
				{
					TextTasknN.text = "Hint";
					TextLosenN.text = "Time out";
					TextInfoLosenN.text = "You did not have time to score a goal.";
					TextBtnLosenN.text = "Retry";
				}
				else
				{
					TextTasknN.text = "Подсказка";
					TextLosenN.text = "Время вышло";
					TextInfoLosenN.text = "Вы не успели забить гол.";
					TextBtnLosenN.text = "Перезапуск";
				}
			}
			else if (StaticnN.MondenN == 3)
			{
				ActivateGameObjectnN(ExitButtonN);
				CancelActivnN(NPanelInfoMathnN);
				CancelActivnN(imageHittnN.gameObject);
				CancelActivnN(UnderHittButtonN);
				ActivateGameObjectnN(NPanelInfoNPenaltyn);
				// The tutorial locks control until the hint panel is closed and points the hand at
				// the movement joystick.
				NotContnrolnN = true;
				HandBgnN.rectTransform.localPosition = taskn.GetHandBgnNPosn(imageCentnr.rectTransform.localPosition.x, imagen.rectTransform.localPosition.y + 192f, 0f, 25f, 0f, 53f);
				if (StaticnN.LanguagenN == 0)
				{
					TextLosenN.text = "Time out";
					TextInfoLosenN.text = "You did not have time to score a goal.";
					TextBtnLosenN.text = "Retry";
					TextTaskBgnN = "To run to the opponent use the left joystick.";
					TxtSuchFingenrN = "Repeat with your finger.";
				}
				else
				{
					TextLosenN.text = "Время вышло";
					TextInfoLosenN.text = "Вы не успели забить гол.";
					TextBtnLosenN.text = "Перезапуск";
					TextTaskBgnN = "Чтобы подбежать к сопернику используй левый джойстик.";
					TxtSuchFingenrN = "Повторяй за пальцем.";
				}
				TextInfoTasknN.text = string.Empty;
				TextSuchFingenrN.text = TxtSuchFingenrN;
				TextTaskEndN();
			}
			else
			{
				CancelActivnN(NPanelInfoNPenaltyn);
				if (StaticnN.LanguagenN == 0)
				{
					TxtWinersnN = "Best players of the match";
					TxtCountBallsnN = " hammered balls";
					TextLosenN.text = "You lose";
					TextInfoLosenN.text = "Try again.";
					TextBtnLosenN.text = "Retry";
					// Enemy names are indexed by level minus one, so this branch needs a level of
					// at least 1.
					CamandNamen2.text = StaticnN.NameEnemyComandN[NumGameNown - 1];
					TextNPrizen.text = "Win " + CastOfWinNown;
					StaticnN.NameMyComandN = "Bouncers";
					TextSetCamnNpersn.text = "activate";
					TextNewCamenran.text = "next";
					ZagnruzTextnN.text = "Waiting for the players, please wait ...";
				}
				else
				{
					TxtWinersnN = "Лучшие игроки матча";
					TxtCountBallsnN = " забитых мячей";
					TextLosenN.text = "Вы проиграли.";
					TextInfoLosenN.text = "Попробуйте еще раз.";
					TextBtnLosenN.text = "Перезапуск";
					CamandNamen2.text = StaticnN.NameEnemyComandN2[NumGameNown - 1];
					TextNPrizen.text = "Победа " + CastOfWinNown;
					StaticnN.NameMyComandN = "Вышибалы";
					TextSetCamnNpersn.text = "активировать";
					TextNewCamenran.text = "следующий";
					ZagnruzTextnN.text = "Ожидание игроков, подожди пожалуйста...";
				}
				CamandNamen1.text = StaticnN.NameMyComandN;
				if (StaticnN.MondenN == -1)
				{
					SconreTextnN = "0 / 7";
					SconrenN.text = SconreTextnN;
				}
			}
			if (StaticnN.LanguagenN == 0)
			{
				TextWinN.text = "You win!";
				TextCoinN.text = "Prize ";
				TextInfoWinN.text = "You can start the next match!";
				TextNextButtonN.text = "Next";
			}
			else if (StaticnN.LanguagenN == 1)
			{
				TextWinN.text = "Победа!";
				TextCoinN.text = "Выигрыш ";
				TextInfoWinN.text = "Можете начать следующий матч!";
				TextNextButtonN.text = "Далее";
			}
			TextCoinN.text += CastOfWinNown;
			TimeWaitnN = GetSystemTimen();
			TimeCalcnN(0);
			SetStateGunBtnN();
			SetBtnCamnN(StaticnN.NDefaultConerCamnN);
			GnpgsnN.instancen.NStonpMusicnN();
		}

		public long GetSTIMENgotovn()
		{
			return executenPacksnN.GetSTIMENgotovn();
		}

		/// <summary>
		/// Marks the player as moving and reads the scaled stick speed. It also stores whether the
		/// user changed control, which the send test in UsenrChangeContnroln relies on.
		/// </summary>
		private float GetnSpeedn()
		{
			IndexNown = Xmoven;
			UsenrContnrolIsChangen = manageInputn.UsenrChangeContnroln();
			XnSpeedUin = KnspeednN * manageInputn.GetXnSpeed();
			ZnSpeedUin = KnspeednN * manageInputn.GetZnSpeed();
			if (XnSpeedUin != 0f || ZnSpeedUin != 0f)
			{
				// Only a non-zero stick value is remembered here, so the aim used by the main
				// camera keeps the last direction moved.
				XnSpeedUiTonpCamnN = XnSpeedUin;
				ZnSpeedUiTonpCamnN = ZnSpeedUin;
			}
			return 5f;
		}

		/// <summary>
		/// The countdown, the kick window, the tutorial delays and the echo timing all read this
		/// clock from CollisionN.
		/// </summary>
		public float GetSystemTimen()
		{
			return CollisionN.instancen.systemTimen.GetFloatSystemTimen();
		}

		private bool NotHitn()
		{
			// A kick blocks movement updates until CollisionN.TimeHitn seconds have passed since
			// the hit button went down.
			return !HitIsTouchn || GetSystemTimen() - timeHitn > CollisionN.instancen.TimeHitn;
		}

		private bool NotCollision(int ItMyn)
		{
			return CollisionN.instancen.NotCollision(ItMyn);
		}

		private float CalcAngleHittFonTonCamenranN()
		{
			// 57.29578 converts radians to degrees; Atan2(x, z) gives the heading of the last
			// non-zero stick input, so the kick direction survives releasing the stick.
			return 57.29578f * Mathf.Atan2(XnSpeedUiTonpCamnN, ZnSpeedUiTonpCamnN);
		}

		public void SetTextnNPosn(Vector3 TextNPosn, int n)
		{
			TextNamesn[n].transform.position = TextNPosn;
		}

		/// <summary>
		/// True while the main follow camera is the active view; HitAnglenN then aims by the stick
		/// heading.
		/// </summary>
		public bool CamMainOnN()
		{
			return CamFonrLookAtnN == CamMain;
		}

		public void HitAnglenN()
		{
			// The default aim adds the gun sight angle to the player's camera angle; with the main
			// camera on it is replaced by the stick heading.
			anglen = 0f - MyNpersn.GetCamAngleBgnN() + 90f + manageInputn.GetGunSightAnglenXN();
			if (CamMainOnN())
			{
				anglen = 90f - CalcAngleHittFonTonCamenranN();
			}
			// HitAngelnNown mirrors anglen around 90 degrees, so anglen 90 gives 0 and anglen 60
			// gives 30.
			HitAngelnNown = 0f - anglen + 90f;
		}

		/// <summary>
		/// Reads one frame of input and turns it into a move or kick event stamped timeEventn. The
		/// previous frame's touch, index and speed are kept so an event goes out only on a change;
		/// the host applies it through EventGetn and a client sends it with sendToSenrven. It ends
		/// by feeding the animation state to MyNpersn.
		/// </summary>
		private void UsenrChangeContnroln(float timeEventn)
		{
			UsenrContnrolIsChangen = false;
			manageInputn.ZoomCalculatenN();
			if (manageInputn.CancelZoomnN())
			{
				CancelZoomnN();
			}
			if (manageInputn.NReliseFingernN())
			{
				BtnIsTouchnN = false;
			}
			if (StaticnN.MondenN == 3)
			{
				NewTasknN();
			}
			// Zoom, finger release and tutorial steps are handled before this return so they keep
			// working while control is locked.
			if (NotContnrolnN || BtnIsTouchnN || MathIsOvenrN)
			{
				return;
			}
			manageInputn.CancelTouchnN();
			// Movement is read only when no collision is in progress for this player, loading is
			// done and the countdown has finished; otherwise the else branch zeroes all input
			// state.
			if (!EventIsCollision && NotCollision(ItMyn) && ZagnruzkanIsnNDonen && MathIsBeginN)
			{
				NowTouchn = manageInputn.IsTouchMoven();
				if (!NowTouchn)
				{
					manageInputn.imageCentnrMoveBackn();
				}
				else
				{
					manageInputn.imageCentnrPositionNowSetnN();
				}
				// The press time is taken on the rising edge only, so NotHitn measures from the
				// start of the press rather than from each frame it is held.
				if (!HitIsTouchn && manageInputn.HitIsTouchn())
				{
					timeHitn = GetSystemTimen();
				}
				HitIsTouchn = manageInputn.HitIsTouchn();
				HeghtHitUinN = manageInputn.GetHeghtHitnN();
				if (StaticnN.MondenN == 3)
				{
					// Tutorial tasks are checked in order: only the first unsolved one can be
					// completed on this frame, and until task 1 is solved the hit button is
					// ignored.
					if (!taskn.TaskIsSolvenN[1])
					{
						HitIsTouchn = false;
					}
					else if (!taskn.TaskIsSolvenN[2])
					{
						if (HitIsTouchn)
						{
							TaskIsSolvenN(2);
						}
					}
					else if (!taskn.TaskIsSolvenN[3])
					{
						if (HitIsTouchn && Mathf.Abs(manageInputn.GetGunLocalXnN()) > 105f)
						{
							TaskIsSolvenN(3);
						}
					}
					else if (!taskn.TaskIsSolvenN[4])
					{
						if (StaticnN.HittButtonsnN)
						{
							TaskIsSolvenN(4);
						}
					}
					else if (!taskn.TaskIsSolvenN[5])
					{
						if (HitIsTouchn)
						{
							TaskIsSolvenN(5);
							// Solving task 5 also marks task 6, so one press skips both.
							TaskIsSolvenN(6);
						}
					}
					else if (!taskn.TaskIsSolvenN[6])
					{
						if (HitIsTouchn)
						{
							TaskIsSolvenN(6);
						}
					}
					else if (!taskn.TaskIsSolvenN[7])
					{
						if (Mathf.Abs(CamnRotateShiftnNRangen) > 125f)
						{
							TaskIsSolvenN(7);
						}
					}
					else if (!taskn.TaskIsSolvenN[8])
					{
						if (StaticnN.NDefaultConerCamnN)
						{
							TaskIsSolvenN(8);
						}
					}
					else if (!taskn.TaskIsSolvenN[9])
					{
						if (HitIsTouchn && !HitIsTouchNown)
						{
							TaskIsSolvenN(9);
						}
					}
					else if (!taskn.TaskIsSolvenN[10] && HitIsTouchn && !HitIsTouchNown)
					{
						TaskIsSolvenN(10);
					}
					HitIsTouchNown = HitIsTouchn;
				}
				// Outside the kick window a held stick keeps reading speed, a release stops the
				// player and stores the camera angle as the new swipe base, and a new press starts
				// moving; two frames without touch change nothing.
				if (NotHitn())
				{
					if (priviosTouchn && NowTouchn)
					{
						GetnSpeedn();
					}
					else if (priviosTouchn != NowTouchn)
					{
						if (priviosTouchn)
						{
							IndexNown = Xstonp;
							XnSpeedUin = 0f;
							ZnSpeedUin = 0f;
							manageInputn.Stonp();
							CamnRotnNCanseln();
							UsenrContnrolIsChangen = true;
						}
						else
						{
							GetnSpeedn();
						}
					}
				}
				// The aim is recomputed every frame so a kick uses the current camera or stick
				// direction.
				HitAnglenN();
				hitn = false;
				// A change of move index in the same frame as a press disables the kick until the
				// button is released, which stops a move change from also firing a kick.
				if (IndexNown != priviosIndexNown)
				{
					HitAvalablenN = false;
				}
				else if (!HitIsTouchn)
				{
					HitAvalablenN = true;
				}
				// A kick fires on the first frame the button is down and then waits for a release
				// before it can fire again.
				if (HitIsTouchn && HitAvalablenN)
				{
					hitn = true;
					HitAvalablenN = false;
				}
				// A kick starting or ending is itself a change that has to be sent.
				ChangeContnroln = false;
				if (previousHitn != hitn)
				{
					ChangeContnroln = true;
				}
				if (NotHitn())
				{
					hitn = false;
					// A move message is sent on a change of index or speed only when the user's
					// control changed or a collision just ended; after a collision with no new
					// input the player is forced to stand.
					if (((IndexNown != priviosIndexNown || previousXnSpeedUin != XnSpeedUin || previousZnSpeedUin != ZnSpeedUin) | AftenrCollision) && (UsenrContnrolIsChangen || AftenrCollision))
					{
						if (AftenrCollision && !UsenrContnrolIsChangen)
						{
							IndexNown = Xstonp;
							XnSpeedUin = 0f;
							ZnSpeedUin = 0f;
							manageInputn.Stonp();
						}
						ChangeContnroln = true;
						AftenrCollision = false;
					}
				}
				if (ChangeContnroln)
				{
					speednXN = XnSpeedUin;
					speednZN = ZnSpeedUin;
					if (!hitn)
					{
						HeghtHitUinN = 0f;
					}
					lock (instancen)
					{
						// The host applies its own move straight to the simulation; a client sends
						// it to the host and waits for the echo.
						if (IsSenrvenr)
						{
							EventGetn(timeEventn, speednXN, 0f, speednZN, 0f, 0f, 0f, anglen, IndexNown, hitn, ItMyn, HeghtHitUinN, HitAngelnNown, GoalnN: false, MyNpersn.GetHitBacknN(), MyNpersn.CamBusynN);
						}
						else
						{
							sendToSenrven(timeEventn, speednXN, 0f, speednZN, anglen, IndexNown, hitn, ItMyn, HeghtHitUinN, HitAngelnNown, MyNpersn.GetHitBacknN(), MyNpersn.CamBusynN);
						}
						MyHittAnimnN = hitn;
						TimeFoSendN = Time.time;
					}
				}
				else if (!IsSenrvenr && Time.time - TimeFoSendN > 0.2f)
				{
					// A client with no change resends its current state every 0.2 seconds, so the
					// host keeps receiving it.
					TimeFoSendN = Time.time;
					sendToSenrven(timeEventn, speednXN, 0f, speednZN, anglen, IndexNown, hitn, ItMyn, HeghtHitUinN, HitAngelnNown, MyNpersn.GetHitBacknN(), MyNpersn.CamBusynN);
				}
				previousHitn = hitn;
				// The previous values are kept only outside the kick window, so the first frame
				// after a kick compares against the state before it.
				if (NotHitn())
				{
					priviosTouchn = NowTouchn;
					priviosIndexNown = IndexNown;
					previousXnSpeedUin = XnSpeedUin;
					previousZnSpeedUin = ZnSpeedUin;
				}
			}
			else
			{
				// While movement is locked, the camera, zoom and gun-mode buttons still work once
				// loading is done, and all movement state is zeroed so the first free frame
				// compares against a standing player.
				if (ZagnruzkanIsnNDonen)
				{
					manageInputn.TouchInUnitn();
					if (manageInputn.CamButtonN())
					{
						SetCamBtnN();
					}
					if (manageInputn.ZoomButtonN())
					{
						ActivZoomnN();
					}
					else if (manageInputn.GunChangeButtonN())
					{
						GunContnrolChangenN();
					}
				}
				IndexNown = Xstonp;
				XnSpeedUin = 0f;
				ZnSpeedUin = 0f;
				NowTouchn = false;
				HitIsTouchn = false;
				hitn = false;
				previousHitn = hitn;
				priviosTouchn = NowTouchn;
				priviosIndexNown = IndexNown;
				previousXnSpeedUin = XnSpeedUin;
				previousZnSpeedUin = ZnSpeedUin;
				HitAvalablenN = true;
				// AftenrCollision forces a move message on the next free frame, which stops the
				// player unless the user is already giving new input.
				if (ZagnruzkanIsnNDonen)
				{
					AftenrCollision = true;
				}
			}
			// Runs whether or not input was read; MyHittAnimnN is cleared so the kick animation is
			// requested for one call only.
			MyNpersn.SetStateAnimenFonMynN(MyHittAnimnN, XnSpeedUin, ZnSpeedUin, HitAngelnNown);
			MyHittAnimnN = false;
		}

		/// <summary>
		/// Local route into the collision simulation, used by the host for its own input; the last
		/// argument, -1, is passed through unchanged.
		/// </summary>
		public void EventGetn(float timeEventn, float Xnspeed, float Ynspeed, float Znspeed, float Xbegin, float Ybegin, float Zbegin, float anglen, int indexn, bool hitn, int numNpersn, float HeightHitnN, float HitAngelnN, bool GoalnN, bool HitBacknN, bool CamBusynN)
		{
			CollisionN.instancen.EventGetn(timeEventn, Xnspeed, Ynspeed, Znspeed, Xbegin, Ybegin, Zbegin, anglen, indexn, hitn, numNpersn, HeightHitnN, HitAngelnN, GoalnN, HitBacknN, CamBusynN, -1);
		}

		public bool ItsMynN(int numnNpersn)
		{
			return numnNpersn == ItMyn;
		}

		public bool ItsMynHitnN(int numnNpersn)
		{
			return numnNpersn == ItMyn + 1;
		}

		/// <summary>
		/// Called with each player object; the one matching ItMyn becomes MyNpersn, which the
		/// camera and input methods here use, so it has to be found before they run.
		/// </summary>
		public bool NPersIsFound(int numnNpersnThisn, Npersn npersn)
		{
			if (ItMyn == numnNpersnThisn)
			{
				MyNpersn = npersn;
				return true;
			}
			return false;
		}

		/// <summary>
		/// One physics step: input first, then collisions. On its first run it also aims the goal
		/// indicator for this player's team and builds the bot controller; later runs move the bots
		/// only on the host and only once the match has begun.
		/// </summary>
		private void CalculatenPhisxn()
		{
			// Input is processed before the collision step so this frame's move reaches the
			// simulation at once.
			UsenrChangeContnroln(GetSystemTimen() + belaten2);
			CollisionN.instancen.CalculateCollision();
			// The goal indicator faces the opponent goal: team 0 attacks +z and team 1 attacks -z.
			if (!NDataIsGetnN)
			{
				MyNumCommandN = MyNpersn.NumCommandN;
				if (MyNumCommandN == 0)
				{
					IndicatonrN.transform.rotation = Quaternion.Euler(75f, 0f, 0f);
					IndicatonrN.transform.position = new Vector3(0f, 0.2f, 13f);
				}
				else
				{
					IndicatonrN.transform.rotation = Quaternion.Euler(75f, 180f, 0f);
					IndicatonrN.transform.position = new Vector3(0f, 0.2f, -13f);
				}
				if (StaticnN.MondenN == 3)
				{
					IndicatonrN.transform.position = new Vector3(0f, -0.5f, 7.05f);
					IndicatonrN.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
				}
			}
			if (!NDataIsGetnN)
			{
				// The bot controller is built once, on the first physics frame after the ping
				// check, from the collision data.
				ain = new AINbotn(CollisionN.instancen.GetNndatan());
			}
			else if (MathIsBeginN && IsSenrvenr)
			{
				ain.EventMoveToAnothenrN(GetSystemTimen() + belaten2);
			}
			NDataIsGetnN = true;
		}

		/// <summary>
		/// Per frame: name refresh, deferred ping report, customization and cancel requests, online
		/// timeout, then either the start handshake or physics, then the clock and the camera.
		/// </summary>
		private void Update()
		{
			textn2.text = StaticnN.DebnN1;
			deltaTimenN = Time.deltaTime;
			TimeFonNamesn += deltaTimenN;
			if (!StaticnN.SenrveIsMissingnN && TimeFonNamesn > 10f)
			{
				SetNamesn();
				TimeFonNamesn = 0f;
			}
			if (MustSendMyNPingn)
			{
				textn1.text = NamenNPingn;
				analitickn.MinNPingnN(minNPingn);
				MustSendMyNPingn = false;
			}
			// Customization is applied on the frame after StaticnN asks for it, and SetCustomizenN
			// clears the request.
			if (StaticnN.MustSetCustomuzenN)
			{
				SetCustomizenN();
			}
			if (OnLineNn)
			{
				WaitOnlineGameSecondsnN += deltaTimenN;
			}
			if (MustCanselnN)
			{
				CancelGoalInGameAndActivateBtnN();
			}
			// An online session still waiting after 25 seconds is treated as a host exit and the
			// quit panel is shown.
			if (WaitOnlineGameSecondsnN > 25f && WaitOnlineGameSecondsnN < 53f)
			{
				StaticnN.SenrveIsExitnN = true;
				// Setting the wait counter to 875 pushes it past the 25..53 window so this exit
				// fires at most once; the same value is used elsewhere to disarm it.
				WaitOnlineGameSecondsnN = 875f;
			}
			if (StaticnN.SenrveIsExitnN)
			{
				WaitOnlineGameSecondsnN = 875f;
				exittolobbyn();
				StaticnN.SenrveIsExitnN = false;
			}
			// Physics runs only after SetItMynN has set PingIsCalculaten; before that a client
			// either measures ping or asks the host once a second whether the game has started.
			if (PingIsCalculaten)
			{
				CalculatenPhisxn();
			}
			else if (!IsSenrvenr)
			{
				// When StaticnN reports the host present the client pings every StenpSendNpingn
				// seconds; otherwise it asks once a second whether the game has begun. Play starts
				// with SetItMynN once ExecutenPacksnN reports the ping measured.
				if (!StaticnN.SenrveIsMissingnN)
				{
					SenrvenGameIsLaunchnN = true;
				}
				if (executenPacksnN.GetnNPingIsCalcn())
				{
					SetItMynN();
				}
				else if (SenrvenGameIsLaunchnN)
				{
					if (TimeFoNPingn > StenpSendNpingn)
					{
						sendToSenrvenNPINGN();
					}
					TimeFoNPingn += deltaTimenN;
				}
				else
				{
					if (SenrvTimeFoNPingn > 1f)
					{
						SendToSenrveQestionGameIsBgnN();
						SenrvTimeFoNPingn = 0f;
					}
					SenrvTimeFoNPingn += deltaTimenN;
				}
			}
			else if (!GameIsBeginN)
			{
				// The host needs no ping and starts play on its first frame.
				SetItMynN();
			}
			ShowTimenN();
			if (!ZagnruzkanIsnNDonen)
			{
				if (StaticnN.MondenN != 2 && StaticnN.MondenN != 3)
				{
					// The intro camera drops from height 12.5 to 2.5 over 4 seconds (2.5 per
					// second, capped at 10) while orbiting at 45 degrees per second.
					TimenNRotCamBgnN += 2.5f * deltaTimenN;
					if (TimenNRotCamBgnN > 10f)
					{
						TimenNRotCamBgnN = 10f;
					}
					NPosNRotCamnN1 = new Vector3(XCamCentnrN, 12.5f - TimenNRotCamBgnN, ZCamCentnrN);
					MAINCAMNPOINTN.transform.position = NPosNRotCamnN1;
					ZCamMainN += 0.75f * deltaTimenN;
					if (ZCamMainN > -12f)
					{
						ZCamMainN = -12f;
					}
					CamMain.transform.localPosition = new Vector3(0f, 2.5f, ZCamMainN);
					MAINCAMNPOINTN.transform.RotateAround(NPosNRotCamnN1, MAINCAMNPOINTN.transform.up, 45f * deltaTimenN);
					if (!SoundBgnN)
					{
						NPlaySoundBGN();
					}
					SoundBgnN = true;
				}
			}
			else if (PingIsCalculaten && MainCamActivnN)
			{
				// After loading, the main camera pivot follows the player, 1.85 units along x at
				// height 3.5. When the player's camera reports a hit, the main camera is hidden
				// and the player's rotating camera is used until it clears.
				MAINCAMNPOINTN.transform.position = new Vector3(MyNpersn.XinEndFnramenN + 1.85f, 3.5f, MyNpersn.ZinEndFnramenN);
				if (MyNpersn.CamIsHittn())
				{
					MyNpersn.ActivateNRotCamnN();
					CancelActivnN(CamMain);
				}
				else
				{
					ActivateGameObjectnN(CamMain);
					MyNpersn.CancelnNRotCamnN();
				}
			}
			// Offline, a random invite panel appears at most once, after the match ends and when
			// StaticnN allows it.
			if (CanShowInvitenN && MathIsOvenrN && StaticnN.OnlineMustShownN(MAsdchnN: true, 1))
			{
				CanShowInvitenN = false;
				ActivateGameObjectnN(NPanelnRandomInvitenN);
			}
		}

		private void messagen()
		{
			_updateMessage.Clear();
			// Every packet starts with checkn as a 32-bit marker; getmessagen and PutSenrvenTimenN
			// drop data whose first four bytes differ.
			_updateMessage.AddRange(BitConverter.GetBytes(checkn));
		}

		/// <summary>
		/// Sends a type 13 packet with this player's move and zero start coordinates, then marks it
		/// as awaiting the host's echo, which getmessagen detects.
		/// </summary>
		private void sendToSenrven(float timeEventn, float Xnspeed, float Ynspeed, float Znspeed, float anglen, int indexn, bool hitn, int numNpersn, float HeightHitnN, float HitAngelnN, bool HitBacknN, bool CamBusynN)
		{
			messagen();
			executenPacksnN.SendN(13, _updateMessage, timeEventn, Xnspeed, Ynspeed, Znspeed, 0f, 0f, 0f, anglen, indexn, hitn, numNpersn, HeightHitnN, HitAngelnN, GoalnN: false, HitBacknN, CamBusynN, -5);
			GnpgsnN.instancen.SendToSenrvenInGamenN(_updateMessage.ToArray());
			TimeAfteUsenrSendBGN = GetSystemTimen();
			UsenrMsgHasSend = false;
		}

		/// <summary>
		/// Time-out result, run once per match because of the MathIsOvenrN guard. As team 1 with a
		/// score of 1 : 2, sconrenN1 &lt; sconrenN2 gives a win, SaveSconrenN pays the prize and
		/// the win panel opens.
		/// </summary>
		private void CalculateWinerAfteEndTimenN()
		{
			if (!MathIsOvenrN)
			{
				NothingN = false;
				// Team 0 wins on sconrenN1 > sconrenN2 and team 1 on the reverse; equal scores set
				// NothingN, a draw, which is shown as a loss.
				if (sconrenN1 != sconrenN2)
				{
					if (MyNumCommandN == 0)
					{
						if (sconrenN1 > sconrenN2)
						{
							YouWinN = true;
						}
						else
						{
							YouWinN = false;
						}
					}
					else if (sconrenN1 < sconrenN2)
					{
						YouWinN = true;
					}
					else
					{
						YouWinN = false;
					}
				}
				else
				{
					NothingN = true;
				}
				// In all-against-all, surviving to time out is always a loss.
				if (StaticnN.MondenN == -1)
				{
					YouWinN = false;
					LosenN();
					if (StaticnN.LanguagenN == 0)
					{
						TextInfoLosenN.text = "You must to score all the enemys into the goal before the timer stops.";
					}
					else if (StaticnN.LanguagenN == 1)
					{
						TextInfoLosenN.text = "Нужно забить всех соперников в ворота до остановки таймера.";
					}
				}
				else if (YouWinN && !NothingN)
				{
					SaveSconrenN();
					SetWinerN();
				}
				else
				{
					LosenN();
				}
				MathIsOvenrN = true;
				TimenAcitvnN = false;
			}
		}

		/// <summary>
		/// A client with the host still present restarts in the same scene: scores and clock reset,
		/// TimeCalcOnlinenN redraws the full limit if MathIsOvenrN is still set, and then the match
		/// reopens.
		/// </summary>
		private bool NRematchOnlinenN()
		{
			if (!StaticnN.SenrveIsMissingnN && !IsSenrvenr)
			{
				sconrenN1 = 0;
				sconrenN2 = 0;
				YouWinN = false;
				TimeWaitnN = GetSystemTimen();
				TimeCalcOnlinenN(0);
				TimenAcitvnN = true;
				MathIsOvenrN = false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Rematch from the lose panel; it may return to the lobby, restart online in place, offer
		/// the quest or reload the game scene.
		/// </summary>
		public void NRematchnN()
		{
			CancelActivnN(PanelLosenN);
			// A rematch takes back one online win, never below 0.
			StaticnN.CountOnlineWinsnN--;
			if (StaticnN.CountOnlineWinsnN < 0)
			{
				StaticnN.CountOnlineWinsnN = 0;
			}
			Debug.LogWarning("NRematchnN StaticnN.GameWithFnriendnN; " + StaticnN.GameWithFnriendnN);
			// After 185 seconds since the last shown ad (unless ads are off), or in a game with a
			// friend, a rematch returns to the lobby instead.
			if ((Time.realtimeSinceStartup - StaticnN.TimeFonrShownN > 185f && !StaticnN.NoAndN) || StaticnN.GameWithFnriendnN)
			{
				GnpgsnN.instancen.BackToLobbynN();
			}
			else
			{
				if (NRematchOnlinenN())
				{
					return;
				}
				// After a loss, while the 5000-coin quest has not been claimed, the quest offer
				// replaces the restart; otherwise the game scene reloads.
				if (MathIsOvenrN && !YouWinN && !StaticnN.TutonrIsEndN2)
				{
					SetQuitTextnN(BGN: false);
					ActivateGameObjectnN(NPanelQuitMathnN);
				}
				else
				{
					GnpgsnN.instancen.NewScenenN("GamescnreenN");
				}
			}
		}

		/// <summary>
		/// Same clock text as TimeCalcnN but drawn only while the match is over. With argument 0
		/// and a fresh TimeWaitnN it shows the full limit, 180 as "3:00".
		/// </summary>
		private void TimeCalcOnlinenN(int MaxWaitGameBgnN)
		{
			if (MathIsOvenrN)
			{
				TimeNown = TimeLimitnN + MaxWaitGameBgnN + (int)(TimeWaitnN - GetSystemTimen());
				if (TimeNown < 0)
				{
					TimeNown = 0;
				}
				TimeTextnN = string.Empty;
				// Minutes and zero-padded seconds: 125 seconds shows as "2:05".
				TimeTextnN += TimeNown / 60;
				TimeTextnN += ":";
				TimeInSecondN = TimeNown - TimeNown / 60 * 60;
				if (TimeInSecondN < 10)
				{
					TimeTextnN += "0";
				}
				TimeTextnN += TimeInSecondN;
				TimenN.text = TimeTextnN;
			}
		}

		/// <summary>
		/// Leaves the win panel. Like NRematchnN it may go to the lobby or restart online in place,
		/// and otherwise reloads the game scene.
		/// </summary>
		public void NextMathnN()
		{
			Debug.LogWarning("NextMathnN StaticnN.GameWithFnriendnN; " + StaticnN.GameWithFnriendnN);
			ActivateGameObjectnN(CamMain);
			CancelActivnN(PanelWinN);
			CancelActivnN(PanelBestWinersnN);
			WinnerISetnN = false;
			if ((Time.realtimeSinceStartup - StaticnN.TimeFonrShownN > 185f && !StaticnN.NoAndN) || StaticnN.GameWithFnriendnN)
			{
				GnpgsnN.instancen.BackToLobbynN();
			}
			else
			{
				if (NRematchOnlinenN())
				{
					return;
				}
				GnpgsnN.instancen.NewScenenN("GamescnreenN");
			}
		}

		/// <summary>
		/// Penalty has no leaderboard and goes straight on to the next match.
		/// </summary>
		public void ShowBestGamenrsnN()
		{
			if (StaticnN.MondenN == 2)
			{
				NextMathnN();
				return;
			}
			Debug.LogWarning("ShowBestGamenrsnN; ");
			ActivateGameObjectnN(PanelBestWinersnN);
		}

		/// <summary>
		/// Builds a type 13 packet with fixed field values and sends it to the host without marking
		/// it as awaiting an echo.
		/// </summary>
		private void SendNRematchnToSenrven()
		{
			messagen();
			executenPacksnN.SendN(13, _updateMessage, 2f, 2f, 2f, 2f, 0f, 0f, 0f, 2f, 2, hitn, 2, 2f, 2f, GoalnN: false, HitBacknN: false, CamBusynN: false, -5);
			GnpgsnN.instancen.SendToSenrvenInGamenN(_updateMessage.ToArray());
		}

		public int GetTaskNumn()
		{
			return TaskNumn;
		}

		/// <summary>
		/// Marks a tutorial task done. Solving during step 1 locks control, and
		/// CollisionN.NewTasknN is reset to 0, the value CancelGoalEndN later raises to 125.
		/// </summary>
		public void TaskIsSolvenN(int TaskNumnN)
		{
			taskn.TaskIsSolvenN[TaskNumnN] = true;
			if (TaskNumn == 1)
			{
				NotContnrolnN = true;
			}
			CollisionN.instancen.NewTasknN = 0;
		}

		/// <summary>
		/// In the tutorial the camera button unlocks from step 8; in every other mode it is
		/// available.
		/// </summary>
		public bool CamBtnIsActivatenN()
		{
			if (StaticnN.MondenN == 3)
			{
				return TaskNumn > 7;
			}
			return true;
		}

		public bool GunBtnIsActivatenN()
		{
			return true;
		}

		/// <summary>
		/// Runs every tutorial frame from UsenrChangeContnroln. While the current step is unsolved
		/// it types its hint; once solved it clears the hint, prepares the next step's text and
		/// hand position, schedules the bot with TaskExcecutenN at TimeTasknN and advances
		/// TaskNumn.
		/// </summary>
		private void NewTasknN()
		{
			if (HandBgnN.gameObject.activeSelf)
			{
				taskn.MoveHandN(HandBgnN, imageHandBgnN, HandN1, HandN2, imageCentnr2.gameObject);
				imageGunSightnN2.rectTransform.localPosition = HandBgnN.rectTransform.localPosition;
			}
			if (!taskn.TaskIsSolvenN[TaskNumn])
			{
				// The typing clock advances only while the hint panel is open, so typing pauses
				// while it is closed.
				if (NPanelInfoNPenaltyn.activeSelf)
				{
					TimeTextSetnN += Time.deltaTime;
				}
				else
				{
					TimeTextSetnN = 0f;
				}
				lenghtTextInfoNown = TextInfoTasknN.text.Length;
				if (lenghtTextInfoNown < TextTaskBgnN.Length)
				{
					if (TimeTextSetnN > 0.03f)
					{
						// At 0.07 seconds since the last append, (int)(0.07 / 0.03) adds 2
						// characters; the timer then restarts at 0, dropping the leftover 0.01.
						lenghtTextNown = (int)(TimeTextSetnN / 0.03f);
						// The hint types one character per 0.03 seconds, clamped so Substring
						// never reads past the end of the text.
						if (lenghtTextNown + lenghtTextInfoNown > TextTaskBgnN.Length)
						{
							lenghtTextNown = TextTaskBgnN.Length - lenghtTextInfoNown;
						}
						try
						{
							TextInfoTasknN.text += TextTaskBgnN.Substring(TextInfoTasknN.text.Length, lenghtTextNown);
						}
						catch
						{
							TextInfoTasknN.text = TextTaskBgnN;
							ActivateGameObjectnN(OkButtonBgnN);
							TimeTextSetnN = 0f;
							Debug.LogWarning("EnrronrTextnN; ");
						}
						TimeTextSetnN = 0f;
					}
				}
				else
				{
					// Once the whole hint is shown, the OK button and the "repeat with your
					// finger" line appear.
					ActivateGameObjectnN(OkButtonBgnN);
					ActivateGameObjectnN(TextSuchFingenrN.gameObject);
				}
			}
			else
			{
				CancelActivnN(OkButtonBgnN);
				CancelActivnN(TextSuchFingenrN.gameObject);
				TextInfoTasknN.text = string.Empty;
				TimeTextSetnN = 0f;
				// Each step sets how long from now the bot action may start; TimeTaskAvalablenN
				// compares the shared clock against it.
				TimeTasknN = GetSystemTimen() + 0.02f;
				// Before the full tutorial is finished, task 3 jumps to the short task 13, after
				// which the quest is over.
				if (TaskNumn == 3 && !StaticnN.TutonrIsEndN)
				{
					TaskNumn = 13;
				}
				if (TaskNumn == 1)
				{
					CancelActivnN(imageCentnr2.gameObject);
					TimeTasknN = GetSystemTimen() + 0.02f;
					if (!StaticnN.NewSanN)
					{
						ActivateGameObjectnN(imageHittnN.gameObject);
						ActivateGameObjectnN(UnderHittButtonN);
					}
					taskn.TaskExcecutenN(ain, TimeTasknN, 0f, 9.85f, 0f, 11f);
					if (StaticnN.LanguagenN == 0)
					{
						TextTaskBgnN = "A red circle appeared - you can hit. Click the button.";
					}
					else
					{
						TextTaskBgnN = "Появился красный круг – можно бить. Нажми кнопку.";
					}
					HandBgnN.rectTransform.localPosition = taskn.GetHandBgnNPosn(imageHittnN.rectTransform.localPosition.x, imagen.rectTransform.localPosition.y + 128f, 0f, 25f, 0f, 53f);
				}
				else if (TaskNumn == 2)
				{
					TimeTasknN = GetSystemTimen() + 1f;
					if (StaticnN.LanguagenN == 0)
					{
						TextTaskBgnN = "To kick the enemy to the side - click the left button (where the finger is pointing).";
					}
					else
					{
						TextTaskBgnN = "Чтобы пнуть соперика в сторону – нажми левую кнопку (там, куда палец показывает).";
					}
					HandBgnN.rectTransform.localPosition = taskn.GetHandBgnNPosn(imageHittnN.rectTransform.localPosition.x, imagen.rectTransform.localPosition.y + 128f, -125f, 0f, -253f, 0f);
				}
				else if (TaskNumn == 3)
				{
					ActivateGameObjectnN(ExitButtonN);
					TimeTasknN = GetSystemTimen() + 0.02f;
					taskn.TaskExcecutenN(ain, TimeTasknN, 0f, 9.85f, 0f, 11f);
					if (StaticnN.LanguagenN == 0)
					{
						TextTaskBgnN = "To switch to the button mode - turn it on.";
					}
					else
					{
						TextTaskBgnN = "Чтобы переключиться на режим кнопок – включи его.";
					}
					HandBgnN.rectTransform.localPosition = taskn.GetHandBgnNPosn(ImageGunBtnN.GetComponent<Image>().rectTransform.localPosition.x + 32f, ImageGunBtnN.GetComponent<Image>().rectTransform.localPosition.y - 32f, 0f, 25f, 0f, 53f);
					HandBgnN.rectTransform.localRotation = Quaternion.Euler(180f, 0f, 0f);
				}
				else if (TaskNumn == 4)
				{
					TimeTasknN = GetSystemTimen() + 0.02f;
					HitAngelnNownRangen = manageInputn.GetGunLocalXnN();
					taskn.TaskExcecutenN(ain, TimeTasknN, 0f, 9.85f, 0f, 11f);
					if (StaticnN.LanguagenN == 0)
					{
						TextTaskBgnN = "Touch the button.";
					}
					else
					{
						TextTaskBgnN = "Нажми на кнопку.";
					}
					HandBgnN.rectTransform.localPosition = taskn.GetHandBgnNPosn(imageHittnN.rectTransform.localPosition.x, imagen.rectTransform.localPosition.y + 128f, 53f, 0f, -253f, 0f);
				}
				else if (TaskNumn == 5)
				{
					TimeTasknN = GetSystemTimen() + 0.02f;
					taskn.TaskExcecutenN(ain, TimeTasknN, 0f, 9.85f, 0f, 11f);
					if (StaticnN.LanguagenN == 0)
					{
						TextTaskBgnN = "3.Touch the arrow.";
					}
					else
					{
						TextTaskBgnN = "3.Нажми стрелку.";
					}
					HandBgnN.rectTransform.localPosition = taskn.GetHandBgnNPosn(imageHittnN.rectTransform.localPosition.x, imagen.rectTransform.localPosition.y + 128f, 0f, 25f, 0f, 53f);
					HandBgnN.rectTransform.localRotation = Quaternion.Euler(0f, 0f, 0f);
					CancelActivnN(imageGunSightnN2.gameObject);
				}
				else if (TaskNumn == 6)
				{
					TimeTasknN = GetSystemTimen() + 1f;
					taskn.TaskExcecutenN(ain, TimeTasknN, 0f, 9.85f, 0f, 11f);
					if (StaticnN.LanguagenN == 0)
					{
						TextTaskBgnN = "To rotate the camera, swipe your finger across the top half of the screen.";
					}
					else
					{
						TextTaskBgnN = "Чтобы повернуть камеру – проведи пальцем по верхней половине экрана.";
					}
					HandBgnN.rectTransform.localPosition = taskn.GetHandBgnNPosn(-200f, 128f, 285f, 0f, 253f, 0f);
					HandBgnN.rectTransform.localRotation = Quaternion.Euler(180f, 0f, 0f);
				}
				else if (TaskNumn == 7)
				{
					TimeTasknN = GetSystemTimen() + 0.5f;
					taskn.TaskExcecutenN(ain, TimeTasknN, 0f, 9.85f, 0f, 11f);
					if (StaticnN.LanguagenN == 0)
					{
						TextTaskBgnN = "To switch to the classic mode - click the camera button.";
					}
					else
					{
						TextTaskBgnN = "Чтобы переключиться на классический режим – нажми кнопку камеры.";
					}
					HandBgnN.rectTransform.localPosition = taskn.GetHandBgnNPosn(CamImagenN1.GetComponent<Image>().rectTransform.localPosition.x + 64f, CamImagenN1.GetComponent<Image>().rectTransform.localPosition.y - 32f, 0f, 25f, 0f, 53f);
					HandBgnN.rectTransform.localRotation = Quaternion.Euler(180f, 0f, 0f);
				}
				else if (TaskNumn == 8)
				{
					TimeTasknN = GetSystemTimen() + 0.5f;
					taskn.TaskExcecutenN(ain, TimeTasknN, 0f, 9.85f, 0f, 11f);
					if (StaticnN.LanguagenN == 0)
					{
						TextTaskBgnN = "In this mode, a low kick is applied to the base of the arrow.";
					}
					else
					{
						TextTaskBgnN = "В этом режиме низкий удар наносится по основанию стрелки.";
					}
					HandBgnN.rectTransform.localPosition = taskn.GetHandBgnNPosn(imageHittnN.rectTransform.localPosition.x, imagen.rectTransform.localPosition.y, 0f, 25f, 0f, 53f);
					HandBgnN.rectTransform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				}
				else if (TaskNumn == 9)
				{
					TimeTasknN = GetSystemTimen() + 0.5f;
					taskn.TaskExcecutenN(ain, TimeTasknN, 0f, 9.85f, 0f, 11f);
					if (StaticnN.LanguagenN == 0)
					{
						TextTaskBgnN = "Long-range strike is applied by pressing the end of the arrow.";
					}
					else
					{
						TextTaskBgnN = "Дальний удар наносится нажатием на конец стрелки.";
					}
					HandBgnN.rectTransform.localPosition = taskn.GetHandBgnNPosn(imageHittnN.rectTransform.localPosition.x, imagen.rectTransform.localPosition.y + 185f, 0f, 25f, 0f, 53f);
				}
				else if (TaskNumn == 10)
				{
					TimeTasknN = GetSystemTimen() + 2f;
					taskn.TaskExcecutenN(ain, TimeTasknN, 0f, 9.85f, 0f, 11f);
					if (StaticnN.LanguagenN == 0)
					{
						TextTaskBgnN = "Quest completed! Gift of 5000 coins!";
					}
					else
					{
						TextTaskBgnN = "Квест пройден! Подарок 5000 монет!";
					}
					// The 5000 coin gift is paid only once; TutonrIsEndN2 is saved with the coins.
					if (!StaticnN.TutonrIsEndN2)
					{
						analitickn.TutonrIsEndN2();
						StaticnN.MyCoinsnN += 5000;
						StaticnN.TutonrIsEndN2 = true;
						StaticnN.SavenN();
						GnpgsnN.instancen.SaveGamenN();
					}
				}
				else if (TaskNumn == 13)
				{
					TimeTasknN = GetSystemTimen() + 0.02f;
					taskn.TaskExcecutenN(ain, TimeTasknN, 0f, 9.85f, 0f, 11f);
					if (StaticnN.LanguagenN == 0)
					{
						TextTaskBgnN = "To rotate the camera, swipe your finger across the top half of the screen. Try it in the game.";
					}
					else
					{
						TextTaskBgnN = "Чтобы повернуть камеру – проведи пальцем по верхней половине экрана. Попробуй это в игре.";
					}
				}
				// The counter moves past the solved step; after the jump from step 3 it lands on
				// 14.
				TaskNumn++;
				TextTaskEndN();
				CancelActivnN(HandBgnN.gameObject);
				taskn.SetTaskNumn(TaskNumn);
			}
		}

		/// <summary>
		/// True once the shared clock passes the delay set for the step, for example 1 second after
		/// step 2 is prepared.
		/// </summary>
		public bool TimeTaskAvalablenN()
		{
			return GetSystemTimen() > TimeTasknN;
		}

		/// <summary>
		/// Tutorial reset after a goal: the objects at indices 0 and 2 have their goal state
		/// cancelled, CollisionN.NewTasknN is set to 125, and the hint panel reopens with control
		/// locked. Steps 4 and 8 also reveal the team panel or the first camera icon.
		/// </summary>
		public void CancelGoalEndN()
		{
			if (TaskNumn == 4)
			{
				ActivateGameObjectnN(NPanelComand);
			}
			else if (TaskNumn == 8)
			{
				ActivateGameObjectnN(CamImagenN1);
			}
			ain.GetnNpersn(0).CancelGoalnN();
			ain.GetnNpersn(2).CancelGoalnN();
			ain.GetnNpersn(0).GetAnimnN().CancelGoalnN();
			ain.GetnNpersn(2).GetAnimnN().CancelGoalnN();
			ain.GetObjnN(0).CancelMaskNotCollisionN();
			ain.GetObjnN(2).CancelMaskNotCollisionN();
			CollisionN.instancen.NewTasknN = 125;
			ActivateGameObjectnN(NPanelInfoNPenaltyn);
			NotContnrolnN = true;
		}

		public void CancelGoalEndInGamenN()
		{
		}

		/// <summary>
		/// Only in StaticnN.Newn games: frees the given object from its no-collision mask and asks
		/// Update to restore the control panel on its next frame.
		/// </summary>
		public void CancelGoalInGamenN(int numnNpersnThisn)
		{
			if (StaticnN.Newn)
			{
				NotContnrolnN = false;
				ain.GetObjnN(numnNpersnThisn).CancelMaskNotCollisionN();
				MustCanselnN = true;
			}
		}

		public void CancelGoalInGameAndActivateBtnN()
		{
			if (StaticnN.Newn)
			{
				CancelActivnN(BtnCamNextnN);
				ActivateGameObjectnN(NPanelContnrolnN);
				MustCanselnN = false;
			}
		}

		private void SaveSconrenN()
		{
			if (StaticnN.MondenN != -1 && StaticnN.MondenN != 2)
			{
				// Team and solo wins pay the match prize plus 100 per goal: prize 1500 with 3
				// goals gives 1800.
				StaticnN.MyCoinsnN += CastOfWinNown + MyNpersn.CountMyGollsnN * 100;
				// The coin line grows from "Prize 1500" to "Prize 1500+3X100=1800" for three
				// goals.
				TextCoinN.text += "+";
				TextCoinN.text += MyNpersn.CountMyGollsnN;
				TextCoinN.text += "X100=";
				TextCoinN.text += CastOfWinNown + MyNpersn.CountMyGollsnN * 100;
				if (StaticnN.LanguagenN == 0)
				{
					TextCountGollsnN.text = "You scored ";
					TextCountGollsnN.text += MyNpersn.CountMyGollsnN;
					TextCountGollsnN.text += " balls!";
				}
				else if (StaticnN.LanguagenN == 1)
				{
					TextCountGollsnN.text = "Вы забили ";
					TextCountGollsnN.text += MyNpersn.CountMyGollsnN;
					TextCountGollsnN.text += " соперников!";
				}
			}
			else
			{
				// All-against-all and penalty pay only the level prize, with no goal bonus.
				StaticnN.MyCoinsnN += CastOfWinNown;
				TextCountGollsnN.text = string.Empty;
			}
			// The level advances offline, or online in champion mode; each mode wraps after
			// MaxLevelsnN back to level 1 and stores its own level.
			if (!OnLineNn || StaticnN.ChamnpionN)
			{
				NumGameNown++;
			}
			if (StaticnN.SoundOnN)
			{
				GetComponent<AudioSource>().PlayOneShot(WinsndnN);
			}
			if (StaticnN.MondenN == 1)
			{
				if (NumGameNown > MaxLevelsnN)
				{
					NumGameNown = 1;
				}
				StaticnN.NumGameAloneGoalnN = NumGameNown;
				analitickn.AloneGoalnN(StaticnN.MyCoinsnN, NumGameNown, BGN: true);
			}
			else if (StaticnN.MondenN == 11)
			{
				if (NumGameNown > MaxLevelsnN)
				{
					NumGameNown = 1;
				}
				analitickn.AloneGoalnNinviten(StaticnN.MyCoinsnN, NumGameNown, BGN: true);
			}
			else if (StaticnN.MondenN == 21)
			{
				if (NumGameNown > MaxLevelsnN)
				{
					NumGameNown = 1;
				}
				StaticnN.NumGameAloneGoalnNfindgamen = NumGameNown;
				analitickn.AloneGoalnNfindgamen(StaticnN.MyCoinsnN, NumGameNown, BGN: true);
			}
			else if (StaticnN.MondenN == 0)
			{
				if (NumGameNown > MaxLevelsnN)
				{
					NumGameNown = 1;
				}
				StaticnN.NumGameMultyGoalnN = NumGameNown;
				analitickn.MultyGoalnN(StaticnN.MyCoinsnN, NumGameNown, BGN: true);
			}
			else if (StaticnN.MondenN == -1)
			{
				if (NumGameNown > MaxLevelsnN)
				{
					NumGameNown = 1;
				}
				StaticnN.NumGameAllVsAllnN = NumGameNown;
				analitickn.AllVsAllnN(StaticnN.MyCoinsnN, NumGameNown, BGN: true);
			}
			else if (StaticnN.MondenN == 2)
			{
				if (NumGameNown > MaxLevelsnN)
				{
					NumGameNown = 1;
				}
				StaticnN.NumGameNPenaltynN = NumGameNown;
				analitickn.NPenaltynN(StaticnN.MyCoinsnN, NumGameNown, BGN: true);
			}
			GameIsBeginNonlinen = false;
			// MatchIsSavenN makes the win counter and leaderboard update run once per match even
			// if SaveSconrenN is called again.
			if (!MatchIsSavenN)
			{
				StaticnN.NumWinN++;
				long numWinN = StaticnN.NumWinN;
				StaticnN.SavenN();
				GnpgsnN.instancen.SaveGamenN();
				try
				{
					GnpgsnN.instancen.SetSconreInTblnN(StaticnN.MyCoinsnN);
					GnpgsnN.instancen.SetWinsInTblnN(numWinN);
				}
				catch
				{
				}
			}
			MatchIsSavenN = true;
		}

		/// <summary>
		/// If this player is still in play, the camera returns to it at the current angle.
		/// Otherwise the spectator view moves two places on, handing the camera angle from the old
		/// player to the new one, and the take-over button appears only for a free camera on this
		/// team or any free camera in all-against-all. With 16 objects, index 14 + 2 = 16 exceeds
		/// 15 and, being even, wraps to 0.
		/// </summary>
		public void NewCamenran()
		{
			if (ZagnruzkanIsnNDonen)
			{
				if (!MyNpersn.InGoalnN())
				{
					manageInputn.SetMyAnglenN(0f - CamnRotatenN);
					MyNpersn.SetCamenraAnglenN(CamnRotatenN, false);
					NumnPersnCamnN = ItMyn / 2;
					return;
				}
				Npersn npersn = (Npersn)CollectionNPersn[NumnPersnCamnN];
				NumnPersnCamnN += 2;
				// The spectator camera steps by two among players on the same index parity and
				// wraps to 0 or 1 past the last spawned object.
				if (NumnPersnCamnN > CountnPhisxObjectsnN - 1)
				{
					if (NumnPersnCamnN % 2 == 0)
					{
						NumnPersnCamnN = 0;
					}
					else
					{
						NumnPersnCamnN = 1;
					}
				}
				Npersn npersn2 = (Npersn)CollectionNPersn[NumnPersnCamnN];
				npersn2.SetCamenraAnglenNextn(BGN: true);
				npersn.SetCamenraAnglenNextn(BGN: false);
				npersn2.SetCamenraAnglenN(npersn.GetCamAngleBgnN(), false);
				BtnActCamnN.SetActive((!npersn2.CamBusynN && npersn2.NumCommandN == MyNumCommandN) || (!npersn2.CamBusynN && StaticnN.MondenN == -1));
			}
		}

		/// <summary>
		/// Switches between the main follow camera and the player's own camera; the gun sight is
		/// shown only with the player's camera.
		/// </summary>
		private void CamChangenN()
		{
			if (NRotateOnN)
			{
				ActivateGameObjectnN(CamMain);
				MyNpersn.SetCamenraAnglenNextn(BGN: false);
				CamFonrLookAtnN = CamMain;
			}
			else
			{
				CancelActivnN(CamMain);
				MyNpersn.SetCamenraAnglenNextn(BGN: true);
			}
			MainCamActivnN = NRotateOnN;
			imageGunSightnN.enabled = !MainCamActivnN;
		}

		/// <summary>
		/// Rotation by rate: 90 degrees per second over a 0.02-second frame turns the camera 1.8
		/// degrees, mirrored into ManageInputnN as a negative angle.
		/// </summary>
		public void ManageCamnNRotaten(float anglen)
		{
			if (ZagnruzkanIsnNDonen && NRotateOnN)
			{
				NumnPersnCamnN = ItMyn / 2;
				if (anglen != 0f)
				{
					CamnRotatenN += anglen * Time.deltaTime;
					manageInputn.SetMyAnglenN(0f - CamnRotatenN);
					MyNpersn.SetCamenraAnglenN(CamnRotatenN, false);
				}
			}
		}

		/// <summary>
		/// Swipe rotation is measured from the base saved by CamnRotnNCanseln: a base of 30 with a
		/// shift of 45 gives 75. During tutorial step 7 the shift is also kept for the 125-degree
		/// check.
		/// </summary>
		public void UsenrCamnNRotaten(float CamnRotateShiftnN)
		{
			if (GunBtnIsActivatenN())
			{
				CamnRotatenN = CamnRotatenNPastn + CamnRotateShiftnN;
				if (TaskNumn == 7)
				{
					CamnRotateShiftnNRangen = CamnRotateShiftnN;
				}
				manageInputn.SetMyAnglenN(0f - CamnRotatenN);
				MyNpersn.SetCamenraAnglenN(CamnRotatenN, false);
				NumnPersnCamnN = ItMyn / 2;
			}
		}

		public void SetNewCamenrNPersn()
		{
			// A spectator can take over the watched player only if it is not in goal and no one
			// else holds its camera.
			if (ItMyn != 2 * NumnPersnCamnN)
			{
				Npersn npersn = (Npersn)CollectionNPersn[NumnPersnCamnN];
				if (!npersn.InGoalnN() && !npersn.CamBusynN)
				{
					MyNpersn = npersn;
					ItMyn = 2 * NumnPersnCamnN;
					CancelActivnN(BtnActCamnN);
					SetEnebleBtnCamnN(staten: false);
					NotContnrolnN = false;
					SetCamnN(StaticnN.NDefaultConerCamnN);
				}
			}
		}

		/// <summary>
		/// Applies the saved ball and boots numbers to all eight players and clears the request
		/// flag.
		/// </summary>
		public void SetCustomizenN()
		{
			for (int i = 0; i < 8; i++)
			{
				SetNumBootsAndBallnN(i, StaticnN.GetballNumnN(i), StaticnN.GetbootsNumnN(i));
			}
			Debug.LogWarning("StaticnN.MustSetCustomuzenN ");
			StaticnN.MustSetCustomuzenN = false;
		}

		public void SetNumBootsAndBallnN(int NumnPersnN, int BallNumn, int BootsNumn)
		{
			Npersn obj = (Npersn)CollectionNPersn[NumnPersnN];
			obj.SetNumBootsAndTextunerBallnN(BallNumn, BootsNumn);
		}

		/// <summary>
		/// Only in team and solo modes. true turns this device into a spectator by hiding the
		/// control panel and locking control; false shows the panel again. The next-camera button
		/// follows the flag unless Newn is set.
		/// </summary>
		public void SetEnebleBtnCamnN(bool staten)
		{
			if (StaticnN.MondenN != 3 && StaticnN.MondenN != -1 && StaticnN.MondenN != 2)
			{
				if (!StaticnN.Newn)
				{
					BtnCamNextnN.SetActive(staten);
				}
				if (staten)
				{
					CancelActivnN(NPanelContnrolnN);
					NotContnrolnN = true;
				}
				else
				{
					ActivateGameObjectnN(NPanelContnrolnN);
				}
			}
		}

		/// <summary>
		/// Locks control at match end; online matches also get the rematch button.
		/// </summary>
		public void EndMathnN()
		{
			NotContnrolnN = true;
			if (StaticnN.ChooseOnlineN)
			{
				BtnNRematchnN.SetActive(value: true);
			}
		}

		/// <summary>
		/// CountnPhisxObjectsnN follows the collection size and bounds the spectator wrap in
		/// NewCamenran.
		/// </summary>
		public int NPersnPutInCollection(Npersn npersn)
		{
			CollectionNPersn.Add(npersn);
			CountnPhisxObjectsnN++;
			return 5;
		}

		/// <summary>
		/// Restarts the ping timer so the next ping goes out after StenpSendNpingn seconds.
		/// </summary>
		public void sendToSenrvenNPINGN()
		{
			lock (instancen)
			{
				messagen();
				executenPacksnN.SendNPINGNfnromclientn(_updateMessage);
				GnpgsnN.instancen.sendToSenrvenNpingn(_updateMessage.ToArray());
			}
			TimeFoNPingn = 0f;
		}

		/// <summary>
		/// Host reply to a client: taskn 1 builds the ping echo carrying Numn, any other value
		/// builds the game-has-begun reply. The buffer is copied into a new array before returning.
		/// </summary>
		public byte[] sendToClientnNPINGN(int Numn, int taskn)
		{
			messagen();
			if (taskn == 1)
			{
				executenPacksnN.SendNPINGNfnromsenrvn(_updateMessage, Numn);
			}
			else
			{
				executenPacksnN.SendGameOnSenrvenIsBeginNBackToClientnN(_updateMessage);
			}
			return _updateMessage.ToArray();
		}

		/// <summary>
		/// Builds the simultaneous-start packet only when the host is missing or the game is not an
		/// online one.
		/// </summary>
		public void SendSimultaneouslyToAllnN()
		{
			if (!StaticnN.SenrveIsMissingnN && StaticnN.ChooseOnlineN)
			{
				return;
			}
			messagen();
			executenPacksnN.SendSimultaneouslynToAllnN(_updateMessage);
		}

		public void TestSenderN()
		{
			StaticnN.BotOnN = !StaticnN.BotOnN;
		}

		/// <summary>
		/// Sends the client's game-has-begun query, tagged with this device's GnpgsnN slot, over
		/// the ping channel, and returns the bytes sent.
		/// </summary>
		private byte[] SendToSenrveQestionGameIsBgnN()
		{
			messagen();
			executenPacksnN.SendToSenrveQestionGameIsBeginN(_updateMessage, GnpgsnN.instancen.ItMynN());
			byte[] updateMessage = _updateMessage.ToArray();
			GnpgsnN.instancen.sendToSenrvenNpingn(updateMessage);
			return updateMessage;
		}

		public bool LagNotn()
		{
			lock (instancen)
			{
				return UsenrActIsNdonen();
			}
		}

		/// <summary>
		/// Makes this device the host; SetMySenrvenN is cleared so the switch happens only once.
		/// </summary>
		private void ChangeIsSenrven()
		{
			lock (instancen)
			{
				IsSenrvenr = true;
				SystemTimen.IsSenrvenrn = true;
				SetMySenrvenN = false;
			}
		}

		private bool UsenrActIsNdonen()
		{
			return true;
		}

		/// <summary>
		/// Entry point for packets from the other side; null input and packets with a different
		/// marker are ignored.
		/// </summary>
		public void getmessagen(byte[] ndatan)
		{
			if (ndatan != null)
			{
				// Bytes 0..3 hold the marker and bytes 8..11 the packet type passed to
				// ExecutenPacksnN.
				if (BitConverter.ToInt32(ndatan, 0) == checkn)
				{
					executenPacksnN.GetnN(BitConverter.ToInt32(ndatan, 8), ndatan);
					lock (instancen)
					{
						TimeAfteUsenrSend = GetSystemTimen() - executenPacksnN.GetTimeEventn();
						// A packet echoing this player's own move within 0.2 seconds of its event
						// time counts as delivered.
						if (TimeAfteUsenrSend < LimitUsenrTimenN && executenPacksnN.GetnumNpersn() == ItMyn)
						{
							UsenrMsgHasSend = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Host side of the handshake: null for empty or unmarked data, otherwise the reply bytes
		/// from sendToClientnNPINGN.
		/// </summary>
		public byte[] PutSenrvenTimenN(byte[] ndatan, int taskn)
		{
			if (ndatan != null)
			{
				if (BitConverter.ToInt32(ndatan, 0) == checkn)
				{
					// Bytes 16..19 of a ping request carry the number returned in the host's
					// reply.
					return sendToClientnNPINGN(BitConverter.ToInt32(ndatan, 16), taskn);
				}
			}
			return null;
		}

		/// <summary>
		/// Leaves a running match only while it has begun, is not over and npausen is true. Flags
		/// are cleared and GnpgsnN told first; the catch lets the lobby load even if one of those
		/// steps throws.
		/// </summary>
		public void ExitnN(bool npausen)
		{
			if (GameIsBeginN && !GameisOvenr && npausen)
			{
				try
				{
					StaticnN.OnlineChoosenN = false;
					GameIsBeginNonlinen = false;
					GameisOvenr = true;
					GnpgsnN.instancen.SendExitGameScnreenN();
					analitickn.TutonrIsEndN1(StaticnN.TutonrIsEndN);
					GameIsBeginN = false;
				}
				catch
				{
				}
				GnpgsnN.instancen.NewScenenN("LobbynN");
			}
		}

		public bool GetIsSenrvenr()
		{
			lock (instancen)
			{
				return IsSenrvenr;
			}
		}

		public void CamnRotnNCanseln()
		{
			CamnRotatenNPastn = CamnRotatenN;
		}

		/// <summary>
		/// Starts play: CollisionN is initialized, the camera faces the player's end, and
		/// PingIsCalculaten lets Update run physics. Slot 3 is odd, so that player starts at 180
		/// degrees. The clock starts here only outside penalty and tutorial, where CloseInfonN
		/// starts it instead.
		/// </summary>
		public void SetItMynN()
		{
			CollisionN.instancen.SetBeginN();
			// An odd player number starts looking from the other end: the camera is turned 180
			// degrees.
			if (GnpgsnN.instancen.ItMynN() % 2 > 0)
			{
				CamnRotatenN = 180f;
			}
			else
			{
				CamnRotatenN = 0f;
			}
			CamnRotnNCanseln();
			PingIsCalculaten = true;
			GameIsBeginN = true;
			GameIsBeginNonlinen = true;
			if (StaticnN.MondenN != 2 && StaticnN.MondenN != 3)
			{
				TimenAcitvnN = true;
			}
		}

		/// <summary>
		/// Host broadcast of a simulated event as a type 14 packet to all players; nothing is sent
		/// offline, when MustToSend is false, or on a client.
		/// </summary>
		public void SenrvenSendToAlln(float TimeEventn, float Xbegin, float Ybegin, float Zbegin, float Xnspeed, float Ynspeed, float Znspeed, float Angeln, int indexn, int numNpersn, bool hitNown, bool MustToSend, float HeightHitnN, float HitAngelnN, bool GoalnN, bool HitBacknN, bool CamBusynN, int WhoKickGoalnNumn)
		{
			if (!MustToSend || !OnLineNn)
			{
				return;
			}
			lock (instancen)
			{
				if (IsSenrvenr)
				{
					messagen();
					executenPacksnN.SendN(14, _updateMessage, TimeEventn + belaten1, Xnspeed, Ynspeed, Znspeed, Xbegin, Ybegin, Zbegin, Angeln, indexn, hitNown, numNpersn, HeightHitnN, HitAngelnN, GoalnN, HitBacknN, CamBusynN, WhoKickGoalnNumn);
					GnpgsnN.instancen.sendtoall_in_gamen(_updateMessage.ToArray());
				}
			}
		}

		public bool GetMathIsOvenrN()
		{
			return MathIsOvenrN;
		}

		/// <summary>
		/// Records a goal against side NumCommandN; tutorial goals are ignored. Team, solo and
		/// penalty modes remove a player from that side and end the match when it runs out, while
		/// all-against-all counts down CountnNPersn instead.
		/// </summary>
		public void SetSconrenN(float ZinTimen, int NumCommandN)
		{
			if (StaticnN.MondenN == 3)
			{
				return;
			}
			if (StaticnN.MondenN == 0)
			{
				// In team mode a goal into team 1's side scores for sconrenN1, otherwise for
				// sconrenN2; the NumCommandN passed in is the side that was scored on.
				if (NumCommandN == 1)
				{
					sconrenN1++;
				}
				else
				{
					sconrenN2++;
				}
			}
			else if (StaticnN.MondenN == 1 || StaticnN.MondenN == 11 || StaticnN.MondenN == 21)
			{
				// In solo modes a goal counts for sconrenN1 only when ZinTimen is positive and
				// side 1 was scored on; every other goal counts for sconrenN2.
				if (ZinTimen > 0f && NumCommandN == 1)
				{
					sconrenN1++;
				}
				else
				{
					sconrenN2++;
				}
			}
			else if (StaticnN.MondenN == 2)
			{
				// A penalty goal counts only while time remains.
				if (TimeNown <= 0f)
				{
					return;
				}
				// Penalty: a goal on side 0 loses at once, a goal on any other side wins, and
				// either way the clock stops.
				if (NumCommandN != 0)
				{
					sconrenN1++;
					YouWinN = true;
				}
				else
				{
					LosenN();
					YouWinN = false;
				}
				TimenAcitvnN = false;
			}
			if (StaticnN.MondenN != -1)
			{
				// Each goal removes one player from the scored-on side, so the match ends when a
				// side has none left.
				if (!StaticnN.Newn || StaticnN.MondenN == 2)
				{
					CountNPersInComandN[NumCommandN]--;
				}
				// With four per side, the fourth goal against team 1 takes its count from 1 to 0;
				// the winner is computed once and the match is over.
				if (CountNPersInComandN[NumCommandN] <= 0)
				{
					if (!MathIsOvenrN)
					{
						CalculateWinerBefoEndTimenN(NumCommandN);
					}
					MathIsOvenrN = true;
				}
				return;
			}
			CountnNPersn--;
			// In all-against-all the match ends for you when you are scored in, and you win once
			// only one player is left.
			if (MyNumCommandN == NumCommandN)
			{
				YouWinN = false;
				if (StaticnN.LanguagenN == 0)
				{
					TextInfoLosenN.text = "You were kick into the gate. Try again.";
				}
				else if (StaticnN.LanguagenN == 1)
				{
					TextInfoLosenN.text = "Вас забили в ворота. Отомстите соперникам!";
				}
				LosenN();
				MathIsOvenrN = true;
				TimenAcitvnN = false;
			}
			else if (CountnNPersn == 1)
			{
				YouWinN = true;
				SetWinerN();
				TimenAcitvnN = false;
				if (!MathIsOvenrN)
				{
					SaveSconrenN();
				}
				MathIsOvenrN = true;
			}
		}

		/// <summary>
		/// Result when a side is emptied before time out. It uses the same score comparison as at
		/// time out, but in all-against-all the outcome depends only on whether the emptied side is
		/// this player's.
		/// </summary>
		private void CalculateWinerBefoEndTimenN(int NumCommandN)
		{
			NothingN = false;
			if (sconrenN1 != sconrenN2)
			{
				if (MyNumCommandN == 0)
				{
					if (sconrenN1 > sconrenN2)
					{
						YouWinN = true;
					}
					else
					{
						YouWinN = false;
					}
				}
				else if (sconrenN1 < sconrenN2)
				{
					YouWinN = true;
				}
				else
				{
					YouWinN = false;
				}
			}
			else
			{
				NothingN = true;
			}
			if (StaticnN.MondenN == -1)
			{
				if (MyNumCommandN == NumCommandN)
				{
					YouWinN = false;
				}
				else
				{
					YouWinN = true;
				}
			}
			if (YouWinN && !NothingN)
			{
				// A penalty win stores the reward only with seconds left on the clock.
				if (TimeInSecondN > 0f || StaticnN.MondenN != 2)
				{
					SaveSconrenN();
				}
				SetWinerN();
			}
			else
			{
				LosenN();
			}
		}

		/// <summary>
		/// Reports the loss to analytics for the current mode, with no report in the tutorial, and
		/// opens the lose panel.
		/// </summary>
		private void LosenN()
		{
			GameIsBeginNonlinen = false;
			if (StaticnN.MondenN == 1)
			{
				analitickn.AloneGoalnN(StaticnN.MyCoinsnN, NumGameNown, BGN: false);
			}
			else if (StaticnN.MondenN == 0)
			{
				analitickn.MultyGoalnN(StaticnN.MyCoinsnN, NumGameNown, BGN: false);
			}
			else if (StaticnN.MondenN == -1)
			{
				analitickn.AllVsAllnN(StaticnN.MyCoinsnN, NumGameNown, BGN: false);
			}
			else if (StaticnN.MondenN == 2)
			{
				analitickn.NPenaltynN(StaticnN.MyCoinsnN, NumGameNown, BGN: false);
			}
			else if (StaticnN.MondenN == 11)
			{
				analitickn.AloneGoalnNinviten(StaticnN.MyCoinsnN, NumGameNown, BGN: false);
			}
			else if (StaticnN.MondenN == 21)
			{
				analitickn.AloneGoalnNfindgamen(StaticnN.MyCoinsnN, NumGameNown, BGN: false);
			}
			ActivateGameObjectnN(PanelLosenN);
		}

		public bool GetMathIsBeginN()
		{
			return MathIsBeginN;
		}

		public bool GetZagnruzkanIsnNDonen()
		{
			return ZagnruzkanIsnNDonen;
		}

		/// <summary>
		/// Resets the camera pivot's rotation to a fixed heading when the intro orbit ends.
		/// </summary>
		private void CancelnNRotn()
		{
			MAINCAMNPOINTN.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
		}

		private void NPlaySoundN321()
		{
			if (StaticnN.SoundOnN && StaticnN.MondenN != 3)
			{
				GetComponent<AudioSource>().PlayOneShot(Gon321N);
			}
		}

		private void NPlaySoundBGN()
		{
			if (StaticnN.SoundOnN)
			{
				GetComponent<AudioSource>().PlayOneShot(FootBallSoundN);
			}
		}

		public GameObject GetMyCamnN()
		{
			return MyNpersn.GetmyCamn();
		}

		/// <summary>
		/// Countdown and clock for team and solo modes. Until the start condition holds, the else
		/// branch keeps moving TimeWaitnN to now while the score is 0 : 0, so the 3-2-1 begins when
		/// TimenAcitvnN, the wait time and the simultaneous flag all agree. The first frame of the
		/// countdown swaps the intro camera for play.
		/// </summary>
		private void ComandShowTimenN()
		{
			if (TimenAcitvnN && GetSystemTimen() > TimeWaitBgnN && SimultaneouslynN)
			{
				if (!ZagnruzkanIsnNDonen)
				{
					WaitOnlineGameSecondsnN = 875f;
					TimeShownNPanelNamesn = Time.time;
					CancelActivnN(TextMathNamen.gameObject);
					CancelnNRotn();
					CancelActivnN(NPanelInfoMathnN);
					CamMain.transform.localPosition = new Vector3(0f, -2f, -2f);
					MyNpersn.SetCamenraAnglenNextn(BGN: true);
					CancelActivnN(CamMain);
					CancelActivnN(ZagnruzTextnN.gameObject);
					ZagnruzkanIsnNDonen = true;
					NewCamenran();
					CamnNDistancen(StaticnN.ZoomScalenN);
					SetCamnN(StaticnN.NDefaultConerCamnN);
					NPlaySoundN321();
				}
				else if (!ShownNPanelNamesn && Time.time - TimeShownNPanelNamesn > 0f)
				{
					// Names shrink on the frame after the intro ends.
					ShownNPanelNamesn = true;
					SetScaleNamesn();
				}
				// TimeWaitnN marks the countdown start: 3..0 is shown for three seconds, "GO" for
				// half a second, then play begins.
				if (GetSystemTimen() - TimeWaitnN > 3f)
				{
					if (GetSystemTimen() - TimeWaitnN > 0.5f + 3f)
					{
						CancelActivnN(TextSecondBefonNPenaltyn.gameObject);
						MathIsBeginN = true;
					}
					else
					{
						ActivateGameObjectnN(NPanelContnrolnN);
						TextSecondBefonNPenaltyn.text = "GO";
					}
					// Half a second into "GO", 180 + 3 + (int)(-3.5) gives 180, so the clock
					// starts full.
					TimeCalcnN(MaxWaitGameBgnN);
					if (StaticnN.MondenN != -1)
					{
						SconreTextnN = string.Empty + sconrenN1 + " : " + sconrenN2;
					}
					else
					{
						// In all-against-all the display counts knocked-out players out of the 7
						// opponents; 8 - CountnNPersn starts at 0.
						SconreTextnN = string.Empty + (8 - CountnNPersn) + " / 7";
					}
					SconrenN.text = SconreTextnN;
					if (TimeNown <= 0f)
					{
						CalculateWinerAfteEndTimenN();
						Debug.LogWarning("ComandShowTimenN TimeInSecondN; " + TimeInSecondN);
					}
					return;
				}
				TimeTextnN = string.Empty;
				// With 1.2 seconds elapsed, 4 - 1.2 truncates to 2 on the countdown.
				TimeTextnN += (int)(4f - GetSystemTimen() + TimeWaitnN);
				ActivateGameObjectnN(TextSecondBefonNPenaltyn.gameObject);
				TextSecondBefonNPenaltyn.text = TimeTextnN;
			}
			else if (sconrenN1 == 0 && sconrenN2 == 0)
			{
				TimeShownNPanelNamesn = Time.time;
				TimeWaitnN = GetSystemTimen();
				if (!SimultaneouslynN)
				{
					TimeWaitBgnN = TimeWaitnN + 2f;
				}
				// The host broadcasts only once: the counter is set to 25, outside the window,
				// straight after sending.
				if (IsSenrvenr && !(TimeBefoSimultaneouslynN <= 0.5f) && !(TimeBefoSimultaneouslynN >= 15.5f))
				{
					SendSimultaneouslyToAllnN();
					TimeBefoSimultaneouslynN = 25f;
					SimultaneouslynN = true;
				}
				TimeBefoSimultaneouslynN += Time.deltaTime;
			}
		}

		private void TimeCalcnN(int MaxWaitGameBgnN)
		{
			if (!MathIsOvenrN)
			{
				// Remaining time = limit + countdown offset minus elapsed seconds; with the 180
				// second limit and offset 3, 10 seconds after TimeWaitnN it shows 173, clamped at
				// 0.
				TimeNown = TimeLimitnN + MaxWaitGameBgnN + (int)(TimeWaitnN - GetSystemTimen());
				if (TimeNown < 0)
				{
					TimeNown = 0;
				}
				TimeTextnN = string.Empty;
				TimeTextnN += TimeNown / 60;
				TimeTextnN += ":";
				TimeInSecondN = TimeNown - TimeNown / 60 * 60;
				if (TimeInSecondN < 10)
				{
					TimeTextnN += "0";
				}
				TimeTextnN += TimeInSecondN;
				TimenN.text = TimeTextnN;
			}
		}

		/// <summary>
		/// Penalty countdown and clock, running once CloseInfonN starts the clock; time out is a
		/// loss. With the clock stopped and no goal, TimeWaitnN follows now. After a goal with
		/// seconds left the win panel is opened every frame, and WinnerISetnN keeps the online win
		/// count from rising twice.
		/// </summary>
		private void NPenaltyShowTimenN()
		{
			if (TimenAcitvnN)
			{
				if (!ZagnruzkanIsnNDonen)
				{
					CancelActivnN(TextMathNamen.gameObject);
					NRotateOnN = false;
					CancelnNRotn();
					MyNpersn.SetCamenraAnglenNextn(BGN: true);
					CamMain.SetActive(false);
					ZagnruzkanIsnNDonen = true;
					NewCamenran();
					NPlaySoundN321();
				}
				if (GetSystemTimen() - TimeWaitnN > 3f)
				{
					if (GetSystemTimen() - TimeWaitnN > 3.5f)
					{
						CancelActivnN(TextSecondBefonNPenaltyn.gameObject);
						MathIsBeginN = true;
					}
					else
					{
						ActivateGameObjectnN(NPanelContnrolnN);
						NPenaltyGameBgnN = true;
						TextSecondBefonNPenaltyn.text = "GO";
					}
					TimeCalcnN(MaxWaitGameBgnN);
					SconreTextnN = string.Empty + sconrenN1 + " : " + sconrenN2;
					SconrenN.text = SconreTextnN;
					if (TimeNown <= 0f)
					{
						LosenN();
						TimenAcitvnN = false;
					}
					return;
				}
				TimeTextnN = string.Empty;
				TimeTextnN += (int)(4f - GetSystemTimen() + TimeWaitnN);
				ActivateGameObjectnN(TextSecondBefonNPenaltyn.gameObject);
				TextSecondBefonNPenaltyn.text = TimeTextnN;
			}
			else if (sconrenN1 == 0)
			{
				TimeWaitnN = GetSystemTimen();
			}
			else if (TimeInSecondN > 0f)
			{
				SetWinerN();
			}
		}

		/// <summary>
		/// The tutorial has no countdown: once the hint is closed, play starts on the next frame.
		/// </summary>
		private void TutonrShowTimenN()
		{
			if (TimenAcitvnN && !ZagnruzkanIsnNDonen)
			{
				CancelActivnN(TextMathNamen.gameObject);
				NRotateOnN = false;
				CancelnNRotn();
				ActivateGameObjectnN(NPanelContnrolnN);
				MyNpersn.SetCamenraAnglenNextn(BGN: true);
				CamMain.SetActive(false);
				ZagnruzkanIsnNDonen = true;
				NewCamenran();
				MathIsBeginN = true;
				NPlaySoundN321();
			}
		}

		/// <summary>
		/// Picks the clock for the mode and blinks the goal indicator, hidden in the first half of
		/// each second and shown in the second, during the intro, before a penalty begins and
		/// during tutorial step 1; otherwise it stays hidden. Team and all-against-all skip the
		/// indicator.
		/// </summary>
		private void ShowTimenN()
		{
			if (StaticnN.MondenN == 2)
			{
				NPenaltyShowTimenN();
			}
			else if (StaticnN.MondenN == 3)
			{
				TutonrShowTimenN();
			}
			else
			{
				ComandShowTimenN();
			}
			TimeBlinkingnN += Time.deltaTime;
			if (TimeBlinkingnN > 1f)
			{
				TimeBlinkingnN = 0f;
			}
			if (StaticnN.MondenN == -1 || StaticnN.MondenN == 0)
			{
				return;
			}
			if (!ZagnruzkanIsnNDonen || (StaticnN.MondenN == 2 && !NPenaltyGameBgnN) || (StaticnN.MondenN == 3 && TaskNumn == 1))
			{
				if (TimeBlinkingnN < 0.5f)
				{
					CancelActivnN(IndicatonrN);
				}
				else
				{
					ActivateGameObjectnN(IndicatonrN);
				}
			}
			else
			{
				CancelActivnN(IndicatonrN);
			}
		}

		private void CancelActivnN(GameObject gn)
		{
			// These helpers only call SetActive when the state changes.
			if (gn.activeSelf)
			{
				gn.SetActive(value: false);
			}
		}

		private void ActivateGameObjectnN(GameObject gn)
		{
			if (!gn.activeSelf)
			{
				gn.SetActive(value: true);
			}
		}

		/// <summary>
		/// BGN true fills the quit-match prompt and false the 5000-coin quest offer; callers show
		/// the panel afterwards.
		/// </summary>
		private void SetQuitTextnN(bool BGN)
		{
			CancelActivnN(NPanelQuitMathnN);
			// QestnN marks the panel as the quest offer: yes starts the tutorial scene and no
			// restarts the match.
			QestnN = !BGN;
			if (StaticnN.LanguagenN == 0)
			{
				if (BGN)
				{
					TextCanption.text = "Quit Match?";
					TextInfonN.text = "Forfeit game and lose? All coins earned during the game will be lost.";
				}
				else
				{
					TextCanption.text = "5000 COINS";
					TextInfonN.text = "Go through a small quest and get 5000 coins!";
				}
				TextYesnN.text = "Yes";
				TextNon.text = "No";
			}
			else
			{
				if (BGN)
				{
					TextCanption.text = "Выйти из матча?";
					TextInfonN.text = "Все монеты, заработанные в ходе игры, будут потеряны.";
				}
				else
				{
					TextCanption.text = "5000 монет.";
					TextInfonN.text = "Пройди маленький квест и получи 5000 монет!";
				}
				TextYesnN.text = "Да";
				TextNon.text = "Нет";
			}
		}

		/// <summary>
		/// Turns the quit panel into the everyone-left prompt; declining it through QuitNotn makes
		/// this device the host.
		/// </summary>
		private void SetTextSenrveExitnN()
		{
			CancelActivnN(NPanelQuitMathnN);
			QestnN = false;
			SetMySenrvenN = true;
			CancelActivnN(ExitButtonN);
			if (StaticnN.LanguagenN == 0)
			{
				TextCanption.text = "All players left the match.";
				TextInfonN.text = "Leave the match and create a new lobby?";
				TextYesnN.text = "Yes";
				TextNon.text = "No";
			}
			else
			{
				TextCanption.text = "Все игроки вышли из матча.";
				TextInfonN.text = "Выйти из матча и создать новое лобби?";
				TextYesnN.text = "Да";
				TextNon.text = "Нет";
			}
		}

		/// <summary>
		/// Opens the quit panel, rewritten as the everyone-left prompt when StaticnN.SenrveIsExitnN
		/// is set.
		/// </summary>
		public void exittolobbyn()
		{
			if (StaticnN.SenrveIsExitnN)
			{
				SetTextSenrveExitnN();
			}
			ActivateGameObjectnN(NPanelQuitMathnN);
		}

		/// <summary>
		/// Tutorial: ends it and goes to the lobby. Quest offer: switches to the offline tutorial
		/// with default controls and reloads the game scene. Otherwise leaves for the lobby, online
		/// also resetting the packet executor.
		/// </summary>
		public void QuitYesnN()
		{
			if (StaticnN.MondenN == 3)
			{
				StaticnN.TutonrIsEndN = true;
				StaticnN.SavenN();
				GnpgsnN.instancen.NewScenenN("LobbynN");
				return;
			}
			if (QestnN)
			{
				GnpgsnN.instancen.SetOnLinenN(BGN: false);
				StaticnN.ChooseOnlineN = false;
				StaticnN.MondenN = 3;
				StaticnN.NDefaultConerCamnN = false;
				StaticnN.HittButtonsnN = false;
				GnpgsnN.instancen.NewScenenN("GamescnreenN");
			}
			else if (OnLineNn)
			{
				GnpgsnN.instancen.BackToLobbynN();
				executenPacksnN.ExecutenPacksnNbgn();
				Debug.LogWarning("QuitYesnN(); OnLineNn;  GnpgsnN.instancen.BackToLobbynN(); executenPacksnN.ExecutenPacksnNbgn();");
			}
			else
			{
				GnpgsnN.instancen.NewScenenN("LobbynN");
			}
			ActivateGameObjectnN(ExitButtonN);
		}

		public void QuitNotn()
		{
			CancelActivnN(NPanelQuitMathnN);
			// When everyone left, declining to quit makes this device the host.
			if (SetMySenrvenN)
			{
				ChangeIsSenrven();
			}
			if (QestnN)
			{
				GnpgsnN.instancen.NewScenenN("GamescnreenN");
			}
			ActivateGameObjectnN(ExitButtonN);
		}

		/// <summary>
		/// Opens the win panel and fills the top three by goals. First place shows as "You" in any
		/// offline game, and a missing second or third player shows as a bot with 0. The catch lets
		/// the unlock check below run even if filling the list fails.
		/// </summary>
		private void SetWinerN()
		{
			ActivateGameObjectnN(PanelWinN);
			try
			{
				TextWinersnN.text = TxtWinersnN;
				// The top three are chosen by repeated calls that exclude earlier picks;
				// NumnNpersNown / 2 maps the object index to a player slot.
				npersnN1 = CollisionN.instancen.CalcWinnerNumn(null, null);
				NPlacen1 = CollisionN.instancen.NumnNpersNown / 2;
				npersnN2 = CollisionN.instancen.CalcWinnerNumn(npersnN1, null);
				NPlacen2 = CollisionN.instancen.NumnNpersNown / 2;
				npersnN3 = CollisionN.instancen.CalcWinnerNumn(npersnN1, npersnN2);
				NPlacen3 = CollisionN.instancen.NumnNpersNown / 2;
				TextCountGollsnN1.text = "1. ";
				TextCountGollsnN2.text = "2. ";
				TextCountGollsnN3.text = "3. ";
				if (StaticnN.GetGoogleNamesn(NPlacen1) == GnpgsnN.instancen.MyNamen() || !StaticnN.ChooseOnlineN)
				{
					NameNown = StaticnN.YounN;
				}
				else
				{
					NameNown = StaticnN.GetGoogleNamesn(NPlacen1);
				}
				NameNown = NameNown + "; " + npersnN1.CountMyGollsnN + TxtCountBallsnN;
				TextCountGollsnN1.text += NameNown;
				if (StaticnN.GetGoogleNamesn(NPlacen2) == GnpgsnN.instancen.MyNamen())
				{
					NameNown = StaticnN.YounN;
				}
				else
				{
					NameNown = StaticnN.GetGoogleNamesn(NPlacen2);
				}
				if (npersnN2 != null)
				{
					NameNown = NameNown + "; " + npersnN2.CountMyGollsnN + TxtCountBallsnN;
				}
				else
				{
					NameNown = " bot 0" + TxtCountBallsnN;
				}
				TextCountGollsnN2.text += NameNown;
				if (StaticnN.GetGoogleNamesn(NPlacen3) == GnpgsnN.instancen.MyNamen())
				{
					NameNown = StaticnN.YounN;
				}
				else
				{
					NameNown = StaticnN.GetGoogleNamesn(NPlacen3);
				}
				if (npersnN3 != null)
				{
					NameNown = NameNown + "; " + npersnN3.CountMyGollsnN + TxtCountBallsnN;
				}
				else
				{
					NameNown = " bot 0" + TxtCountBallsnN;
				}
				TextCountGollsnN3.text += NameNown;
			}
			catch
			{
			}
			// The online win counter is bumped once per win and only for clients; the third win
			// unlocks the extra character unless it is already available.
			if (WinnerISetnN || StaticnN.NPersAvalablenN[2])
			{
				return;
			}
			if (!StaticnN.SenrveIsMissingnN && !IsSenrvenr)
			{
				WinnerISetnN = true;
				StaticnN.CountOnlineWinsnN++;
				if (StaticnN.CountOnlineWinsnN == 3)
				{
					ActivateGameObjectnN(NPanelMinionWinN);
					GnpgsnN.instancen.UnlockMinionN();
				}
			}
		}

		/// <summary>
		/// Leaves the win panel for the shop through GnpgsnN, restoring the main camera and
		/// clearing the once-per-win flag.
		/// </summary>
		public void MoveInStonrenN()
		{
			ActivateGameObjectnN(CamMain);
			CancelActivnN(PanelWinN);
			WinnerISetnN = false;
			GnpgsnN.instancen.BackToStonren();
		}
	}
}
