/*
 * Edits a single trigger action as a text command string and builds that string back from the
 * form's controls. The constructor binds the lookup lists once. ShowForAction then resets the
 * controls and splits an old string into its command, its arguments and an optional condition. It
 * selects the command, which shows one settings panel, fills that panel and opens the form
 * modally. Apply validates the input, writes gtArguments and gtCondition, sets isSelected and
 * closes the form. ShowForAction then joins the command, arguments and condition. Commas typed by
 * the user are escaped so that the comma-split on reading still finds the right fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Collections.Generic;
using System.Linq;
using AldaVik;
using System.IO;

namespace GTrigger
{
	/// <summary>
	/// One instance can serve several ShowForAction calls. The private fields below carry the
	/// encoded result from mnuApply_Click back to ShowForAction after the modal loop ends.
	/// </summary>
	public class frmAction : System.Windows.Forms.Form
	{
		/// <summary>
		/// This container owns inputPanel1, which is created with it in InitializeComponent, and
		/// Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// This supplies the action list bound to cboGTAction, and the readable description that
		/// ShowForAction returns through GetUserString.
		/// </summary>
		private GTCommands gtCommand = new GTCommands();

        /// <summary>
        /// This is true only after a successful Apply. ShowForAction reads it once ShowDialog
        /// returns to choose between building the result and returning empty.
        /// </summary>
        private bool isSelected;
		/// <summary>
		/// This holds the readable description from the last successful ShowForAction. It is
		/// written only there and returned straight away.
		/// </summary>
		private string gtUserString = "";
		/// <summary>
		/// This is the argument part of the command string, without the command name. By the time
		/// ShowForAction reads it, the fields are separated by real commas and any user commas are
		/// escaped.
		/// </summary>
		private string gtArguments = "";
		/// <summary>
		/// This is either empty or a condition suffix that starts with conditionDelim. It is
		/// appended directly after the arguments with no comma, because the delimiter itself marks
		/// where it begins.
		/// </summary>
		private string gtCondition = "";
		private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboGTAction;
        private System.Windows.Forms.Panel pnlLaunchApp;
        private System.Windows.Forms.TextBox txtLaunchAppPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnBrowseApp;
        private System.Windows.Forms.TextBox txtLaunchAppArgs;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.MenuItem mnuCancel;
        private System.Windows.Forms.MenuItem mnuApply;
        private System.Windows.Forms.Panel pnlSendKeys;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel pnlDialPhone;
        private System.Windows.Forms.TextBox txtDialNumber;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkDialPrompt;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtSendKeyWindowTitle;
        private System.Windows.Forms.Panel pnlScreenOnOff;
        private System.Windows.Forms.RadioButton rbScreenToggle;
        private System.Windows.Forms.RadioButton rbScreenOff;
        private System.Windows.Forms.RadioButton rbScreenOn;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel pnlActiveWindow;
        private System.Windows.Forms.RadioButton rbActiveWindowClose;
        private System.Windows.Forms.RadioButton rbActiveWinMinimize;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel pnlInomingCall;
        private System.Windows.Forms.RadioButton rbInCallAccept;
        private System.Windows.Forms.RadioButton rbInCallReject;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cboSendKeys;
        private System.Windows.Forms.Panel pnlTaskSwitch;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.RadioButton rbTaskNext;
        private System.Windows.Forms.RadioButton rbTaskPrevious;
        private System.Windows.Forms.RadioButton rbTaskPrompt;
        private System.Windows.Forms.Panel pnlRinger;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.RadioButton rbRingerSilent;
        private System.Windows.Forms.RadioButton rbRingerVibrate;
        private System.Windows.Forms.RadioButton rbRingerLoud;
        private System.Windows.Forms.RadioButton rbRingerLoop;
        private System.Windows.Forms.Panel pnlScreenOrientation;
        private System.Windows.Forms.RadioButton rbScreenLan;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.RadioButton rbScreenRevPor;
        private System.Windows.Forms.RadioButton rbScreenRevLan;
        private System.Windows.Forms.RadioButton rbScreenPor;
        private System.Windows.Forms.RadioButton rbScreenOrToggle;
        private System.Windows.Forms.Panel pnlMediaControl;
        private System.Windows.Forms.ComboBox cboMediaCommand;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Panel pnlWiFi;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.RadioButton rbWiFiDisable;
        private System.Windows.Forms.RadioButton rbWiFiToggle;
        private System.Windows.Forms.RadioButton rbWiFiEnable;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cboMediaPlayer;
        private System.Windows.Forms.CheckBox chkLockUnlockScreen;
        private System.Windows.Forms.TabControl tabEventSettings;
        private System.Windows.Forms.TabPage tabPageAction;
        private System.Windows.Forms.TabPage tabPageCondition;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cboConditionComponents;
        private System.Windows.Forms.CheckBox chkConditionOverrideExcp;
        private System.Windows.Forms.TextBox txtConditionValue;
        private System.Windows.Forms.ComboBox cboConditionComparison;
        private System.Windows.Forms.Panel pnlPowerButton;
        private System.Windows.Forms.RadioButton rbPowerButtonLong;
        private System.Windows.Forms.RadioButton rbPowerButton;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel pnlVolume;
        private System.Windows.Forms.Label lblVolVal;
        private System.Windows.Forms.TrackBar trkVolume;
        private System.Windows.Forms.RadioButton rbSetVolume;
        private System.Windows.Forms.RadioButton rbVolumeDecrease;
        private System.Windows.Forms.RadioButton rbVolumeIncrease;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cboRadioName;
        private System.Windows.Forms.RadioButton rbPowerButtonOn;
        private System.Windows.Forms.Panel pnlControlPanel;
        private System.Windows.Forms.ComboBox cboControlPanel;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Panel pnlActivateProfile;
        private System.Windows.Forms.ComboBox cboActivateProfile;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Panel pnlSIP;
        private System.Windows.Forms.RadioButton rbSIPShow;
        private System.Windows.Forms.RadioButton rbSIPToggle;
        private System.Windows.Forms.RadioButton rbSIPHide;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Panel pnlScreenshot;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cboImageType;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button btnSSBrowsePath;
        private System.Windows.Forms.TextBox txtSSPath;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.CheckBox chkSSDateTime;
        private System.Windows.Forms.TextBox txtSSFilePrefix;
        private System.Windows.Forms.CheckBox chkSSShowMsgBox;
        /// <summary>
        /// This is the soft input panel. Its EnabledChanged event drives resizeWithSIP, and the
        /// screenshot prefix box raises and lowers it on focus.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private Panel pnlWallpaper;
        private CheckBox chkWallpaperPNG;
        private Label label29;
        private Button btnWallpaperBrowse;
        private TextBox txtWallpaperPath;
        private Label label30;
        private ComboBox cboWallpaperFor;
        private Label label31;
        private Label label32;
        private CheckBox chkWallpaperGIF;
        private CheckBox chkWallpaperBMP;
        private CheckBox chkWallpaperJPG;
        /// <summary>
        /// The selected index of this list is stored as the fifth wallpaper field. Its items are
        /// added in InitializeComponent as random, next and previous, so that order is part of the
        /// stored format.
        /// </summary>
        private ComboBox cboCWRandom;
        private Label label33;

        public frmAction()
		{
			//
			// Windows Form Designer support
			//
			InitializeComponent();
            // The action list is loaded first so cboGTAction has a data source before any panel
            // logic runs. The other lists are filled before ShowForAction selects items in them by
            // value or index.
            LoadGTActions();
            // Binding the action list may select its first item and raise SelectedValueChanged,
            // which would show that item's panel. Hiding all panels afterwards makes the form
            // start with none visible.
            HideAllPanels();
            LoadGTMediaCommands();
            LoadGTCondtions();
            LoadGTDeviceRadio();
            LoadGTControlPanelItems();
            LoadGTActiveProfiles();
            LoadGTWallpaperDestinationItems();
		}

        /// <summary>
        /// The list is bound to KeyValuePairs: the Key is stored in the command string and the
        /// Value is shown. Load errors are only logged and leave the list empty.
        /// </summary>
        private void LoadGTDeviceRadio()
        {
            // A failure here is logged, and the list is left without a data source. Later
            // SelectedValue lookups on it then find no match.
            try
            {
                cboRadioName.Items.Clear();
                List<KeyValuePair<String, String>> rdNames = AldaVik.AldaVik.GetRadioNames();
                // The display and value members are set before the data source, so the binding
                // uses them from the start.
                cboRadioName.DisplayMember = "Value";
                cboRadioName.ValueMember = "Key";
                cboRadioName.DataSource = rdNames;

            }
            catch (Exception ex)
            {
                AldaVik.AldaVik.addToLog("Error while loading radio names.\n" + ex.Message);
            }
        }

        /// <summary>
        /// This uses the same keyed pattern as the radio list. The Key of the chosen profile is
        /// what generateArguments stores for GTActiveProfile, and ShowForAction looks it up again
        /// by that Key.
        /// </summary>
        private void LoadGTActiveProfiles()
        {
            try
            {
                cboActivateProfile.Items.Clear();
                var prfNames = AldaVik.AldaVik.GetProfiles();
                cboActivateProfile.DisplayMember = "Value";
                cboActivateProfile.ValueMember = "Key";
                cboActivateProfile.DataSource = prfNames;

            }
            catch (Exception ex)
            {
                AldaVik.AldaVik.addToLog("Error while loading active profiles.\n" + ex.Message);
            }
        }

        /// <summary>
        /// The Key of the selected item becomes the single argument of GTControlPanel. It is
        /// restored through SelectedValue, so the item order does not matter.
        /// </summary>
        private void LoadGTControlPanelItems()
        {
            try
            {
                cboControlPanel.Items.Clear();
                List<KeyValuePair<String, String>> cpItems = AldaVik.AldaVik.GetControlPanelItems();
                cboControlPanel.DisplayMember = "Value";
                cboControlPanel.ValueMember = "Key";
                cboControlPanel.DataSource = cpItems;
            }
            catch (Exception ex)
            {
                AldaVik.AldaVik.addToLog("Error while loading control panel items.\n" + ex.Message);
            }
        }

        /// <summary>
        /// The Key of the chosen destination becomes the first GTChangeWallpaper field.
        /// checkValidations rejects an empty display text for this list.
        /// </summary>
        private void LoadGTWallpaperDestinationItems()
        {
            try
            {
                cboWallpaperFor.Items.Clear();
                var wpDests = AldaVik.AldaVik.GetWallpaperDestinations();
                cboWallpaperFor.DisplayMember = "Value";
                cboWallpaperFor.ValueMember = "Key";
                cboWallpaperFor.DataSource = wpDests;

            }
            catch (Exception ex)
            {
                AldaVik.AldaVik.addToLog("Error while loading wallpaper destination items.\n" + ex.Message);
            }
        }

        /// <summary>
        /// These lists are bound without Display and Value members. They are addressed only by
        /// index in the command string.
        /// </summary>
        private void LoadGTMediaCommands()
        {
            // Unlike the keyed loaders, this method has no try block. A failure in either helper
            // propagates out of the constructor.
            cboMediaCommand.DataSource = AldaVik.AldaVik.GetMediaCommands();
            cboMediaCommand.Refresh();
            cboMediaPlayer.DataSource = AldaVik.AldaVik.GetMediaPlayers();
            cboMediaPlayer.Refresh();
        }

        private void LoadGTCondtions()
        {
            // Index 0 of the components list means no condition. Both
            // cboConditionComponents_SelectedIndexChanged and generateCondition rely on that
            // position.
            cboConditionComparison.DataSource = AldaVik.AldaVik.GetConditionComparions();
            cboConditionComparison.Refresh();
            cboConditionComponents.DataSource = AldaVik.AldaVik.GetConditionComponents();
            cboConditionComponents.Refresh();
        }

        /// <summary>
        /// The Keys are command names such as GTRinger. Those exact strings are matched by the
        /// switches in ShowPanelFor, ShowForAction, generateArguments and checkValidations, so a
        /// new command needs a case in each one.
        /// </summary>
        private void LoadGTActions()
        {
            try
            {
                cboGTAction.Items.Clear();
                List<KeyValuePair<String, String>> gtCmds = gtCommand.GetCommands();
                cboGTAction.DisplayMember = "Value";
                cboGTAction.ValueMember = "Key";
                cboGTAction.DataSource = gtCmds;

            }
            catch (Exception ex)
            {
                AldaVik.AldaVik.addToLog("Error while loading GTActions.\n" + ex.Message);
            }

        }

        /// <summary>
        /// This resets the controls shared across actions to their defaults before a stored string
        /// is decoded. Radio buttons and most panel check boxes are not touched here. They are set
        /// by the decoding switch in ShowForAction when the stored code matches.
        /// </summary>
        private void initializeActionDialog()
        {
            HideAllPanels();
            // Tab index 0 is the Action page, so the form always opens on the action settings
            // rather than the condition.
            tabEventSettings.SelectedIndex = 0;
            chkConditionOverrideExcp.Checked = false;
            txtConditionValue.Text = "";
            cboConditionComparison.SelectedIndex = 0;
            cboConditionComponents.Text = "<None>";
            txtLaunchAppArgs.Text = "";
            txtLaunchAppPath.Text = "";
            txtSendKeyWindowTitle.Text = "";
            txtDialNumber.Text = "";
            // Index 0 is the first mode item. It also serves as the mode for stored wallpaper
            // strings that carry no fifth field.
            cboCWRandom.SelectedIndex = 0;

            // The last-used screenshot folder and prefix are stored settings. An empty value falls
            // back to a default.
            string lastSSPath = AldaVik.AldaVik.GetValue("LastSSPath").ToString();
            if (lastSSPath.Equals(String.Empty))
            {
                txtSSPath.Text = "My Documents";
            }

            else
            {
                txtSSPath.Text = lastSSPath;
            }

            // The prefix uses the same fallback as the folder. The stored value is written by
            // generateArguments through RegKeyLastSSFilePrefix whenever a screenshot action is
            // applied.
            string lastSSFile = AldaVik.AldaVik.GetValue("LastSSFilePrefix").ToString();
            if (lastSSFile.Equals(String.Empty))
            {
                txtSSFilePrefix.Text = "Screen";
            }

            else
            {
                txtSSFilePrefix.Text = lastSSFile;
            }


            // generateArguments saves this path through RegKeyLastWallpaperPath. This lookup by
            // name finds the saved value only when that constant names the same setting.
            string lastWallpaperPath = AldaVik.AldaVik.GetValue("LastWallpaperPath").ToString();
            if(lastWallpaperPath.Equals(String.Empty))
            {
                txtWallpaperPath.Text = @"My Documents\My Pictures";
            }
            else
            {
                txtWallpaperPath.Text = lastWallpaperPath;
            }
        }

		/// <summary>
		/// This shows the dialog prefilled from oldActionString. It returns the readable
		/// description from GetUserString and passes the encoded command string out through
		/// gtActionString. Both are empty on cancel or on any exception, which is only logged.
		/// </summary>
		public string ShowForAction(out string gtActionString, string oldActionString)
		{
            // The out parameter is assigned first, so it has a value on every exit path, including
            // the catch below.
            gtActionString = "";
            // The dialog is reset on every call, so values from an earlier call on the same
            // instance do not leak into this one. Action-specific values below then overwrite the
            // defaults.
            initializeActionDialog();
            try
            {
                bool isCondition = false;
                string conditionString = "";
                // A stored action string is "<command>,<arg1>,<arg2>..." with an optional
                // "_##Con##_<component>,<comparison>,<value>,<override>" suffix. The suffix is
                // split off before the comma split so condition fields do not land in the argument
                // array. A marker at position 0 is not treated as a condition, since there would
                // be no command before it.
                int conPos = oldActionString.IndexOf(AldaVik.AldaVik.conditionDelim);
                if (conPos > 0)
                {
                    isCondition = true;
                    // For example, "GTRinger,2_##Con##_1,0,x,False" leaves conditionString as
                    // "1,0,x,False" and oldActionString as "GTRinger,2".
                    conditionString = oldActionString.Substring(conPos + AldaVik.AldaVik.conditionDelim.Length);
                    oldActionString = oldActionString.Substring(0, conPos);
                }
                // Field 0 is always the command name. An empty stored string yields one empty
                // field, which matches no case in the switch below.
                String[] arguments = oldActionString.Split(',');
                for (Int32 i = 0; i < arguments.Length; i++)
                {
                    // This reverses the %COMMA% escaping done in generateArguments. It runs after
                    // the split, so each restored comma stays inside its own field.
                    arguments[i] = arguments[i].Replace(AldaVik.AldaVik.commaEscapeValue, ",");
                }
                // Setting SelectedValue may not raise SelectedValueChanged when the value is
                // unchanged. The direct call below therefore always brings up the matching panel
                // before its controls are filled.
                cboGTAction.SelectedValue = arguments[0];
                // The handler reads only cboGTAction, so a null sender and null event arguments
                // are enough.
                cboGTAction_SelectedValueChanged(null, null);
                // pos is reused by every case for the numeric code it reads from the stored
                // fields.
                int pos = 0;
                bool lockDevice;
                // Each case must read the same argument positions and numeric codes that the
                // matching case in generateArguments writes. Any change to one side has to be
                // mirrored in the other. Unknown codes leave the radio buttons at their current
                // state.
                switch (arguments[0])
                {
                    case "GTDialNumber":
                        // Positions 1 and 2 must exist. A shorter string throws here, and the
                        // outer catch logs it and returns an empty result without ever showing the
                        // form. bool.Parse accepts the "True" or "False" that generateArguments
                        // writes.
                        txtDialNumber.Text = arguments[1];
                        chkDialPrompt.Checked = bool.Parse(arguments[2]);
                        break;
                    case "GTSendKeys":
                        // Both fields are trimmed to match the Trim applied when generateArguments
                        // writes them.
                        cboSendKeys.Text = arguments[1].Trim();
                        txtSendKeyWindowTitle.Text = arguments[2].Trim();
                        break;
                    case "GTLaunchApplication":
                        txtLaunchAppPath.Text = arguments[1];
                        txtLaunchAppArgs.Text = arguments[2];
                        break;
                    case "GTScreenPower":
                        // Field 1 is the power code (0 off, 1 on, 2 toggle), and field 2 is the
                        // lock flag, in the order generateArguments writes them.
                        pos = AldaVik.AldaVik.getInt(arguments[1]);
                        lockDevice = AldaVik.AldaVik.getBool(arguments[2]);

                        switch (pos)
                        {
                            case 0:
                                {
                                    rbScreenOff.Checked = true;
                                    break;
                                }
                            case 1:
                                {
                                    rbScreenOn.Checked = true;
                                    break;
                                }
                            case 2:
                                {
                                    rbScreenToggle.Checked = true;
                                    break;
                                }
                        }
                        chkLockUnlockScreen.Checked = lockDevice;
                        break;
                    case "GTWindowState":
                        // The code is 0 for minimize and 1 for close. Any other code leaves the
                        // radio buttons as they are.
                        pos = AldaVik.AldaVik.getInt(arguments[1]);
                        switch (pos)
                        {
                            case 0:
                                {
                                    rbActiveWinMinimize.Checked = true;
                                    break;
                                }
                            case 1:
                                {
                                    rbActiveWindowClose.Checked = true;
                                    break;
                                }
                        }
                        break;
                    case "GTIncomingCall":
                        // The code is 0 for reject and 1 for accept, matching generateArguments.
                        pos = AldaVik.AldaVik.getInt(arguments[1]);
                        switch (pos)
                        {
                            case 0:
                                {
                                    rbInCallReject.Checked = true;
                                    break;
                                }
                            case 1:
                                {
                                    rbInCallAccept.Checked = true;
                                    break;
                                }
                        }
                        break;
                    case "GTTaskSwitch":
                        // Previous is stored as the negative code "-1". That is the only negative
                        // value used by any radio group.
                        pos = AldaVik.AldaVik.getInt(arguments[1]);
                        switch (pos)
                        {
                            case 0:
                                {
                                    rbTaskPrompt.Checked = true;
                                    break;
                                }
                            case 1:
                                {
                                    rbTaskNext.Checked = true;
                                    break;
                                }
                            case -1:
                                {
                                    rbTaskPrevious.Checked = true;
                                    break;
                                }
                            
                        }
                        break;
                    case "GTRinger":
                        // The codes are 0 silent, 1 vibrate, 2 loud and 3 loop.
                        pos = AldaVik.AldaVik.getInt(arguments[1]);
                        switch (pos)
                        {
                            case 0:
                                {
                                    rbRingerSilent.Checked = true;
                                    break;
                                }
                            case 1:
                                {
                                    rbRingerVibrate.Checked = true;
                                    break;
                                }
                            case 2:
                                {
                                    rbRingerLoud.Checked = true;
                                    break;
                                }
                            case 3:
                                {
                                    rbRingerLoop.Checked = true;
                                    break;
                                }
                        }
                        break;
                    // Orientation codes are 0, 1, 2, 4 and 8 rather than consecutive values. They
                    // must match the codes written in generateArguments.
                    case "GTScreenOrientation":
                        pos = AldaVik.AldaVik.getInt(arguments[1]);
                        switch (pos)
                        {
                            case 0:
                                {
                                    rbScreenPor.Checked = true;
                                    break;
                                }
                            case 1:
                                {
                                    rbScreenRevLan.Checked = true;
                                    break;
                                }
                            case 2:
                                {
                                    rbScreenRevPor.Checked = true;
                                    break;
                                }
                            case 4:
                                {
                                    rbScreenLan.Checked = true;
                                    break;
                                }
                            case 8:
                                {
                                    rbScreenOrToggle.Checked = true;
                                    break;
                                }
                        }
                        break;
                    // The command and player are stored as list indices. They stay meaningful only
                    // while GetMediaCommands and GetMediaPlayers return their items in the same
                    // order.
                    case "GTMediaControl":
                        // These length checks let a string holding only the command name restore
                        // without throwing. Each index is still passed to SelectedIndex, which
                        // throws for an index beyond the list, and the outer catch handles that.
                        if (arguments.Length > 1)
                        {
                            pos = AldaVik.AldaVik.getInt(arguments[1]);
                            cboMediaCommand.SelectedIndex = pos;
                        }
                        if (arguments.Length > 2)
                        {
                            pos = AldaVik.AldaVik.getInt(arguments[2]);
                            cboMediaPlayer.SelectedIndex = pos;
                        }
                        break;
                    case "GTRadioPower":
                        // The radio is looked up by its stored Key rather than by its position, so
                        // reordering the radio list does not change which radio is restored.
                        cboRadioName.SelectedValue = arguments[1];
                        pos = AldaVik.AldaVik.getInt(arguments[2]);
                        // The power code follows the radio key: 0 off, 1 on, 2 toggle.
                        switch (pos)
                        {
                            case 0:
                                {
                                    rbWiFiDisable.Checked = true;
                                    break;
                                }
                            case 1:
                                {
                                    rbWiFiEnable.Checked = true;
                                    break;
                                }
                            case 2:
                                {
                                    rbWiFiToggle.Checked = true;
                                    break;
                                }
                        }
                        break;
                    // The radio button is checked before the track bar value is set. Checking
                    // rbSetVolume raises the shared CheckedChanged handler, which widens Maximum
                    // to 100; a stored set-volume level above 50 can only be assigned after that.
                    case "GTVolume":
                        if (arguments.Length > 1)
                        {
                            pos = AldaVik.AldaVik.getInt(arguments[1]);
                            switch (pos)
                            {
                                case 0:
                                    {

                                        rbVolumeIncrease.Checked = true;

                                        break;
                                    }
                                case 1:
                                    {

                                        rbVolumeDecrease.Checked = true;
                                        break;
                                    }
                                case 2:
                                    {
                                        rbSetVolume.Checked = true;
                                        break;
                                    }

                            }
                        }
                        if (arguments.Length > 2)
                        {
                            pos = AldaVik.AldaVik.getInt(arguments[2]);
                            // For example, "2,80" checks rbSetVolume, the handler raises Maximum
                            // to 100, and then Value 80 is accepted. A value above the current
                            // Maximum throws, and the outer catch ends the call with an empty
                            // result.
                            trkVolume.Value = pos;
                        }
                        break;
                    case "GTPowerButton":
                        // The codes are 0 power off, 1 power on and 2 long press.
                        pos = AldaVik.AldaVik.getInt(arguments[1]);
                        switch (pos)
                        {
                            case 0:
                                {
                                    rbPowerButton.Checked = true;
                                    break;
                                }
                            case 1:
                                {
                                    rbPowerButtonOn.Checked = true;
                                    break;
                                }
                            case 2:
                                {
                                    rbPowerButtonLong.Checked = true;
                                    break;
                                }
                        }
                        break;
                    case "GTControlPanel":
                        // The control panel item is restored by its stored Key.
                        cboControlPanel.SelectedValue = arguments[1];
                        break;
                    case "GTActiveProfile":
                        // Only this case guards its lookup. If selecting the stored profile
                        // throws, the selection is cleared and the form still opens.
                        try
                        {
                            cboActivateProfile.SelectedValue = arguments[1];
                        }
                        catch
                        {
                            cboActivateProfile.SelectedIndex = -1;
                        }
                        break;
                    case "GTSIP":
                        // The codes are 0 hide, 1 show and 2 toggle.
                        pos = AldaVik.AldaVik.getInt(arguments[1]);
                        switch (pos)
                        {
                            case 0:
                                {
                                    rbSIPHide.Checked = true;
                                    break;
                                }
                            case 1:
                                {
                                    rbSIPShow.Checked = true;
                                    break;
                                }
                            case 2:
                                {
                                    rbSIPToggle.Checked = true;
                                    break;
                                }
                        }
                        break;
                    // The file-prefix field holds either the literal "$DateTime" (compared
                    // ignoring case) or a user prefix. When it is "$DateTime" the prefix box keeps
                    // its earlier default text.
                    case "GTSaveScreenShot":
                        // The folder is restored exactly as stored. It replaces the last-used
                        // folder that initializeActionDialog put in the box.
                        txtSSPath.Text = arguments[1];
                        if (arguments[2].Equals("$DateTime", StringComparison.InvariantCultureIgnoreCase))
                        {
                            chkSSDateTime.Checked = true;
                        }
                            
                        else
                        {
                            chkSSDateTime.Checked = false;
                            txtSSFilePrefix.Text = arguments[2];
                        }

                        // The image type is restored by its text, and field 4 is the message-box
                        // flag. A screenshot string therefore needs all five fields.
                        cboImageType.Text = arguments[3];
                        chkSSShowMsgBox.Checked = AldaVik.AldaVik.getBool(arguments[4]);

                        break;
                    case "GTChangeWallpaper":
                        // The destination is restored by its Key, and the path from field 2 is
                        // shown as stored.
                        cboWallpaperFor.SelectedValue = arguments[1];
                        txtWallpaperPath.Text = arguments[2];
                        // The image-type boxes only apply when the path is a folder. For a single
                        // file they are disabled but still restored from the stored string.
                        if (Directory.Exists(txtWallpaperPath.Text))
                        {
                            chkWallpaperBMP.Enabled = true;
                            chkWallpaperJPG.Enabled = true;
                            chkWallpaperGIF.Enabled = true;
                            chkWallpaperPNG.Enabled = true;
                        }
                        else
                        {
                            chkWallpaperBMP.Enabled = false;
                            chkWallpaperJPG.Enabled = false;
                            chkWallpaperGIF.Enabled = false;
                            chkWallpaperPNG.Enabled = false;
                        }
                        // All four boxes are cleared first. That way only the types named in the
                        // stored list end up checked, overriding the PNG and JPG defaults set in
                        // InitializeComponent.
                        chkWallpaperPNG.Checked = false;
                        chkWallpaperJPG.Checked = false;
                        chkWallpaperBMP.Checked = false;
                        chkWallpaperGIF.Checked = false;

                        // The type list is stored as "PNG|JPG|BMP|GIF" with unchecked entries left
                        // empty, for example "PNG||BMP|". A substring test per type is therefore
                        // enough to decode it.
                        if (arguments[3].Contains("PNG"))
                        {
                            chkWallpaperPNG.Checked = true;
                        }
                        if (arguments[3].Contains("JPG"))
                        {
                            chkWallpaperJPG.Checked = true;
                        }
                        if (arguments[3].Contains("BMP"))
                        {
                            chkWallpaperBMP.Checked = true;
                        }
                        if (arguments[3].Contains("GIF"))
                        {
                            chkWallpaperGIF.Checked = true;
                        }


                        // Older stored strings may lack the fifth field, the image mode. In that
                        // case the mode keeps the index 0 set by initializeActionDialog.
                        if (arguments.Length >= 5)
                        {
                            // The mode index selects random, next or previous in the order the
                            // items were added.
                            cboCWRandom.SelectedIndex = AldaVik.AldaVik.getInt(arguments[4]);
                        }

                        break;
                }

                // Condition fields are, in order: component index, comparison index, free-text
                // value, and override flag. This order must match generateCondition.
                if (isCondition)
                {
                    // For example, "2,1,x,False" gives component 2, comparison 1, value "x" and no
                    // override. Fewer than four fields throws, and the outer catch ends the call.
                    String[] conditions = conditionString.Split(',');
                    if (conditions != null)
                    {
                        // Setting the component index raises
                        // cboConditionComponents_SelectedIndexChanged. That handler enables or
                        // disables the comparison and value inputs to match.
                        cboConditionComponents.SelectedIndex = AldaVik.AldaVik.getInt(conditions[0]);
                        cboConditionComparison.SelectedIndex = AldaVik.AldaVik.getInt(conditions[1]);
                        // Only the value field is unescaped. The component and comparison fields
                        // are plain indices and never contain commas.
                        txtConditionValue.Text = conditions[2].Replace(AldaVik.AldaVik.commaEscapeValue, ",");
                        chkConditionOverrideExcp.Checked = AldaVik.AldaVik.getBool(conditions[3]);
                    }
                }
                // isSelected is cleared before the modal dialog opens. Only mnuApply_Click sets
                // it, so closing any other way returns an empty string and leaves gtActionString
                // empty.
                isSelected = false;
                // ShowDialog blocks until mnuApply_Click or mnuCancel_Click closes the form.
                ShowDialog();
                if (isSelected)
                {
                    // gtArguments and gtCondition are built by mnuApply_Click before Close. They
                    // are read here only after ShowDialog returns.
                    gtActionString = cboGTAction.SelectedValue + "," + gtArguments + gtCondition;
                    // GetUserString receives the command name separately, followed by the
                    // arguments and condition without the leading command field.
                    gtUserString = gtCommand.GetUserString(cboGTAction.SelectedValue.ToString(), gtArguments + gtCondition);
                    return gtUserString;
                }

            }
            catch(Exception ex)
            {
                // Only the exception message is logged. The caller sees the same empty result as a
                // cancel.
                AldaVik.AldaVik.addToLog("Error in while loading action dialog.\n" + ex.Message);
            }

			// This empty result is returned on cancel, on any close without Apply, and after a
			// logged exception.
			return "";
		}

        /// <summary>
        /// SelectedValue is null while the data source is being bound or when nothing is selected.
        /// In that case no panel is shown.
        /// </summary>
        private void cboGTAction_SelectedValueChanged(object sender, EventArgs e)
        {
            if (cboGTAction.SelectedValue == null)
                return;

            ShowPanelFor(cboGTAction.SelectedValue.ToString());
        }

        /// <summary>
        /// All panels share one area on the action page. Hiding everything first guarantees at most
        /// one is visible, and an unknown command leaves none visible.
        /// </summary>
        private void ShowPanelFor(string pnlGTCommand)
        {
            HideAllPanels();

            // Each case here must have a matching panel field hidden in HideAllPanels. Otherwise a
            // panel could stay visible after the user switches to another action.
            switch (pnlGTCommand)
            {

                case "GTLaunchApplication":
                    {
                        pnlLaunchApp.Visible = true;
                        break;
                    }
                case "GTSendKeys":
                    {
                        pnlSendKeys.Visible = true;
                        break;
                    }
                case "GTDialNumber":
                    {
                        pnlDialPhone.Visible = true;
                        break;
                    }
                case "GTScreenPower":
                    {
                        pnlScreenOnOff.Visible = true;
                        break;
                    }
                case "GTWindowState":
                    {
                        pnlActiveWindow.Visible = true;
                        break;
                    }
                case "GTIncomingCall":
                    {
                        pnlInomingCall.Visible = true;
                        break;
                    }
                case "GTTaskSwitch":
                    {
                        pnlTaskSwitch.Visible = true;
                        break;
                    }
                case "GTRinger":
                    {
                        pnlRinger.Visible = true;
                        break;
                    }
                case "GTScreenOrientation":
                    {
                        pnlScreenOrientation.Visible = true;
                        break;
                    }
                case "GTMediaControl":
                    {
                        pnlMediaControl.Visible = true;
                        break;
                    }
                case "GTRadioPower":
                    {
                        pnlWiFi.Visible = true;
                        break;
                    }
                case "GTVolume":
                    {
                        pnlVolume.Visible = true;
                        break;
                    }
                case "GTPowerButton":
                    {
                        pnlPowerButton.Visible = true;
                        break;
                    }
                case "GTControlPanel":
                    {
                        pnlControlPanel.Visible = true;
                        break;
                    }
                case "GTActiveProfile":
                    {
                        pnlActivateProfile.Visible = true;
                        break;
                    }
                case "GTSIP":
                    {
                        pnlSIP.Visible = true;
                        break;
                    }
                case "GTSaveScreenShot":
                    {
                        pnlScreenshot.Visible = true;
                        break;
                    }
                case "GTChangeWallpaper":
                    {
                        pnlWallpaper.Visible = true;
                        break;
                    }
                // An unknown command returns with every panel already hidden by the call above.
                default: { return; }
            }
        }

        /// <summary>
        /// This hides all eighteen settings panels. cboGTAction and its label sit on the same page
        /// but are never hidden, so the user can always choose another action.
        /// </summary>
        private void HideAllPanels()
        {
            pnlPowerButton.Visible = false;
            pnlVolume.Visible = false;
            pnlLaunchApp.Visible = false;
            pnlSendKeys.Visible = false;
            pnlDialPhone.Visible = false;
            pnlActiveWindow.Visible = false;
            pnlScreenOnOff.Visible = false;
            pnlInomingCall.Visible = false;
            pnlTaskSwitch.Visible = false;
            pnlRinger.Visible = false;
            pnlScreenOrientation.Visible = false;
            pnlMediaControl.Visible = false;
            pnlWiFi.Visible = false;
            pnlControlPanel.Visible = false;
            pnlActivateProfile.Visible = false;
            pnlSIP.Visible = false;
            pnlScreenshot.Visible = false;
            pnlWallpaper.Visible = false;
        }

        /// <summary>
        /// InitializeComponent subscribes this empty handler to the panel's GotFocus event.
        /// Removing it means removing that subscription too.
        /// </summary>
        private void pnlLaunchApp_GotFocus(object sender, EventArgs e)
        {

        }

		/// <summary>
		/// This empty handler is wired to the form's Load event in InitializeComponent. All setup
		/// happens in the constructor and in ShowForAction instead.
		/// </summary>
		private void frmAction_Load(object sender, EventArgs e)
		{

		}

        /// <summary>
        /// No condition is emitted when the component is index 0 and the override flag is off.
        /// Otherwise the suffix is written even for index 0, so the override flag alone can be
        /// stored. For example, component 2, comparison 1, value "x" and no override give
        /// "_##Con##_2,1,x,False".
        /// </summary>
        private void generateCondition()
        {
            if (cboConditionComponents.SelectedIndex == 0 && !chkConditionOverrideExcp.Checked)
            {
                // The field is cleared so that a condition from an earlier Apply on the same
                // instance is not appended again.
                gtCondition = "";
                return;
            }
            // A comma in the condition value is stored as %COMMA%, so ShowForAction still reads
            // exactly four comma-separated fields.
            gtCondition = AldaVik.AldaVik.conditionDelim + cboConditionComponents.SelectedIndex + "," +
                          cboConditionComparison.SelectedIndex + "," +
                          txtConditionValue.Text.Replace(",", AldaVik.AldaVik.commaEscapeValue) + "," +
                          chkConditionOverrideExcp.Checked;
        }
		/// <summary>
		/// This builds the argument part of the command string from the visible panel's controls.
		/// Each radio group maps to a numeric code, falling back to 0 when none is checked.
		/// </summary>
		private void generateArguments()
		{
			// The field is cleared first, so a command with no case below yields an empty argument
			// part rather than the previous one.
			gtArguments = "";
            string s;
            String WallpaperString;

            // The Key of the selected action decides which case encodes the visible panel's
            // controls.
            string actionName = cboGTAction.SelectedValue.ToString();

            switch (actionName)
            {
                case "GTLaunchApplication":
                    {
                        // Fields inside gtArguments are joined with the _##Comma##_ placeholder
                        // rather than a comma. This keeps user text containing commas
                        // distinguishable until the final escaping step at the end of this method.
                        gtArguments = txtLaunchAppPath.Text.Trim() + AldaVik.AldaVik.commaDelim + txtLaunchAppArgs.Text.Trim();
                        break;
                    }
                case "GTSendKeys":
                    {
                        gtArguments = cboSendKeys.Text.Trim() + AldaVik.AldaVik.commaDelim + txtSendKeyWindowTitle.Text.Trim();
                        break;
                    }
                case "GTDialNumber":
                    {
                        // The number is stored untrimmed. The flag becomes "True" or "False",
                        // which bool.Parse in ShowForAction reads back.
                        gtArguments = txtDialNumber.Text + AldaVik.AldaVik.commaDelim + chkDialPrompt.Checked;
                        break;
                    }
                case "GTScreenPower":
                    {
                        int pos;
                        // If no button is checked, the fallback gives 0, the same code as Turn
                        // Off. Such a string therefore restores as Turn Off.
                        if (rbScreenOn.Checked)
                        {
                            pos = 1;
                        }
                        else if (rbScreenOff.Checked)
                        {
                            pos = 0;
                        }
                        else if (rbScreenToggle.Checked)
                        {
                            pos = 2;
                        }
                        else 
                        {
                            pos = 0;
                        }
                        // The lock flag is the second field, read back by getBool in
                        // ShowForAction.
                        gtArguments = pos.ToString() + AldaVik.AldaVik.commaDelim + chkLockUnlockScreen.Checked;
                        break;
                    }
                case "GTWindowState":
                    {
                        int pos;
                        // Any state other than Close encodes 0, which restores as Minimize.
                        if (rbActiveWindowClose.Checked)
                        {
                            pos = 1;
                        }
                        else
                        {
                            pos = 0;
                        }
                        gtArguments = pos.ToString();
                        break;
                    }
                case "GTIncomingCall":
                    {
                        int pos;
                        // Any state other than Accept encodes 0, which restores as Reject.
                        if (rbInCallAccept.Checked)
                        {
                            pos = 1;
                        }
                        else
                        {
                            pos = 0;
                        }
                        gtArguments = pos.ToString();
                        break;
                    }
                case "GTTaskSwitch":
                    {
                        // Next is 1 and previous is -1. Prompt and the fallback both write 0.
                        int pos;
                        if (rbTaskPrompt.Checked)
                        {
                            pos = 0;
                        }
                        else if(rbTaskNext.Checked)
                        {
                            pos = 1;
                        }
                        else if (rbTaskPrevious.Checked)
                        {
                            pos = -1;
                        }
                        else
                        {
                            pos = 0;
                        }
                        gtArguments = pos.ToString();
                        break;
                    }
                case "GTRinger":
                    {
                        int pos;
                        // If no ringer button is checked, 0 is written and restores as Silent.
                        if (rbRingerSilent.Checked)
                        {
                            pos = 0;
                        }
                        else if (rbRingerVibrate.Checked)
                        {
                            pos = 1;
                        }
                        else if (rbRingerLoud.Checked)
                        {
                            pos = 2;
                        }
                        else if (rbRingerLoop.Checked)
                        {
                            pos = 3;
                        }
                        else
                        {
                            pos = 0;
                        }
                        gtArguments = pos.ToString();
                        break;
                    }
                case "GTScreenOrientation":
                    {
                        int pos;
                        // These codes must match the orientation switch in ShowForAction. Toggle
                        // is 8, and 3 is not used.
                        if (rbScreenPor.Checked)
                        {
                            pos = 0;
                        }
                        else if (rbScreenRevLan.Checked)
                        {
                            pos = 1;
                        }
                        else if (rbScreenRevPor.Checked)
                        {
                            pos = 2;
                        }
                        else if (rbScreenLan.Checked)
                        {
                            pos = 4;
                        }
                        else if (rbScreenOrToggle.Checked)
                        {
                            pos = 8;
                        }
                        else
                        {
                            pos = 0;
                        }
                        gtArguments = pos.ToString();
                        break;
                    }
                case "GTMediaControl":
                    {
                        // The media command and player are saved as indices, matching how
                        // ShowForAction restores them through SelectedIndex.
                        gtArguments = cboMediaCommand.SelectedIndex + AldaVik.AldaVik.commaDelim + cboMediaPlayer.SelectedIndex;
                        break;
                    }
                case "GTRadioPower":
                    {
                        int pos;
                        if (rbWiFiEnable.Checked)
                        {
                            pos = 1;
                        }
                        else if (rbWiFiDisable.Checked)
                        {
                            pos = 0;
                        }
                        else if (rbWiFiToggle.Checked)
                        {
                            pos = 2;
                        }
                        else
                        {
                            pos = 0;
                        }
                        // The radio is stored by its Key from GetRadioNames, followed by the power
                        // code: 0 off, 1 on, 2 toggle.
                        gtArguments = cboRadioName.SelectedValue.ToString() + AldaVik.AldaVik.commaDelim + pos;
                        break;
                    }
                case "GTPowerButton":
                    {
                        int pos;
                        if (rbPowerButton.Checked)
                        {
                            pos = 0;
                        }
                        else if (rbPowerButtonOn.Checked)
                        {
                            pos = 1;
                        }
                        else if (rbPowerButtonLong.Checked)
                        {
                            pos = 2;
                        }
                        else
                        {
                            pos = 0;
                        }
                        gtArguments = pos.ToString();
                        break;
                    }

                case "GTVolume":
                    {
                        int pos;
                        if (rbVolumeIncrease.Checked)
                        {
                            pos = 0;
                        }
                        else if (rbVolumeDecrease.Checked)
                        {
                            pos = 1;
                        }
                        else if (rbSetVolume.Checked)
                        {
                            pos = 2;
                        }
                        else
                        {
                            pos = 0;
                        }
                        // The track bar value is written for every mode. It is a step size for
                        // increase and decrease, and an absolute level for Set Volume. For
                        // example, Set Volume at 75 gives "2,75".
                        gtArguments = (pos.ToString() + AldaVik.AldaVik.commaDelim + trkVolume.Value);
                        break;
                    }
                case "GTControlPanel":
                    {

                        // Only the selected item's Key is stored. ShowForAction restores it
                        // through SelectedValue.
                        gtArguments = cboControlPanel.SelectedValue.ToString();
                        break;
                    }
                case "GTActiveProfile":
                    {
                        // The profile Key is stored the same way as the control panel Key.
                        gtArguments = cboActivateProfile.SelectedValue.ToString();
                        break;
                    }

                case "GTSIP":
                    {
                        int pos;
                        // The codes are 0 hide, 1 show and 2 toggle, with 0 also used as the
                        // fallback.
                        if (rbSIPHide.Checked)
                        {
                            pos = 0;
                        }
                        else if (rbSIPShow.Checked)
                        {
                            pos = 1;
                        }
                        else if (rbSIPToggle.Checked)
                        {
                            pos = 2;
                        }
                        else
                        {
                            pos = 0;
                        }
                        gtArguments = pos.ToString();

                        break;
                    }

                case "GTSaveScreenShot":
                    {
                        // When Use Date Time is checked, the literal marker replaces the prefix.
                        // ShowForAction compares that marker ignoring case.
                        if (chkSSDateTime.Checked)
                            s = "$DateTime";
                        else
                            s = txtSSFilePrefix.Text.Trim();

                        // The screenshot fields are folder, prefix or "$DateTime", image type
                        // text, and the message-box flag. This order must match the positions read
                        // in ShowForAction.
                        gtArguments = txtSSPath.Text + AldaVik.AldaVik.commaDelim + s + AldaVik.AldaVik.commaDelim + cboImageType.Text + AldaVik.AldaVik.commaDelim + chkSSShowMsgBox.Checked;
                        // The folder and prefix are saved as the defaults that
                        // initializeActionDialog loads next time. The prefix box text is saved
                        // even when the date-time marker is stored.
                        AldaVik.AldaVik.SaveValue(AldaVik.AldaVik.RegKeyLastSSPath, txtSSPath.Text);
                        AldaVik.AldaVik.SaveValue(AldaVik.AldaVik.RegKeyLastSSFilePrefix, txtSSFilePrefix.Text.Trim());
                        break;
                    }
                case "GTChangeWallpaper":
                    {
                        // Four slots are always written, in the order PNG, JPG, BMP, GIF,
                        // separated by "|". Unchecked slots are empty; for example only JPG
                        // checked gives "|JPG||".
                        WallpaperString = (chkWallpaperPNG.Checked ? "PNG" : "") + "|" + (chkWallpaperJPG.Checked ? "JPG" : "") + "|" + (chkWallpaperBMP.Checked ? "BMP" : "") + "|" + (chkWallpaperGIF.Checked ? "GIF" : "");
                        // The "|" separators are neither commas nor commaDelim, so the type list
                        // passes both replaces below unchanged. The fields are destination Key,
                        // path, type list and mode index, matching ShowForAction.
                        gtArguments = cboWallpaperFor.SelectedValue + AldaVik.AldaVik.commaDelim + txtWallpaperPath.Text + AldaVik.AldaVik.commaDelim + WallpaperString + AldaVik.AldaVik.commaDelim + cboCWRandom.SelectedIndex;
                        // The wallpaper path is saved for the fallback lookup in
                        // initializeActionDialog.
                        AldaVik.AldaVik.SaveValue(AldaVik.AldaVik.RegKeyLastWallpaperPath, txtWallpaperPath.Text);
                        break;
                    }
            }

            // Literal commas typed by the user are escaped to %COMMA% first, and only then are the
            // _##Comma##_ field separators turned into real commas. Reversing these two lines
            // would escape the separators too. For example, a path "a,b" with args "x" becomes
            // "a%COMMA%b,x", which ShowForAction splits back into "a,b" and "x".
            gtArguments = gtArguments.Replace(",", AldaVik.AldaVik.commaEscapeValue);
            gtArguments = gtArguments.Replace(AldaVik.AldaVik.commaDelim, ",");
		}

		/// <summary>
		/// Validation runs first so that a rejected entry keeps the dialog open with isSelected
		/// false. Arguments must be generated before Close, because ShowForAction reads them after
		/// the modal loop ends.
		/// </summary>
		private void mnuApply_Click(object sender, EventArgs e)
		{
            if (!checkValidations())
                return;

			generateArguments();
            generateCondition();
			this.isSelected = true;
			// Closing the form ends ShowDialog, and ShowForAction continues with isSelected set to
			// true.
			Close();
		}

        /// <summary>
        /// This returns false when the current action's inputs cannot be stored. Message boxes
        /// explain why. Actions without a case always pass.
        /// </summary>
        private bool checkValidations()
        {
            var controlName = cboGTAction.SelectedValue.ToString();

            // Each check sets this flag on its own, so one Apply can show more than one message
            // box.
            bool dataIsValid = true;

            switch (controlName)
            {
                case "GTLaunchApplication":
                    break;

                case "GTSendKeys":
                    break;

                case "GTDialNumber":
                    {
                        // The Validating handler is called directly with a fresh CancelEventArgs,
                        // so the same digit check applies on Apply even if the field never lost
                        // focus.
                        CancelEventArgs ee = new CancelEventArgs();
                        this.txtDialNumber_Validating(this.txtDialNumber, ee);
                        if (ee.Cancel == true)
                        {
                            dataIsValid = false;
                        }

                    } break;

                case "GTScreenPower":
                    break;

                case "GTWindowState":
                    break;

                case "GTIncomingCall":
                    break;

                case "GTTaskSwitch":
                    break;

                case "GTRinger":
                    break;

                case "GTScreenOrientation":
                    break;

                case "GTMediaControl":
                    break;

                case "GTRadioPower":
                    break;

                case "GTVolume":
                    break;

                case "GTPowerButton":
                    break;

                case "GTSIP":
                    break;

                case "GTSaveScreenShot":
                    {
                        // Only an empty image type is rejected. Any other typed text passes and is
                        // stored as it is.
                        if (cboImageType.Text.Equals(String.Empty))
                        {
                            MessageBox.Show("Please specify valid screenshot image format!");
                            cboImageType.Focus();
                            dataIsValid = false;
                        }

                        // The invalid-character test runs even when Use Date Time is checked and
                        // the prefix box is disabled.
                        if (txtSSFilePrefix.Text.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) != -1)
                        {
                            txtSSFilePrefix.Focus();
                            MessageBox.Show("Please specify valid file prefix!");
                            dataIsValid = false;
                        }

                        break;
                    }

                case "GTChangeWallpaper":
                    {
                        // The destination is checked by its display text rather than by its
                        // SelectedValue.
                        if (cboWallpaperFor.Text.Equals(String.Empty))
                        {
                            MessageBox.Show("Please specify valid wallpaper destination!");
                            cboWallpaperFor.Focus();
                            dataIsValid = false;
                        }

                        // A folder path needs at least one image type and a selected mode. A file
                        // path needs neither and only has to exist. Any other path is rejected.
                        if (Directory.Exists(txtWallpaperPath.Text))
                        {
                            if (!chkWallpaperBMP.Checked && !chkWallpaperGIF.Checked && !chkWallpaperPNG.Checked && !chkWallpaperJPG.Checked)
                            {
                                chkWallpaperPNG.Focus();
                                MessageBox.Show("Please specify at least one image type for wallpaper!");
                                dataIsValid = false;
                            }
                            // initializeActionDialog sets index 0, so -1 occurs only when the
                            // selection has been cleared.
                            if (cboCWRandom.SelectedIndex == -1)
                            {
                                cboCWRandom.Focus();
                                MessageBox.Show("Please select image choosing mode!");
                                dataIsValid = false;
                            }
                        }
                        else if (!File.Exists(txtWallpaperPath.Text))
                        {
                            MessageBox.Show("Please specify valid wallpaper image or folder location!");
                            dataIsValid = false;
                        }
                        
                        break;
                    }

                // Actions without a case in this switch are always accepted.
                default:break;
            }

            return dataIsValid;
        }

        private void mnuCancel_Click(object sender, EventArgs e)
		{
			// ShowForAction already clears isSelected before ShowDialog. Setting it here again
			// keeps Cancel returning an empty result.
			this.isSelected = false;
			this.Close();
		}

        /// <summary>
        /// An empty or blank result from the picker keeps the current path.
        /// </summary>
        private void btnBrowseApp_Click(object sender, EventArgs e)
        {
            // The picker starts from the current path. Unlike the screenshot and wallpaper
            // pickers, this call passes null as the first argument.
            string filePath = AldaVik.AldaVik.ShowOpenFileDialog(null,"Select application to launch", txtLaunchAppPath.Text);

            if (!filePath.Trim().Equals(""))
            {
                txtLaunchAppPath.Text = filePath;
            }

        }

        /// <summary>
        /// This empty handler is subscribed to label2.ParentChanged in InitializeComponent.
        /// </summary>
        private void label2_ParentChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every character must parse as a single digit. This rejects "+", spaces and separators.
        /// An empty number passes, since the loop has nothing to check.
        /// </summary>
        private void txtDialNumber_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // For example, "555-1" fails at '-', because int.Parse throws for any single
                // character that is not a digit. Cancelling the Validating event keeps focus in
                // the box, and checkValidations reads the same Cancel flag.
                foreach (char c in txtDialNumber.Text.ToCharArray())
                {
                    int.Parse(c.ToString());
                }
            }
            catch
            {
                MessageBox.Show("Please input only numbers.");
                e.Cancel = true;
            }
            
        }

        /// <summary>
        /// This empty handler is subscribed to label1.ParentChanged in InitializeComponent.
        /// </summary>
        private void label1_ParentChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This empty handler is subscribed to SelectedIndexChanged. Panel switching happens in the
        /// SelectedValueChanged handler instead.
        /// </summary>
        private void cboGTAction_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Index 0 means no condition, so the comparison and value inputs are disabled. They are
        /// re-enabled for any real component.
        /// </summary>
        private void cboConditionComponents_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This also runs when ShowForAction restores a stored component index, so the enabled
            // state always matches the selection.
            if (cboConditionComponents.SelectedIndex == 0)
            {
                txtConditionValue.Enabled = false;
                cboConditionComparison.Enabled = false;
            }
            else
            {
                txtConditionValue.Enabled = true;
                cboConditionComparison.Enabled = true;
            }
        }

        /// <summary>
        /// This empty handler is subscribed to label19.ParentChanged in InitializeComponent.
        /// </summary>
        private void label19_ParentChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This empty handler is subscribed to lblVolVal.ParentChanged in InitializeComponent.
        /// </summary>
        private void lblVolVal_ParentChanged(object sender, EventArgs e)
        {

        }

        private void trkVolume_ValueChanged(object sender, EventArgs e)
        {
            // The label mirrors the track bar. It also updates when ShowForAction assigns a stored
            // value.
            lblVolVal.Text = trkVolume.Value.ToString();
        }

        /// <summary>
        /// This handler is shared by all three volume radio buttons. "Set Volume" uses an absolute
        /// range of 0–100, while increase and decrease steps are limited to 0–50.
        /// </summary>
        private void rbVolumeIncrease_CheckedChanged(object sender, EventArgs e)
        {
            // Switching buttons raises this handler twice, once for the button being unchecked and
            // once for the one being checked. Each call reads rbSetVolume directly, so the final
            // state sets the range.
            if (rbSetVolume.Checked == true)
            {
                trkVolume.Minimum = 0;
                trkVolume.Maximum = 100;

            }
            else
            {
                trkVolume.Minimum = 0;
                trkVolume.Maximum = 50;
            }
        }

        private void chkSSDateTime_CheckStateChanged(object sender, EventArgs e)
        {
            // InitializeComponent starts with Use Date Time checked and the prefix box disabled.
            // This handler keeps the two states opposite afterwards.
            txtSSFilePrefix.Enabled = !chkSSDateTime.Checked;
        }

        /// <summary>
        /// Only an existing folder is accepted. An empty result means the picker was dismissed, and
        /// the current path is kept.
        /// </summary>
        private void btnSSBrowsePath_Click(object sender, EventArgs e)
        {
            // A non-empty result that is not an existing folder is refused with a message, and the
            // box keeps its previous path.
            string filePath = AldaVik.AldaVik.ShowOpenFileDialog("", "Select folder for saving screenshot", txtSSPath.Text);

            if (!filePath.Equals(String.Empty))
            {
                if(Directory.Exists(filePath))
                    txtSSPath.Text = filePath;

                else
                MessageBox.Show("Please select the valid folder path!");
            }

        }

        private void inputPanel1_EnabledChanged(object sender, EventArgs e)
        {
            // Enabled is true while the soft input panel is shown, and false once it is hidden.
            resizeWithSIP(inputPanel1.Enabled);
        }
        /// <summary>
        /// When the input panel is up, the tab control is undocked and shrunk by the panel height
        /// so the bottom fields stay visible. When the panel goes down, docking fills the form
        /// again.
        /// </summary>
        private void resizeWithSIP(Boolean sipEnabled)
        {
            if (sipEnabled == true)
            {
                tabEventSettings.Dock = DockStyle.None;
                // For example, with a form height of 300 and an input panel 80 high, the tab
                // control becomes 220 high.
                tabEventSettings.Height = Height - inputPanel1.Bounds.Height;
            }
            else
            {
                // Returning to Fill sizes the tab control to the form again, so no earlier height
                // has to be kept.
                tabEventSettings.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// The input panel opens for typing, and the action page is scrolled toward its bottom,
        /// where the prefix box sits, so the panel does not cover it.
        /// </summary>
        private void txtSSFilePrefix_GotFocus(object sender, EventArgs e)
        {
            inputPanel1.Enabled = true;
            // Scrolling by the page height moves the view as far down as it can go. This keeps the
            // prefix box above the input panel.
            tabPageAction.AutoScrollPosition = new Point(0, tabPageAction.Height);
        }

        private void txtSSFilePrefix_LostFocus(object sender, EventArgs e)
        {
            // Lowering the panel raises EnabledChanged, and resizeWithSIP then docks the tab
            // control to fill the form again.
            inputPanel1.Enabled = false;
        }

        /// <summary>
        /// The picked path decides the mode. A folder enables the type boxes and the mode list, a
        /// file disables them, and a path that is neither leaves the current values untouched.
        /// </summary>
        private void btnWallpaperBrowse_Click(object sender, EventArgs e)
        {
            // The filter lists the four image types that the type check boxes also cover.
            string folderPath = AldaVik.AldaVik.ShowOpenFileDialog("*.png,*.jpg,*.bmp,*.gif", "Select wallpaper image or folder location", txtWallpaperPath.Text);

            if (!folderPath.Equals(String.Empty))
            {
                if (Directory.Exists(folderPath))
                {
                    chkWallpaperBMP.Enabled = true;
                    chkWallpaperJPG.Enabled = true;
                    chkWallpaperGIF.Enabled = true;
                    chkWallpaperPNG.Enabled = true;
                    txtWallpaperPath.Text = folderPath;
                    // The mode list is enabled together with the type boxes, since both apply only
                    // to a folder.
                    cboCWRandom.Enabled = true;
                }
                else if (File.Exists(folderPath))
                {
                    chkWallpaperBMP.Enabled = false;
                    chkWallpaperJPG.Enabled = false;
                    chkWallpaperGIF.Enabled = false;
                    chkWallpaperPNG.Enabled = false;
                    cboCWRandom.Enabled = false;
                    txtWallpaperPath.Text = folderPath;                   
                }
                else
                    MessageBox.Show("Please select valid wallpaper image file or folder location!");
            }
        }

        /// <summary>
        /// components owns inputPanel1. The base class disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires all event handlers. Every settings panel is placed over the
        /// same area of the Action page, and each radio group gets one default checked button. The
        /// track bar starts with a maximum of 50 and a value of 20, and the dial box is limited to
        /// 20 characters. The prefix box starts disabled while Use Date Time is checked. The three
        /// volume buttons share rbVolumeIncrease_CheckedChanged. Apply and Cancel are the only menu
        /// items, and the control box is turned off.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAction));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuApply = new System.Windows.Forms.MenuItem();
            this.mnuCancel = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.cboGTAction = new System.Windows.Forms.ComboBox();
            this.pnlLaunchApp = new System.Windows.Forms.Panel();
            this.btnBrowseApp = new System.Windows.Forms.Button();
            this.txtLaunchAppArgs = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtLaunchAppPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlSendKeys = new System.Windows.Forms.Panel();
            this.cboSendKeys = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSendKeyWindowTitle = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.pnlDialPhone = new System.Windows.Forms.Panel();
            this.chkDialPrompt = new System.Windows.Forms.CheckBox();
            this.txtDialNumber = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlScreenOnOff = new System.Windows.Forms.Panel();
            this.chkLockUnlockScreen = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.rbScreenToggle = new System.Windows.Forms.RadioButton();
            this.rbScreenOff = new System.Windows.Forms.RadioButton();
            this.rbScreenOn = new System.Windows.Forms.RadioButton();
            this.pnlActiveWindow = new System.Windows.Forms.Panel();
            this.rbActiveWindowClose = new System.Windows.Forms.RadioButton();
            this.rbActiveWinMinimize = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.pnlInomingCall = new System.Windows.Forms.Panel();
            this.rbInCallAccept = new System.Windows.Forms.RadioButton();
            this.rbInCallReject = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.pnlTaskSwitch = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.rbTaskNext = new System.Windows.Forms.RadioButton();
            this.rbTaskPrevious = new System.Windows.Forms.RadioButton();
            this.rbTaskPrompt = new System.Windows.Forms.RadioButton();
            this.pnlRinger = new System.Windows.Forms.Panel();
            this.rbRingerLoop = new System.Windows.Forms.RadioButton();
            this.label12 = new System.Windows.Forms.Label();
            this.rbRingerSilent = new System.Windows.Forms.RadioButton();
            this.rbRingerVibrate = new System.Windows.Forms.RadioButton();
            this.rbRingerLoud = new System.Windows.Forms.RadioButton();
            this.pnlScreenOrientation = new System.Windows.Forms.Panel();
            this.rbScreenOrToggle = new System.Windows.Forms.RadioButton();
            this.rbScreenLan = new System.Windows.Forms.RadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.rbScreenRevPor = new System.Windows.Forms.RadioButton();
            this.rbScreenRevLan = new System.Windows.Forms.RadioButton();
            this.rbScreenPor = new System.Windows.Forms.RadioButton();
            this.pnlMediaControl = new System.Windows.Forms.Panel();
            this.cboMediaPlayer = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cboMediaCommand = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.pnlWiFi = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.cboRadioName = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.rbWiFiDisable = new System.Windows.Forms.RadioButton();
            this.rbWiFiToggle = new System.Windows.Forms.RadioButton();
            this.rbWiFiEnable = new System.Windows.Forms.RadioButton();
            this.tabEventSettings = new System.Windows.Forms.TabControl();
            this.tabPageAction = new System.Windows.Forms.TabPage();
            this.pnlWallpaper = new System.Windows.Forms.Panel();
            this.chkWallpaperGIF = new System.Windows.Forms.CheckBox();
            this.chkWallpaperBMP = new System.Windows.Forms.CheckBox();
            this.chkWallpaperJPG = new System.Windows.Forms.CheckBox();
            this.chkWallpaperPNG = new System.Windows.Forms.CheckBox();
            this.label29 = new System.Windows.Forms.Label();
            this.btnWallpaperBrowse = new System.Windows.Forms.Button();
            this.txtWallpaperPath = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.cboWallpaperFor = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.pnlScreenshot = new System.Windows.Forms.Panel();
            this.chkSSShowMsgBox = new System.Windows.Forms.CheckBox();
            this.chkSSDateTime = new System.Windows.Forms.CheckBox();
            this.txtSSFilePrefix = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.btnSSBrowsePath = new System.Windows.Forms.Button();
            this.txtSSPath = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.cboImageType = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.pnlSIP = new System.Windows.Forms.Panel();
            this.rbSIPShow = new System.Windows.Forms.RadioButton();
            this.rbSIPToggle = new System.Windows.Forms.RadioButton();
            this.rbSIPHide = new System.Windows.Forms.RadioButton();
            this.label24 = new System.Windows.Forms.Label();
            this.pnlPowerButton = new System.Windows.Forms.Panel();
            this.rbPowerButtonOn = new System.Windows.Forms.RadioButton();
            this.rbPowerButtonLong = new System.Windows.Forms.RadioButton();
            this.rbPowerButton = new System.Windows.Forms.RadioButton();
            this.label19 = new System.Windows.Forms.Label();
            this.pnlVolume = new System.Windows.Forms.Panel();
            this.trkVolume = new System.Windows.Forms.TrackBar();
            this.lblVolVal = new System.Windows.Forms.Label();
            this.rbSetVolume = new System.Windows.Forms.RadioButton();
            this.rbVolumeDecrease = new System.Windows.Forms.RadioButton();
            this.rbVolumeIncrease = new System.Windows.Forms.RadioButton();
            this.label20 = new System.Windows.Forms.Label();
            this.pnlActivateProfile = new System.Windows.Forms.Panel();
            this.cboActivateProfile = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.pnlControlPanel = new System.Windows.Forms.Panel();
            this.cboControlPanel = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.tabPageCondition = new System.Windows.Forms.TabPage();
            this.chkConditionOverrideExcp = new System.Windows.Forms.CheckBox();
            this.txtConditionValue = new System.Windows.Forms.TextBox();
            this.cboConditionComparison = new System.Windows.Forms.ComboBox();
            this.cboConditionComponents = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.cboCWRandom = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.pnlLaunchApp.SuspendLayout();
            this.pnlSendKeys.SuspendLayout();
            this.pnlDialPhone.SuspendLayout();
            this.pnlScreenOnOff.SuspendLayout();
            this.pnlActiveWindow.SuspendLayout();
            this.pnlInomingCall.SuspendLayout();
            this.pnlTaskSwitch.SuspendLayout();
            this.pnlRinger.SuspendLayout();
            this.pnlScreenOrientation.SuspendLayout();
            this.pnlMediaControl.SuspendLayout();
            this.pnlWiFi.SuspendLayout();
            this.tabEventSettings.SuspendLayout();
            this.tabPageAction.SuspendLayout();
            this.pnlWallpaper.SuspendLayout();
            this.pnlScreenshot.SuspendLayout();
            this.pnlSIP.SuspendLayout();
            this.pnlPowerButton.SuspendLayout();
            this.pnlVolume.SuspendLayout();
            this.pnlActivateProfile.SuspendLayout();
            this.pnlControlPanel.SuspendLayout();
            this.tabPageCondition.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.mnuApply);
            this.mainMenu1.MenuItems.Add(this.mnuCancel);
            // 
            // mnuApply
            // 
            this.mnuApply.Text = "Apply";
            this.mnuApply.Click += new System.EventHandler(this.mnuApply_Click);
            // 
            // mnuCancel
            // 
            this.mnuCancel.Text = "Cancel";
            this.mnuCancel.Click += new System.EventHandler(this.mnuCancel_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(1, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 18);
            this.label1.Text = "Action type:";
            this.label1.ParentChanged += new System.EventHandler(this.label1_ParentChanged);
            // 
            // cboGTAction
            // 
            this.cboGTAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboGTAction.BackColor = System.Drawing.Color.White;
            this.cboGTAction.ForeColor = System.Drawing.Color.Black;
            this.cboGTAction.Location = new System.Drawing.Point(80, 2);
            this.cboGTAction.Name = "cboGTAction";
            this.cboGTAction.Size = new System.Drawing.Size(156, 22);
            this.cboGTAction.TabIndex = 1;
            this.cboGTAction.SelectedIndexChanged += new System.EventHandler(this.cboGTAction_SelectedIndexChanged);
            this.cboGTAction.SelectedValueChanged += new System.EventHandler(this.cboGTAction_SelectedValueChanged);
            // 
            // pnlLaunchApp
            // 
            this.pnlLaunchApp.Controls.Add(this.btnBrowseApp);
            this.pnlLaunchApp.Controls.Add(this.txtLaunchAppArgs);
            this.pnlLaunchApp.Controls.Add(this.label3);
            this.pnlLaunchApp.Controls.Add(this.txtLaunchAppPath);
            this.pnlLaunchApp.Controls.Add(this.label2);
            this.pnlLaunchApp.Location = new System.Drawing.Point(7, 44);
            this.pnlLaunchApp.Name = "pnlLaunchApp";
            this.pnlLaunchApp.Size = new System.Drawing.Size(224, 94);
            this.pnlLaunchApp.GotFocus += new System.EventHandler(this.pnlLaunchApp_GotFocus);
            // 
            // btnBrowseApp
            // 
            this.btnBrowseApp.Location = new System.Drawing.Point(198, 24);
            this.btnBrowseApp.Name = "btnBrowseApp";
            this.btnBrowseApp.Size = new System.Drawing.Size(23, 21);
            this.btnBrowseApp.TabIndex = 5;
            this.btnBrowseApp.Text = "...";
            this.btnBrowseApp.Click += new System.EventHandler(this.btnBrowseApp_Click);
            // 
            // txtLaunchAppArgs
            // 
            this.txtLaunchAppArgs.Location = new System.Drawing.Point(4, 69);
            this.txtLaunchAppArgs.Name = "txtLaunchAppArgs";
            this.txtLaunchAppArgs.Size = new System.Drawing.Size(217, 21);
            this.txtLaunchAppArgs.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(4, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(183, 20);
            this.label3.Text = "Command line arguments:";
            // 
            // txtLaunchAppPath
            // 
            this.txtLaunchAppPath.Location = new System.Drawing.Point(4, 24);
            this.txtLaunchAppPath.Name = "txtLaunchAppPath";
            this.txtLaunchAppPath.Size = new System.Drawing.Size(192, 21);
            this.txtLaunchAppPath.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(4, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 20);
            this.label2.Text = "Program Path:";
            this.label2.ParentChanged += new System.EventHandler(this.label2_ParentChanged);
            // 
            // pnlSendKeys
            // 
            this.pnlSendKeys.Controls.Add(this.cboSendKeys);
            this.pnlSendKeys.Controls.Add(this.label5);
            this.pnlSendKeys.Controls.Add(this.txtSendKeyWindowTitle);
            this.pnlSendKeys.Controls.Add(this.label4);
            this.pnlSendKeys.Controls.Add(this.label7);
            this.pnlSendKeys.Location = new System.Drawing.Point(6, 28);
            this.pnlSendKeys.Name = "pnlSendKeys";
            this.pnlSendKeys.Size = new System.Drawing.Size(229, 217);
            // 
            // cboSendKeys
            // 
            this.cboSendKeys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cboSendKeys.Items.Add("{UP}");
            this.cboSendKeys.Items.Add("{DOWN}");
            this.cboSendKeys.Items.Add("{LEFT}");
            this.cboSendKeys.Items.Add("{RIGHT}");
            this.cboSendKeys.Items.Add("{ENTER}");
            this.cboSendKeys.Items.Add("{ESC}");
            this.cboSendKeys.Items.Add("{TAB}");
            this.cboSendKeys.Items.Add("{PGDN}");
            this.cboSendKeys.Items.Add("{PGUP}");
            this.cboSendKeys.Items.Add("{HOME}");
            this.cboSendKeys.Items.Add("{END}");
            this.cboSendKeys.Items.Add("{BACKSPACE}");
            this.cboSendKeys.Items.Add("{DELETE}");
            this.cboSendKeys.Location = new System.Drawing.Point(4, 22);
            this.cboSendKeys.Name = "cboSendKeys";
            this.cboSendKeys.Size = new System.Drawing.Size(220, 22);
            this.cboSendKeys.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 87);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(222, 130);
            this.label5.Text = resources.GetString("label5.Text");
            // 
            // txtSendKeyWindowTitle
            // 
            this.txtSendKeyWindowTitle.Location = new System.Drawing.Point(4, 64);
            this.txtSendKeyWindowTitle.Name = "txtSendKeyWindowTitle";
            this.txtSendKeyWindowTitle.Size = new System.Drawing.Size(220, 21);
            this.txtSendKeyWindowTitle.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(4, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 20);
            this.label4.Text = "Keys to send:";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(4, 48);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(158, 20);
            this.label7.Text = "Window Title:";
            // 
            // pnlDialPhone
            // 
            this.pnlDialPhone.Controls.Add(this.chkDialPrompt);
            this.pnlDialPhone.Controls.Add(this.txtDialNumber);
            this.pnlDialPhone.Controls.Add(this.label6);
            this.pnlDialPhone.Location = new System.Drawing.Point(9, 35);
            this.pnlDialPhone.Name = "pnlDialPhone";
            this.pnlDialPhone.Size = new System.Drawing.Size(224, 203);
            // 
            // chkDialPrompt
            // 
            this.chkDialPrompt.Location = new System.Drawing.Point(4, 60);
            this.chkDialPrompt.Name = "chkDialPrompt";
            this.chkDialPrompt.Size = new System.Drawing.Size(165, 20);
            this.chkDialPrompt.TabIndex = 2;
            this.chkDialPrompt.Text = "Prompt for confirmation";
            // 
            // txtDialNumber
            // 
            this.txtDialNumber.Location = new System.Drawing.Point(4, 31);
            this.txtDialNumber.MaxLength = 20;
            this.txtDialNumber.Name = "txtDialNumber";
            this.txtDialNumber.Size = new System.Drawing.Size(216, 21);
            this.txtDialNumber.TabIndex = 1;
            this.txtDialNumber.Validating += new System.ComponentModel.CancelEventHandler(this.txtDialNumber_Validating);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(4, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 20);
            this.label6.Text = "Phone Number:";
            // 
            // pnlScreenOnOff
            // 
            this.pnlScreenOnOff.Controls.Add(this.chkLockUnlockScreen);
            this.pnlScreenOnOff.Controls.Add(this.label8);
            this.pnlScreenOnOff.Controls.Add(this.rbScreenToggle);
            this.pnlScreenOnOff.Controls.Add(this.rbScreenOff);
            this.pnlScreenOnOff.Controls.Add(this.rbScreenOn);
            this.pnlScreenOnOff.Location = new System.Drawing.Point(5, 36);
            this.pnlScreenOnOff.Name = "pnlScreenOnOff";
            this.pnlScreenOnOff.Size = new System.Drawing.Size(229, 160);
            // 
            // chkLockUnlockScreen
            // 
            this.chkLockUnlockScreen.Location = new System.Drawing.Point(9, 127);
            this.chkLockUnlockScreen.Name = "chkLockUnlockScreen";
            this.chkLockUnlockScreen.Size = new System.Drawing.Size(207, 20);
            this.chkLockUnlockScreen.TabIndex = 3;
            this.chkLockUnlockScreen.Text = "Lock Device with screen";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(14, 11);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(135, 20);
            this.label8.Text = "LCD Screen Power:";
            // 
            // rbScreenToggle
            // 
            this.rbScreenToggle.Checked = true;
            this.rbScreenToggle.Location = new System.Drawing.Point(26, 93);
            this.rbScreenToggle.Name = "rbScreenToggle";
            this.rbScreenToggle.Size = new System.Drawing.Size(100, 20);
            this.rbScreenToggle.TabIndex = 2;
            this.rbScreenToggle.Text = "Toggle";
            // 
            // rbScreenOff
            // 
            this.rbScreenOff.Location = new System.Drawing.Point(25, 67);
            this.rbScreenOff.Name = "rbScreenOff";
            this.rbScreenOff.Size = new System.Drawing.Size(100, 20);
            this.rbScreenOff.TabIndex = 1;
            this.rbScreenOff.TabStop = false;
            this.rbScreenOff.Text = "Turn Off";
            // 
            // rbScreenOn
            // 
            this.rbScreenOn.Location = new System.Drawing.Point(25, 38);
            this.rbScreenOn.Name = "rbScreenOn";
            this.rbScreenOn.Size = new System.Drawing.Size(100, 20);
            this.rbScreenOn.TabIndex = 0;
            this.rbScreenOn.TabStop = false;
            this.rbScreenOn.Text = "Turn On";
            // 
            // pnlActiveWindow
            // 
            this.pnlActiveWindow.Controls.Add(this.rbActiveWindowClose);
            this.pnlActiveWindow.Controls.Add(this.rbActiveWinMinimize);
            this.pnlActiveWindow.Controls.Add(this.label9);
            this.pnlActiveWindow.Location = new System.Drawing.Point(7, 38);
            this.pnlActiveWindow.Name = "pnlActiveWindow";
            this.pnlActiveWindow.Size = new System.Drawing.Size(227, 134);
            // 
            // rbActiveWindowClose
            // 
            this.rbActiveWindowClose.Location = new System.Drawing.Point(24, 60);
            this.rbActiveWindowClose.Name = "rbActiveWindowClose";
            this.rbActiveWindowClose.Size = new System.Drawing.Size(100, 20);
            this.rbActiveWindowClose.TabIndex = 2;
            this.rbActiveWindowClose.TabStop = false;
            this.rbActiveWindowClose.Text = "Close";
            // 
            // rbActiveWinMinimize
            // 
            this.rbActiveWinMinimize.Checked = true;
            this.rbActiveWinMinimize.Location = new System.Drawing.Point(24, 34);
            this.rbActiveWinMinimize.Name = "rbActiveWinMinimize";
            this.rbActiveWinMinimize.Size = new System.Drawing.Size(100, 20);
            this.rbActiveWinMinimize.TabIndex = 1;
            this.rbActiveWinMinimize.Text = "Minimize";
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(12, 6);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(112, 20);
            this.label9.Text = "Active Window:";
            // 
            // pnlInomingCall
            // 
            this.pnlInomingCall.Controls.Add(this.rbInCallAccept);
            this.pnlInomingCall.Controls.Add(this.rbInCallReject);
            this.pnlInomingCall.Controls.Add(this.label10);
            this.pnlInomingCall.Location = new System.Drawing.Point(7, 41);
            this.pnlInomingCall.Name = "pnlInomingCall";
            this.pnlInomingCall.Size = new System.Drawing.Size(227, 134);
            // 
            // rbInCallAccept
            // 
            this.rbInCallAccept.Location = new System.Drawing.Point(24, 60);
            this.rbInCallAccept.Name = "rbInCallAccept";
            this.rbInCallAccept.Size = new System.Drawing.Size(100, 20);
            this.rbInCallAccept.TabIndex = 2;
            this.rbInCallAccept.TabStop = false;
            this.rbInCallAccept.Text = "Accept Call";
            // 
            // rbInCallReject
            // 
            this.rbInCallReject.Checked = true;
            this.rbInCallReject.Location = new System.Drawing.Point(24, 34);
            this.rbInCallReject.Name = "rbInCallReject";
            this.rbInCallReject.Size = new System.Drawing.Size(100, 20);
            this.rbInCallReject.TabIndex = 1;
            this.rbInCallReject.Text = "Reject Call";
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label10.Location = new System.Drawing.Point(12, 6);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(112, 20);
            this.label10.Text = "Incoming Call:";
            // 
            // pnlTaskSwitch
            // 
            this.pnlTaskSwitch.Controls.Add(this.label11);
            this.pnlTaskSwitch.Controls.Add(this.rbTaskNext);
            this.pnlTaskSwitch.Controls.Add(this.rbTaskPrevious);
            this.pnlTaskSwitch.Controls.Add(this.rbTaskPrompt);
            this.pnlTaskSwitch.Location = new System.Drawing.Point(7, 33);
            this.pnlTaskSwitch.Name = "pnlTaskSwitch";
            this.pnlTaskSwitch.Size = new System.Drawing.Size(229, 126);
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label11.Location = new System.Drawing.Point(14, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(135, 20);
            this.label11.Text = "Task Switch:";
            // 
            // rbTaskNext
            // 
            this.rbTaskNext.Location = new System.Drawing.Point(25, 61);
            this.rbTaskNext.Name = "rbTaskNext";
            this.rbTaskNext.Size = new System.Drawing.Size(123, 20);
            this.rbTaskNext.TabIndex = 2;
            this.rbTaskNext.TabStop = false;
            this.rbTaskNext.Text = "Switch to next";
            // 
            // rbTaskPrevious
            // 
            this.rbTaskPrevious.Location = new System.Drawing.Point(25, 84);
            this.rbTaskPrevious.Name = "rbTaskPrevious";
            this.rbTaskPrevious.Size = new System.Drawing.Size(141, 20);
            this.rbTaskPrevious.TabIndex = 1;
            this.rbTaskPrevious.TabStop = false;
            this.rbTaskPrevious.Text = "Switch to previous";
            // 
            // rbTaskPrompt
            // 
            this.rbTaskPrompt.Checked = true;
            this.rbTaskPrompt.Location = new System.Drawing.Point(25, 38);
            this.rbTaskPrompt.Name = "rbTaskPrompt";
            this.rbTaskPrompt.Size = new System.Drawing.Size(100, 20);
            this.rbTaskPrompt.TabIndex = 0;
            this.rbTaskPrompt.Text = "Prompt";
            // 
            // pnlRinger
            // 
            this.pnlRinger.Controls.Add(this.rbRingerLoop);
            this.pnlRinger.Controls.Add(this.label12);
            this.pnlRinger.Controls.Add(this.rbRingerSilent);
            this.pnlRinger.Controls.Add(this.rbRingerVibrate);
            this.pnlRinger.Controls.Add(this.rbRingerLoud);
            this.pnlRinger.Location = new System.Drawing.Point(7, 36);
            this.pnlRinger.Name = "pnlRinger";
            this.pnlRinger.Size = new System.Drawing.Size(229, 162);
            // 
            // rbRingerLoop
            // 
            this.rbRingerLoop.Location = new System.Drawing.Point(22, 119);
            this.rbRingerLoop.Name = "rbRingerLoop";
            this.rbRingerLoop.Size = new System.Drawing.Size(164, 20);
            this.rbRingerLoop.TabIndex = 3;
            this.rbRingerLoop.TabStop = false;
            this.rbRingerLoop.Text = "Loop Silent-Vibrate-Loud";
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label12.Location = new System.Drawing.Point(14, 11);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(135, 20);
            this.label12.Text = "Ringer:";
            // 
            // rbRingerSilent
            // 
            this.rbRingerSilent.Location = new System.Drawing.Point(22, 92);
            this.rbRingerSilent.Name = "rbRingerSilent";
            this.rbRingerSilent.Size = new System.Drawing.Size(123, 20);
            this.rbRingerSilent.TabIndex = 2;
            this.rbRingerSilent.TabStop = false;
            this.rbRingerSilent.Text = "Silent";
            // 
            // rbRingerVibrate
            // 
            this.rbRingerVibrate.Checked = true;
            this.rbRingerVibrate.Location = new System.Drawing.Point(22, 65);
            this.rbRingerVibrate.Name = "rbRingerVibrate";
            this.rbRingerVibrate.Size = new System.Drawing.Size(123, 20);
            this.rbRingerVibrate.TabIndex = 1;
            this.rbRingerVibrate.Text = "Vibrate";
            // 
            // rbRingerLoud
            // 
            this.rbRingerLoud.Location = new System.Drawing.Point(22, 38);
            this.rbRingerLoud.Name = "rbRingerLoud";
            this.rbRingerLoud.Size = new System.Drawing.Size(123, 20);
            this.rbRingerLoud.TabIndex = 0;
            this.rbRingerLoud.TabStop = false;
            this.rbRingerLoud.Text = "Loud";
            // 
            // pnlScreenOrientation
            // 
            this.pnlScreenOrientation.Controls.Add(this.rbScreenOrToggle);
            this.pnlScreenOrientation.Controls.Add(this.rbScreenLan);
            this.pnlScreenOrientation.Controls.Add(this.label13);
            this.pnlScreenOrientation.Controls.Add(this.rbScreenRevPor);
            this.pnlScreenOrientation.Controls.Add(this.rbScreenRevLan);
            this.pnlScreenOrientation.Controls.Add(this.rbScreenPor);
            this.pnlScreenOrientation.Location = new System.Drawing.Point(7, 36);
            this.pnlScreenOrientation.Name = "pnlScreenOrientation";
            this.pnlScreenOrientation.Size = new System.Drawing.Size(229, 182);
            // 
            // rbScreenOrToggle
            // 
            this.rbScreenOrToggle.Location = new System.Drawing.Point(24, 142);
            this.rbScreenOrToggle.Name = "rbScreenOrToggle";
            this.rbScreenOrToggle.Size = new System.Drawing.Size(178, 20);
            this.rbScreenOrToggle.TabIndex = 5;
            this.rbScreenOrToggle.TabStop = false;
            this.rbScreenOrToggle.Text = "Toggle Portrait-Landscape";
            // 
            // rbScreenLan
            // 
            this.rbScreenLan.Location = new System.Drawing.Point(24, 116);
            this.rbScreenLan.Name = "rbScreenLan";
            this.rbScreenLan.Size = new System.Drawing.Size(178, 20);
            this.rbScreenLan.TabIndex = 3;
            this.rbScreenLan.TabStop = false;
            this.rbScreenLan.Text = "Landscape";
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label13.Location = new System.Drawing.Point(14, 11);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(135, 20);
            this.label13.Text = "Screen Orientation:";
            // 
            // rbScreenRevPor
            // 
            this.rbScreenRevPor.Location = new System.Drawing.Point(24, 90);
            this.rbScreenRevPor.Name = "rbScreenRevPor";
            this.rbScreenRevPor.Size = new System.Drawing.Size(178, 20);
            this.rbScreenRevPor.TabIndex = 2;
            this.rbScreenRevPor.TabStop = false;
            this.rbScreenRevPor.Text = "Reverse Portrait";
            // 
            // rbScreenRevLan
            // 
            this.rbScreenRevLan.Location = new System.Drawing.Point(24, 64);
            this.rbScreenRevLan.Name = "rbScreenRevLan";
            this.rbScreenRevLan.Size = new System.Drawing.Size(178, 20);
            this.rbScreenRevLan.TabIndex = 1;
            this.rbScreenRevLan.TabStop = false;
            this.rbScreenRevLan.Text = "Reverse Landscape";
            // 
            // rbScreenPor
            // 
            this.rbScreenPor.Checked = true;
            this.rbScreenPor.Location = new System.Drawing.Point(24, 38);
            this.rbScreenPor.Name = "rbScreenPor";
            this.rbScreenPor.Size = new System.Drawing.Size(178, 20);
            this.rbScreenPor.TabIndex = 0;
            this.rbScreenPor.Text = "Portrait";
            // 
            // pnlMediaControl
            // 
            this.pnlMediaControl.Controls.Add(this.cboMediaPlayer);
            this.pnlMediaControl.Controls.Add(this.label16);
            this.pnlMediaControl.Controls.Add(this.cboMediaCommand);
            this.pnlMediaControl.Controls.Add(this.label14);
            this.pnlMediaControl.Controls.Add(this.label17);
            this.pnlMediaControl.Location = new System.Drawing.Point(5, 29);
            this.pnlMediaControl.Name = "pnlMediaControl";
            this.pnlMediaControl.Size = new System.Drawing.Size(229, 207);
            this.pnlMediaControl.Visible = false;
            // 
            // cboMediaPlayer
            // 
            this.cboMediaPlayer.Location = new System.Drawing.Point(8, 80);
            this.cboMediaPlayer.Name = "cboMediaPlayer";
            this.cboMediaPlayer.Size = new System.Drawing.Size(206, 22);
            this.cboMediaPlayer.TabIndex = 3;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 112);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(212, 89);
            this.label16.Text = "Currently supported players \r\n-Windows Media Player\r\n-S2P\r\n-Microfi Nitrogen\r\n-Core Player\r\n-Manila (TF3D) Music Tab";
            this.label16.Visible = false;
            // 
            // cboMediaCommand
            // 
            this.cboMediaCommand.Location = new System.Drawing.Point(8, 32);
            this.cboMediaCommand.Name = "cboMediaCommand";
            this.cboMediaCommand.Size = new System.Drawing.Size(206, 22);
            this.cboMediaCommand.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label14.Location = new System.Drawing.Point(8, 15);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(135, 20);
            this.label14.Text = "Media Control:";
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label17.Location = new System.Drawing.Point(8, 63);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(135, 20);
            this.label17.Text = "Media Player:";
            // 
            // pnlWiFi
            // 
            this.pnlWiFi.Controls.Add(this.label21);
            this.pnlWiFi.Controls.Add(this.cboRadioName);
            this.pnlWiFi.Controls.Add(this.label15);
            this.pnlWiFi.Controls.Add(this.rbWiFiDisable);
            this.pnlWiFi.Controls.Add(this.rbWiFiToggle);
            this.pnlWiFi.Controls.Add(this.rbWiFiEnable);
            this.pnlWiFi.Location = new System.Drawing.Point(5, 38);
            this.pnlWiFi.Name = "pnlWiFi";
            this.pnlWiFi.Size = new System.Drawing.Size(229, 189);
            this.pnlWiFi.Visible = false;
            // 
            // label21
            // 
            this.label21.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label21.Location = new System.Drawing.Point(14, 65);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(135, 20);
            this.label21.Text = "Power:";
            // 
            // cboRadioName
            // 
            this.cboRadioName.Location = new System.Drawing.Point(15, 31);
            this.cboRadioName.Name = "cboRadioName";
            this.cboRadioName.Size = new System.Drawing.Size(182, 22);
            this.cboRadioName.TabIndex = 3;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label15.Location = new System.Drawing.Point(14, 11);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(135, 20);
            this.label15.Text = "Device Radio:";
            // 
            // rbWiFiDisable
            // 
            this.rbWiFiDisable.Location = new System.Drawing.Point(25, 109);
            this.rbWiFiDisable.Name = "rbWiFiDisable";
            this.rbWiFiDisable.Size = new System.Drawing.Size(123, 20);
            this.rbWiFiDisable.TabIndex = 2;
            this.rbWiFiDisable.TabStop = false;
            this.rbWiFiDisable.Text = "Off";
            // 
            // rbWiFiToggle
            // 
            this.rbWiFiToggle.Location = new System.Drawing.Point(25, 132);
            this.rbWiFiToggle.Name = "rbWiFiToggle";
            this.rbWiFiToggle.Size = new System.Drawing.Size(141, 20);
            this.rbWiFiToggle.TabIndex = 1;
            this.rbWiFiToggle.TabStop = false;
            this.rbWiFiToggle.Text = "Toggle";
            // 
            // rbWiFiEnable
            // 
            this.rbWiFiEnable.Checked = true;
            this.rbWiFiEnable.Location = new System.Drawing.Point(25, 86);
            this.rbWiFiEnable.Name = "rbWiFiEnable";
            this.rbWiFiEnable.Size = new System.Drawing.Size(100, 20);
            this.rbWiFiEnable.TabIndex = 0;
            this.rbWiFiEnable.Text = "On";
            // 
            // tabEventSettings
            // 
            this.tabEventSettings.Controls.Add(this.tabPageAction);
            this.tabEventSettings.Controls.Add(this.tabPageCondition);
            this.tabEventSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabEventSettings.Location = new System.Drawing.Point(0, 0);
            this.tabEventSettings.Name = "tabEventSettings";
            this.tabEventSettings.SelectedIndex = 0;
            this.tabEventSettings.Size = new System.Drawing.Size(240, 268);
            this.tabEventSettings.TabIndex = 14;
            // 
            // tabPageAction
            // 
            this.tabPageAction.AutoScroll = true;
            this.tabPageAction.Controls.Add(this.pnlWallpaper);
            this.tabPageAction.Controls.Add(this.pnlScreenshot);
            this.tabPageAction.Controls.Add(this.pnlSIP);
            this.tabPageAction.Controls.Add(this.cboGTAction);
            this.tabPageAction.Controls.Add(this.label1);
            this.tabPageAction.Controls.Add(this.pnlPowerButton);
            this.tabPageAction.Controls.Add(this.pnlActiveWindow);
            this.tabPageAction.Controls.Add(this.pnlInomingCall);
            this.tabPageAction.Controls.Add(this.pnlScreenOnOff);
            this.tabPageAction.Controls.Add(this.pnlRinger);
            this.tabPageAction.Controls.Add(this.pnlScreenOrientation);
            this.tabPageAction.Controls.Add(this.pnlTaskSwitch);
            this.tabPageAction.Controls.Add(this.pnlDialPhone);
            this.tabPageAction.Controls.Add(this.pnlWiFi);
            this.tabPageAction.Controls.Add(this.pnlMediaControl);
            this.tabPageAction.Controls.Add(this.pnlSendKeys);
            this.tabPageAction.Controls.Add(this.pnlVolume);
            this.tabPageAction.Controls.Add(this.pnlLaunchApp);
            this.tabPageAction.Controls.Add(this.pnlActivateProfile);
            this.tabPageAction.Controls.Add(this.pnlControlPanel);
            this.tabPageAction.Location = new System.Drawing.Point(0, 0);
            this.tabPageAction.Name = "tabPageAction";
            this.tabPageAction.Size = new System.Drawing.Size(240, 245);
            this.tabPageAction.Text = "Action";
            // 
            // pnlWallpaper
            // 
            this.pnlWallpaper.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWallpaper.Controls.Add(this.cboCWRandom);
            this.pnlWallpaper.Controls.Add(this.chkWallpaperGIF);
            this.pnlWallpaper.Controls.Add(this.chkWallpaperBMP);
            this.pnlWallpaper.Controls.Add(this.chkWallpaperJPG);
            this.pnlWallpaper.Controls.Add(this.chkWallpaperPNG);
            this.pnlWallpaper.Controls.Add(this.label29);
            this.pnlWallpaper.Controls.Add(this.btnWallpaperBrowse);
            this.pnlWallpaper.Controls.Add(this.txtWallpaperPath);
            this.pnlWallpaper.Controls.Add(this.label30);
            this.pnlWallpaper.Controls.Add(this.cboWallpaperFor);
            this.pnlWallpaper.Controls.Add(this.label31);
            this.pnlWallpaper.Controls.Add(this.label32);
            this.pnlWallpaper.Controls.Add(this.label33);
            this.pnlWallpaper.Location = new System.Drawing.Point(5, 26);
            this.pnlWallpaper.Name = "pnlWallpaper";
            this.pnlWallpaper.Size = new System.Drawing.Size(232, 212);
            // 
            // chkWallpaperGIF
            // 
            this.chkWallpaperGIF.Location = new System.Drawing.Point(175, 159);
            this.chkWallpaperGIF.Name = "chkWallpaperGIF";
            this.chkWallpaperGIF.Size = new System.Drawing.Size(51, 20);
            this.chkWallpaperGIF.TabIndex = 19;
            this.chkWallpaperGIF.Text = "GIF";
            // 
            // chkWallpaperBMP
            // 
            this.chkWallpaperBMP.Location = new System.Drawing.Point(118, 159);
            this.chkWallpaperBMP.Name = "chkWallpaperBMP";
            this.chkWallpaperBMP.Size = new System.Drawing.Size(51, 20);
            this.chkWallpaperBMP.TabIndex = 19;
            this.chkWallpaperBMP.Text = "BMP";
            // 
            // chkWallpaperJPG
            // 
            this.chkWallpaperJPG.Checked = true;
            this.chkWallpaperJPG.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWallpaperJPG.Location = new System.Drawing.Point(63, 159);
            this.chkWallpaperJPG.Name = "chkWallpaperJPG";
            this.chkWallpaperJPG.Size = new System.Drawing.Size(51, 20);
            this.chkWallpaperJPG.TabIndex = 19;
            this.chkWallpaperJPG.Text = "JPG";
            // 
            // chkWallpaperPNG
            // 
            this.chkWallpaperPNG.Checked = true;
            this.chkWallpaperPNG.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWallpaperPNG.Location = new System.Drawing.Point(6, 159);
            this.chkWallpaperPNG.Name = "chkWallpaperPNG";
            this.chkWallpaperPNG.Size = new System.Drawing.Size(51, 20);
            this.chkWallpaperPNG.TabIndex = 19;
            this.chkWallpaperPNG.Text = "PNG";
            // 
            // label29
            // 
            this.label29.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label29.Location = new System.Drawing.Point(6, 124);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(219, 30);
            this.label29.Text = "Choosing folder location will pick image file of type:";
            // 
            // btnWallpaperBrowse
            // 
            this.btnWallpaperBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWallpaperBrowse.Location = new System.Drawing.Point(196, 96);
            this.btnWallpaperBrowse.Name = "btnWallpaperBrowse";
            this.btnWallpaperBrowse.Size = new System.Drawing.Size(27, 20);
            this.btnWallpaperBrowse.TabIndex = 11;
            this.btnWallpaperBrowse.Text = "...";
            this.btnWallpaperBrowse.Click += new System.EventHandler(this.btnWallpaperBrowse_Click);
            // 
            // txtWallpaperPath
            // 
            this.txtWallpaperPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtWallpaperPath.Location = new System.Drawing.Point(6, 96);
            this.txtWallpaperPath.Name = "txtWallpaperPath";
            this.txtWallpaperPath.ReadOnly = true;
            this.txtWallpaperPath.Size = new System.Drawing.Size(185, 21);
            this.txtWallpaperPath.TabIndex = 10;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(6, 78);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(121, 20);
            this.label30.Text = "Picture or Folder:";
            // 
            // cboWallpaperFor
            // 
            this.cboWallpaperFor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboWallpaperFor.Location = new System.Drawing.Point(6, 49);
            this.cboWallpaperFor.Name = "cboWallpaperFor";
            this.cboWallpaperFor.Size = new System.Drawing.Size(221, 22);
            this.cboWallpaperFor.TabIndex = 7;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(6, 31);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(92, 20);
            this.label31.Text = "For:";
            // 
            // label32
            // 
            this.label32.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label32.Location = new System.Drawing.Point(3, 10);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(148, 20);
            this.label32.Text = "Change Wallpaper";
            // 
            // pnlScreenshot
            // 
            this.pnlScreenshot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlScreenshot.Controls.Add(this.chkSSShowMsgBox);
            this.pnlScreenshot.Controls.Add(this.chkSSDateTime);
            this.pnlScreenshot.Controls.Add(this.txtSSFilePrefix);
            this.pnlScreenshot.Controls.Add(this.label28);
            this.pnlScreenshot.Controls.Add(this.btnSSBrowsePath);
            this.pnlScreenshot.Controls.Add(this.txtSSPath);
            this.pnlScreenshot.Controls.Add(this.label27);
            this.pnlScreenshot.Controls.Add(this.cboImageType);
            this.pnlScreenshot.Controls.Add(this.label26);
            this.pnlScreenshot.Controls.Add(this.label25);
            this.pnlScreenshot.Location = new System.Drawing.Point(6, 26);
            this.pnlScreenshot.Name = "pnlScreenshot";
            this.pnlScreenshot.Size = new System.Drawing.Size(229, 212);
            // 
            // chkSSShowMsgBox
            // 
            this.chkSSShowMsgBox.Checked = true;
            this.chkSSShowMsgBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSSShowMsgBox.Location = new System.Drawing.Point(6, 176);
            this.chkSSShowMsgBox.Name = "chkSSShowMsgBox";
            this.chkSSShowMsgBox.Size = new System.Drawing.Size(209, 20);
            this.chkSSShowMsgBox.TabIndex = 19;
            this.chkSSShowMsgBox.Text = "Show Saved Message Box";
            // 
            // chkSSDateTime
            // 
            this.chkSSDateTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSSDateTime.Checked = true;
            this.chkSSDateTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSSDateTime.Location = new System.Drawing.Point(114, 147);
            this.chkSSDateTime.Name = "chkSSDateTime";
            this.chkSSDateTime.Size = new System.Drawing.Size(110, 20);
            this.chkSSDateTime.TabIndex = 14;
            this.chkSSDateTime.Text = "Use Date Time";
            this.chkSSDateTime.CheckStateChanged += new System.EventHandler(this.chkSSDateTime_CheckStateChanged);
            // 
            // txtSSFilePrefix
            // 
            this.txtSSFilePrefix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSSFilePrefix.Enabled = false;
            this.txtSSFilePrefix.Location = new System.Drawing.Point(6, 146);
            this.txtSSFilePrefix.Name = "txtSSFilePrefix";
            this.txtSSFilePrefix.Size = new System.Drawing.Size(102, 21);
            this.txtSSFilePrefix.TabIndex = 13;
            this.txtSSFilePrefix.GotFocus += new System.EventHandler(this.txtSSFilePrefix_GotFocus);
            this.txtSSFilePrefix.LostFocus += new System.EventHandler(this.txtSSFilePrefix_LostFocus);
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(6, 128);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(108, 14);
            this.label28.Text = "File Name Prefix:";
            // 
            // btnSSBrowsePath
            // 
            this.btnSSBrowsePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSSBrowsePath.Location = new System.Drawing.Point(193, 100);
            this.btnSSBrowsePath.Name = "btnSSBrowsePath";
            this.btnSSBrowsePath.Size = new System.Drawing.Size(27, 20);
            this.btnSSBrowsePath.TabIndex = 11;
            this.btnSSBrowsePath.Text = "...";
            this.btnSSBrowsePath.Click += new System.EventHandler(this.btnSSBrowsePath_Click);
            // 
            // txtSSPath
            // 
            this.txtSSPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSSPath.Location = new System.Drawing.Point(6, 100);
            this.txtSSPath.Name = "txtSSPath";
            this.txtSSPath.ReadOnly = true;
            this.txtSSPath.Size = new System.Drawing.Size(182, 21);
            this.txtSSPath.TabIndex = 10;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(6, 82);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(92, 20);
            this.label27.Text = "Folder Location:";
            // 
            // cboImageType
            // 
            this.cboImageType.Items.Add("BMP");
            this.cboImageType.Items.Add("GIF");
            this.cboImageType.Items.Add("PNG");
            this.cboImageType.Items.Add("JPEG");
            this.cboImageType.Location = new System.Drawing.Point(6, 53);
            this.cboImageType.Name = "cboImageType";
            this.cboImageType.Size = new System.Drawing.Size(110, 22);
            this.cboImageType.TabIndex = 7;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(6, 35);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(92, 20);
            this.label26.Text = "Image Format:";
            // 
            // label25
            // 
            this.label25.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label25.Location = new System.Drawing.Point(3, 10);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(189, 20);
            this.label25.Text = "Capture && Save Screenshot:";
            // 
            // pnlSIP
            // 
            this.pnlSIP.Controls.Add(this.rbSIPShow);
            this.pnlSIP.Controls.Add(this.rbSIPToggle);
            this.pnlSIP.Controls.Add(this.rbSIPHide);
            this.pnlSIP.Controls.Add(this.label24);
            this.pnlSIP.Location = new System.Drawing.Point(7, 32);
            this.pnlSIP.Name = "pnlSIP";
            this.pnlSIP.Size = new System.Drawing.Size(227, 134);
            // 
            // rbSIPShow
            // 
            this.rbSIPShow.Location = new System.Drawing.Point(24, 60);
            this.rbSIPShow.Name = "rbSIPShow";
            this.rbSIPShow.Size = new System.Drawing.Size(100, 20);
            this.rbSIPShow.TabIndex = 4;
            this.rbSIPShow.TabStop = false;
            this.rbSIPShow.Text = "Show";
            // 
            // rbSIPToggle
            // 
            this.rbSIPToggle.Location = new System.Drawing.Point(24, 86);
            this.rbSIPToggle.Name = "rbSIPToggle";
            this.rbSIPToggle.Size = new System.Drawing.Size(100, 20);
            this.rbSIPToggle.TabIndex = 2;
            this.rbSIPToggle.TabStop = false;
            this.rbSIPToggle.Text = "Toggle";
            // 
            // rbSIPHide
            // 
            this.rbSIPHide.Checked = true;
            this.rbSIPHide.Location = new System.Drawing.Point(24, 34);
            this.rbSIPHide.Name = "rbSIPHide";
            this.rbSIPHide.Size = new System.Drawing.Size(100, 20);
            this.rbSIPHide.TabIndex = 1;
            this.rbSIPHide.Text = "Hide";
            // 
            // label24
            // 
            this.label24.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label24.Location = new System.Drawing.Point(12, 11);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(159, 20);
            this.label24.Text = "On Screen Keyboard:";
            // 
            // pnlPowerButton
            // 
            this.pnlPowerButton.Controls.Add(this.rbPowerButtonOn);
            this.pnlPowerButton.Controls.Add(this.rbPowerButtonLong);
            this.pnlPowerButton.Controls.Add(this.rbPowerButton);
            this.pnlPowerButton.Controls.Add(this.label19);
            this.pnlPowerButton.Location = new System.Drawing.Point(7, 30);
            this.pnlPowerButton.Name = "pnlPowerButton";
            this.pnlPowerButton.Size = new System.Drawing.Size(227, 134);
            // 
            // rbPowerButtonOn
            // 
            this.rbPowerButtonOn.Location = new System.Drawing.Point(24, 60);
            this.rbPowerButtonOn.Name = "rbPowerButtonOn";
            this.rbPowerButtonOn.Size = new System.Drawing.Size(100, 20);
            this.rbPowerButtonOn.TabIndex = 4;
            this.rbPowerButtonOn.TabStop = false;
            this.rbPowerButtonOn.Text = "Power On";
            // 
            // rbPowerButtonLong
            // 
            this.rbPowerButtonLong.Location = new System.Drawing.Point(24, 86);
            this.rbPowerButtonLong.Name = "rbPowerButtonLong";
            this.rbPowerButtonLong.Size = new System.Drawing.Size(100, 20);
            this.rbPowerButtonLong.TabIndex = 2;
            this.rbPowerButtonLong.TabStop = false;
            this.rbPowerButtonLong.Text = "Long Press";
            // 
            // rbPowerButton
            // 
            this.rbPowerButton.Checked = true;
            this.rbPowerButton.Location = new System.Drawing.Point(24, 34);
            this.rbPowerButton.Name = "rbPowerButton";
            this.rbPowerButton.Size = new System.Drawing.Size(100, 20);
            this.rbPowerButton.TabIndex = 1;
            this.rbPowerButton.Text = "Power Off";
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label19.Location = new System.Drawing.Point(12, 11);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(159, 20);
            this.label19.Text = "Simulate Power Button:";
            this.label19.ParentChanged += new System.EventHandler(this.label19_ParentChanged);
            // 
            // pnlVolume
            // 
            this.pnlVolume.Controls.Add(this.trkVolume);
            this.pnlVolume.Controls.Add(this.lblVolVal);
            this.pnlVolume.Controls.Add(this.rbSetVolume);
            this.pnlVolume.Controls.Add(this.rbVolumeDecrease);
            this.pnlVolume.Controls.Add(this.rbVolumeIncrease);
            this.pnlVolume.Controls.Add(this.label20);
            this.pnlVolume.Location = new System.Drawing.Point(7, 29);
            this.pnlVolume.Name = "pnlVolume";
            this.pnlVolume.Size = new System.Drawing.Size(227, 201);
            // 
            // trkVolume
            // 
            this.trkVolume.Location = new System.Drawing.Point(171, 33);
            this.trkVolume.Maximum = 50;
            this.trkVolume.Name = "trkVolume";
            this.trkVolume.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkVolume.Size = new System.Drawing.Size(29, 142);
            this.trkVolume.TabIndex = 5;
            this.trkVolume.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trkVolume.Value = 20;
            this.trkVolume.ValueChanged += new System.EventHandler(this.trkVolume_ValueChanged);
            // 
            // lblVolVal
            // 
            this.lblVolVal.Location = new System.Drawing.Point(170, 10);
            this.lblVolVal.Name = "lblVolVal";
            this.lblVolVal.Size = new System.Drawing.Size(31, 15);
            this.lblVolVal.Text = "20";
            this.lblVolVal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblVolVal.ParentChanged += new System.EventHandler(this.lblVolVal_ParentChanged);
            // 
            // rbSetVolume
            // 
            this.rbSetVolume.Location = new System.Drawing.Point(24, 88);
            this.rbSetVolume.Name = "rbSetVolume";
            this.rbSetVolume.Size = new System.Drawing.Size(100, 20);
            this.rbSetVolume.TabIndex = 4;
            this.rbSetVolume.TabStop = false;
            this.rbSetVolume.Text = "Set Volume";
            this.rbSetVolume.CheckedChanged += new System.EventHandler(this.rbVolumeIncrease_CheckedChanged);
            // 
            // rbVolumeDecrease
            // 
            this.rbVolumeDecrease.Location = new System.Drawing.Point(24, 61);
            this.rbVolumeDecrease.Name = "rbVolumeDecrease";
            this.rbVolumeDecrease.Size = new System.Drawing.Size(100, 20);
            this.rbVolumeDecrease.TabIndex = 2;
            this.rbVolumeDecrease.TabStop = false;
            this.rbVolumeDecrease.Text = "Decrease by";
            this.rbVolumeDecrease.CheckedChanged += new System.EventHandler(this.rbVolumeIncrease_CheckedChanged);
            // 
            // rbVolumeIncrease
            // 
            this.rbVolumeIncrease.Checked = true;
            this.rbVolumeIncrease.Location = new System.Drawing.Point(24, 34);
            this.rbVolumeIncrease.Name = "rbVolumeIncrease";
            this.rbVolumeIncrease.Size = new System.Drawing.Size(100, 20);
            this.rbVolumeIncrease.TabIndex = 1;
            this.rbVolumeIncrease.Text = "Increase by";
            this.rbVolumeIncrease.CheckedChanged += new System.EventHandler(this.rbVolumeIncrease_CheckedChanged);
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label20.Location = new System.Drawing.Point(12, 11);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(159, 20);
            this.label20.Text = "Volume:";
            // 
            // pnlActivateProfile
            // 
            this.pnlActivateProfile.Controls.Add(this.cboActivateProfile);
            this.pnlActivateProfile.Controls.Add(this.label23);
            this.pnlActivateProfile.Location = new System.Drawing.Point(7, 40);
            this.pnlActivateProfile.Name = "pnlActivateProfile";
            this.pnlActivateProfile.Size = new System.Drawing.Size(227, 134);
            // 
            // cboActivateProfile
            // 
            this.cboActivateProfile.Location = new System.Drawing.Point(8, 43);
            this.cboActivateProfile.Name = "cboActivateProfile";
            this.cboActivateProfile.Size = new System.Drawing.Size(211, 22);
            this.cboActivateProfile.TabIndex = 6;
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label23.Location = new System.Drawing.Point(8, 11);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(201, 20);
            this.label23.Text = "Activate Profile:";
            // 
            // pnlControlPanel
            // 
            this.pnlControlPanel.Controls.Add(this.cboControlPanel);
            this.pnlControlPanel.Controls.Add(this.label22);
            this.pnlControlPanel.Location = new System.Drawing.Point(6, 39);
            this.pnlControlPanel.Name = "pnlControlPanel";
            this.pnlControlPanel.Size = new System.Drawing.Size(227, 134);
            // 
            // cboControlPanel
            // 
            this.cboControlPanel.Location = new System.Drawing.Point(8, 43);
            this.cboControlPanel.Name = "cboControlPanel";
            this.cboControlPanel.Size = new System.Drawing.Size(214, 22);
            this.cboControlPanel.TabIndex = 6;
            // 
            // label22
            // 
            this.label22.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label22.Location = new System.Drawing.Point(8, 11);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(201, 20);
            this.label22.Text = "Open Control Panel Settings:";
            // 
            // tabPageCondition
            // 
            this.tabPageCondition.Controls.Add(this.chkConditionOverrideExcp);
            this.tabPageCondition.Controls.Add(this.txtConditionValue);
            this.tabPageCondition.Controls.Add(this.cboConditionComparison);
            this.tabPageCondition.Controls.Add(this.cboConditionComponents);
            this.tabPageCondition.Controls.Add(this.label18);
            this.tabPageCondition.Location = new System.Drawing.Point(0, 0);
            this.tabPageCondition.Name = "tabPageCondition";
            this.tabPageCondition.Size = new System.Drawing.Size(232, 242);
            this.tabPageCondition.Text = "Condition";
            // 
            // chkConditionOverrideExcp
            // 
            this.chkConditionOverrideExcp.Location = new System.Drawing.Point(4, 123);
            this.chkConditionOverrideExcp.Name = "chkConditionOverrideExcp";
            this.chkConditionOverrideExcp.Size = new System.Drawing.Size(231, 20);
            this.chkConditionOverrideExcp.TabIndex = 5;
            this.chkConditionOverrideExcp.Text = "Override \"Disable Actions\" Exception";
            // 
            // txtConditionValue
            // 
            this.txtConditionValue.Location = new System.Drawing.Point(8, 95);
            this.txtConditionValue.Name = "txtConditionValue";
            this.txtConditionValue.Size = new System.Drawing.Size(225, 21);
            this.txtConditionValue.TabIndex = 4;
            // 
            // cboConditionComparison
            // 
            this.cboConditionComparison.Items.Add("Is");
            this.cboConditionComparison.Items.Add("Is Not");
            this.cboConditionComparison.Location = new System.Drawing.Point(8, 66);
            this.cboConditionComparison.Name = "cboConditionComparison";
            this.cboConditionComparison.Size = new System.Drawing.Size(104, 22);
            this.cboConditionComparison.TabIndex = 3;
            // 
            // cboConditionComponents
            // 
            this.cboConditionComponents.Location = new System.Drawing.Point(7, 37);
            this.cboConditionComponents.Name = "cboConditionComponents";
            this.cboConditionComponents.Size = new System.Drawing.Size(226, 22);
            this.cboConditionComponents.TabIndex = 2;
            this.cboConditionComponents.SelectedIndexChanged += new System.EventHandler(this.cboConditionComponents_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.Dock = System.Windows.Forms.DockStyle.Top;
            this.label18.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label18.Location = new System.Drawing.Point(0, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(232, 34);
            this.label18.Text = "Trigger an action only if following condition is satisfied:";
            // 
            // inputPanel1
            // 
            this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
            // 
            // cboCWRandom
            // 
            this.cboCWRandom.Items.Add("Choose Random Images");
            this.cboCWRandom.Items.Add("Choose Next Image");
            this.cboCWRandom.Items.Add("Choose Previous Image");
            this.cboCWRandom.Location = new System.Drawing.Point(47, 183);
            this.cboCWRandom.Name = "cboCWRandom";
            this.cboCWRandom.Size = new System.Drawing.Size(180, 22);
            this.cboCWRandom.TabIndex = 24;
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(6, 184);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(38, 20);
            this.label33.Text = "Mode:";
            // 
            // frmAction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.tabEventSettings);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "frmAction";
            this.Text = "Action Settings";
            this.Load += new System.EventHandler(this.frmAction_Load);
            this.pnlLaunchApp.ResumeLayout(false);
            this.pnlSendKeys.ResumeLayout(false);
            this.pnlDialPhone.ResumeLayout(false);
            this.pnlScreenOnOff.ResumeLayout(false);
            this.pnlActiveWindow.ResumeLayout(false);
            this.pnlInomingCall.ResumeLayout(false);
            this.pnlTaskSwitch.ResumeLayout(false);
            this.pnlRinger.ResumeLayout(false);
            this.pnlScreenOrientation.ResumeLayout(false);
            this.pnlMediaControl.ResumeLayout(false);
            this.pnlWiFi.ResumeLayout(false);
            this.tabEventSettings.ResumeLayout(false);
            this.tabPageAction.ResumeLayout(false);
            this.pnlWallpaper.ResumeLayout(false);
            this.pnlScreenshot.ResumeLayout(false);
            this.pnlSIP.ResumeLayout(false);
            this.pnlPowerButton.ResumeLayout(false);
            this.pnlVolume.ResumeLayout(false);
            this.pnlActivateProfile.ResumeLayout(false);
            this.pnlControlPanel.ResumeLayout(false);
            this.tabPageCondition.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
