using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Microsoft.WindowsMobile.Telephony;
using System.Reflection;
using System.Threading;
using System.Diagnostics;
using System.IO;

namespace AldaVik
{
    /// <summary>
    /// Every method and field here is static, so the class is used without instances; the nested
    /// types are the only parts with instance data.
    /// </summary>
    public class AldaVik
    {
        //Registry Values section
        private const string userRoot = "HKEY_CURRENT_USER";
        /// <summary>
        /// Current settings key. GetProfiles and GetNewProfileIndex open it relative to
        /// HKEY_CURRENT_USER through subkey, while SaveValue and GetValue use the full regKeyName
        /// path, so both constants must name the same key. Profiles live as 'Profile&lt;N&gt;'
        /// subkeys beneath it.
        /// </summary>
        private const string subkey = @"Software\Zenvevel\G-Trigger";
        private const string regKeyName = userRoot + "\\" + subkey;

        /// <summary>
        /// Older settings location, read only by GetValue_old and ConvertOldRegToNewReg when
        /// copying values whose names carried a 'RegKey' prefix.
        /// </summary>
        private const string subkey_old = @"Software\G-Trigger";
        private const string regKeyName_old = userRoot + "\\" + subkey_old;

        /// <summary>
        /// Value names of the older layout. ConvertOldRegToNewReg spells these names out as string
        /// literals instead of referring to the constants, so renaming one here does not change
        /// what the migration reads. The old RegKeyActiveProgram and RegKeyActiveProgramEnabled
        /// become the new AutoTriggerProgramName and AutoTriggerProfileEnabled.
        /// </summary>
        public static class OldRegKeys
		{
			public const string RegKeySuspendExps				= "RegKeySuspendExceptions";
			public const string RegKeyDisableExps				= "RegKeyDisableExceptions";
			public const string RegKeyActiveProfile				= "RegKeyActiveProfile";
            public const string RegKeyProfileName				= "RegKeyProfileName";
            public const string RegKeyAutoTriggerProfile        = "RegKeyAutoTriggerProfile";
            public const string RegKeyAutoTriggerProgramName    = "RegKeyAutoTriggerProgramName";            
            public const string RegKeyAutoTriggerProfileEnabled = "RegKeyAutoTriggerProfileEnabled";
            public const string RegKeySameActionsFDFU           = "RegKeySameActionsFDFU";
			public const string RegKeyXLtoR						= "RegKeyXLtoR";
			public const string RegKeyXRtoL						= "RegKeyXRtoL";
			public const string RegKeyYTtoB						= "RegKeyYTtoB";
			public const string RegKeyYBtoT						= "RegKeyYBtoT";
			public const string RegKeyZFtoB						= "RegKeyZFtoB";
			public const string RegKeyZBtoF						= "RegKeyZBtoF";
			public const string RegKeyXLtoRFD					= "RegKeyXLtoRFD";
			public const string RegKeyXRtoLFD					= "RegKeyXRtoLFD";
			public const string RegKeyYTtoBFD					= "RegKeyYTtoBFD";
			public const string RegKeyYBtoTFD					= "RegKeyYBtoTFD";
			public const string RegKeyZFtoBFD					= "RegKeyZFtoBFD";
			public const string RegKeyZBtoFFD					= "RegKeyZBtoFFD";
            public const string RegKeyFDPostFix                 = "FD";            
			public const string RegKeyXLtoREnabled				= "RegKeyXLtoREnabled";
			public const string RegKeyXRtoLEnabled				= "RegKeyXRtoLEnabled";
			public const string RegKeyYTtoBEnabled				= "RegKeyYTtoBEnabled";
			public const string RegKeyYBtoTEnabled				= "RegKeyYBtoTEnabled";
			public const string RegKeyZFtoBEnabled				= "RegKeyZFtoBEnabled";
			public const string RegKeyZBtoFEnabled				= "RegKeyZBtoFEnabled";
			public const string RegKeyXLtoRFDEnabled			= "RegKeyXLtoRFDEnabled";
			public const string RegKeyXRtoLFDEnabled			= "RegKeyXRtoLFDEnabled";
			public const string RegKeyYTtoBFDEnabled			= "RegKeyYTtoBFDEnabled";
			public const string RegKeyYBtoTFDEnabled			= "RegKeyYBtoTFDEnabled";
			public const string RegKeyZFtoBFDEnabled			= "RegKeyZFtoBFDEnabled";
			public const string RegKeyZBtoFFDEnabled			= "RegKeyZBtoFFDEnabled";
			public const string RegKeySuspendServiceDuringCall	= "RegKeySuspendServiceDuringCall";
			public const string RegKeyDisableActionsScreenOff	= "RegKeyDisableActionsScreenOff";
			public const string RegKeyThresholdX				= "RegKeyThresholdX";
			public const string RegKeyThresholdY				= "RegKeyThresholdY";
			public const string RegKeyThresholdZ				= "RegKeyThresholdZ";
			public const string RegKeyDiscardAccidentalShakes	= "RegKeyDiscardAccidentalShakes";
			public const string RegKeyVibrate					= "RegKeyVibrate";
			public const string RegKeySound						= "RegKeySound";
			public const string RegKeyOSDTimeout				= "RegKeyOSDTimeout";
			public const string RegKeyVibrateLED				= "RegKeyVibrateLED";
            public const string RegKeyActiveProgramEnabled      = "RegKeyActiveProgramEnabled";
            public const string RegKeyActiveProgram             = "RegKeyActiveProgram";
        }
        
        /// <summary>
        /// Value names under the current settings key. Profile-level names, such as ProfileName,
        /// the gesture actions and their Enabled flags, are stored under a 'ProfileN' subkey by
        /// passing 'ProfileN\\Name' to SaveValue or GetValue; the rest sit directly under the
        /// settings key.
        /// </summary>
        public const string RegKeyLastExportPath			= "LastExportPath";
		public const string RegKeySuspendExps				= "SuspendExceptions";
		public const string RegKeyDisableExps				= "DisableExceptions";
		public const string RegKeyActiveProfile				= "ActiveProfile";
        public const string RegKeyProfileName				= "ProfileName";
        public const string RegKeyAutoTriggerProfile        = "AutoTriggerProfile";
        public const string RegKeyAutoTriggerProgramName    = "AutoTriggerProgramName";
        public const string RegKeyAutoTriggerProfileEnabled = "AutoTriggerProfileEnabled";
        public const string RegKeySameActionsFDFU           = "SameActionsFDFU";
		public const string RegKeyXLtoR						= "XLtoR";
		public const string RegKeyXRtoL						= "XRtoL";
		public const string RegKeyYTtoB						= "YTtoB";
		public const string RegKeyYBtoT						= "YBtoT";
		public const string RegKeyZFtoB						= "ZFtoB";
		public const string RegKeyZBtoF						= "ZBtoF";
		/// <summary>
		/// The FD-suffixed names form a second set of six gesture actions per profile, stored
		/// beside the plain set; Import, Export and the migration copy both sets together with
		/// their Enabled flags.
		/// </summary>
		public const string RegKeyXLtoRFD					= "XLtoRFD";
		public const string RegKeyXRtoLFD					= "XRtoLFD";
		public const string RegKeyYTtoBFD					= "YTtoBFD";
		public const string RegKeyYBtoTFD					= "YBtoTFD";
		public const string RegKeyZFtoBFD					= "ZFtoBFD";
		public const string RegKeyZBtoFFD					= "ZBtoFFD";
        public const string RegKeyFDPostFix                 = "FD";
		public const string RegKeyXLtoREnabled				= "XLtoREnabled";
		public const string RegKeyXRtoLEnabled				= "XRtoLEnabled";
		public const string RegKeyYTtoBEnabled				= "YTtoBEnabled";
		public const string RegKeyYBtoTEnabled				= "YBtoTEnabled";
		public const string RegKeyZFtoBEnabled				= "ZFtoBEnabled";
		public const string RegKeyZBtoFEnabled				= "ZBtoFEnabled";
		public const string RegKeyXLtoRFDEnabled			= "XLtoRFDEnabled";
		public const string RegKeyXRtoLFDEnabled			= "XRtoLFDEnabled";
		public const string RegKeyYTtoBFDEnabled			= "YTtoBFDEnabled";
		public const string RegKeyYBtoTFDEnabled			= "YBtoTFDEnabled";
		public const string RegKeyZFtoBFDEnabled			= "ZFtoBFDEnabled";
		public const string RegKeyZBtoFFDEnabled			= "ZBtoFFDEnabled";
		public const string RegKeySuspendServiceDuringCall	= "SuspendServiceDuringCall";
		public const string RegKeyDisableActionsScreenOff	= "DisableActionsScreenOff";
		public const string RegKeyThresholdX				= "ThresholdX";
		public const string RegKeyThresholdY				= "ThresholdY";
		public const string RegKeyThresholdZ				= "ThresholdZ";
		public const string RegKeyDiscardAccidentalShakes	= "DiscardAccidentalShakes";
		public const string RegKeyVibrate					= "Vibrate";
		public const string RegKeySound						= "Sound";
		public const string RegKeyOSDTimeout				= "OSDTimeout";
		public const string RegKeyVibrateLED				= "VibrateLED";
		public const string RegKeyDebugLog					= "DebugLog";
		public const string RegKeyLastSSPath				= "LastSSPath";
		public const string RegKeyLastSSFilePrefix			= "LastSSFilePrefix";
		public const string RegKeyLastWallpaperPath			= "LastWallpaperPath";
		/// <summary>
		/// Optional per-profile sort key read by GetProfiles; when a profile has none, the number
		/// in its subkey name is used as its priority instead.
		/// </summary>
		public const string RegKeyPriority					= "Priority";
        
        /// <summary>
        /// Element and attribute names of the import and export file. Export writes a root element
        /// holding an optional Settings element and a Profiles element of Profile children; each
        /// Profile carries Id and Name attributes, and each gesture element and AutoTriggerProfile
        /// carry an Enabled attribute. Import reads the same names, so a change here changes the
        /// file format in both directions.
        /// </summary>
        public static class XmlElements
        {
            public static string XMLNode_GTrigger = "G-Trigger";
            public static string XMLNode_Settings = "Settings";
            public static string XMLNode_Profiles = "Profiles";
            public static string XMLNode_Profile = "Profile";
            public static string XMLNode_ActiveProfile = "ActiveProfile";
            public static string XMLNode_DiscardAccidentalShakes = "DiscardAccidentalShakes";
            public static string XMLNode_DisableActionsScreenOff = "DisableActionsScreenOff";
            public static string XMLNode_ThresholdX = "ThresholdX";
            public static string XMLNode_ThresholdY = "ThresholdY";
            public static string XMLNode_ThresholdZ = "ThresholdZ";
            public static string XMLNode_OSDTimeout = "OSDTimeout";
            public static string XMLNode_Vibrate = "Vibrate";
            public static string XMLNode_VibrateLED = "VibrateLED";
            public static string XMLNode_SuspendExceptions = "SuspendExceptions";
            public static string XMLNode_DisableExceptions = "DisableExceptions";
            public static string XMLNode_Sound = "Sound";
            public static string XMLNode_SuspendServiceDuringCall = "SuspendServiceDuringCall";            
            public static string XMLNode_XLtoR = "XLtoR";
            public static string XMLNode_XRtoL = "XRtoL";
            public static string XMLNode_YTtoB = "YTtoB";
            public static string XMLNode_YBtoT = "YBtoT";
            public static string XMLNode_ZFtoB = "ZFtoB";
            public static string XMLNode_ZBtoF = "ZBtoF";
            public static string XMLNode_XLtoRFD = "XLtoRFD";
            public static string XMLNode_XRtoLFD = "XRtoLFD";
            public static string XMLNode_YTtoBFD = "YTtoBFD";
            public static string XMLNode_YBtoTFD = "YBtoTFD";
            public static string XMLNode_ZFtoBFD = "ZFtoBFD";
            public static string XMLNode_ZBtoFFD = "ZBtoFFD";
            public static string XMLNode_AutoTriggerProfile = "AutoTriggerProfile";            
            public static string XMLNode_AutoTriggerProgramName = "AutoTriggerProgramName";
            public static string XMLNode_SameActionsFDFU = "SameActionsFDFU";
            public static string XMLNode_RunServiceOnDeviceStartup = "RunServiceOnDeviceStartup";

            public static string XMLAttr_Enabled    = "Enabled";
            public static string XMLAttr_Id         = "Id";
            public static string XMLAttr_Name       = "Name";
            
            /// <summary>
            /// Used only for the XML declaration that Export places before the root element.
            /// </summary>
            public static string XMLVersion         = "1.0";
            public static string XMLEncoding        = "utf-8";
        }

		/// <summary>
		/// These are built-in gesture thresholds.
		/// </summary>
		public const int defaultThresholdX				= 35;
		public const int defaultThresholdY				= 40;
		public const int defaultThresholdZ				= 10;
		public const bool defaultDiscardAccidentalShakes = true;
        
        /// <summary>
        /// Window captions matched by CheckWinExcludeList, exactly but ignoring case;
        /// FindWindowWithText passes over windows with these captions, and untitled ones, when it
        /// looks for the window to bring forward after the volume popup.
        /// </summary>
        public static string[] windowExcludeList = {"Desktop", "MS_SIPBUTTON",
        "Programs","CursorWindow","Phone","System Tools","Softkeypad","ms_sqlce_se_notify_wndproc"};

		/// <summary>
		/// File name of the companion service. Process lookups compare it with the process list
		/// ignoring case, and the startup shortcut, the run-at-time and run-at-event registrations
		/// and StartApplication all build its path from GetApplicationDirectory, so the service has
		/// to sit in the same folder as this assembly.
		/// </summary>
		public const string GTriggerServiceExe = "G-TriggerService.exe";
        public const string GTriggerServiceName = "G-TriggerService";
        public const string GTriggerAppName = "G-Trigger";

		// Split delimiters
		public const string conditionDelim = "_##Con##_";
		public const string commaDelim = "_##Comma##_";
		public const string commaEscapeValue = "%COMMA%";
		
		// G-Trigger constants
		public const string GTConditionNone = "<None>";

        // Windows Constants
        public const int HWND_BROADCAST = 65535;
        public const uint WM_WININICHANGE = 26;
        /// <summary>
        /// Relation codes for GetWindow; GetForegroundApp and AdjustVolume (through
        /// FindWindowWithText) walk the window list with GW_HWNDNEXT.
        /// </summary>
        private const uint GW_HWNDFIRST = 0x0000;
        private const uint GW_HWNDLAST = 0x0001;
        private const uint GW_HWNDNEXT = 0x0002;
        private const uint GW_HWNDPREV = 0x0003;
        private const uint GW_OWNER = 0x0004;
        private const uint GW_CHILD = 0x0005;
        /// <summary>
        /// Raster operation for BitBlt that copies source pixels unchanged; ScreenCapture uses it.
        /// </summary>
        private const int SRCCOPY = 13369376;

        /// <summary>
        /// Stored as a profile's AutoTriggerProfile value and switched on in
        /// GetProfileKeyNameFromActiveProgram: ActiveProgram compares the foreground EXE name with
        /// the profile's program name, TF3DMusic asks the audio manager whether music is playing.
        /// </summary>
        public const string AutoTrigger_ActiveProgram   = "ActiveProgram";
        public const string AutoTrigger_TF3DMusic       = "TF3DMusic";

        /// <summary>
        /// Process-wide switch read by addToLog. It stays false until LoadDebugLoggingMode runs, so
        /// anything logged before that call is dropped.
        /// </summary>
        static bool enableDebugLog = false;

        private static IntPtr powerhandle = IntPtr.Zero;

		/// <summary>
		/// GetValue returns an empty string for a missing value, so a first run saves the default
		/// True and logs.
		/// </summary>
		public static void LoadDebugLoggingMode()
		{
			object keyValue = GetValue(RegKeyDebugLog);
			// Any other stored text goes through getBool below, so a value such as '1' or 'yes'
			// turns logging off rather than on.
			if(keyValue.Equals(string.Empty))
			{
				SaveValue(RegKeyDebugLog, true);
				enableDebugLog = true;
			}
			else
				enableDebugLog = getBool(keyValue);

            if (enableDebugLog)
                addToLog("Debug log mode is enabled.");
		}

		public static bool EnableDebugLog
		{
			get
			{
				return enableDebugLog;
			}
		}

        /// <summary>
        /// Pairs of stored code and display text, in display order; the keys are the values saved
        /// as a profile's AutoTriggerProfile.
        /// </summary>
        public static List<KeyValuePair<string, string>> GetAutoTriggerConditions()
        {
            List<KeyValuePair<string, string>> components = new List<KeyValuePair<string, string>>();
            try
            {
                components.Add(new KeyValuePair<string, string>(AutoTrigger_ActiveProgram, "Active program is"));
                components.Add(new KeyValuePair<string, string>(AutoTrigger_TF3DMusic, "TF3D Music is playing"));
            }
            catch (Exception err)
            {
                addToLog("Error while getting auto trigger conditions! Error: " + err.ToString());
            }
            return components;
        }

		[DllImport("coredll.dll")]			 
		internal static extern void InvalidateRect(IntPtr handle, IntPtr dummy, bool erase);

        /// <summary>
        /// A refused orientation is reported both to the user by message box and to the log, while
        /// an exception thrown by DeviceScreen is only logged.
        /// </summary>
        public static void SetScreenOrientation(int rotation)
        {
            try
            {
                if (DeviceScreen.SetScreenOrientation(rotation) == false)
                {
                    System.Windows.Forms.MessageBox.Show("Device does not support current orientation!");
                    addToLog("False for set screen orientation = " + rotation);
                }
            }
            catch (Exception err)
            {
                addToLog("Error while setting screen orientation " + rotation + " .\n" + err.Message);
            }
        }

        /// <summary>
        /// Only a reading of 0 is treated as the starting state and moves to 4; any non-zero
        /// reading moves back to 0, so the toggle has just these two states.
        /// </summary>
        public static void ToggleScreenOrientation()
        {
            try
            {
                if (DeviceScreen.GetScreenOrientation() == 0)
                {
                    SetScreenOrientation(4); //currently normal, set 90
                }
                else
                    SetScreenOrientation(0); //currently 90, set normal
            }
            catch (Exception err)
            {
                addToLog("Error while toggle screen orientation.\n" + err.Message);
            }
        }

        /// <summary>
        /// Writes the mode under the power manager's Unattended state key in HKEY_LOCAL_MACHINE,
        /// accepting only 0, 1, 2 and 4. Any other mode, or a key that cannot be opened, leaves the
        /// registry untouched and returns false; an exception, for example from missing write
        /// access, is logged and also returns false.
        /// </summary>
        public static bool SetGSenPowerUnattended(int mode)
        {
            bool ret = false;
            try
            {
                switch (mode)
                {
                    case 0: //never
                    case 4: //g-sensor off
                    case 1: //landscape
                    case 2: //portrait
                        RegistryKey key = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Control\Power\State\Unattended", true);
                        if(key!=null)
                        {
                            key.SetValue("ecs1:", mode);
                            key.Close();
                            ret = true;
                        }
                        break;
                }
            }
            catch (Exception err)
            {
                addToLog("Error while setting gsen unattended state.\n" + err.Message);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Returns the stored value parsed as an int, or -1 when the key or value is missing. Text
        /// that int.Parse rejects throws into the catch, which logs and also returns -1, so -1
        /// covers every failure.
        /// </summary>
        public static int GetGSenPowerUnattended()
        {
            int ret = -1;
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Control\Power\State\Unattended", false);
                if (key != null)
                {
                    object obj = key.GetValue("ecs1:");
                    if(obj!=null)
                        ret = int.Parse(obj.ToString());
                    key.Close();
                }
            }
            catch (Exception err)
            {
                addToLog("Error while setting gsen unattended state.\n" + err.Message);
                ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// Same accepted modes and return rules as SetGSenPowerUnattended, but for the Resuming
        /// state key; the two states are stored separately and each needs its own call.
        /// </summary>
        public static bool SetGSenPowerResuming(int mode)
        {
            bool ret = false;
            try
            {
                switch (mode)
                {
                    case 0: //never
                    case 4: //g-sensor off
                    case 1: //landscape
                    case 2: //portrait
                        RegistryKey key = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Control\Power\State\Resuming", true);
                        if (key != null)
                        {
                            key.SetValue("ecs1:", mode);
                            key.Close();
                            ret = true;
                        }
                        break;
                }
            }
            catch (Exception err)
            {
                addToLog("Error while setting gsen unattended state.\n" + err.Message);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Mirror of GetGSenPowerUnattended for the Resuming key: -1 for a missing key, a missing
        /// value or unparsable text.
        /// </summary>
        public static int GetGSenPowerResuming()
        {
            int ret = -1;
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Control\Power\State\Resuming", false);
                if (key != null)
                {
                    object obj = key.GetValue("ecs1:");
                    if (obj != null)
                        ret = int.Parse(obj.ToString());
                    key.Close();
                }
            }
            catch (Exception err)
            {
                addToLog("Error while setting gsen unattended state.\n" + err.Message);
                ret = -1;
            }
            return ret;
        }
		
		/// <summary>
		/// mode 0 turns the named radio off, 1 turns it on and 2 toggles it; any other mode leaves
		/// ret false and does nothing. radioName goes unchanged to RadioControl; GetRadioNames
		/// lists the keys offered for it. Exceptions are logged and return false.
		/// </summary>
		public static bool RadioState(string radioName, int mode)
		{
			bool ret = false;
			try
			{
				switch(mode)
				{
					case 0: //Off
						ret = RadioControl.RadioPower(radioName, false);
						break;
					case 1: //On
						ret = RadioControl.RadioPower(radioName, true);
						break;
					case 2: //Toggle
						ret = RadioControl.RadioToggle(radioName);
						break;
				}
			}
			catch(Exception err)
			{
				ret = false;
				addToLog("Error in RadioState (" + radioName + "," + mode + ").\n" + err.Message);
			}
			return ret;
		}

		/// <summary>
		/// Key is the name passed to RadioState, value the display text. Unlike the action methods,
		/// which log, a failure here is rethrown as a new Exception carrying only the message text.
		/// </summary>
		public static List<KeyValuePair<string, string>> GetRadioNames()
		{
			List<KeyValuePair<string, string>> devices = new List<KeyValuePair<string, string>>();
			try
			{
				
				devices.Add(new KeyValuePair<string, string>("bluetooth", "Bluetooth"));
				devices.Add(new KeyValuePair<string, string>("phone", "Phone Radio"));
				devices.Add(new KeyValuePair<string, string>("wifi", "WiFi"));
			}
			catch(Exception err)
			{
				throw new Exception("Error while getting radio names.\n" + err.Message);
			}
			return devices;
		}
		
		/// <summary>
		/// Task-switch form from the last TaskSwitch call, kept so the next call can close it
		/// before showing a new one; TaskSwitch is the only place that assigns it.
		/// </summary>
		static frmTaskSwitch frmTasks = null;
		
		[DllImport("coredll.dll", CharSet = CharSet.Auto, SetLastError = true)]			 
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);		
		
		[DllImport("coredll.dll", SetLastError = true)]
		private static extern int GetModuleFileName(IntPtr hModule,
    		System.Text.StringBuilder lpFilename, 
    		int nSize);
		
		[DllImport("coredll.dll")]
		public static extern void SystemIdleTimerReset();

		[DllImport("coredll.dll", SetLastError = true)]
		private static extern IntPtr SetPowerRequirement(
		  string device,
		  CEDevicePowerState ceDevicePowerState,
		  uint deviceFlags,
		  IntPtr systemState,
		  ulong stateFlags);

		[DllImport("coredll.dll", SetLastError = true)]
		private static extern int ReleasePowerRequirement(IntPtr handle);
		
		[DllImport("coredll.dll")]
		private static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);
		
		[DllImport("coredll.dll")]
		private static extern IntPtr GetParent(IntPtr hWnd);
		
		[DllImport("coredll.dll")]
		private static extern bool IsWindow(IntPtr handle);

		[DllImport("coredll.dll")]
        private static extern bool IsWindowVisible(IntPtr handle);

		[DllImport("Coredll.dll")]
		private static extern IntPtr GetDC(IntPtr hWnd);

		[DllImport("coredll.dll")]
		private static extern IntPtr GetWindowDC(IntPtr hWnd);

		[DllImport("Coredll.dll")]
		private static extern IntPtr CreateCompatibleDC(IntPtr hdc);

		[DllImport("coredll.dll")]
		private static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

		[DllImport("coredll.dll")]
		private static extern IntPtr CreateDIBSection(IntPtr hdc, IntPtr hdr, uint colors, ref IntPtr pBits, IntPtr hFile, uint offset);

		[DllImport("coredll")]
		private static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

		[DllImport("coredll")]
		private static extern int DeleteDC(IntPtr hdc);

		[DllImport("coredll.dll")]
		private static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDC);

		[DllImport("coredll")]
		private static extern IntPtr DeleteObject(IntPtr hObject);

		[DllImport("coredll.dll")]
		private static extern int BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, uint dwRop);

		[DllImport("coredll.dll")]
		private static extern int SHCreateShortcut(StringBuilder szShortcut, StringBuilder szTarget);
        
        /// <summary>
        /// Each key is a number, optionally followed by a comma and a second number, paired with a
        /// display path that separates levels with '&gt;'. The list is returned in insertion order,
        /// not sorted by key; for example '23,1' comes before '23'.
        /// </summary>
        public static List<KeyValuePair<string, string>> GetControlPanelItems()
        {
            List<KeyValuePair<string, string>> devices = new List<KeyValuePair<string, string>>();
            try
            {
				
				devices.Add(new KeyValuePair<string, string>("1", "Personal>Password"));
				devices.Add(new KeyValuePair<string, string>("1,1", "Personal>Password>Hint"));
				devices.Add(new KeyValuePair<string, string>("2", "Personal>Owner Info"));
				devices.Add(new KeyValuePair<string, string>("2,1", "Personal>Owner Notes"));
				devices.Add(new KeyValuePair<string, string>("2,2", "Personal>Owner Options"));
				devices.Add(new KeyValuePair<string, string>("3", "System>Power"));
                devices.Add(new KeyValuePair<string, string>("4", "System>Memory>Main"));
                devices.Add(new KeyValuePair<string, string>("4,1", "System>Memory>Storage Card"));
                devices.Add(new KeyValuePair<string, string>("4,2", "System>Memory>Running Programs"));
                devices.Add(new KeyValuePair<string, string>("5", "System>About>Version"));
                devices.Add(new KeyValuePair<string, string>("5,1", "System>About>Device ID"));
                devices.Add(new KeyValuePair<string, string>("5,2", "System>About>Copyrights"));
                devices.Add(new KeyValuePair<string, string>("6", "System>Backlight>Brightness"));
                devices.Add(new KeyValuePair<string, string>("6,1", "System>Backlight>Battery"));
                devices.Add(new KeyValuePair<string, string>("6,2", "System>Backlight>External"));
                devices.Add(new KeyValuePair<string, string>("7", "System>Screen>General"));
                devices.Add(new KeyValuePair<string, string>("7,1", "System>Screen>Clear Type"));
                devices.Add(new KeyValuePair<string, string>("7,2", "System>Screen>Text Size"));
                devices.Add(new KeyValuePair<string, string>("8", "Personal>Input>Method"));
                devices.Add(new KeyValuePair<string, string>("8,1", "Personal>Input>Word Completion"));
                devices.Add(new KeyValuePair<string, string>("8,2", "Personal>Input>Options"));
                devices.Add(new KeyValuePair<string, string>("9", "Personal>Sounds"));
                devices.Add(new KeyValuePair<string, string>("9,1", "Personal>Notifications"));
                devices.Add(new KeyValuePair<string, string>("10", "System>Remove Programs"));
                devices.Add(new KeyValuePair<string, string>("11", "Personal>Menus>Start Menu"));
                devices.Add(new KeyValuePair<string, string>("11,1", "Personal>Menus>New Menu"));
                devices.Add(new KeyValuePair<string, string>("12", "Personal>Buttons>Program Buttons"));
                devices.Add(new KeyValuePair<string, string>("12,1", "Personal>Buttons>Up/Down"));
                devices.Add(new KeyValuePair<string, string>("13", "Personal>Today>Appearance"));
                devices.Add(new KeyValuePair<string, string>("13,1", "Personal>Today>Items"));
                devices.Add(new KeyValuePair<string, string>("15", "Connections>Beam"));
                devices.Add(new KeyValuePair<string, string>("16", "Sytem>Clock>Time"));
                devices.Add(new KeyValuePair<string, string>("16,2", "System>Clock>Alarms"));
                devices.Add(new KeyValuePair<string, string>("17", "Connections>Network Cards"));
                devices.Add(new KeyValuePair<string, string>("18", "System>Regional>Region"));
                devices.Add(new KeyValuePair<string, string>("18,1", "System>Regional>Number"));
                devices.Add(new KeyValuePair<string, string>("18,2", "System>Regional>Currency"));
                devices.Add(new KeyValuePair<string, string>("18,3", "System>Regional>Time"));
                devices.Add(new KeyValuePair<string, string>("18,4", "System>Regional>Date"));
                devices.Add(new KeyValuePair<string, string>("19", "Connections>Tasks"));
                devices.Add(new KeyValuePair<string, string>("19,1", "Connections>Advanced"));
                devices.Add(new KeyValuePair<string, string>("20", "Personal>Phone>Phone"));
                devices.Add(new KeyValuePair<string, string>("20,1", "Personal>Phone>Services"));
                devices.Add(new KeyValuePair<string, string>("20,2", "Personal>Phone>Network"));
                devices.Add(new KeyValuePair<string, string>("20,3", "Personal>Phone>More"));
				devices.Add(new KeyValuePair<string, string>("22", "System>Certificates>Personal"));
				devices.Add(new KeyValuePair<string, string>("22,1", "System>Certificates>Root"));
				devices.Add(new KeyValuePair<string, string>("23,1", "Connections>Bluetooth>Mode"));
				devices.Add(new KeyValuePair<string, string>("23", "Connections>Bluetooth>Devices"));
            }
            catch (Exception err)
			{
				throw new Exception("Error while getting radio names.\n" + err.Message);
			}
			return devices;
        }
		
		/// <summary>
		/// Keys are the destination codes that ChangeWallpaper switches on; for any other code
		/// ChangeWallpaper finds no registry location and writes nothing.
		/// </summary>
		public static KeyValuePair<string,string>[] GetWallpaperDestinations()
		{
			List<KeyValuePair<string,string>> wpDest = new List<KeyValuePair<string,string>>();
			wpDest.Add(new KeyValuePair<string,string>("today","Today Screen"));
			wpDest.Add(new KeyValuePair<string,string>("manila","Manila Home"));
			wpDest.Add(new KeyValuePair<string,string>("s2u2p","S2U2 Portrait"));
			wpDest.Add(new KeyValuePair<string,string>("s2u2l","S2U2 Landscape"));
			return wpDest.ToArray();;
		}
		
		[DllImport("coredll.dll", SetLastError = true)]
        protected static extern int waveOutSetVolume(IntPtr device, uint volume);

        [DllImport("coredll.dll", SetLastError = true)]
        protected static extern int waveOutGetVolume(IntPtr device, ref uint volume);
		
		/// <summary>
		/// path may be one image file or a folder. For a folder, files matching each '|'-separated
		/// extension in imageTypes are gathered and one is picked by nextPrevRandom: 0 random, 1
		/// the file after the current wallpaper, 2 the file before it, wrapping at both ends. The
		/// chosen file is then recorded for the destination and, for the today screen, also copied
		/// to four size-named files. Every failure, including an empty folder or an unknown
		/// nextPrevRandom, ends in the outer catch with a log entry.
		/// </summary>
		public static void ChangeWallpaper(string wallpaperDestination, string path, string imageTypes, int nextPrevRandom)
		{
			try
			{
				string selectedFile = "";
				string registryAddress;
				string currentWallpaping = "";
				int currIndex = -1;
				
				List<string> files = new List<string>();
				// Empty entries from a doubled or trailing '|' are skipped by the loop below, so
				// 'jpg|png|' yields two search patterns.
				string[] imgTypes = imageTypes.Split('|');
				
				//do arrangement for "image file"/"folder location for image" & image type under specified folder
				if (Directory.Exists(path))
				{
					//get registry address
					switch(wallpaperDestination)
					{
						case "today":
							registryAddress = "HKEY_CURRENT_USER\\Software\\Microsoft\\Today";
							// Registry.GetValue returns null when the key itself does not exist,
							// so ToString throws here in that case and the outer catch logs it
							// before anything is changed; a missing value only gives the empty
							// default.
							currentWallpaping = Microsoft.Win32.Registry.GetValue(registryAddress, "Wall", "").ToString();
							break;
						case "manila":
							registryAddress = "HKEY_CURRENT_USER\\Software\\HTC\\Manila";
							currentWallpaping = Microsoft.Win32.Registry.GetValue(registryAddress, "HomeBackgroundPath", "").ToString();
							break;
						case "s2u2p":
							registryAddress = "HKEY_CURRENT_USER\\Software\\A_C\\S2U2";
							currentWallpaping = Microsoft.Win32.Registry.GetValue(registryAddress, "Wallpaper", "").ToString();
							break;
						case "s2u2l":
							registryAddress = "HKEY_CURRENT_USER\\Software\\A_C\\S2U2";
							currentWallpaping = Microsoft.Win32.Registry.GetValue(registryAddress, "WallpaperL", "").ToString();
							break;
					}
					//put all filetypes to one big group of files and get count
					foreach(string fileType in imgTypes)
					{
						if(!fileType.Equals(string.Empty))
						{
							// Files are appended one extension at a time, so next and previous
							// move through the first extension's files before the second's;
							// changing the order of imageTypes changes the cycling order.
							string[] files1 = Directory.GetFiles(path, "*." + fileType);
							files.AddRange(files1);
						}
					}
					
					//genearate random wallpaper filename
					switch(nextPrevRandom)
					{
						case 0:
							Random random = new Random();
							// The upper bound of Random.Next is exclusive, so any index from 0 to
							// Count-1 can be chosen. With no matching files the bound is 0, Next
							// returns 0 and files[0] throws into the outer catch.
							int wallIndex = random.Next(0, files.Count);
							selectedFile = files[wallIndex];
							break;
						case 1:
							// IndexOf compares full paths exactly as stored in the registry, so a
							// current wallpaper outside this folder or spelled with different case
							// gives -1 and the first file is chosen. Example with 3 files: current
							// at index 2, the last, wraps to index 0; current at index 0 moves to
							// 1.
							currIndex = files.IndexOf(currentWallpaping);
							if(currIndex<0 || currIndex>=(files.Count-1))
								selectedFile = files[0];
							else
								selectedFile = files[currIndex+1];
							break;
						case 2:
							// Mirror of the next case: not found (-1) and the first file (0) both
							// go to the last file. With 3 files, current at index 1 moves to 0 and
							// current at 0 wraps to 2.
							currIndex = files.IndexOf(currentWallpaping);
							if(currIndex<=0 || currIndex>=files.Count)
								selectedFile = files[files.Count-1];
							else
								selectedFile = files[currIndex-1];							
							break;
					}
						
					//validate output file
					if(!File.Exists(selectedFile))
						throw new Exception("Error while choosing random wallpaper image file!");
				}
				else if(File.Exists(path))
				{
					selectedFile = path;
				}
				else
				{
					throw new Exception("Wallpaper image or folder location invalid!");
				}

				
				//generate today/stylist file name
				//copy files & save registry
				switch(wallpaperDestination)
				{
					case "today":
						registryAddress = "HKEY_CURRENT_USER\\Software\\Microsoft\\Today";
						// Four target names are built from the primary screen size in both orders;
						// a 480 by 640 screen gives stwater_480_640, stwater_640_480,
						// tdywater_480_640 and tdywater_640_480, each then given the source file's
						// extension.
						string todayLBasePath = "\\Windows\\stwater_" + Screen.PrimaryScreen.Bounds.Width + "_" + Screen.PrimaryScreen.Bounds.Height;
						string todayPBasePath = "\\Windows\\stwater_" + Screen.PrimaryScreen.Bounds.Height + "_" + Screen.PrimaryScreen.Bounds.Width;
						string stylistLBasePath = "\\Windows\\tdywater_" + Screen.PrimaryScreen.Bounds.Width + "_" + Screen.PrimaryScreen.Bounds.Height;
						string stylistPBasePath = "\\Windows\\tdywater_" + Screen.PrimaryScreen.Bounds.Height + "_" + Screen.PrimaryScreen.Bounds.Width;
						
						string fileExt = System.IO.Path.GetExtension(selectedFile);
						
						string[] imgExt = new string[]{"PNG","JPG","GIF","BMP"};
						// Copies under the other listed extensions are deleted first, since the
						// new copies keep the source extension and would otherwise sit beside
						// older files with the same base name.
						foreach(string ext in imgExt)
						{
							if(File.Exists(todayLBasePath + "." + ext))
								File.Delete(todayLBasePath + "." + ext);
							if(File.Exists(todayPBasePath + "." + ext))
								File.Delete(todayPBasePath + "." + ext);					
							if(File.Exists(stylistLBasePath + "." + ext))
								File.Delete(stylistLBasePath + "." + ext);
							if(File.Exists(stylistPBasePath + "." + ext))
								File.Delete(stylistPBasePath + "." + ext);
						}
						File.Copy(selectedFile, todayLBasePath + fileExt, true);
						File.Copy(selectedFile, todayPBasePath + fileExt, true);
						File.Copy(selectedFile, stylistLBasePath + fileExt, true);
						File.Copy(selectedFile, stylistPBasePath + fileExt, true);
						
						// Wall records the source path, not one of the copies, so the next and
						// previous modes find it again with IndexOf in the folder list on the
						// following call.
						Microsoft.Win32.Registry.SetValue(registryAddress, "Wall", selectedFile);
						// The desktop window is notified only after the copies and the registry
						// value are in place, so a refresh reads the new settings.
						SendMessage(GetDesktopWindow(), WM_WININICHANGE, (IntPtr)242, IntPtr.Zero);
						
						//flipform to invoke resize, so our wallpaper is that size (TODAY ONLY)
						Thread th = new Thread(new ThreadStart(delegate()
						{
							System.Windows.Forms.Form frmResizer = new System.Windows.Forms.Form();
							frmResizer.Show();
							frmResizer.Close();
							frmResizer.Dispose();
							frmResizer = null;
						}));
						// The thread running the throwaway form is started and not joined, so
						// ChangeWallpaper returns before the form has been shown and closed.
						th.Start();
						break;
					// The remaining destinations only get their registry value set to the chosen
					// file; no copy is made and no window message is sent.
					case "manila":
						registryAddress = "HKEY_CURRENT_USER\\Software\\HTC\\Manila";
						Microsoft.Win32.Registry.SetValue(registryAddress, "HomeBackgroundPath", selectedFile);
						break;
					case "s2u2p":
						registryAddress = "HKEY_CURRENT_USER\\Software\\A_C\\S2U2";
						Microsoft.Win32.Registry.SetValue(registryAddress, "Wallpaper", selectedFile);
						break;
					case "s2u2l":
						registryAddress = "HKEY_CURRENT_USER\\Software\\A_C\\S2U2";
						Microsoft.Win32.Registry.SetValue(registryAddress, "WallpaperL", selectedFile);
						break;
				}
			}
			catch(Exception err)
			{
				addToLog("Error while changing wallpaper '" + wallpaperDestination + "','" + path + "','" + imageTypes + "'\n" + err.Message);
			}
		}
		
		public static string GetApplicationDirectory()
		{
			// CodeBase is a URI, so it is turned into a local path before the directory is taken.
			// The log folder, the service path helpers and StartApplication's relative names all
			// build on this folder.
			string processEXEPath = new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath;
			return System.IO.Path.GetDirectoryName(processEXEPath);
		}
		
		public static string GetApplicationExe()
		{
			return new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath;
		}
		
		/// <summary>
		/// Takes the smallest positive value among the three power-off timeouts, starting from
		/// 1000, then multiplies by 900. Example: BattPowerOff 60, ExtPowerOff 0 and ScreenPowerOff
		/// 30 give 30, returned as 27000; with all three missing or zero the result is 900000.
		/// There is no catch here, so a missing Power key makes OpenSubKey return null and the
		/// GetValue call throws to the caller.
		/// </summary>
		public static int ShortestTimeoutInterval()
		{
			int ret = 1000; //in seconds
			
			RegistryKey key = Registry.LocalMachine.OpenSubKey("\\SYSTEM\\CurrentControlSet\\Control\\Power");
			object battPowerOffRegObj = key.GetValue("BattPowerOff");
			object extPowerOffRegObj = key.GetValue("ExtPowerOff");
			object screenPowerOffRegObj = key.GetValue("ScreenPowerOff");
			key.Close();
			// Only values stored as DWORD unbox as int; a timeout stored as text is skipped rather
			// than parsed.
			if(battPowerOffRegObj is int)
			{
				int battPowerOffInterval = (int)battPowerOffRegObj;
				if(battPowerOffInterval>0)
					ret = Math.Min(ret, battPowerOffInterval);
			}
			
			if(extPowerOffRegObj is int)
			{
				int extPowerOffInterval = (int)extPowerOffRegObj;
				if(extPowerOffInterval>0)
					ret = Math.Min(ret, extPowerOffInterval);
			}
			
			if(screenPowerOffRegObj is int)
			{
				int screenPowerOffInterval = (int)screenPowerOffRegObj;
				if(screenPowerOffInterval>0)
					ret = Math.Min(ret, screenPowerOffInterval);
			}
			ret = ret*900; //converting to 0.9 milliseconds!
			
			return ret;
		}
		
        /// <summary>
        /// Returns the text after the last backslash, or the whole path when there is none; an
        /// empty path stays empty.
        /// </summary>
        public static string GetProcessFileName(IntPtr processId)
        {
			string retString = GetProcessFilePath(processId);
			//get last part of path string
			int lastIndex = retString.LastIndexOf('\\');
			if(lastIndex>=0)
				retString = retString.Substring(lastIndex + 1);
			
			return retString;
        }

		/// <summary>
		/// Fills a 1024-character buffer; the native return value is not checked, so a failed
		/// lookup yields an empty string rather than an error.
		/// </summary>
		public static string GetProcessFilePath(IntPtr processId)
		{
			System.Text.StringBuilder retString = new System.Text.StringBuilder(1024);
			GetModuleFileName(processId, retString, retString.Capacity);
			return retString.ToString().Trim();
		}
		
		/// <summary>
		/// Passes a default SystemTime for the service path; StartServiceAt makes the same call as
		/// its first step, before registering the new time.
		/// </summary>
		public static bool DeRegisterServiceRunAtRTC()
		{
			bool ret = false;
			try
			{				
				string exeName = GetApplicationDirectory() + "\\" +  GTriggerServiceExe; 
				SystemTime systTime = new SystemTime();
				ret = CeRunAppAtTime(exeName, ref systTime);
			}
			catch(Exception err)
			{
				addToLog("Error while deregistering start service at RTC.\n" + err.Message);
				ret = false;
			}
			return ret;
		}
		
		/// <summary>
		/// Adds duration to the current local time and converts it with SystemTime.FromDateTime;
		/// for example, a 90-second duration at 10:00:00 schedules 10:01:30.
		/// </summary>
		public static bool StartServiceAfter(TimeSpan duration)
		{
			DateTime nextRunTime = DateTime.Now.Add(duration);
			SystemTime dtNextRunTime = SystemTime.FromDateTime(nextRunTime);

			return StartServiceAt(dtNextRunTime);
		}

		/// <summary>
		/// Returns the result of the second native call, the new registration; an exception is
		/// logged with both times and returns false.
		/// </summary>
		public static bool StartServiceAt(SystemTime dtNextRunTime)
		{
			bool ret = false;
			// curTime serves first as the argument of the clearing call and then, reassigned, as
			// the current time written to the log; it is declared outside the try so the catch can
			// log it as well.
			SystemTime curTime = new SystemTime();
			try
			{
				string exeName = GetApplicationDirectory() + "\\" +  GTriggerServiceExe; 
				
                //first call deregister, as if there are duplicate registration attempts, it does not fail, but does not updated the dtNextRunTime also
				ret = CeRunAppAtTime(exeName, ref curTime);
				
				//again register after current time
				curTime = SystemTime.FromDateTime(DateTime.Now);
				// A short pause separates the clearing call from the new registration.
				Thread.Sleep(200);
                ret = CeRunAppAtTime(exeName, ref dtNextRunTime);
                addToLog("Start service at RTC(" + exeName + "," + ret + "). Current time:(Y:" + curTime.Year + "," + "M:" + curTime.Month + "," + "D:" + curTime.Day + "," + "H:" + curTime.Hour + "," + "m:" + curTime.Minute + "," + "s:" + curTime.Second + "," + "ms:" + curTime.Millisecond + ") start time:(Y:" + dtNextRunTime.Year + "," + "M:" + dtNextRunTime.Month + "," + "D:" + dtNextRunTime.Day + "," + "H:" + dtNextRunTime.Hour + "," + "m:" + dtNextRunTime.Minute + "," + "s:" + dtNextRunTime.Second + "," + "ms:" + dtNextRunTime.Millisecond + ")");
			}
			catch(Exception)
            {
                addToLog("Error while service at RTC(" + ret + "). Current time:(Y:" + curTime.Year + "," + "M:" + curTime.Month + "," + "D:" + curTime.Day + "," + "H:" + curTime.Hour + "," + "m:" + curTime.Minute + "," + "s:" + curTime.Second + "," + "ms:" + curTime.Millisecond + ") start time:(Y:" + dtNextRunTime.Year + "," + "M:" + dtNextRunTime.Month + "," + "D:" + dtNextRunTime.Day + "," + "H:" + dtNextRunTime.Hour + "," + "m:" + dtNextRunTime.Minute + "," + "s:" + dtNextRunTime.Second + "," + "ms:" + dtNextRunTime.Millisecond + ")");
                ret = false;
			}
			return ret;
		}

        /// <summary>
        /// Clears any wakeup registration for the service path before registering it again for the
        /// wakeup event. Both native results are only logged, so callers cannot see whether it
        /// succeeded.
        /// </summary>
        public static void RegisterServiceToInvokeAtWakeup()
        {
            addToLog("Inside Register service to wakeup");
            DeRegisterServiceToInvokeAtWakeup();
            int result = CeRunAppAtEvent(GetApplicationDirectory() + "\\" + GTriggerServiceExe, (int)WhichEvent.NOTIFICATION_EVENT_WAKEUP);
            addToLog("Registered service to wakeup event with returnvalue:" + result);
        }

        /// <summary>
        /// Registering the path for the NONE event is the step that removes its earlier event
        /// registration.
        /// </summary>
        public static void DeRegisterServiceToInvokeAtWakeup()
        {
            int result = CeRunAppAtEvent(GetApplicationDirectory() + "\\" + GTriggerServiceExe, (int)WhichEvent.NOTIFICATION_EVENT_NONE);
            addToLog("Deregistered service from wakeup event with returnvalue:" + result);
        }
		
		/// <summary>
		/// The native return value is discarded here and in DisableUnattendedMode.
		/// </summary>
		public static void EnableUnattendedMode()
		{
			AldaVik.PowerPolicyNotify(AldaVik.PPNMessage.PPN_UNATTENDEDMODE,1);
		}
		
		public static void DisableUnattendedMode()
		{
			AldaVik.PowerPolicyNotify(AldaVik.PPNMessage.PPN_UNATTENDEDMODE,0);
		}

		// Define the power state flags
		public enum PowerState : int
		{
			/// <summary>
			/// Passed as StateFlags to SetSystemPowerState together with a null state name, so the
			/// target state is picked by the flag alone.
			/// </summary>
			POWER_STATE_ON = 0x00010000,
			POWER_STATE_OFF = 0x00020000,
			POWER_STATE_CRITICAL = 0x00040000,
			POWER_STATE_BOOT = 0x00080000,
			POWER_STATE_IDLE = 0x00100000,
			POWER_STATE_SUSPEND = 0x00200000,
			POWER_STATE_UNATTENDED = 0x00400000,
			POWER_STATE_RESET = 0x00800000,
			POWER_STATE_USERIDLE = 0x01000000,
			POWER_STATE_PASSWORD = 0x10000000,
		}

		
		//DLLImports
		[DllImport("coredll.dll", SetLastError=true)]
		private static extern int SetSystemPowerState(string psState, int StateFlags, int Options);
		
		/// <summary>
		/// Success means a positive native result; zero or negative returns false without logging.
		/// POWER_FORCE is used here and in PowerOFFDevice, while PowerSuspendDevice passes
		/// POWER_DUMPDW.
		/// </summary>
		public static bool PowerOnDevice()
		{
			bool ret = false;
			try
			{
				int retVal = SetSystemPowerState(null, (int)PowerState.POWER_STATE_ON, (int)DevicePowerFlags.POWER_FORCE);
				if(retVal>0)
					ret = true;
			}
			catch(Exception err)
			{
                ret = false;
                addToLog("Error while power on device\n" + err.Message);
			}
			return ret;
		}
		
		public static bool PowerOFFDevice()
		{
			bool ret = false;
			try
			{
				int retVal = SetSystemPowerState(null, (int)PowerState.POWER_STATE_OFF, (int)DevicePowerFlags.POWER_FORCE);
				if(retVal>0)
					ret = true;
			}
			catch(Exception err)
			{
                ret = false;
                addToLog("Error while power on device\n" + err.Message);
			}
			return ret;
		}
		
		public static bool PowerSuspendDevice()
		{
			bool ret = false;
			try
			{
				// Use POWER_DUMPDW for suspening, as POWER_FORCE forcefully put device to sleep even if there are other things happenning!
				int retVal = SetSystemPowerState(null, (int)PowerState.POWER_STATE_SUSPEND, (int)DevicePowerFlags.POWER_DUMPDW);
				if(retVal>0)
					ret = true;
			}
			catch(Exception err)
			{
				ret = false;
                addToLog("Error while power on device\n" + err.Message);
			}
			return ret;
		}

        /// <summary>
        /// Starts a shortcut in the Windows folder when it exists, otherwise an executable there.
        /// true only means no exception was thrown, because StartApplication also returns true when
        /// its file is missing and nothing starts, and its result is not checked here.
        /// </summary>
        public static bool SendLongPressPowerKey()
        {
            bool ret = false;
			
			string windowsFolder = GetWindowsFolder();
            string longPowerLnkFile = windowsFolder + "\\Long_Power.lnk";    //for Touch Diamond & other windows mobile 6 devices
            string powerOffWarningExeFile = windowsFolder + "\\PowerOffWarning.exe"; //for Touch Diamond2

            try
            {
                if (File.Exists(longPowerLnkFile))
                {
                    StartApplication(longPowerLnkFile, "");
                }
                else
                {
                    StartApplication(powerOffWarningExeFile, "");
                }
				ret = true;
            }
            catch (Exception err)
            {
                addToLog("Error in SendLongPressPowerKey.\n" + err.Message);
                ret = false;
            }
            return ret;
        }

		[DllImport("coredll.dll")]
        private static extern IntPtr GetDesktopWindow();

		[DllImport("coredll.dll", SetLastError = true)]
        public static extern IntPtr GetForegroundWindow();

		[DllImport("coredll.dll", SetLastError = true)]
        public static extern int GetWindowThreadProcessId(IntPtr hwnd, out int lpdwProcessId);

		[DllImport("CoreDll.dll", SetLastError = true)]
        public static extern bool TerminateProcess(IntPtr processIdOrHandle, int exitCode);
		
		[DllImport("coredll.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

		[DllImport("coredll.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Finds a top-level window whose caption matches exactly, then foregrounds its process's
        /// main window rather than the window that was found. When no window matches, the zero
        /// handle goes through the same steps, and any exception along the way becomes a false
        /// return; MediaControl relies on false to fall back to an EXE-name lookup.
        /// </summary>
        public static bool ActivateWindow(string windowName)
        {
            bool ret = false;
            try
            {
                IntPtr hnd = FindWindow(null, windowName);
                int procId = 0;
                GetWindowThreadProcessId(hnd, out procId);
                Process proc = Process.GetProcessById(procId);
                ret = SetForegroundWindow(proc.MainWindowHandle);
            }
            catch (Exception err)
            {
                ret = false;
                addToLog("Error while activating application " + windowName + "\n" + err.Message);
            }
            return ret;
        }
		
		[DllImport("coredll.dll")]			 
	    private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);
		
		[DllImport("coredll.dll")]
	    private static extern int GetWindowTextLength(IntPtr hWnd);
		
		/// <summary>
		/// Sizes the buffer from the reported length plus one for the terminator; a caption that
		/// grows between the two calls is cut to the earlier length.
		/// </summary>
		public static string GetWinText(IntPtr hWnd)
	    {
	      int len = GetWindowTextLength(hWnd);
	      StringBuilder buffer = new StringBuilder(len+1);
	      GetWindowText(hWnd, buffer, buffer.Capacity);
	      return buffer.ToString();
	    }

		/// <summary>
		/// Writes value keyName under the settings key, or under a subkey when keyName contains a
		/// path; Registry.SetValue creates missing keys on the way. Errors are logged and not
		/// rethrown, so a caller cannot detect a failed write.
		/// </summary>
		public static void SaveValue(string keyName, object value)
	    {
			try
			{
				string subKey = regKeyName;
				// Only the part after the last backslash is the value name: 'Profile2\\ThresholdX'
				// writes ThresholdX under subkey Profile2, and 'A\\B\\C' writes C under A\\B. A
				// backslash at index 0 is not treated as a path separator.
				int subKeyIndex = keyName.LastIndexOf('\\');
				if(subKeyIndex>0)
				{
					subKey += "\\" + keyName.Substring(0, subKeyIndex);
					keyName = keyName.Substring(subKeyIndex+1);
				}

				Microsoft.Win32.Registry.SetValue(subKey, keyName, value);
			}
			catch(Exception err)
			{
				addToLog("Error while saving value to registry!\n" + err.ToString());
			}
		}

		/// <summary>
		/// Uses the same path splitting as SaveValue. A missing value yields the empty-string
		/// default and a missing key yields null, turned into string.Empty, so callers test for
		/// string.Empty to mean absent. A DWORD comes back boxed as an int, which is why callers go
		/// through ToString, getInt or getBool.
		/// </summary>
		public static object GetValue(string keyName)
		{
			object o = string.Empty; 
			try
			{
				string subKey = regKeyName;
				int subKeyIndex = keyName.LastIndexOf('\\');
				if(subKeyIndex>0)
				{
					subKey += "\\" + keyName.Substring(0, subKeyIndex);
					keyName = keyName.Substring(subKeyIndex+1);
				}
				
				o = Microsoft.Win32.Registry.GetValue(subKey,keyName,"");
				if(o==null)
					o = string.Empty;
			}
			catch(Exception err)
			{
				addToLog("Error while retrieving value from registry!\n" + err.ToString());
			}
			return o;
		}

		/// <summary>
		/// Same as GetValue but rooted at the older key; only ConvertOldRegToNewReg reads through
		/// it.
		/// </summary>
		public static object GetValue_old(string keyName)
		{
			object o = string.Empty; 
			try
			{
				string subKey = regKeyName_old;
				int subKeyIndex = keyName.LastIndexOf('\\');
				if(subKeyIndex>0)
				{
					subKey += "\\" + keyName.Substring(0, subKeyIndex);
					keyName = keyName.Substring(subKeyIndex+1);
				}
				
				o = Microsoft.Win32.Registry.GetValue(subKey,keyName,"");
				if(o==null)
					o = string.Empty;
			}
			catch(Exception err)
			{
				addToLog("Error while retrieving value from registry!\n" + err.ToString());
			}
			return o;
		}
		
		/// <summary>
		/// Collects subkeys whose names start with 'Profile' in any case and whose ProfileName is
		/// non-empty, as (subkey name, display name) pairs sorted by Priority, or by the number
		/// after 'Profile' when Priority is absent. Example: Profile0 with Priority 5 and Profile3
		/// without one sort as Profile3 (3), then Profile0 (5). The settings key is created if
		/// missing, so the first call on a fresh device returns an empty list.
		/// </summary>
		public static List<KeyValuePair<string,string>> GetProfiles()
		{
			List<KeyValuePair<int, KeyValuePair<string,string> >> retKeyValPairs = new List<KeyValuePair<int, KeyValuePair<string,string> > >();
			
			RegistryKey key = Registry.CurrentUser.OpenSubKey(subkey);
			if(key==null)
			{
				key = Registry.CurrentUser.CreateSubKey(subkey);
			}
			string[] profileKeyNames = key.GetSubKeyNames();
			foreach(string name in profileKeyNames)
			{
				if(name.StartsWith("Profile", StringComparison.OrdinalIgnoreCase))
				{
					RegistryKey profileKey = key.OpenSubKey(name);
					string keyValue = profileKey.GetValue(RegKeyProfileName, "").ToString();
					if(keyValue!=null && !keyValue.Equals(""))
					{
						// Neither conversion is caught in this method: a subkey named like
						// 'ProfileA', or a Priority stored as text instead of a DWORD, makes the
						// whole call throw to its caller.
						int profileNo = int.Parse(name.Substring("Profile".Length));
						int priority = (int)profileKey.GetValue(RegKeyPriority, profileNo);
						retKeyValPairs.Add(new KeyValuePair<int, KeyValuePair<string, string> >(priority, new KeyValuePair<string,string>(name, keyValue)));
					}
					profileKey.Close();
				}
			}
			key.Close();
			
			//sort all by the key
			if(retKeyValPairs.Count>0)			
				retKeyValPairs.Sort(new Comparison<KeyValuePair<int, KeyValuePair<string,string> > >(delegate(KeyValuePair<int, KeyValuePair<string, string>> t1, KeyValuePair<int, KeyValuePair<string, string>> t2)
				{
					// List.Sort is not a stable sort, so profiles with equal priority can come
					// back in any relative order.
					return t1.Key.CompareTo(t2.Key);
				}));
			
			
			List<KeyValuePair<string,string>> retValues = new List<KeyValuePair<string,string> >();
			foreach(KeyValuePair<int, KeyValuePair<string,string> > keyValPair in retKeyValPairs)
			{
				retValues.Add(keyValPair.Value);
			}
			return retValues;
		}
		
		public static int GetProfileCount()
		{
			return GetProfiles().Count;
		}
		
		/// <summary>
		/// Looks the subkey name up in the current GetProfiles list, ignoring case, and returns its
		/// display name.
		/// </summary>
		public static string GetProfileDisplayName(string profileKeyName)
		{
			KeyValuePair<string,string>? profile = GetProfiles().Find(delegate(KeyValuePair<string,string> ele)
			                                         {
			                                         	return ele.Key.Equals(profileKeyName, StringComparison.OrdinalIgnoreCase);
			                                         });
			if(profile==null)
				return "";
			
			return profile.Value.Value;
		}
		
		/// <summary>
		/// A profile counts as existing when GetProfiles lists its subkey name, ignoring case, and
		/// its ProfileName value reads back non-empty; any exception counts as not existing.
		/// </summary>
		public static bool IsProfileExists(string profileName)
		{
			bool profileExists = false;
			try
			{
				object obj = GetProfiles().Find(delegate(KeyValuePair<string,string> ele)
				                                {
				                                	return ele.Key.Equals(profileName, StringComparison.OrdinalIgnoreCase);
				                                });
				if(obj!=null)
				{
					profileExists = !GetValue(profileName + "\\" + RegKeyProfileName).ToString().Equals(string.Empty);
				}
			}
			catch(Exception err)
			{
				profileExists = false;
				addToLog("Error while checking isProfileExists'" + profileName + "'.\n" + err.Message);
			}
			return profileExists;
		}
		
		/// <summary>
		/// Stores the name as ActiveProfile only after IsProfileExists accepts it. The text is
		/// saved exactly as passed, so the stored case follows the caller rather than the subkey.
		/// </summary>
		public static bool ActivateProfile(string profileName)
		{
			bool ret = false;
			try
			{
				if(IsProfileExists(profileName))
				{
					SaveValue(RegKeyActiveProfile,profileName);
					ret = true;
				} 
			}
			catch(Exception err)
			{
				ret = false;
				addToLog("Error while activating profile '" + profileName + "'.\n" + err.Message);
			}
			return ret;
		}
		
		/// <summary>
		/// Returns one more than the highest number among 'Profile&lt;N&gt;' subkeys that have a
		/// ProfileName value, or 0 when there are none; Profile0, Profile2 and a leftover Profile5
		/// without ProfileName give 3. An empty ProfileName still counts here, though GetProfiles
		/// skips it, and getInt maps an unparsable suffix to 0. Unlike GetProfiles, it does not
		/// create the settings key, so a missing key throws.
		/// </summary>
		public static int GetNewProfileIndex()
		{
			int retMaxIndex = -1;
			RegistryKey key = Registry.CurrentUser.OpenSubKey(subkey);
			string[] profileKeyNames = key.GetSubKeyNames();
			foreach(string name in profileKeyNames)
			{
				if(name.StartsWith("Profile", StringComparison.OrdinalIgnoreCase))
				{
					object obj = Microsoft.Win32.Registry.GetValue(regKeyName + "\\" + name, RegKeyProfileName, null);
					if(obj!=null) //if name value key exist under a profile key, then only consider that profile as a valid profile
					{
						int profileNo = getInt(name.Substring("Profile".Length));
						retMaxIndex = Math.Max(retMaxIndex, profileNo);
					}
				}
			}
			key.Close();
			
			return retMaxIndex+1;
		}
		
		/// <summary>
		/// Deletes every value in the profile's subkey but leaves the empty subkey in place. With
		/// no ProfileName left, GetProfiles and GetNewProfileIndex stop counting it, so its number
		/// can be handed out again. A missing subkey makes OpenSubKey return null and the loop
		/// throw, which is logged and returns false.
		/// </summary>
		public static bool DeleteProfile(string profileName)
		{
			bool ret = false;
			try
			{
				using(RegistryKey k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(subkey + "\\" + profileName, true))
				{
					foreach(string keyName in k.GetValueNames())
					{
						k.DeleteValue(keyName, false);
					}
				}
				
				ret = true;
			}
			catch(Exception ex)
			{
				ret = false;
                addToLog("Error while deleting profile " + profileName + ".\n" + ex.Message);
            }
			
			return ret;
		}		
		
		/// <summary>
		/// mode 0 hides the input panel, 1 shows it and 2 flips its current state; other values
		/// create the panel object and change nothing.
		/// </summary>
		public static void OnScreenKeyboard(int mode)
		{
			try
			{
				InputPanel soft = new InputPanel();
				switch(mode)
				{
					case 0: //Off
						soft.Enabled = false;
						break;
					case 1: //On
						soft.Enabled = true;
						break;
					case 2: //Toggle
						soft.Enabled = !soft.Enabled;
						break;
				}
			}
			catch(Exception err)
			{
                addToLog("Error in OnScreenKeyboard(" + mode + ")\n" + err.Message);
			}
		}
		
		/// <summary>
		/// The screen is captured before the folder is checked, and the image is disposed in
		/// finally on every path. The file name is either a timestamp or the prefix plus the first
		/// free counter, with fileFormat as the extension. With showMsgBox false the outcome only
		/// reaches the log.
		/// </summary>
		public static void SaveScreenShot(string folderLocation, string filePrefix, string fileFormat, bool showMsgBox)
		{
			Image image = null;
			try
			{
				image = ScreenCapture();
				if(!(System.IO.Directory.Exists(folderLocation)))
					throw new Exception("Specified directory '" + folderLocation + "' does not exist!");
                
                string fileLocationNName;
                
                // '$DateTime' in any case names the file from the clock with pattern
                // yyyyMMMdd_hhmmsstt: year, abbreviated month name, day, then a 12-hour time with
                // the AM/PM designator. No existence check is made for this name.
                if (filePrefix.Equals("$DateTime", StringComparison.OrdinalIgnoreCase))
                {
                    fileLocationNName = folderLocation + "\\" + DateTime.Now.ToString("yyyyMMMdd_hhmmsstt") + "." + fileFormat;
                }
                else
                {
				    int index = 1;
                    // With prefix 'shot', format 'png' and shot1.png and shot2.png already
                    // present, the loop tries 1 and 2 and stops at shot3.png; the first free
                    // number wins, so once shot1.png is deleted the next capture reuses it.
                    do
                    {
					    fileLocationNName = folderLocation + "\\" + filePrefix + index++ + "." + fileFormat;
                    } while(File.Exists(fileLocationNName));
                }
						
				// The comparison is on the lower-cased format, so 'PNG' works, but only these four
				// spellings are accepted: 'jpg' is rejected although 'jpeg' is allowed.
				System.Drawing.Imaging.ImageFormat imgFormat;
				switch(fileFormat.ToLower())
				{
					case "jpeg":
						imgFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
						break;
					case "gif":
						imgFormat = System.Drawing.Imaging.ImageFormat.Gif;
						break;
					case "png":
						imgFormat = System.Drawing.Imaging.ImageFormat.Png;
						break;
					case "bmp":
						imgFormat = System.Drawing.Imaging.ImageFormat.Bmp;
						break;
					default:
						throw new Exception("Selected fileformat '" + fileFormat + "' is invalid!");
				}
				
				// Backslashes are swapped for the platform separator only for the save; the
				// message box and the log show the backslash form.
				image.Save(fileLocationNName.Replace('\\', Path.DirectorySeparatorChar), imgFormat);
				
				if(showMsgBox)
					MessageBox.Show("Screenshot successfully saved at location\n" + fileLocationNName);
			}
			catch(Exception err)
			{
				if(showMsgBox)
					MessageBox.Show("Error while saving screenshot.\n" + err.Message);
				addToLog("Error while saving screenshot " + folderLocation + "," + filePrefix + "," + fileFormat + "," + showMsgBox + "\n" + err.Message);
			}
			finally
			{
				if(image != null)
					image.Dispose();
			}
		}
		
		/// <summary>
		/// Copies a fixed 480 by 640 region of the screen device context into a compatible memory
		/// bitmap, then wraps it in a managed Bitmap. When the memory bitmap cannot be created it
		/// returns null, and the following Save in SaveScreenShot throws into that method's catch.
		/// </summary>
		private static Bitmap ScreenCapture()
	    {
	      Rectangle Bounds = new Rectangle(0,0,480,640);
	      IntPtr hDC = GetDC(IntPtr.Zero);
	      IntPtr memDC = CreateCompatibleDC(hDC);
	      // Create a memory bitmap to draw
	      IntPtr hBmp = CreateCompatibleBitmap(hDC, Bounds.Width, Bounds.Height);

	      if(hBmp != IntPtr.Zero)
	      {
	        // Select the bitmap to memory context, and save
	        // the resulting "handle" to the original context.
	        IntPtr oldBmp = SelectObject(memDC, hBmp);

	        // Copy the screen image to our memory bitmap
	        BitBlt(memDC, 0, 0, Bounds.Width, Bounds.Height, hDC, 0, 0,
	               SRCCOPY);

	        // Restore the original memory context and delete
	        // the DC to avoid memory leaks
	        SelectObject(memDC, oldBmp);
	        DeleteDC(memDC);
	        ReleaseDC(IntPtr.Zero, hDC);
	        // Save the captured memory bitmap to a .NET bitmap and
	        // return the result.
	        Bitmap bmp = Image.FromHbitmap(hBmp);
	        // The native bitmap can be deleted here because FromHbitmap gives the managed Bitmap
	        // its own copy of the pixels.
	        DeleteObject(hBmp);

	        return bmp;
	      }

	      return null;
	    }
		
		/// <summary>
		/// Appends one line per call to a per-day file in a 'log' folder beside the assembly,
		/// creating the folder when needed. Each line carries the local time and the short name of
		/// the calling assembly. The whole body after the flag check sits in a try whose catch is
		/// empty, so a failing log write never throws into the caller.
		/// </summary>
		public static void addToLog(string textLog)
		{
			if(!enableDebugLog) return;
			
			try
			{
                string asmName="";
                try
                {
                    // GetCallingAssembly names the assembly that called addToLog, so entries from
                    // different assemblies that share this helper can be told apart; the text
                    // before the first comma is the simple name.
                    asmName = System.Reflection.Assembly.GetCallingAssembly().FullName;
                    asmName = asmName.Substring(0,asmName.IndexOf(','));
                }
                catch
                {
                    asmName = "<ERROR>";
                }
				string directory = GetApplicationDirectory();
				if(System.IO.Directory.Exists(directory))
				{
					directory += "\\log";
					//create "log" directory if not exists
					if(!System.IO.Directory.Exists(directory))
						System.IO.Directory.CreateDirectory(directory);
					//get filename
					string fileName = DateTime.Now.Day + "_" + DateTime.Now.Month + "_" + DateTime.Now.Year + ".log";
					//complete path, check or create file & append
					directory = directory + "\\" + fileName;
					
					// The file is named day_month_year without zero padding, so day 5 of month 3
					// gives '5_3_<year>.log'. AppendText creates the file when missing, and the
					// writer is closed after each line, so nothing stays buffered between calls.
					StreamWriter writer = File.AppendText(directory);
					writer.WriteLine(DateTime.Now.ToString() + ": " + asmName + ": " + textLog);
					writer.Close();
				}
			}
			catch(Exception )
			{}
		}

        /// <summary>
        /// The shorter overloads fill in a null filter and an empty message and initial path before
        /// delegating to the form's ShowFileOpen.
        /// </summary>
        public static string ShowOpenFileDialog()
        {
            return ShowOpenFileDialog(null,"");
        }

        public static string ShowOpenFileDialog(string filterString)
        {
            return ShowOpenFileDialog(filterString, "");
        }

        public static string ShowOpenFileDialog(string filterString, string message)
        {
            return ShowOpenFileDialog(filterString, message, "");
        }

        public static string ShowOpenFileDialog(string filterString, string message, string initialPath)
        {
            frmOpenFileDialog dialog = new frmOpenFileDialog();
            return dialog.ShowFileOpen(filterString, message, initialPath);
        }
		
		public static string ShowSelectProcessDialog()
		{
			frmTaskList dialog = new frmTaskList();
			return dialog.ShowSelectProcess();
		}
		
		/// <summary>
		/// Always deletes an existing startup shortcut for the service first, then creates a new
		/// one pointing at the quoted service path only when enable is true, so calling it with
		/// true also refreshes an outdated target. ret only reflects whether the second step threw:
		/// a failed delete is logged but ret is then set true, and SHCreateShortcut's result is
		/// logged without being checked.
		/// </summary>
		public static bool SetRunAppOnStartup(bool enable)
		{
            bool ret = false;
			try
			{
                addToLog("Inside SetRunAppOnStartup(" + enable + ")");
				StringBuilder shortcutFileName = new StringBuilder(GetWindowsStartupFolder() + "\\" + GTriggerServiceName +  ".lnk");
				string fullAppName = new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath;
				// The target path is wrapped in quotes so that a folder containing spaces stays
				// one command in the shortcut.
				StringBuilder shortcutTarget = new StringBuilder("\"" + Path.GetDirectoryName(fullAppName) + "\\" + GTriggerServiceExe + "\"");
				
                addToLog("shortcut loc: " + shortcutFileName.ToString() + ", fullappname: " + fullAppName + ", shortcuttarget: " + shortcutTarget.ToString());

                try
                {
                    addToLog("File exist? " + shortcutFileName.ToString());
                    if (File.Exists(shortcutFileName.ToString()))
                    {
                        addToLog("Yes file exist. Now will delete it.");
                        File.Delete(shortcutFileName.ToString());
                        addToLog("File Deleted.");
                    }
                    addToLog("Out of file exist.");
                }
                catch(Exception ex)
                {
                    addToLog("Error at setrunapponstartup (" + enable + ") file exist delete check\n" + ex.Message);
                    ret = false;
                }
                try
                {
                    addToLog("check to re-enable");
                    if (enable)
                    {

                        addToLog("creating shortcut " + shortcutFileName.ToString() + ", " + shortcutTarget.ToString());
                        int result = SHCreateShortcut(shortcutFileName, shortcutTarget);
                        addToLog("shortcut done: " + result);
                    }
                    addToLog("out of check reenable");
                    ret=true;
                }
                catch (Exception ex)
                {
                    addToLog("Error at setrunapponstartup (" + enable + ") creating shortcut\n" + ex.Message);
                    ret = false;
                }
			}
			catch(Exception err)
			{
                addToLog("Error at RunAppOnStartup.\n" + err.Message);
				ret = false;
			}
            return ret;
		}
		
		public static string GetWindowsStartupFolder()
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.Startup);
		}
		
		/// <summary>
		/// Gets the single system drive path
		/// </summary>
		/// <returns>String denoting single system drive path</returns>
		public static string GetWindowsFolder()
		{
			// Takes the first component of the Startup folder path and returns it with one leading
			// backslash: '\\Windows\\StartUp' becomes 'Windows\\StartUp' and then '\\Windows'. A
			// path with no further backslash after that makes IndexOf return -1 and Substring
			// throw; there is no catch here.
			string windowsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
			if(windowsFolder[0]=='\\')
				windowsFolder = windowsFolder.Substring(1);
			
			windowsFolder = "\\" + windowsFolder.Substring(0,windowsFolder.IndexOf('\\'));
			return windowsFolder;
		}
		
		/// <summary>
		/// Enabled is judged only by whether the shortcut file exists; its target is not read, so a
		/// shortcut pointing elsewhere still counts as enabled.
		/// </summary>
		public static bool GetRunAppOnStartup()
		{
            addToLog("Inside GetRunAppOnStartup()");
			StringBuilder shortcutFileName = new StringBuilder(GetWindowsStartupFolder() + "\\" + GTriggerServiceName +  ".lnk");
			bool ret = false;
			
			try{
                addToLog("Check file exists(" + shortcutFileName.ToString() + ")");
				if(File.Exists(shortcutFileName.ToString()))
                {
                    addToLog("yes, file exist");
					ret = true;
                }
                else
                {
                    addToLog("no, file does not exist");
                    ret = false;
                }
			}
			catch(Exception err)
			{
                addToLog("Error at GetRunAppOnStartup.\n" + err.Message);
			}
			return ret;
		}
		
		/// <summary>
		/// A name ending in .exe with no backslash is resolved against the application folder, so
		/// GTriggerServiceExe becomes that file in the assembly's folder, which is also used as the
		/// working directory. Other names, shortcuts among them, are started as given. A file that
		/// does not exist is skipped and the method still returns true; false only comes from an
		/// exception.
		/// </summary>
		public static bool StartApplication(string appPath, string appArgs)
		{
			addToLog("Starting app: " + appPath + " [" + appArgs + "]");
			try
			{
				Process p = new Process();
                p.StartInfo.Arguments = appArgs;
                if (appPath.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                {
                    if (appPath.Contains("\\"))
                    {
                        // The working directory is everything before the last backslash, so
                        // '\\Windows\\x.exe' runs in '\\Windows'.
                        p.StartInfo.WorkingDirectory = appPath.Substring(0, appPath.LastIndexOf("\\"));
                        p.StartInfo.FileName = appPath;
                    }
                    else
                    {
                        string workingDir = GetApplicationDirectory();
                        p.StartInfo.WorkingDirectory = workingDir;
                        p.StartInfo.FileName = Path.Combine(workingDir, appPath);
                    }
                }
                else
                {
                    p.StartInfo.FileName = appPath;
                }
				if(File.Exists(p.StartInfo.FileName))
                    p.Start();
			}
			catch(Exception err)
			{
                addToLog("Error while starting application '" + appPath + "', Args='" + appArgs + "'!\n" + err.Message);
				return false;
			}
			return true;
		}

        /// <summary>
        /// showConfirmation is passed straight to Talk; any exception is logged and not rethrown.
        /// </summary>
        public static void DialNumber(string phoneNo, bool showConfirmation)
        {
            try
            {
                Phone p = new Phone();
                p.Talk(phoneNo, showConfirmation);
            }
            catch (Exception err)
            {
                addToLog("Error while calling '" + phoneNo + "', ShowConfirmation='" + showConfirmation.ToString() + "'\n" + err.Message);
            }
        }

        public static void ScreenOnOff(bool boolOn)
        {
            if (boolOn == true)
                DeviceScreen.PowerOn();
            else
                DeviceScreen.PowerOff();
        }

        public static void ScreenOnOffToggle()
        {
            // boolCurState is the inverse of IsPowerOn, that is, the state to switch to: true when
            // the screen is off.
            bool boolCurState = !DeviceScreen.IsPowerOn();
            if (boolCurState == true) //should be on, toggling
            {
                DeviceScreen.PowerOn();
            }
            else //should be off, toggling
                DeviceScreen.PowerOff();
        }

        public static bool isScreenOn()
        {
            return DeviceScreen.IsPowerOn();
        }

		/// <summary>
		/// Parses the object's text; null, non-numeric or out-of-range input all yield 0, so a
		/// stored 0 cannot be told apart from a failed read.
		/// </summary>
		public static int getInt(object obj)
		{
			try
			{
				return int.Parse(obj.ToString());
			}
			catch(Exception )
			{
				return 0;
			}
		}

		/// <summary>
		/// bool.Parse accepts only 'True' or 'False' in any case, with surrounding white space;
		/// anything else, including '1', an empty string or null, yields false.
		/// </summary>
		public static bool getBool(object obj)
		{
			try
			{
				return bool.Parse(obj.ToString());
			}
			catch(Exception )
			{
				return false;
			}
		}

		/// <summary>
		/// Brings the desktop window to the front rather than minimizing anything; the previous
		/// window stays open behind it.
		/// </summary>
		public static void MinimizeActiveWindow()
		{
			SetForegroundWindow(GetDesktopWindow());
		}
		
		/// <summary>
		/// Resolves the foreground window to its process, finds that process in the DeviceProcess
		/// list by id, and either only brings the desktop forward (for names in the bypass list) or
		/// calls CloseMainWindow, which requests a close rather than ending the process. A
		/// foreground process missing from the list is left alone.
		/// </summary>
		public static void CloseActiveWindow()
		{
			try
			{
				IntPtr wndHandle = GetForegroundWindow();
				int procId = 0;
				GetWindowThreadProcessId(wndHandle, out procId);
				Process proc = Process.GetProcessById(procId);

				DeviceProcess[] procs = DeviceProcess.GetProcesses();
				foreach(DeviceProcess proc1 in procs)
				{
					if(proc1.Handle.Equals((IntPtr)proc.Id))
					{
						// Matching is a substring test against this one comma-joined string, so a
						// process name is bypassed whenever it occurs anywhere inside it,
						// including inside a longer entry, such as 'mail.exe' within 'tmail.exe'.
						string toBypassList = "shell32.exe,desktop.exe,manila.exe,cprog.exe,nk.exe,filesys.exe,device.exe,gwes.exe,services.exe,connmgr.exe,sapsettings.exe,rapiclnt,tmail.exe,sipgt_app.exe,biotouch.exe";
						if(toBypassList.Contains(proc1.ProcessName.ToLower()))
						{
							//just minimize
							MinimizeActiveWindow();
						}
						else
						{
							proc.CloseMainWindow();
						}
						break;
					}
				}
				
			}
			catch(Exception err)
			{
				addToLog("Error while getting foreground app!\n" + err.Message);
			}
		}

		/// <summary>
		/// Takes the first process whose name equals exeName ignoring case and returns its main
		/// window handle. The result is zero when no process matches, when the process has no main
		/// window, or on error.
		/// </summary>
		public static IntPtr GetWindowHandleByEXEName(string exeName)
		{
			IntPtr ws = IntPtr.Zero;
			try
			{
				DeviceProcess[] procs = DeviceProcess.GetProcesses();
				foreach(DeviceProcess proc in procs)
				{
					if(proc.ProcessName.Equals(exeName, StringComparison.CurrentCultureIgnoreCase))
					{
						ws = proc.Handle;
						// DeviceProcess.Handle is used as a process id here, and CloseActiveWindow
						// and GetForegroundApp compare it with Process.Id in the same way.
						Process p = Process.GetProcessById(ws.ToInt32());
						ws = p.MainWindowHandle;
						break;
					}
				}
			}
			catch(Exception err)
			{
				ws = IntPtr.Zero;
				addToLog("Error while getting foreground app!\n" + err.Message);
			}
			return ws;
		}
        
        /// <summary>
        /// Kills every running instance of the service, waits until each has left the process list,
        /// then starts one new instance only when at least one was found. When none was running it
        /// starts nothing and returns false, unlike StartService.
        /// </summary>
        public static bool RestartService()
        {
			bool ret = false;
			try
			{
				DeviceProcess[] procs = DeviceProcess.GetProcesses();
				bool found = false;
				foreach(DeviceProcess proc in procs)
				{
					// The service is found by comparing proc.ToString() with the EXE name, as in
					// StopService, StartService and GetServiceHandle, whereas
					// GetWindowHandleByEXEName and GetForegroundApp read ProcessName.
					if(proc.ToString().Equals(GTriggerServiceExe, StringComparison.CurrentCultureIgnoreCase))
					{
						Process p = Process.GetProcessById(proc.Handle.ToInt32());
						p.Kill();
						// The new instance would find one still in the process list and prompt.
						// WaitForExit can't be used: Mono doesn't wait for a process it didn't start.
						while (Array.Exists(DeviceProcess.GetProcesses(), d => d.Handle == proc.Handle))
							Thread.Sleep(50);
						found = true;
					}
				}
				if(found)
					ret = StartApplication(GTriggerServiceExe, "");
			}
			catch(Exception err)
			{
				ret = false;
                addToLog("Error while restarting service.\n" + err.Message);
            }
			
			return ret;
        }

        /// <summary>
        /// Kills every matching instance without waiting for it to exit; true when at least one was
        /// killed, false when none was running or an exception occurred.
        /// </summary>
        public static bool StopService()
        {
            bool ret = false;
			try
			{
				DeviceProcess[] procs = DeviceProcess.GetProcesses();
				foreach(DeviceProcess proc in procs)
				{
					if(proc.ToString().Equals(GTriggerServiceExe, StringComparison.CurrentCultureIgnoreCase))
					{
						Process p = Process.GetProcessById(proc.Handle.ToInt32());
						p.Kill();
						ret = true;
					}
				}
			}
			catch(Exception err)
			{
                addToLog("Error while stopping service.\n" + err.Message);
				return false;
			}
			return ret;
        }

        /// <summary>
        /// Starts the service only when no instance is in the process list, and the result of
        /// StartApplication is not checked, so true means the check ran, not that a process was
        /// started.
        /// </summary>
        public static bool StartService()
        {
            bool ret = false;
			try
			{
				DeviceProcess[] procs = DeviceProcess.GetProcesses();
				bool found = false;
				foreach(DeviceProcess proc in procs)
				{
					if(proc.ToString().Equals(GTriggerServiceExe, StringComparison.CurrentCultureIgnoreCase))
					{
						found = true;
					}
				}
				if(!found)
				{
					StartApplication(GTriggerServiceExe, "");
				}
				ret = true;
			}
			catch(Exception err)
			{
                addToLog("Error while starting service.\n" + err.Message);
				ret = false;
			}
			return ret;
        }
		
		/// <summary>
		/// Maps the foreground window, which may be a dialog or a child window, to its process's
		/// main window. On an error the handle reached so far is returned, which can be the raw
		/// foreground window.
		/// </summary>
		public static IntPtr GetForegroundMainWindowHandle()
		{
			IntPtr wndHandle = IntPtr.Zero;
			try
			{
				wndHandle = GetForegroundWindow();				
				int procId = 0;
				GetWindowThreadProcessId(wndHandle, out procId);
				Process proc = Process.GetProcessById(procId);
				wndHandle = proc.MainWindowHandle;				
			}
			catch(Exception err)
			{
				addToLog("Error while getting foreground app!\n" + err.Message);
			}
			return wndHandle;
		}

		/// <summary>
		/// The short overloads pass IntPtr.Zero and an empty name as the probable pair, so the
		/// early return in the full overload only applies when the foreground handle is itself
		/// zero, giving an empty name.
		/// </summary>
		public static string GetForegroundApp(bool bypassServiceOSD)
		{
            IntPtr wndHandleOut = IntPtr.Zero;
			return GetForegroundApp(out wndHandleOut, wndHandleOut, "", bypassServiceOSD);
		}

		public static string GetForegroundApp()
		{
		    return GetForegroundApp(false);
		}
		
		public static string GetForegroundApp(out IntPtr windowHandle, IntPtr probableHandle, string probableAppName)
        {
            return GetForegroundApp(out windowHandle, probableHandle, probableAppName, false);
        }
        
        /// <summary>
        /// Returns the name of the process that owns the foreground window and sets windowHandle to
        /// the window actually used. When the foreground window equals probableHandle,
        /// probableAppName is returned at once without scanning processes, and windowHandle stays
        /// zero in that case. An error leaves the result as an empty string.
        /// </summary>
        public static string GetForegroundApp(out IntPtr windowHandle, IntPtr probableHandle, string probableAppName, bool bypassServiceOSD)
        {
			string ret = "";
			windowHandle = IntPtr.Zero;
			try
			{
				IntPtr appWindowHandle = GetForegroundWindow();
				
				if (appWindowHandle.Equals(probableHandle)) return probableAppName;

                IntPtr serviceProcessMW;
                IntPtr parentHWND;
                //bypass ourself
                if (bypassServiceOSD)
				{
                    // When this process's own main window is in front, the window list is walked
                    // forward from it to the first visible window whose GetParent is zero and
                    // which is not that main window. If the walk runs out, the handle ends as zero
                    // and that zero handle is used below.
                    serviceProcessMW = Process.GetCurrentProcess().MainWindowHandle;
					if (appWindowHandle == serviceProcessMW)
					{
						appWindowHandle = GetWindow(appWindowHandle,GW_HWNDNEXT);
						while (appWindowHandle != IntPtr.Zero)
						{
						    if(IsWindow(appWindowHandle) && IsWindowVisible(appWindowHandle))
							{
						        parentHWND = IntPtr.Zero;
						        try
                                {
                                    parentHWND = GetParent(appWindowHandle);
                                }
                                catch
                                {}
							    if (parentHWND == IntPtr.Zero && appWindowHandle != serviceProcessMW)
									break;
							}
							appWindowHandle = GetWindow(appWindowHandle,GW_HWNDNEXT);
						}
					}
				}

                windowHandle = appWindowHandle;
				int procId = 0;
				GetWindowThreadProcessId(appWindowHandle, out procId);
				Process proc = Process.GetProcessById(procId);
				
				DeviceProcess[] procs = DeviceProcess.GetProcesses();
				foreach(DeviceProcess proc1 in procs)
				{
					// The process is matched by comparing DeviceProcess.Handle with the process
					// id; the ProcessName of that entry is the EXE name that auto-trigger profiles
					// compare against.
					if(proc1.Handle.Equals((IntPtr)proc.Id))
					{
						ret = proc1.ProcessName;
						break;
					}
				}
			}
			catch(Exception err)
			{
				addToLog("Error while getting foreground app!\n" + err.Message);
			}
			return ret;
        }

        /// <summary>
        /// Returns the first service process's handle as an int, 0 when the service is not listed
        /// and -1 on error, so a caller has to tell the three cases apart.
        /// </summary>
        public static int GetServiceHandle()
        {
            int handle = 0;
			try
			{
				DeviceProcess[] procs = DeviceProcess.GetProcesses();
				foreach(DeviceProcess proc1 in procs)
				{
					if(proc1.ToString().Equals(GTriggerServiceExe, StringComparison.CurrentCultureIgnoreCase))
					{
						handle = proc1.Handle.ToInt32();
						break;
					}
				}
			}
			catch(Exception err)
			{
				addToLog("Error while getting service handle.\n" + err.Message);
				return -1;
			}
			return handle;
        }
        
		/// <summary>
		/// Sends F3 when Accept is true, otherwise F4, to whatever has the focus; nothing here
		/// checks that a call is actually ringing.
		/// </summary>
		public static void IncomingCall(bool Accept)
		{
			if(Accept)
				SendKeys.Send("{F3}");
			else
				SendKeys.Send("{F4}");
		}

        /// <summary>
        /// Closes the form from the previous call, if any, before creating and showing a new one,
        /// which is stored for the next call; mode is passed unchanged to ShowTasks.
        /// </summary>
        public static void TaskSwitch(int mode)
        {
            try
            {
				if(frmTasks!=null)
					frmTasks.Close();				
				
                frmTasks = new frmTaskSwitch();
                frmTasks.ShowTasks(mode);
            }
            catch(Exception err)
            {
                addToLog("Error while task switching: " + mode + "\n" + err.Message);
            }
        }

        /// <summary>
        /// mode 0 silences the ringer and gives two short vibrations 200 ms apart, 1 sets vibrate
        /// with one longer vibration, 2 turns the ringer on and beeps, and 3 toggles. Any other
        /// mode does nothing. Exceptions are logged only.
        /// </summary>
        public static void SetRinger(int mode)
        {
            try
            {
				DeviceProfile.SoundType curSoundType = new DeviceProfile.SoundType();				
				DeviceLED led = new DeviceLED();				
				switch(mode)
				{
					case 0: //Off
						DeviceProfile.SetRingerOff();
						led.Vibrate(50);
						Thread.Sleep(200);
						led.Vibrate(50);
						break;
					case 1: //Vibrate
						DeviceProfile.SetRingerVibrate();
						led.Vibrate(200);
						break;
					case 2: //Sound
						DeviceProfile.SetRingerOn();
						Beep();
						break;
					case 3: //Toggle
						// The toggle cycles None to Vibrate to On to None by calling SetRinger
						// with the next mode, so the feedback of that mode is given too. If the
						// current type cannot be read, or is none of the three, nothing changes.
						if(DeviceProfile.GetCurrentSoundType(ref curSoundType))
						{
							if(curSoundType == DeviceProfile.SoundType.None)
								//Set to Vibration
								SetRinger(1);
							else if(curSoundType == DeviceProfile.SoundType.Vibrate)
								//Set to Sound
								SetRinger(2);
							else if(curSoundType == DeviceProfile.SoundType.On)
								//Set to Silence
								SetRinger(0);
						}
						break;
				}
			}
            catch(Exception err)
            {
                addToLog("Error while changing ringer type: " + mode + ".\n" + err.Message);
            }
        }

		[DllImport("CoreDLL", EntryPoint = "PowerPolicyNotify")]
		public static extern int PowerPolicyNotify(PPNMessage dwMessage, int option);
		
		public enum PPNMessage 
		{
			/// <summary>
			///This tells the system to re-evaluate its idle state based on
			///battery timeouts and external timeouts.
			/// </summary>
			PPN_REEVALUATESTATE = 0x001,

			/// <summary>
			///This tells the system to do the appropriate power-change action.
			///For example, if the computer is on AC power, it will switch to the
			///AC power timeouts and power state.
			/// </summary>
			PPN_POWERCHANGE = 0x002,

			/// <summary>
			///This tells the system to turn on or off unattend mode. The option
			///paramater must be nonzero to indicate that unattended mode is on,
			///or zero to indicate unattended mode is off.
			/// </summary>
			PPN_UNATTENDEDMODE = 0x003,

			/// <summary>
			///This tells the system that the suspend key has been pressed.
			/// </summary>
			PPN_SUSPENDKEYPRESSED = 0x004,

			/// <summary>
			///This tells the system that the power button has been pressed.
			/// </summary>
			PPN_POWERBUTTONPRESSED = 0x004,
			
			/// <summary>
			///This tells the system that the suspend key has been released. 
			/// </summary>
			PPN_SUSPENDKEYRELEASED = 0x005,

			/// <summary>
			///Indicate that one of the app keys have been pressed.
			/// </summary>
			PPN_APPBUTTONPRESSED = 0x006
		};
        
        // To invoke a registered application
        [DllImport("CoreDll.dll", EntryPoint = "CeRunAppAtTime")]
        extern public static bool CeRunAppAtTime(string runpro,ref AldaVik.SystemTime threemin);

		/// <summary>
		/// Field order and ushort widths follow the native SYSTEMTIME layout, because instances are
		/// passed by reference to CeRunAppAtTime and FileTimeToSystemTime; reordering or retyping a
		/// field would scramble the marshalled data.
		/// </summary>
		public struct SystemTime
	    {
	        public ushort Year;
	        public ushort Month;
	        public ushort DayOfWeek; // windows sunday = 0, monday = 1
	        public ushort Day;
	        public ushort Hour;
	        public ushort Minute;
	        public ushort Second;
	        public ushort Millisecond;
	        [DllImport("CoreDLL.dll")]
	        private static extern int FileTimeToSystemTime(ref long lpFileTime, ref AldaVik.SystemTime lpSystemTime);
	        [DllImport("CoreDLL.dll")]
	        private static extern int FileTimeToLocalFileTime( ref long lpFileTime,ref long lpLocalFileTime );

	        /// <summary>
	        /// ToFileTime yields a UTC file time, which is shifted to local file time and then
	        /// split into fields, so the result describes the same instant in local wall-clock
	        /// terms.
	        /// </summary>
	        public static SystemTime FromDateTime(DateTime targetTime){
	            long fileTime = targetTime.ToFileTime();
	            long actualLocalFileTime = 0;
	            // The results of both native calls are ignored; if a conversion fails, the fields
	            // stay at their zero defaults.
	            FileTimeToLocalFileTime( ref fileTime, ref actualLocalFileTime );
	            SystemTime time = new SystemTime();
	            FileTimeToSystemTime(ref actualLocalFileTime, ref time);
	            return time;
	        }
	    }

		// Register an application to be invoked on a particular system event
		[DllImport("CoreDLL.dll")]
		public static extern int CeRunAppAtEvent(
			string application,
			int EventID);
		
        /// <summary>
        /// Members are numbered from 0 in declaration order, so inserting one shifts every later
        /// value, including NOTIFICATION_EVENT_WAKEUP, which is passed to CeRunAppAtEvent as a raw
        /// int.
        /// </summary>
        public enum WhichEvent 
        {
			NOTIFICATION_EVENT_NONE = 0,	// Never
			NOTIFICATION_EVENT_TIME_CHANGE,	// TimeChange
			NOTIFICATION_EVENT_SYNC_END,	
			NOTIFICATION_EVENT_ON_AC_POWER,
			NOTIFICATION_EVENT_OFF_AC_POWER,
			NOTIFICATION_EVENT_NET_CONNECT,
			NOTIFICATION_EVENT_NET_DISCONNECT,
			NOTIFICATION_EVENT_DEVICE_CHANGE,
			NOTIFICATION_EVENT_IR_DISCOVERED,	// IR discovery event
			NOTIFICATION_EVENT_RS232_DETECTED,	// RS232 connection event
			NOTIFICATION_EVENT_RESTORE_END,	// Soft Reset event
			NOTIFICATION_EVENT_WAKEUP,	// Wakeup
			NOTIFICATION_EVENT_TZ_CHANGE, // TimeZone Change
			NOTIFICATION_EVENT_MACHINE_NAME_CHANGE	// Device Name Change
        }

        [DllImport("CoreDll.dll", EntryPoint = "PlaySound")]
        public extern static int PlaySound(string szSound, IntPtr hModule, int flags);

        /// <summary>
        /// SND_FILENAME without SND_ASYNC plays synchronously, so the caller waits until the sound
        /// has finished; errors are logged only.
        /// </summary>
        public static void Beep()
        {
            try
            {
                PlaySound("\\Windows\\Voicbeep", IntPtr.Zero, (int)(PlaySoundFlags.SND_FILENAME));
            }
            catch (Exception err)
            {
                addToLog("Error while beep.\n" + err.Message);
            }
        }
		
		/// <summary>
		/// Plays only files of at most 300,000 bytes, synchronously, and larger ones are skipped
		/// with a log entry. The size comes from opening the file, which stays open until PlaySound
		/// returns. A missing file is ignored without logging.
		/// </summary>
		public static void PlaySoundFile(string filePath)
		{
			try
			{
				if(File.Exists(filePath))
				{
				    FileStream fs=File.OpenRead(filePath);
				    if(fs.Length<=300*1000)
				    {
                        PlaySound(filePath, IntPtr.Zero, (int)(PlaySoundFlags.SND_FILENAME));
                    }
				    else
				    {
				        addToLog("Skipped playing sound as sound file '" + filePath + "' is greater than 300000 bytes");
				    }
				    fs.Close();
				}
			}
			catch (Exception err)
			{
				addToLog("Error while playing sound '" + filePath + "'\n" + err.Message);
			}
		}

        public enum PlaySoundFlags : int
        {
            SND_SYNC = 0x0000,  /* play synchronously (default) */
            SND_ASYNC = 0x0001,  /* play asynchronously */
            SND_NODEFAULT = 0x0002,  /* silence (but don't use failure beep) if sound not found */
            SND_MEMORY = 0x0004,  /* pszSound points to a memory file */
            SND_LOOP = 0x0008,  /* loop the sound until next sndPlaySound */
            SND_NOSTOP = 0x0010,  /* don't stop any currently playing sound */
            SND_NOWAIT = 0x00002000,  /* don't wait if the driver is busy */
            SND_ALIAS = 0x00010000,  /* name/idOfId is an alias name */
            SND_ALIAS_ID = 0x00110000,  /* name/idOfId is an alias ID */
            SND_FILENAME = 0x00020000,  /* name is a file name */
            SND_RESOURCE = 0x00040004,  /* name is a resource name or atom */
        }

        /// <summary>
        /// CommandId is a position in GetMediaCommands and PlayerId a position in GetMediaPlayers,
        /// with 0 meaning auto-detect. Players 1 to 7 are brought forward by window caption,
        /// falling back to an EXE-name lookup, and then receive key presses; player 8 is driven
        /// through the audio manager object. When a command was processed, the window that was in
        /// front beforehand is brought back, and the method returns whether any player took the
        /// command.
        /// </summary>
        public static bool MediaControl(int CommandId, int PlayerId)
        {
            int currPlayerId = PlayerId;
            bool cmdProcessed = false;
            bool autoDetect = (currPlayerId == 0);
            // With auto-detect the scan starts at player 1 and moves on after each miss; with a
            // fixed PlayerId the loop body runs once, because the while condition requires
            // autoDetect.
            if (autoDetect) currPlayerId = 1;
            // Taken before any player is brought forward, so it can be restored after the keys are
            // sent.
            IntPtr foregroundWindow = GetForegroundMainWindowHandle();
            do
            {
                try
                {
                    switch (currPlayerId)
                    {
                        case 1: //Windows Media Player
                            // ActivateWindow fails when no window has exactly this caption, and
                            // the EXE-name lookup below is then the fallback.
                            if(false==ActivateWindow("Windows Media"))
                            {
                                IntPtr mediaplayerWindow = GetWindowHandleByEXEName("wmplayer.exe");
                                if(mediaplayerWindow==IntPtr.Zero)
                                {
                                    cmdProcessed = false;
                                    // This break leaves the player switch, not just the if, so no
                                    // keys are sent and the false cmdProcessed moves the scan on
                                    // to the next player.
                                    break;
                                }
                                else
                                {
                                    SetForegroundWindow(mediaplayerWindow);
                                }
                            }
                            cmdProcessed = true;
                            // A Backspace is sent before the command key for this player only.
                            SendKeys.Send("{BS}");
                            switch (CommandId)
                            {
                                case 0: //enter, to start playing
                                    SendKeys.Send("{ENTER}");
                                    break;
                                case 1: //pause
                                    SendKeys.Send("{SPACE}");
                                    break;
                                case 2: //next track
                                    SendKeys.Send("{RIGHT}");
                                    break;
                                case 3: //prev track
                                    // Previous track sends Left three times for this player, while
                                    // the other players get a single Left.
                                    SendKeys.Send("{LEFT 3}");
                                    break;
                                case 4: //vol up
                                    SendKeys.Send("{UP}");
                                    break;
                                case 5: //vol down
                                    SendKeys.Send("{DOWN}");
                                    break;
                            }
                            break;
                        case 2: //S2P
                            if(false==ActivateWindow("S2P"))
                            {
                                IntPtr mediaplayerWindow = GetWindowHandleByEXEName("s2p.exe");
                                if(mediaplayerWindow==IntPtr.Zero)
                                {
                                    cmdProcessed = false;
                                    break;
                                }
                                else
                                {
                                    SetForegroundWindow(mediaplayerWindow);
                                }
                            }
                            cmdProcessed = true;
                            switch (CommandId)
                            {
                                case 0: //enter, to start playing
                                    SendKeys.Send("{ENTER}");
                                    break;
                                case 1: //pause
                                    SendKeys.Send("{SPACE}");
                                    break;
                                case 2: //next track
                                    SendKeys.Send("{RIGHT}");
                                    break;
                                case 3: //prev track
                                    SendKeys.Send("{LEFT}");
                                    break;
                                case 4: //vol up
                                    SendKeys.Send("{UP}");
                                    break;
                                case 5: //vol down
                                    SendKeys.Send("{DOWN}");
                                    break;
                            }
                            break;
                        case 3: //MicroFI Nitrogen
                            if(false==ActivateWindow("Nitrogen"))
                            {
                                IntPtr mediaplayerWindow = GetWindowHandleByEXEName("nitrogen.exe");
                                if(mediaplayerWindow==IntPtr.Zero)
                                {
                                    cmdProcessed = false;
                                    break;
                                }
                                else
                                {
                                    SetForegroundWindow(mediaplayerWindow);
                                }
                            }
                            
                            cmdProcessed = true;
                            switch (CommandId)
                            {
                                case 0: //enter, to start playing
                                    SendKeys.Send("{RETURN}");
                                    break;
                                case 1: //pause
                                    SendKeys.Send("{SPACE}");
                                    break;
                                case 2: //next track
                                    SendKeys.Send("{RIGHT}");
                                    break;
                                case 3: //prev track
                                    SendKeys.Send("{LEFT}");
                                    break;
                                case 4: //vol up
                                    SendKeys.Send("{UP}");
                                    break;
                                case 5: //vol down
                                    SendKeys.Send("{DOWN}");
                                    break;
                            }
                            break;
                        case 4: //CorePlayer
                            if(false==ActivateWindow("CorePlayer"))
                            {
                                IntPtr mediaplayerWindow = GetWindowHandleByEXEName("player.exe");
                                // player.exe is shared by two players, so another player's window
                                // counts as not found.
                                if(mediaplayerWindow==IntPtr.Zero || !GetWinText(mediaplayerWindow).ToLower().Contains("core"))
                                {
                                    cmdProcessed = false;
                                    break;
                                }
                                else
                                {
                                    SetForegroundWindow(mediaplayerWindow);
                                }
                            }
                            cmdProcessed = true;
                            switch (CommandId)
                            {
                                case 0: //enter, to start playing
                                    SendKeys.Send("{RETURN}");
                                    break;
                                case 1: //pause
                                    SendKeys.Send("{SPACE}");
                                    break;
                                case 2: //next track
                                    SendKeys.Send("{RIGHT}");
                                    break;
                                case 3: //prev track
                                    SendKeys.Send("{LEFT}");
                                    break;
                                case 4: //vol up
                                    SendKeys.Send("{UP}");
                                    break;
                                case 5: //vol down
                                    SendKeys.Send("{DOWN}");
                                    break;
                            }
                            break;
                        case 5: //TCPMP
                            if(false==ActivateWindow("TCPMP"))
                            {
                                IntPtr mediaplayerWindow = GetWindowHandleByEXEName("player.exe");
                                // Same shared EXE name as the previous case; here the caption has
                                // to contain 'tcp' instead.
                                if(mediaplayerWindow==IntPtr.Zero || !GetWinText(mediaplayerWindow).ToLower().Contains("tcp"))
                                {
                                    cmdProcessed = false;
                                    break;
                                }
                                else
                                {
                                    SetForegroundWindow(mediaplayerWindow);
                                }
                            }
                            cmdProcessed = true;
                            switch (CommandId)
                            {
                                case 0: //enter, to start playing
                                    SendKeys.Send("{RETURN}");
                                    break;
                                case 1: //pause
                                    SendKeys.Send("{SPACE}");
                                    break;
                                case 2: //next track
                                    SendKeys.Send("{RIGHT}");
                                    break;
                                case 3: //prev track
                                    SendKeys.Send("{LEFT}");
                                    break;
                                case 4: //vol up
                                    SendKeys.Send("{UP}");
                                    break;
                                case 5: //vol down
                                    SendKeys.Send("{DOWN}");
                                    break;
                            }
                            break;
                        case 6: //Pocket Player
                            if(false==ActivateWindow("Pocket Player"))
                            {
                                IntPtr mediaplayerWindow = GetWindowHandleByEXEName("pocketplayer.exe");
                                if(mediaplayerWindow==IntPtr.Zero)
                                {
                                    cmdProcessed = false;
                                    break;
                                }
                                else
                                {
                                    SetForegroundWindow(mediaplayerWindow);
                                }
                            }
                            cmdProcessed = true;
                            switch (CommandId)
                            {
                                case 0: //enter, to start playing
                                    SendKeys.Send("{RETURN}");
                                    break;
                                case 1: //pause
                                    SendKeys.Send("{SPACE}");
                                    break;
                                case 2: //next track
                                    SendKeys.Send("{RIGHT}");
                                    break;
                                case 3: //prev track
                                    SendKeys.Send("{LEFT}");
                                    break;
                                case 4: //vol up
                                    SendKeys.Send("{UP}");
                                    break;
                                case 5: //vol down
                                    SendKeys.Send("{DOWN}");
                                    break;
                            }
                            break;
                        case 7: //Pocket Music
                            if(false==ActivateWindow("PocketMusic"))
                            {
                                IntPtr mediaplayerWindow = GetWindowHandleByEXEName("PocketMusic.exe");
                                if(mediaplayerWindow==IntPtr.Zero)
                                {
                                    cmdProcessed = false;
                                    break;
                                }
                                else
                                {
                                    SetForegroundWindow(mediaplayerWindow);
                                }
                            }
                            cmdProcessed = true;
                            switch (CommandId)
                            {
                                case 0: //enter, to start playing
                                    SendKeys.Send("{ENTER}");
                                    break;
                                case 1: //pause
                                    SendKeys.Send("{SPACE}");
                                    break;
                                case 2: //next track
                                    SendKeys.Send("{RIGHT}");
                                    break;
                                case 3: //prev track
                                    SendKeys.Send("{LEFT}");
                                    break;
                                case 4: //vol up
                                    SendKeys.Send("{UP}");
                                    break;
                                case 5: //vol down
                                    SendKeys.Send("{DOWN}");
                                    break;
                            }
                            // Only this player gets a half-second pause after the key, before the
                            // loop ends and the earlier window is restored.
                            Thread.Sleep(500);
                            break;
                        case 8: // Manila (TouchFLO 3D) Music
                            HTCAudioManager audioMngr;
                            try
                            {
                                // Constructing the audio manager is the availability test: if it
                                // throws, this player counts as absent and the scan moves on;
                                // otherwise the command counts as processed before it runs.
                                audioMngr = new HTCAudioManager();
                                cmdProcessed = true;
                            }
                            catch(Exception err)
                            {
                                cmdProcessed = false;
                                addToLog("HTCAudioManager not found!\n" + err.Message);
                                break;
                            }

                            switch (CommandId)
                            {
                                case 0: //enter, to start playing
                                    audioMngr.PlayPause();
                                    break;
                                case 1: //pause
                                    audioMngr.Pause();
                                    break;
                                case 2: //next track
                                    audioMngr.Next();
                                    break;
                                case 3: //prev track
                                    audioMngr.Prev();
                                    break;
                                case 4: //vol up
                                    // Volume goes through AdjustVolume in steps of 30, inside the
                                    // 10 to 50 range it accepts, instead of through key presses.
                                    AdjustVolume(30);
                                    break;
                                case 5: //vol down
                                    AdjustVolume(-30);
                                    break;
                            }
                            break;
                    }
                }
                catch (Exception err)
                {
                    addToLog("Error while media control: " + CommandId + "," + PlayerId + ".\n" + err.Message);
                }
                // After player 8 misses in auto-detect mode, the generic keys are sent to the
                // current foreground window, but cmdProcessed stays false, so the loop ends, the
                // earlier window is not restored and the method returns false.
                if (cmdProcessed == false)
                {
                    currPlayerId++;
                    if (currPlayerId > 8) //Weve tried till last one
                    {
                        if (autoDetect)
                        {
                            //as user has not selected any specific player, try generic hotkeys incase music player is running ON TOP but does not respond to get control
                            switch (CommandId)
                            {
                                case 0: //enter, to start playing
                                    SendKeys.Send("{ENTER}");
                                    break;
                                case 1: //pause
                                    SendKeys.Send("{SPACE}");
                                    break;
                                case 2: //next track
                                    SendKeys.Send("{RIGHT}");
                                    break;
                                case 3: //prev track
                                    SendKeys.Send("{LEFT}");
                                    break;
                                case 4: //vol up
                                    SendKeys.Send("{UP}");
                                    break;
                                case 5: //vol down
                                    SendKeys.Send("{DOWN}");
                                    break;
                            }
                        }
                    }
                }

            } while (currPlayerId <= 8 && cmdProcessed == false && autoDetect == true); //do loop for autodiscovery till general player is discovered
            if(cmdProcessed)
                SetForegroundWindow(foregroundWindow);
            return cmdProcessed;
        }

        /// <summary>
        /// A command's position in this list is the CommandId that MediaControl receives.
        /// </summary>
        public static List<string> GetMediaCommands()
        {
            List<string> cmds = new List<string>();
            cmds.Insert(0, "Play/Pause");
            cmds.Insert(1, "Stop");
            cmds.Insert(2, "Next Track");
            cmds.Insert(3, "Previous Track");
            cmds.Insert(4, "Volume Up");
            cmds.Insert(5, "Volume Down");
            return cmds;
        }

        /// <summary>
        /// A player's position in this list is the PlayerId passed to MediaControl, with 0 standing
        /// for auto-detect.
        /// </summary>
        public static List<string> GetMediaPlayers()
        {
            List<string> players = new List<string>();
            players.Insert(0, "<Auto Detect>");
            players.Insert(1, "Windows Media Player");
            players.Insert(2, "S2P");
            players.Insert(3, "Microfi Nitrogen");
            players.Insert(4, "Core Player");
            players.Insert(5, "TCPMP");
            players.Insert(6, "Pocket Player");
            players.Insert(7, "Pocket Music");
            players.Insert(8, "Manila (TF3D) Music Tab");
            
            return players;
        }

        /// <summary>
        /// Each entry is inserted at its own index, so a position equals its option number, with
        /// GTConditionNone at 0.
        /// </summary>
        public static List<string> GetConditionComponents()
        {
            List<string> conds = new List<string>();
            conds.Insert(0, GTConditionNone);
            conds.Insert(1, "Active window title");
            conds.Insert(2, "Active application EXE name");
            return conds;
        }

        public static List<string> GetConditionComparions()
        {
            List<string> conds = new List<string>();
            conds.Insert(0, "Is");
            conds.Insert(1, "Is Not");
            return conds;
        }
        
        /// <summary>
        /// Six levels in equal fifths of the full 32-bit range, each value having identical left
        /// and right words.
        /// </summary>
        public enum Volumes
        {
            OFF = 0x00000000,
            LOW = 0x33333333,
            NORMAL = 0x66666666,
            MEDIUM = unchecked((int)(0x99999999)),
            HIGH = unchecked((int)(0xCCCCCCCC)),
            VERY_HIGH = unchecked((int)(0xFFFFFFFF))
        }

        /// <summary>
        /// Values above 100 are rejected before any native call. Success means waveOutSetVolume
        /// returned 0 for the device handle IntPtr.Zero.
        /// </summary>
        public static bool SetDeviceVolume(uint volume)
        {
            if (volume > 100)
                return false;

            bool ret = false;
            try
            {
                // The 0..100 percentage is scaled onto one channel's 16-bit range and put in both
                // the low (left) and the high (right) word. For example, 50 gives 0x7FFF7FFF.
                ulong newVol = ((ulong)0xFFFF * volume) / 100 * 0x10001;
                
                if (waveOutSetVolume(IntPtr.Zero, (uint)newVol) == 0)
                    ret = true;
            }
            catch(Exception err)
            {
                ret = false;
                addToLog("\nError while setting device volume.\n" + err.Message);
            }
            return ret;
        }

        /// <summary>
        /// Returns a 0 to 100 percentage, or -1 when the native call fails or throws.
        /// </summary>
        public static int GetDeviceVolume()
        {
            int ret = 0;
            try
            {
                uint vol = 0;
                if (waveOutGetVolume(IntPtr.Zero, ref vol) == 0)
                {
                    // This is the inverse of the scaling in SetDeviceVolume. Integer division
                    // truncates, so 0x7FFF7FFF reads back as 49, not 50. A set/get round trip can
                    // lose one step.
                    ulong newVol = ((ulong)vol * 100) / 0xFFFFFFFF;
                    ret = (int)newVol;
                }
                else
                    ret = -1;
            }
            catch (Exception err)
            {
                ret = -1;
                addToLog("\nError while getting device volume.\n" + err.Message);
            }
            return ret;
        }

        /// <summary>
        /// Adds the step to the current percentage, clamps the sum to 0..100 and writes it; the
        /// returned value reflects that write, and the window handling after it only changes the
        /// result if it throws.
        /// </summary>
        public static bool AdjustVolume(int vol)
        {
            // Only steps from -50 to -10 or from 10 to 50 are accepted. Anything between -10 and
            // 10 returns false without touching the volume.
            if ((vol < -50 || vol > -10) && (vol < 10 || vol > 50))
                return false;
            
            bool ret = false;
            try
            {
                int currVol = GetDeviceVolume();
                if (currVol < 0)
                    return false;

                // With a read-back of 49 and a step of 10 the new setting is 59; a read-back of 95
                // plus 30 is clamped to 100.
                int newVol = currVol + vol;
                if (newVol < 0) newVol = 0;
                else if (newVol > 100) newVol = 100;

                ret = SetDeviceVolume((uint)newVol);
                
				//because there are cases when SS device (or its configured) in that way that, VOLUMECONTROL hwnd stays in foreground and this keyboard hotkeys called even after this window were closed
				//So, to close that window, we should send those hotkeys to correct active window, for that we need to find correct active window
				//if after sending hotkeys the VOLUMECONTROL window stays intact, then we should adjust HWND of the VOLUMECONTROL window to deactivate and close it
				//We need to do with keyboard hotkey, and NOT any winAPI functions to make it work all times (@SS devices)
				
				IntPtr hwndVolumeControl = FindWindow("VOLUMECONTROL","");
				IntPtr hwndFG = GetForegroundWindow();
				if(hwndVolumeControl.Equals(hwndFG))
				{
					hwndFG = FindWindowWithText(hwndFG, GW_HWNDNEXT);
					SetForegroundWindow(hwndFG);
				}
				SendKeys.Send("{F6}");
            }
            catch (Exception err)
            {
                ret = false;
                addToLog("Error while adjusting volume=" + vol + ".\n" + err.Message);
            }

            return ret;
        }

		/// <summary>
		/// Steps from hWnd in the given direction and stops at the first window with a non-empty
		/// caption that is not in windowExcludeList; the starting window itself is never examined.
		/// When the list runs out, GetWindow returns zero, whose caption is empty, and the loop
		/// ends returning zero.
		/// </summary>
		public static IntPtr FindWindowWithText(IntPtr hWnd, uint GW_HWND_Direction)
        {
			do
			{
				hWnd = GetWindow(hWnd, GW_HWND_Direction);
                string hWndText = GetWinText(hWnd);
                if(!CheckWinExcludeList(hWndText) && hWndText != "")
				{
					break;
				}
			} while(hWnd != IntPtr.Zero);
			
			return hWnd;
        }

        public static string GetForegroundWindowTitle()
        {
            return GetWinText(GetForegroundWindow());
        }


        /// <summary>
        /// Exact caption match ignoring case; a caption that merely contains an excluded word does
        /// not match.
        /// </summary>
        public static bool CheckWinExcludeList(string value)
        {
            foreach (string winEsclude in windowExcludeList)
            {
                if (winEsclude.Equals(value, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Walks profiles in GetProfiles priority order and returns the subkey name of the first
        /// with auto-trigger enabled whose rule matches: the program name equal to
        /// activeProgramEXEName ignoring case, or music reported as playing by the audio manager.
        /// An error from the music check is logged and that profile just does not match. Returns an
        /// empty string when nothing matches or on a wider error.
        /// </summary>
        public static string GetProfileKeyNameFromActiveProgram(string activeProgramEXEName)
		{
			string profileKeyName = "";
			try
			{
				//enhanced: get profile name for current active program
				List<KeyValuePair<string,string> > profiles = GetProfiles();
				foreach(KeyValuePair<string,string> profile in profiles)
				{
                    // getBool of a missing or empty flag is false, so a profile without
                    // AutoTriggerProfileEnabled is skipped.
                    if (getBool(GetValue(profile.Key + "\\" + RegKeyAutoTriggerProfileEnabled)))
                    {
                        string profileMode = GetValue(profile.Key + "\\" + RegKeyAutoTriggerProfile).ToString();

                        switch (profileMode)
                        {
                            case AutoTrigger_ActiveProgram:
                                if (GetValue(profile.Key + "\\" + RegKeyAutoTriggerProgramName).ToString().Equals(activeProgramEXEName, StringComparison.OrdinalIgnoreCase))
                                {
                                    profileKeyName = profile.Key;
                                }
                                break;
                            case AutoTrigger_TF3DMusic:
                                try
                                {
                                    HTCAudioManager audioMngr = new HTCAudioManager();
                                    if (audioMngr.IsPlaying())
                                    {
                                        profileKeyName = profile.Key;
                                    }
                                }
                                catch (Exception err)
                                {
                                    addToLog("Error while checking manila music is currently playing. Error: " + err.Message);
                                }
                                break;
                        }
                        // Stopping at the first match means that when two enabled profiles match,
                        // the one sorted first by priority wins.
                        if (!profileKeyName.Equals(string.Empty)) break;
                    }
				}
			}
			catch(Exception err)
			{
				profileKeyName = "";
				addToLog("Error while getting profile from active program name.\n" + err.Message);
			}
			return profileKeyName;
		}
		
		/// <summary>
		/// The copy runs only when the new VibrateLED value is absent and the old one present;
		/// because VibrateLED is among the values copied, later calls find it and do nothing. It
		/// copies the global settings, then every old profile subkey with a display name, mapping
		/// old value names to new ones. Values missing in the old key are written as empty strings,
		/// since GetValue_old returns one for them.
		/// </summary>
		public static void ConvertOldRegToNewReg()
		{
			try
			{
                string regKeyVibLed = GetValue(RegKeyVibrateLED).ToString();
                if (regKeyVibLed.Equals(string.Empty))
                {
                    //maybe first launch after update, check and convert
                    string keyValue = GetValue_old("RegKeyVibrateLED").ToString();
                    if (keyValue.Equals(string.Empty))
                        addToLog("Both new & old registry layouts missing, so don't care, go ahead!");
                    else
                    {
                        addToLog("New registry layout not found & old registry layout found, so copy all older registry values to new place");
                        //copy all older registry values, including profiles to new place                
			            SaveValue(RegKeyThresholdX, GetValue_old("RegKeyThresholdX"));
			            SaveValue(RegKeyThresholdY,	GetValue_old("RegKeyThresholdY"));
			            SaveValue(RegKeyThresholdZ,	GetValue_old("RegKeyThresholdZ"));
			            SaveValue(RegKeyOSDTimeout,	GetValue_old("RegKeyOSDTimeout"));
			            SaveValue(RegKeyVibrate, GetValue_old("RegKeyVibrate"));
			            SaveValue(RegKeyVibrateLED, GetValue_old("RegKeyVibrateLED"));
			            SaveValue(RegKeyDiscardAccidentalShakes, GetValue_old("RegKeyDiscardAccidentalShakes"));
			            SaveValue(RegKeyActiveProfile, GetValue_old("RegKeyActiveProfile"));
			            SaveValue(RegKeyDisableActionsScreenOff, GetValue_old("RegKeyDisableActionsScreenOff"));
			            SaveValue(RegKeySuspendExps, GetValue_old("RegKeySuspendExceptions"));
			            SaveValue(RegKeyDisableExps, GetValue_old("RegKeyDisableExceptions"));
			            SaveValue(RegKeySound, GetValue_old("RegKeySound"));
			            SaveValue(RegKeySuspendServiceDuringCall, GetValue_old("RegKeySuspendServiceDuringCall"));
                            
			            List<KeyValuePair<string,string>> profiles = new List<KeyValuePair<string,string> >();
			
			            // The old key is opened only to list profile subkeys; each value is then
			            // read by path through GetValue_old.
			            RegistryKey key = Registry.CurrentUser.OpenSubKey(subkey_old);
			            if(key==null)
			            {
				            key = Registry.CurrentUser.CreateSubKey(subkey_old);
			            }
			            string[] profileKeyNames = key.GetSubKeyNames();
			            foreach(string name in profileKeyNames)
			            {
				            if(name.StartsWith("Profile", StringComparison.OrdinalIgnoreCase))
				            {
					            string profileDisplayName = key.OpenSubKey(name).GetValue("RegKeyProfileName", "").ToString();
					            if(profileDisplayName!=null && !profileDisplayName.Equals(""))
					            {
						            profiles.Add(new KeyValuePair<string,string>(name, profileDisplayName));
					            }
				            }
			            }
			            key.Close();
                        foreach (KeyValuePair<string, string> profile in profiles)
                        {
                            SaveValue(profile.Key + "\\" + RegKeyProfileName,    GetValue_old(profile.Key + "\\RegKeyProfileName"));
                            // Every migrated profile gets AutoTriggerProfile set to ActiveProgram,
                            // and the old program name and its enabled flag fill
                            // AutoTriggerProgramName and AutoTriggerProfileEnabled.
                            SaveValue(profile.Key + "\\" + RegKeyAutoTriggerProfile, AutoTrigger_ActiveProgram);
                            SaveValue(profile.Key + "\\" + RegKeyAutoTriggerProfileEnabled, GetValue_old(profile.Key + "\\RegKeyActiveProgramEnabled"));
                            SaveValue(profile.Key + "\\" + RegKeyAutoTriggerProgramName, GetValue_old(profile.Key + "\\RegKeyActiveProgram"));
                            SaveValue(profile.Key + "\\" + RegKeySameActionsFDFU,	GetValue_old(profile.Key + "\\RegKeySameActionsFDFU"));			
                            SaveValue(profile.Key + "\\" + RegKeyXLtoR,				GetValue_old(profile.Key + "\\RegKeyXLtoR"));			
                            SaveValue(profile.Key + "\\" + RegKeyXRtoL,				GetValue_old(profile.Key + "\\RegKeyXRtoL"));			
                            SaveValue(profile.Key + "\\" + RegKeyYTtoB,				GetValue_old(profile.Key + "\\RegKeyYTtoB"));			
                            SaveValue(profile.Key + "\\" + RegKeyYBtoT,				GetValue_old(profile.Key + "\\RegKeyYBtoT"));			
                            SaveValue(profile.Key + "\\" + RegKeyZFtoB,				GetValue_old(profile.Key + "\\RegKeyZFtoB"));			
                            SaveValue(profile.Key + "\\" + RegKeyZBtoF,				GetValue_old(profile.Key + "\\RegKeyZBtoF"));			
                            SaveValue(profile.Key + "\\" + RegKeyXLtoRFD,			GetValue_old(profile.Key + "\\RegKeyXLtoRFD"));			
                            SaveValue(profile.Key + "\\" + RegKeyXRtoLFD,			GetValue_old(profile.Key + "\\RegKeyXRtoLFD"));			
                            SaveValue(profile.Key + "\\" + RegKeyYTtoBFD,			GetValue_old(profile.Key + "\\RegKeyYTtoBFD"));			
                            SaveValue(profile.Key + "\\" + RegKeyYBtoTFD,			GetValue_old(profile.Key + "\\RegKeyYBtoTFD"));			
                            SaveValue(profile.Key + "\\" + RegKeyZFtoBFD,			GetValue_old(profile.Key + "\\RegKeyZFtoBFD"));			
                            SaveValue(profile.Key + "\\" + RegKeyZBtoFFD,			GetValue_old(profile.Key + "\\RegKeyZBtoFFD"));			
                            SaveValue(profile.Key + "\\" + RegKeyXLtoREnabled,		GetValue_old(profile.Key + "\\RegKeyXLtoREnabled"));		
                            SaveValue(profile.Key + "\\" + RegKeyXRtoLEnabled,		GetValue_old(profile.Key + "\\RegKeyXRtoLEnabled"));		
                            SaveValue(profile.Key + "\\" + RegKeyYTtoBEnabled,		GetValue_old(profile.Key + "\\RegKeyYTtoBEnabled"));		
                            SaveValue(profile.Key + "\\" + RegKeyYBtoTEnabled,		GetValue_old(profile.Key + "\\RegKeyYBtoTEnabled"));		
                            SaveValue(profile.Key + "\\" + RegKeyZFtoBEnabled,		GetValue_old(profile.Key + "\\RegKeyZFtoBEnabled"));		
                            SaveValue(profile.Key + "\\" + RegKeyZBtoFEnabled,		GetValue_old(profile.Key + "\\RegKeyZBtoFEnabled"));		
                            SaveValue(profile.Key + "\\" + RegKeyXLtoRFDEnabled,		GetValue_old(profile.Key + "\\RegKeyXLtoRFDEnabled"));		
                            SaveValue(profile.Key + "\\" + RegKeyXRtoLFDEnabled,		GetValue_old(profile.Key + "\\RegKeyXRtoLFDEnabled"));		
                            SaveValue(profile.Key + "\\" + RegKeyYTtoBFDEnabled,		GetValue_old(profile.Key + "\\RegKeyYTtoBFDEnabled"));		
                            SaveValue(profile.Key + "\\" + RegKeyYBtoTFDEnabled,		GetValue_old(profile.Key + "\\RegKeyYBtoTFDEnabled"));		
                            SaveValue(profile.Key + "\\" + RegKeyZFtoBFDEnabled,		GetValue_old(profile.Key + "\\RegKeyZFtoBFDEnabled"));		
                            SaveValue(profile.Key + "\\" + RegKeyZBtoFFDEnabled,		GetValue_old(profile.Key + "\\RegKeyZBtoFFDEnabled"));		
                        }
                    }
                }
			}
			catch(Exception err)
			{
				addToLog("Error while converting old registry layout to new one. Error: " + err.Message);
			}
		}
		
		/// <summary>
		/// Loads the file, asks once before replacing settings, and then writes each Profile
		/// element as a new or renamed profile. Settings are written one by one with the numeric
		/// ones parsed inline, so a missing settings element or non-numeric threshold, timeout or
		/// vibrate value throws partway, leaves the earlier values written, and ends in the generic
		/// error message. Answering No returns before any profile is read as well.
		/// </summary>
		public static void Import(string configFile)
		{
			try
			{
			    XmlDocument doc = new XmlDocument();			    
			    // A null resolver keeps the load from fetching external DTDs or entities
			    // referenced by the file.
			    doc.XmlResolver = null;
				doc.Load(configFile);

                XmlElement root = doc.DocumentElement;
                // A path beginning with '//' searches the whole document whatever node it is
                // called on, so this and each lookup below take the first element of that name
                // anywhere in the file.
                XmlNode settingsNode = root.SelectSingleNode("//" + XmlElements.XMLNode_Settings);
                XmlNode profilesNode = root.SelectSingleNode("//" + XmlElements.XMLNode_Profiles);
                
                if(settingsNode!=null)
                {
                    XmlNode activeProfileNode = settingsNode.SelectSingleNode("//" + XmlElements.XMLNode_ActiveProfile);
                    XmlNode discardAccidentalShakesNode = settingsNode.SelectSingleNode("//" + XmlElements.XMLNode_DiscardAccidentalShakes);
                    XmlNode disableActionsScreenOffNode = settingsNode.SelectSingleNode("//" + XmlElements.XMLNode_DisableActionsScreenOff);
                    XmlNode thresholdXNode = settingsNode.SelectSingleNode("//" + XmlElements.XMLNode_ThresholdX);
                    XmlNode thresholdYNode = settingsNode.SelectSingleNode("//" + XmlElements.XMLNode_ThresholdY);
                    XmlNode thresholdZNode = settingsNode.SelectSingleNode("//" + XmlElements.XMLNode_ThresholdZ);
                    XmlNode osdTimeoutNode = settingsNode.SelectSingleNode("//" + XmlElements.XMLNode_OSDTimeout);
                    XmlNode vibrateNode = settingsNode.SelectSingleNode("//" + XmlElements.XMLNode_Vibrate);
                    XmlNode vibrateLEDNode = settingsNode.SelectSingleNode("//" + XmlElements.XMLNode_VibrateLED);
                    XmlNode suspendExceptionsNode = settingsNode.SelectSingleNode("//" + XmlElements.XMLNode_SuspendExceptions);
                    XmlNode disableExceptionsNode = settingsNode.SelectSingleNode("//" + XmlElements.XMLNode_DisableExceptions);
                    XmlNode soundNode = settingsNode.SelectSingleNode("//" + XmlElements.XMLNode_Sound);
                    XmlNode suspendServiceDuringCallNode = settingsNode.SelectSingleNode("//" + XmlElements.XMLNode_SuspendServiceDuringCall);
                    XmlNode runAppOnStartupNode = settingsNode.SelectSingleNode("//" + XmlElements.XMLNode_RunServiceOnDeviceStartup);
                    
                    // The prompt appears only when the file has a Settings element; a
                    // profiles-only file is imported without asking.
                    DialogResult dr = MessageBox.Show("Selected configuration file contains settings which will be replaced with current settings.\n\nAre you sure to proceed?","Confirm",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					if(dr==DialogResult.No)
                    {
                        MessageBox.Show("No settings imported from selected configuration file!");
                        return;
                    }
			
			        SaveValue(RegKeyThresholdX,					int.Parse(thresholdXNode.InnerText));
			        SaveValue(RegKeyThresholdY,					int.Parse(thresholdYNode.InnerText));
			        SaveValue(RegKeyThresholdZ,					int.Parse(thresholdZNode.InnerText));
			        SaveValue(RegKeyOSDTimeout,					int.Parse(osdTimeoutNode.InnerText));
			        SaveValue(RegKeyVibrate,					int.Parse(vibrateNode.InnerText));
			        SaveValue(RegKeyVibrateLED,					int.Parse(vibrateLEDNode.InnerText));
			        SaveValue(RegKeyDiscardAccidentalShakes,		discardAccidentalShakesNode.InnerText);
			        SaveValue(RegKeyActiveProfile,				activeProfileNode.InnerText);
			        SaveValue(RegKeyDisableActionsScreenOff,		disableActionsScreenOffNode.InnerText);
			        SaveValue(RegKeySuspendExps,					suspendExceptionsNode.InnerText);
			        SaveValue(RegKeyDisableExps,				disableExceptionsNode.InnerText);
                    SaveValue(RegKeySound,						soundNode.InnerText);
                    SaveValue(RegKeySuspendServiceDuringCall,	suspendServiceDuringCallNode.InnerText);
                    
                    // The startup flag is applied at once by deleting and, for true, recreating
                    // the shortcut, instead of being stored as a registry value.
                    SetRunAppOnStartup(getBool(runAppOnStartupNode.InnerText));
                }

                // A settings-only file has no profiles element.
                if (profilesNode != null)
                foreach (XmlNode n in profilesNode.ChildNodes)
                {
                    if(n.Name == XmlElements.XMLNode_Profile)
                    {
                        // The existing profiles are read again for each one, so a profile
                        // imported earlier in this loop is not overwritten by a later one.
                        List<KeyValuePair<string, string>> existingProfiles = GetProfiles();

                        XmlNode xlTRNode                = n[XmlElements.XMLNode_XLtoR];
                        XmlNode xrTLNode                = n[XmlElements.XMLNode_XRtoL];
                        XmlNode ytTBNode                = n[XmlElements.XMLNode_YTtoB];
                        XmlNode ybTTNode                = n[XmlElements.XMLNode_YBtoT];
                        XmlNode zfTBNode                = n[XmlElements.XMLNode_ZFtoB];
                        XmlNode zbTFNode                = n[XmlElements.XMLNode_ZBtoF];
                        XmlNode xlTRFDNode              = n[XmlElements.XMLNode_XLtoRFD];
                        XmlNode xrTLFDNode              = n[XmlElements.XMLNode_XRtoLFD];
                        XmlNode ytTBFDNode              = n[XmlElements.XMLNode_YTtoBFD];
                        XmlNode ybTTFDNode              = n[XmlElements.XMLNode_YBtoTFD];
                        XmlNode zfTBFDNode              = n[XmlElements.XMLNode_ZFtoBFD];
                        XmlNode zbTFFDNode              = n[XmlElements.XMLNode_ZBtoFFD];

                        XmlNode autoTriggerProfileNode  = n[XmlElements.XMLNode_AutoTriggerProfile];
                        XmlNode programNode             = n[XmlElements.XMLNode_AutoTriggerProgramName];
                        XmlNode sameActionsFDFUNode     = n[XmlElements.XMLNode_SameActionsFDFU];

                        // Id and Name attributes are required, as is an Enabled attribute on each
                        // gesture element and on AutoTriggerProfile; a missing one throws,
                        // stopping the remaining profiles and showing the error message, while
                        // profiles already written stay.
                        string profileKey               = n.Attributes[XmlElements.XMLAttr_Id].Value;
                        string profileDispName          = n.Attributes[XmlElements.XMLAttr_Name].Value;
                        
                        string XLtoREnabled			    = xlTRNode.Attributes[XmlElements.XMLAttr_Enabled].Value;
                        string XRtoLEnabled			    = xrTLNode.Attributes[XmlElements.XMLAttr_Enabled].Value;
                        string YTtoBEnabled			    = ytTBNode.Attributes[XmlElements.XMLAttr_Enabled].Value;
                        string YBtoTEnabled			    = ybTTNode.Attributes[XmlElements.XMLAttr_Enabled].Value;
                        string ZFtoBEnabled		        = zfTBNode.Attributes[XmlElements.XMLAttr_Enabled].Value;
                        string ZBtoFEnabled			    = zbTFNode.Attributes[XmlElements.XMLAttr_Enabled].Value;
                        string XLtoRFDEnabled		    = xlTRFDNode.Attributes[XmlElements.XMLAttr_Enabled].Value;
                        string XRtoLFDEnabled		    = xrTLFDNode.Attributes[XmlElements.XMLAttr_Enabled].Value;
                        string YTtoBFDEnabled		    = ytTBFDNode.Attributes[XmlElements.XMLAttr_Enabled].Value;
                        string YBtoTFDEnabled		    = ybTTFDNode.Attributes[XmlElements.XMLAttr_Enabled].Value;
                        string ZFtoBFDEnabled		    = zfTBFDNode.Attributes[XmlElements.XMLAttr_Enabled].Value;
                        string ZBtoFFDEnabled		    = zbTFFDNode.Attributes[XmlElements.XMLAttr_Enabled].Value;
                        string autoProgEnabled		    = autoTriggerProfileNode.Attributes[XmlElements.XMLAttr_Enabled].Value;

                        // If the Id names an existing subkey, the profile gets 'Profile' plus
                        // GetNewProfileIndex instead, at most once. If the display name is taken,
                        // the original name plus a counter is tried and the list rescanned until
                        // unused: importing 'Home' when 'Home' and 'Home1' exist becomes 'Home1'
                        // on the first pass, then 'Home2', and the second pass finds no clash.
                        int count = 1;
                        bool rerun = true;
                        bool profileKeyRenamed = false;
                        string profileKeyNewNameIfNeeded = profileDispName;
                        do
                        {
                            rerun = false;
                            foreach (KeyValuePair<string, string> existingProfile in existingProfiles)
                            {
                                if (!profileKeyRenamed && existingProfile.Key.Equals(profileKey, StringComparison.OrdinalIgnoreCase))
                                {
                                    profileKey = "Profile" + GetNewProfileIndex(); 
                                    profileKeyRenamed = true;
                                }

                                if (existingProfile.Value.Equals(profileDispName, StringComparison.OrdinalIgnoreCase))
                                {
                                    //profileDispName already exist, add a counter to it and check again
                                    profileDispName = profileKeyNewNameIfNeeded + count++;
                                    rerun = true;
                                }
                            }
                        } while (rerun);
                        
                        // Every value, the Enabled flags included, is written as the text found in
                        // the file; readers convert it later with getBool or getInt.
                        SaveValue(profileKey + "\\" + RegKeyProfileName, profileDispName);
                        SaveValue(profileKey + "\\" + RegKeyAutoTriggerProfile, autoTriggerProfileNode.InnerText);
                        SaveValue(profileKey + "\\" + RegKeyAutoTriggerProfileEnabled, autoProgEnabled);
                        SaveValue(profileKey + "\\" + RegKeyAutoTriggerProgramName, programNode.InnerText);
                        SaveValue(profileKey + "\\" + RegKeySameActionsFDFU, sameActionsFDFUNode.InnerText);
                        SaveValue(profileKey + "\\" + RegKeyXLtoR, xlTRNode.InnerText);
                        SaveValue(profileKey + "\\" + RegKeyXRtoL, xrTLNode.InnerText);
                        SaveValue(profileKey + "\\" + RegKeyYTtoB, ytTBNode.InnerText);
                        SaveValue(profileKey + "\\" + RegKeyYBtoT, ybTTNode.InnerText);
                        SaveValue(profileKey + "\\" + RegKeyZFtoB, zfTBNode.InnerText);
                        SaveValue(profileKey + "\\" + RegKeyZBtoF, zbTFNode.InnerText);
                        SaveValue(profileKey + "\\" + RegKeyXLtoRFD, xlTRFDNode.InnerText);
                        SaveValue(profileKey + "\\" + RegKeyXRtoLFD, xrTLFDNode.InnerText);
                        SaveValue(profileKey + "\\" + RegKeyYTtoBFD, ytTBFDNode.InnerText);
                        SaveValue(profileKey + "\\" + RegKeyYBtoTFD, ybTTFDNode.InnerText);
                        SaveValue(profileKey + "\\" + RegKeyZFtoBFD, zfTBFDNode.InnerText);
                        SaveValue(profileKey + "\\" + RegKeyZBtoFFD, zbTFFDNode.InnerText);
                        SaveValue(profileKey + "\\" + RegKeyXLtoREnabled, XLtoREnabled);
                        SaveValue(profileKey + "\\" + RegKeyXRtoLEnabled, XRtoLEnabled);
                        SaveValue(profileKey + "\\" + RegKeyYTtoBEnabled, YTtoBEnabled);
                        SaveValue(profileKey + "\\" + RegKeyYBtoTEnabled, YBtoTEnabled);
                        SaveValue(profileKey + "\\" + RegKeyZFtoBEnabled, ZFtoBEnabled);
                        SaveValue(profileKey + "\\" + RegKeyZBtoFEnabled, ZBtoFEnabled);
                        SaveValue(profileKey + "\\" + RegKeyXLtoRFDEnabled, XLtoRFDEnabled);
                        SaveValue(profileKey + "\\" + RegKeyXRtoLFDEnabled, XRtoLFDEnabled);
                        SaveValue(profileKey + "\\" + RegKeyYTtoBFDEnabled, YTtoBFDEnabled);
                        SaveValue(profileKey + "\\" + RegKeyYBtoTFDEnabled, YBtoTFDEnabled);
                        SaveValue(profileKey + "\\" + RegKeyZFtoBFDEnabled, ZFtoBFDEnabled);
                        SaveValue(profileKey + "\\" + RegKeyZBtoFFDEnabled, ZBtoFFDEnabled);
                    }
                }

                // Shown whenever no exception occurred, even when the file held neither settings
                // nor profiles.
                MessageBox.Show("File successfully imported!");
			}
			catch(Exception err)
			{
				MessageBox.Show("Error while importing file!");
				addToLog("Error while importing file '" + configFile + "'. Error: " + err.Message);
			}
		}
		
		/// <summary>
		/// Builds a document with an optional Settings element and, when keys are given, a Profiles
		/// element holding one Profile per key, reads every value through GetValue and saves to
		/// configFile. Values absent from the registry are written as empty text, which Import
		/// cannot parse back for the numeric settings. Returns true after a successful save; any
		/// error is logged and returns false.
		/// </summary>
		public static bool Export(string configFile, bool includeSettings, string[] profileKeysToInclude)
		{
			try
			{
                XmlDocument doc;
                doc = new XmlDocument();
                XmlDeclaration xmldecl;
                xmldecl = doc.CreateXmlDeclaration(XmlElements.XMLVersion, XmlElements.XMLEncoding, null);
                XmlElement gTrigger = doc.CreateElement(XmlElements.XMLNode_GTrigger);
                // InsertBefore with a null reference node appends, and the document has no
                // children yet, so the declaration becomes the first node and the root element
                // follows it.
                doc.InsertBefore(xmldecl, doc.DocumentElement);
                doc.AppendChild(gTrigger);
                XmlElement profiles         = doc.CreateElement(XmlElements.XMLNode_Profiles);

                if(includeSettings)
                {
                    XmlElement settings                     = doc.CreateElement(XmlElements.XMLNode_Settings);
                    XmlElement activeProfile                = doc.CreateElement(XmlElements.XMLNode_ActiveProfile);
                    XmlElement discardAccidentalShakes      = doc.CreateElement(XmlElements.XMLNode_DiscardAccidentalShakes);
                    XmlElement disableActionsScreenOff      = doc.CreateElement(XmlElements.XMLNode_DisableActionsScreenOff);
                    XmlElement thresholdX                   = doc.CreateElement(XmlElements.XMLNode_ThresholdX);
                    XmlElement thresholdY                   = doc.CreateElement(XmlElements.XMLNode_ThresholdY);
                    XmlElement thresholdZ                   = doc.CreateElement(XmlElements.XMLNode_ThresholdZ);
                    XmlElement osdTimeout                   = doc.CreateElement(XmlElements.XMLNode_OSDTimeout);
                    XmlElement vibrate                      = doc.CreateElement(XmlElements.XMLNode_Vibrate);
                    XmlElement vibrateLED                   = doc.CreateElement(XmlElements.XMLNode_VibrateLED);
                    XmlElement suspendExceptions            = doc.CreateElement(XmlElements.XMLNode_SuspendExceptions);
                    XmlElement disableExceptions            = doc.CreateElement(XmlElements.XMLNode_DisableExceptions);
                    XmlElement sound                        = doc.CreateElement(XmlElements.XMLNode_Sound);
                    XmlElement suspendServiceDuringCall     = doc.CreateElement(XmlElements.XMLNode_SuspendServiceDuringCall);
                    XmlElement runAppOnStartup              = doc.CreateElement(XmlElements.XMLNode_RunServiceOnDeviceStartup);

                	settings.AppendChild(activeProfile);
                	settings.AppendChild(discardAccidentalShakes);
                	settings.AppendChild(disableActionsScreenOff);
                	settings.AppendChild(thresholdX);
                	settings.AppendChild(thresholdY);
                	settings.AppendChild(thresholdZ);
                	settings.AppendChild(osdTimeout);
                	settings.AppendChild(vibrate);
                	settings.AppendChild(vibrateLED);
                	settings.AppendChild(suspendExceptions);
                	settings.AppendChild(disableExceptions);
                	settings.AppendChild(sound);
                	settings.AppendChild(suspendServiceDuringCall);
                	settings.AppendChild(runAppOnStartup);
                	
                	activeProfile.InnerText                 = GetValue(RegKeyActiveProfile).ToString();
                	discardAccidentalShakes.InnerText       = GetValue(RegKeyDiscardAccidentalShakes).ToString();
                	disableActionsScreenOff.InnerText       = GetValue(RegKeyDisableActionsScreenOff).ToString();
                	thresholdX.InnerText                    = GetValue(RegKeyThresholdX).ToString();
                	thresholdY.InnerText                    = GetValue(RegKeyThresholdY).ToString();
                	thresholdZ.InnerText                    = GetValue(RegKeyThresholdZ).ToString();
                	osdTimeout.InnerText                    = GetValue(RegKeyOSDTimeout).ToString();
                	vibrate.InnerText                       = GetValue(RegKeyVibrate).ToString();
                	vibrateLED.InnerText                    = GetValue(RegKeyVibrateLED).ToString();
                	suspendExceptions.InnerText             = GetValue(RegKeySuspendExps).ToString();
                	disableExceptions.InnerText             = GetValue(RegKeyDisableExps).ToString();
                	sound.InnerText                         = GetValue(RegKeySound).ToString();
                	suspendServiceDuringCall.InnerText      = GetValue(RegKeySuspendServiceDuringCall).ToString();
                	// Exported from whether the startup shortcut exists, not from a registry
                	// value.
                	runAppOnStartup.InnerText               = GetRunAppOnStartup().ToString();

                	doc.DocumentElement.AppendChild(settings);
                }

                //iterate only for the profiles listed
                if(profileKeysToInclude.Length>0)
                    doc.DocumentElement.AppendChild(profiles);
                // The Profiles element is added only when at least one key is given, and Import
                // skips a file without it. A key with no matching subkey still exports, with every
                // value and attribute empty.
                foreach(string profileKeyName in profileKeysToInclude)
                {
                        XmlElement profile              = doc.CreateElement(XmlElements.XMLNode_Profile);
                        
                        XmlElement xlTR                 = doc.CreateElement(XmlElements.XMLNode_XLtoR);
                        XmlElement xrTL                 = doc.CreateElement(XmlElements.XMLNode_XRtoL);
                        XmlElement ytTB                 = doc.CreateElement(XmlElements.XMLNode_YTtoB);
                        XmlElement ybTT                 = doc.CreateElement(XmlElements.XMLNode_YBtoT);
                        XmlElement zfTB                 = doc.CreateElement(XmlElements.XMLNode_ZFtoB);
                        XmlElement zbTF                 = doc.CreateElement(XmlElements.XMLNode_ZBtoF);
                        XmlElement xlTRFD               = doc.CreateElement(XmlElements.XMLNode_XLtoRFD);
                        XmlElement xrTLFD               = doc.CreateElement(XmlElements.XMLNode_XRtoLFD);
                        XmlElement ytTBFD               = doc.CreateElement(XmlElements.XMLNode_YTtoBFD);
                        XmlElement ybTTFD               = doc.CreateElement(XmlElements.XMLNode_YBtoTFD);
                        XmlElement zfTBFD               = doc.CreateElement(XmlElements.XMLNode_ZFtoBFD);
                        XmlElement zbTFFD               = doc.CreateElement(XmlElements.XMLNode_ZBtoFFD);
                        
                        XmlElement autoTriggerProfile   = doc.CreateElement(XmlElements.XMLNode_AutoTriggerProfile);
                        XmlElement programs             = doc.CreateElement(XmlElements.XMLNode_AutoTriggerProgramName);
                        XmlElement sameActionsFDFU      = doc.CreateElement(XmlElements.XMLNode_SameActionsFDFU);

                        profile.AppendChild(xlTR);
                        profile.AppendChild(xrTL);
                        profile.AppendChild(ytTB);
                        profile.AppendChild(ybTT);
                        profile.AppendChild(zfTB);
                        profile.AppendChild(zbTF);
                        profile.AppendChild(xlTRFD);
                        profile.AppendChild(xrTLFD);
                        profile.AppendChild(ytTBFD);
                        profile.AppendChild(ybTTFD);
                        profile.AppendChild(zfTBFD);
                        profile.AppendChild(zbTFFD);

                        profile.AppendChild(autoTriggerProfile);
                        profile.AppendChild(programs);
                        profile.AppendChild(sameActionsFDFU);

                        xlTR.InnerText          = GetValue(profileKeyName + "\\" + RegKeyXLtoR).ToString();
                        xrTL.InnerText          = GetValue(profileKeyName + "\\" + RegKeyXRtoL).ToString();
                        ytTB.InnerText          = GetValue(profileKeyName + "\\" + RegKeyYTtoB).ToString();
                        ybTT.InnerText          = GetValue(profileKeyName + "\\" + RegKeyYBtoT).ToString();
                        zfTB.InnerText          = GetValue(profileKeyName + "\\" + RegKeyZFtoB).ToString();
                        zbTF.InnerText          = GetValue(profileKeyName + "\\" + RegKeyZBtoF).ToString();
                        xlTRFD.InnerText        = GetValue(profileKeyName + "\\" + RegKeyXLtoRFD).ToString();
                        xrTLFD.InnerText        = GetValue(profileKeyName + "\\" + RegKeyXRtoLFD).ToString();
                        ytTBFD.InnerText        = GetValue(profileKeyName + "\\" + RegKeyYTtoBFD).ToString();
                        ybTTFD.InnerText        = GetValue(profileKeyName + "\\" + RegKeyYBtoTFD).ToString();
                        zfTBFD.InnerText        = GetValue(profileKeyName + "\\" + RegKeyZFtoBFD).ToString();
                        zbTFFD.InnerText        = GetValue(profileKeyName + "\\" + RegKeyZBtoFFD).ToString();

                        xlTR.SetAttribute(XmlElements.XMLAttr_Enabled, GetValue(profileKeyName + "\\" + RegKeyXLtoREnabled).ToString());
                        xrTL.SetAttribute(XmlElements.XMLAttr_Enabled, GetValue(profileKeyName + "\\" + RegKeyXRtoLEnabled).ToString());
                        ytTB.SetAttribute(XmlElements.XMLAttr_Enabled, GetValue(profileKeyName + "\\" + RegKeyYTtoBEnabled).ToString());
                        ybTT.SetAttribute(XmlElements.XMLAttr_Enabled, GetValue(profileKeyName + "\\" + RegKeyYBtoTEnabled).ToString());
                        zfTB.SetAttribute(XmlElements.XMLAttr_Enabled, GetValue(profileKeyName + "\\" + RegKeyZFtoBEnabled).ToString());
                        zbTF.SetAttribute(XmlElements.XMLAttr_Enabled, GetValue(profileKeyName + "\\" + RegKeyZBtoFEnabled).ToString());
                        xlTRFD.SetAttribute(XmlElements.XMLAttr_Enabled, GetValue(profileKeyName + "\\" + RegKeyXLtoRFDEnabled).ToString());
                        xrTLFD.SetAttribute(XmlElements.XMLAttr_Enabled, GetValue(profileKeyName + "\\" + RegKeyXRtoLFDEnabled).ToString());
                        ytTBFD.SetAttribute(XmlElements.XMLAttr_Enabled, GetValue(profileKeyName + "\\" + RegKeyYTtoBFDEnabled).ToString());
                        ybTTFD.SetAttribute(XmlElements.XMLAttr_Enabled, GetValue(profileKeyName + "\\" + RegKeyYBtoTFDEnabled).ToString());
                        zfTBFD.SetAttribute(XmlElements.XMLAttr_Enabled, GetValue(profileKeyName + "\\" + RegKeyZFtoBFDEnabled).ToString());
                        zbTFFD.SetAttribute(XmlElements.XMLAttr_Enabled, GetValue(profileKeyName + "\\" + RegKeyZBtoFFDEnabled).ToString());

                        autoTriggerProfile.InnerText = GetValue(profileKeyName + "\\" + RegKeyAutoTriggerProfile).ToString();
                        autoTriggerProfile.SetAttribute(XmlElements.XMLAttr_Enabled, GetValue(profileKeyName + "\\" + RegKeyAutoTriggerProfileEnabled).ToString());
                        programs.InnerText      = GetValue(profileKeyName + "\\" + RegKeyAutoTriggerProgramName).ToString();
                        sameActionsFDFU.InnerText = GetValue(profileKeyName + "\\" + RegKeySameActionsFDFU).ToString();

                        profile.SetAttribute(XmlElements.XMLAttr_Name, GetValue(profileKeyName + "\\" + RegKeyProfileName).ToString());
                        // Id is the subkey name; Import reuses it unless a subkey of that name
                        // already exists on the importing device.
                        profile.SetAttribute(XmlElements.XMLAttr_Id, profileKeyName);
                        
                        profiles.AppendChild(profile);
                }
                
				doc.Save(configFile);
				return true;
			}
			catch(Exception err)
			{
				addToLog("Error while exporting settings to file '" + configFile + "', includeSettings='" + includeSettings.ToString() + "', profileKeysCount='" + profileKeysToInclude.Length + "'\nError: " + err.Message);
			}
			return false;
		}

        /// <summary>
        /// Values are implicit and positional, from None at 0 to Initial at 7, so reordering
        /// members changes their numbers.
        /// </summary>
        public enum ActionGestures
        {
            None,
            XLeftToRight,
            XRightToLeft,
            YTopToBottom,
            YBottomToTop,
            ZFrontToBack,
            ZBackToFront,
            Initial
        }

        public enum PowerRequirement : int
        {
            POWER_NAME = 0x00000001,  // Same as POWER_NOTIFY_ALL for older devices
            POWER_FORCE = 0x00001000,
            POWER_DUMPDW = 0x00002000,
        }

        /// <summary>
        /// This is the flag set the power methods above pass as the options argument of
        /// SetSystemPowerState.
        /// </summary>
        public enum DevicePowerFlags : int
        {
            None = 0x00000000,
            POWER_NAME = 0x00000001, // Same as POWER_NOTIFY_ALL for older devices
            POWER_FORCE = 0x00001000,
            POWER_DUMPDW = 0x00002000,
        }

        /// <summary>
        /// D0 to D4 are numbered 0 to 4 in order and form the power-state parameter type of the
        /// SetPowerRequirement import.
        /// </summary>
        public enum CEDevicePowerState
        {
            D0 = 0, D1, D2, D3, D4
        }
    }
}
