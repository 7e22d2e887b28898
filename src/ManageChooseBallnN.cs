/*
 * Turns mouse input into positions on a 3:2 window fitted inside a virtual screen 533 units tall,
 * split at a horizontal bound. Held presses below the bound set XNPosOfBootsnN; held presses above
 * it set YNRotOfnNPersn, which builds on itself once TouchUnpN records a release. ScreenFonXY must
 * run first, because the unit scale and the bound stay zero until it does. A separate pair of
 * methods tracks vertical panel drags in raw pixels.
 */
using UnityEngine;

namespace FootBallnN
{
	public class ManageChooseBallnN {

		private float CAMERA_HEIGHT = 533.0f;
		private float CAMERA_WIDTH;
		private float rationWH;
		private float heightWindow;
		private float widthWindow;
		private float UnitsNnperPixeln;
		private float fXlimitHitButton;
		private int wn, hn;
		private int           XlimitHitButton;
		private float shiftnW;
		private float shiftnH;

		private float XinUnitNown;
		private float YinUnitNown;
		private float XinUnitStaticnN;

		private float XTNown;
		private float YTNown;
		public float XNPosOfBootsnN = 0;
		private float BoundNPersThingsnN;
		private float XinUnitNown2;
		private float YinUnitNown2;
		private float XinUnitStaticnN2;
		private float XTNown2;
		private float YTNown2;
		public float YNRotOfnNPersn = 0;
		public float YNRotOfnNPersnBefonN = 0;
		private float YNPosnN;
		private float YinUnitStaticnN;

		private float YNposBeginN;

		public void ScreenFonXY()
		{
			wn = Screen.width;
			hn = Screen.height;
			UnitsNnperPixeln = CAMERA_HEIGHT / hn;
			CAMERA_WIDTH = CAMERA_HEIGHT * wn / hn; 

			rationWH = CAMERA_WIDTH / CAMERA_HEIGHT;

			// Wider than 3:2 leaves side margins: 1920x1080 gives a width of 947.56, a window of
			// 799.5 and shiftnW of 74.03.
			if(rationWH > 1.5f)
			{
				widthWindow = 3 * CAMERA_HEIGHT / 2;
				heightWindow = CAMERA_HEIGHT;
				shiftnW = (CAMERA_WIDTH - widthWindow) / 2;
				shiftnH = 0;
			}
			else if(rationWH < 1.5f)
			{
				widthWindow = CAMERA_WIDTH;
				heightWindow = 2 * CAMERA_WIDTH / 3;
				shiftnW = 0;
				shiftnH = (CAMERA_HEIGHT - heightWindow) / 2;
			}
			else
			{
				widthWindow = CAMERA_WIDTH;
				heightWindow = CAMERA_HEIGHT;
				shiftnW = 0;
				shiftnH = 0;
			}							
			// The bound is 193 window-scaled units above the window's bottom edge.
			BoundNPersThingsnN = shiftnH + 193 * heightWindow / CAMERA_HEIGHT;									
		}	
		public void XinUnitStaticnNewn(bool backn)
		{
			if(backn) 
			{
				// One step is 160 units when the window fills the height, and 5*160/800 = 1, so a
				// step moves XNPosOfBootsnN by exactly one XNDistanceBetweenN.
				XinUnitStaticnN -= 800 * heightWindow / CAMERA_HEIGHT / 5;
			}
			else
			{
				XinUnitStaticnN += 800 * heightWindow / CAMERA_HEIGHT / 5;
			}
		}

		public bool MoveThingsnN(float XNDistanceBetweenN)
		{
			if(!ThingIsTouchnN())
			{
				return false;
			}
			// An 800-unit drag from the anchor maps to five spacings.
			XNPosOfBootsnN = 5 * XNDistanceBetweenN * (XinUnitNown - XinUnitStaticnN) / 800;
			return true;
		}
		private bool ThingIsTouchnN()
		{
			XTNown = Input.mousePosition.x;
			YTNown = Input.mousePosition.y;

			XinUnitNown = XTNown * UnitsNnperPixeln;
			YinUnitNown = YTNown * UnitsNnperPixeln;

			if(Input.GetMouseButtonDown(0))
			{
				// The anchor is set only on the press frame, so later frames measure from where
				// the press began.
				XinUnitStaticnN = XinUnitNown;
			}	
			return (Input.GetMouseButton(0) && (YinUnitNown < BoundNPersThingsnN));
		}	
		public bool NRotatenNPersn(float KNRotn)
		{	
			if(!NPersIsTouchnN())
			{
				return false;
			}
			// The offset is added to the value saved at the last release, so successive drags
			// accumulate.
			YNRotOfnNPersn = KNRotn * (XinUnitNown2 - XinUnitStaticnN2) / 800 + YNRotOfnNPersnBefonN;
			return true;
		}	
		private bool NPersIsTouchnN()
		{
			XTNown2 = Input.mousePosition.x;
			YTNown2 = Input.mousePosition.y;

			XinUnitNown2 = XTNown2 * UnitsNnperPixeln;
			YinUnitNown2 = YTNown2 * UnitsNnperPixeln;

			if(Input.GetMouseButtonDown(0))
			{
				XinUnitStaticnN2 = XinUnitNown2;
			}	
			return (Input.GetMouseButton(0)&& (YinUnitNown2 > BoundNPersThingsnN));
		}							
		public bool TouchUnpN()
		{
			if(Input.GetMouseButtonUp(0))
			{ 	
				// If no call sees the release frame, the next drag starts again from the older
				// saved rotation.
				YNRotOfnNPersnBefonN = YNRotOfnNPersn;
			}
			return (Input.GetMouseButtonUp(0));
		}
		public bool NPanelIsTouchnN(float YNposBeginN)
		{
			if (Input.GetMouseButtonDown (0)) {
				YTNown = Input.mousePosition.y;
				// The anchor is stored in pixels, not units, so YNPanelnN returns a pixel
				// position.
				YinUnitStaticnN = YTNown;
				this.YNposBeginN = YNposBeginN;
			}
			return Input.GetMouseButton(0);
		}

		public float YNPanelnN()
		{
			YTNown = Input.mousePosition.y;
			// The result is clamped so it never drops below zero.
			if (YNposBeginN + YTNown - YinUnitStaticnN < 0) {
				return 0;
			} else {
				return YNposBeginN + YTNown - YinUnitStaticnN;
			}
		}
	}
}
