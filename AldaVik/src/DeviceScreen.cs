/*
 * Controls the display through native calls. PowerOff and PowerOn send a fixed block through
 * ExtEscape on the screen device context, and IsPowerOn reads a block back and checks one byte.
 * Orientation work goes through ChangeDisplaySettingsEx with a DEVMODE: a CDS_TEST call only fills
 * dmDisplayOrientation, while a call with flags 0 applies the value. Each method takes a fresh
 * device context or DEVMODE, so nothing is kept between calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AldaVik
{
	public class DeviceScreen
	{
		private const int SETPOWERMANAGEMENT = 6147;
        private const int GETPOWERMANAGEMENT = 6148;

		private const int DM_DISPLAYORIENTATION = 0x00800000;
		private const int DM_DISPLAYQUERYORIENTATION = 0x01000000;
		private const int CDS_TEST = 2;
		private const int DMDO_0 = 0;
		private const int DMDO_270 = 4;
		
		private enum VideoPowerState : byte
        {
            VideoPowerOn = 1,
            VideoPowerStandBy = 2,
            VideoPowerSuspend = 3,
            VideoPowerOff = 4
        }

		[DllImport("coredll.dll", SetLastError = true)]
		private static extern int ExtEscape(IntPtr hdc, uint nEscape, uint cbInput, byte[] lpszInData, int cbOutput, IntPtr lpszOutData);

		// GetDC
		[DllImport("coredll.dll", SetLastError = true)]
		private static extern IntPtr GetDC(IntPtr hdc);

		[DllImport("coredll.dll")]
		private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		public static void PowerOff()
		{
            // GetDC with a zero window gives the context for the whole screen, and it is released
            // right after the escape.
            IntPtr hdc = GetDC(IntPtr.Zero); 
			// This code will turn off the main display (and keyboard
			// backlights, etc.) 

            Byte[] buffer = new Byte[] { 
                12, 0, 0, 0, 
                1, 0, 0, 0, 
                4, 0, 0, 0, 0 }; 

            // cbInput is 12, so the thirteenth array byte is never sent.
            ExtEscape(hdc, DeviceScreen.SETPOWERMANAGEMENT, 12, buffer, 0, IntPtr.Zero); 
            ReleaseDC(IntPtr.Zero, hdc);
		}

		public static void PowerOn()
		{
            IntPtr hdc = GetDC(IntPtr.Zero); 

            // This code will turn on the main display (and keyboard 
            // backlights, etc.) 

            Byte[] buffer = new Byte[] { 
                12, 0, 0, 0, 
                1, 0, 0, 0, 
                1, 0, 0, 0, 0 }; 

			ExtEscape(hdc, DeviceScreen.SETPOWERMANAGEMENT, 12, buffer, 0, IntPtr.Zero);
			ReleaseDC(IntPtr.Zero, hdc);
		}

		public static bool IsPowerOn()
		{
			bool retVal = false;
			IntPtr hdc = GetDC(IntPtr.Zero); 

			Byte[] buffer = new Byte[13];

			// Pinning keeps the array at a fixed address while native code writes into it; the
			// handle must be freed, as it is below, or the array stays pinned.
			GCHandle hpsArray = GCHandle.Alloc(buffer, GCHandleType.Pinned);
			IntPtr pointer = hpsArray.AddrOfPinnedObject();

			ExtEscape(hdc, DeviceScreen.GETPOWERMANAGEMENT, 0, null, 12, pointer);
			ReleaseDC(IntPtr.Zero, hdc);
			// The array starts as zeros, so if the escape writes nothing, buffer[8] is 0 and the
			// method returns false.
			if (buffer[8] == (Byte)VideoPowerState.VideoPowerOn)
			{
				retVal = true;
			}
			else
			{
				retVal = false;
			}
			hpsArray.Free();
			return retVal;
		}
		
		/// <summary>
		/// Steps through query, read, a switch to DMDO_270 and a switch back to DMDO_0, showing a
		/// message box after each step; every result code is ignored.
		/// </summary>
		private static void ScreenRotate()
		{
			DEVMODE devMode = new DEVMODE();
			// dmSize must hold the marshaled size of this struct so the native side knows how much
			// of it is present.
			devMode.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));
			devMode.dmFields = DM_DISPLAYQUERYORIENTATION;

			int result = ChangeDisplaySettingsEx(null, ref devMode, IntPtr.Zero, CDS_TEST, IntPtr.Zero);
			
			// Get device supported orientations
			MessageBox.Show("Supported: " + devMode.dmDisplayOrientation);

			// Now get current orientation
			devMode.dmFields = DM_DISPLAYORIENTATION;
			result = ChangeDisplaySettingsEx(null, ref devMode, IntPtr.Zero, CDS_TEST, IntPtr.Zero);
			
			MessageBox.Show("Current: " + devMode.dmDisplayOrientation);

			// Change to Landscape
			devMode.dmFields = DM_DISPLAYORIENTATION;
			devMode.dmDisplayOrientation = DMDO_270;
			result = ChangeDisplaySettingsEx(null, ref devMode, IntPtr.Zero, 0, IntPtr.Zero);
			
			MessageBox.Show("landscape");
			// Revert to normal
			devMode.dmFields = DM_DISPLAYORIENTATION;
			devMode.dmDisplayOrientation = DMDO_0;
			result = ChangeDisplaySettingsEx(null, ref devMode, IntPtr.Zero, 0, IntPtr.Zero);
			
			MessageBox.Show("normal");
		}

		public static int GetScreenOrientation()
		{
			DEVMODE devMode = new DEVMODE();
			devMode.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));
			devMode.dmFields = DM_DISPLAYORIENTATION;

			// Get current orientation
			int result = ChangeDisplaySettingsEx(null, ref devMode, IntPtr.Zero, CDS_TEST, IntPtr.Zero);
			// The result code is not checked; the method returns whatever the test call left in
			// dmDisplayOrientation, which is 0 if it wrote nothing.
			return devMode.dmDisplayOrientation;
		}

		public static bool SetScreenOrientation(int rotation)
		{
			DEVMODE devMode = new DEVMODE();
			devMode.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));
			devMode.dmFields = DM_DISPLAYQUERYORIENTATION;

			// Get device supported orientations
			int result = ChangeDisplaySettingsEx(null, ref devMode, IntPtr.Zero, CDS_TEST, IntPtr.Zero);
			
			//Check if rotation is supported and rotate accordingly
			if ((devMode.dmDisplayOrientation & rotation) == rotation)
			{
				// The query filled dmDisplayOrientation with a bit mask of supported values. A
				// mask of 5 accepts rotation 4 (5 & 4 = 4) but rejects 2 (5 & 2 = 0), and rotation
				// 0 always passes.
				devMode.dmFields = DM_DISPLAYORIENTATION;
				devMode.dmDisplayOrientation = rotation;
				result = ChangeDisplaySettingsEx(null, ref devMode, IntPtr.Zero, 0, IntPtr.Zero);
				// DISP_CHANGE_SUCCESSFUL is 0; any other result means the driver refused.
				return result == 0;
			}
			return false;
		}
		
		/// <summary>
		/// Field order and sizes must match the native DEVMODE because native code reads and writes
		/// by offset; the private printer fields are there only so later fields land at the right
		/// offsets.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]           
		public struct DEVMODE
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
			public string dmDeviceName;
			public short dmSpecVersion;
			public short dmDriverVersion;
			public short dmSize;
			public short dmDriverExtra;
			public int dmFields;
			short dmOrientation;
			short dmPaperSize;
			short dmPaperLength;
			short dmPaperWidth;
            short dmScale;
            short dmCopies;
            short dmDefaultSource;
            short dmPrintQuality;
            short dmColor;
            short dmDuplex;
            short dmYResolution;
            short dmTTOption;
            short dmCollate;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmFormName;
            public short dmLogPixels;
            public int dmBitsPerPel;
            public int dmPelsWidth;
            public int dmPelsHeight;
            public int dmDisplayFlags;
            public int dmDisplayFrequency;
			public int dmDisplayOrientation;
		};
		[DllImport("coredll.dll")]
		private static extern int ChangeDisplaySettingsEx(string lpszDeviceName, ref DEVMODE lpDevMode, IntPtr hwnd, int dwflags, IntPtr lParam);
	}

	
}
