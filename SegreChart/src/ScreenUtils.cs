/*
 * Places forms on the display whose DeviceName equals DisplayName, stores that display in
 * CurrentScreen, and then shifts each form by a fraction of the spare screen space. CurrentScreen
 * must be set, by SetScreen or directly, before Center_Form can move anything.
 */
using System.Drawing;
using System.Windows.Forms;
namespace SegreChart

{
	internal static class ScreenUtils
	{
		private static Screen currentScreen;
		private static string displayName;

		public static Screen CurrentScreen
		{
			get { return currentScreen; }
			set { currentScreen = value; }
		}

		public static string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}

		internal static void SetScreen(Form frm)
		{
			SetScreen(frm, true);
		}

		internal static void SetScreen(Form frm, bool center)
		{
			Screen[] screens = Screen.AllScreens;
			for (int i = 0; i < screens.Length; i++)
			{
				Screen scr = screens[i];
				if (DisplayName == scr.DeviceName)
				{
					CurrentScreen = scr;
					frm.StartPosition = FormStartPosition.Manual;
					frm.Location = scr.WorkingArea.Location;
				}
			}
			if (center)
				Center_Form(frm);
		}

		internal static void Center_Form(Form frm)
		{
			Center_Form(frm, 2, 2);
		}

		internal static void Center_Form(Form frm, int wDiv)
		{
			Center_Form(frm, wDiv, 2);
		}

		internal static void Center_Form(Form frm, int wDiv, int hDiv)
		{
			try
			{
				Rectangle formBounds = frm.Bounds;
				Rectangle screenBounds = CurrentScreen.Bounds;
				// With wDiv 2, a 1920-wide screen and an 800-wide form, X grows by 560 from the
				// form's current position. A null CurrentScreen throws here, and the empty catch
				// leaves the form where it was.
				formBounds.X += (screenBounds.Width - formBounds.Width) / wDiv;
				formBounds.Y += (screenBounds.Height - formBounds.Height) / hDiv;
				frm.Bounds = formBounds;
			}
			catch
			{
			}
		}
	}
}
