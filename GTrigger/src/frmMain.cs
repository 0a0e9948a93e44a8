/*
 * Main settings window for the gesture service, and all reads and writes go through the static
 * AldaVik.AldaVik registry helpers. The constructor converts old registry data, binds the
 * auto-trigger conditions, and then loads the profiles and the settings. Per-profile values live
 * under profile key + "\\" + value name, for example "Profile2\\" + gesture name + "Enabled".
 * While LoadProfiles and LoadProfile fill controls, isLoading is raised so that change handlers,
 * which write straight to the registry, skip those fills. The Settings tab is written only when
 * Save is pressed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AldaVik;

namespace GTrigger
{
	/// <summary>
	/// The settings program's main window: the actions of each profile, the profiles themselves,
	/// the service's settings, and a menu to run the service and to import and export.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// The twelve gestures the service reads, by registry name, with their display text.
		/// </summary>
		private static readonly string[,] gestures = {
			{ AldaVik.AldaVik.RegKeyXLtoR, "Left to Right" },
			{ AldaVik.AldaVik.RegKeyXRtoL, "Right to Left" },
			{ AldaVik.AldaVik.RegKeyYTtoB, "Top to Bottom" },
			{ AldaVik.AldaVik.RegKeyYBtoT, "Bottom to Top" },
			{ AldaVik.AldaVik.RegKeyZFtoB, "Front to Back" },
			{ AldaVik.AldaVik.RegKeyZBtoF, "Back to Front" },
			{ AldaVik.AldaVik.RegKeyXLtoRFD, "FD Left to Right" },
			{ AldaVik.AldaVik.RegKeyXRtoLFD, "FD Right to Left" },
			{ AldaVik.AldaVik.RegKeyYTtoBFD, "FD Top to Bottom" },
			{ AldaVik.AldaVik.RegKeyYBtoTFD, "FD Bottom to Top" },
			{ AldaVik.AldaVik.RegKeyZFtoBFD, "FD Front to Back" },
			{ AldaVik.AldaVik.RegKeyZBtoFFD, "FD Back to Front" } };

		/// <summary>
		/// Turns a stored action string into the text shown in the Action column.
		/// </summary>
		private GTCommands gtCommand = new GTCommands();
		// Set while the controls are filled, so their change events do not write back.
		private bool isLoading;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuMenu;
		private System.Windows.Forms.MenuItem mnuStartService;
		private System.Windows.Forms.MenuItem mnuStopService;
		private System.Windows.Forms.MenuItem mnuRestartService;
		private System.Windows.Forms.MenuItem mnuImport;
		private System.Windows.Forms.MenuItem mnuExport;
		private System.Windows.Forms.ComboBox cboProfile;
		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.TabPage tabPageActions;
		private System.Windows.Forms.TabPage tabPageProfiles;
		private System.Windows.Forms.TabPage tabPageSettings;
		private System.Windows.Forms.ListView lvGestures;
		private System.Windows.Forms.ColumnHeader colGesture;
		private System.Windows.Forms.ColumnHeader colAction;
		private System.Windows.Forms.Button btnEditAction;
		private System.Windows.Forms.CheckBox chkSameActionsFDFU;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtNewProfile;
		private System.Windows.Forms.Button btnNewProfile;
		private System.Windows.Forms.Button btnDeleteProfile;
		private System.Windows.Forms.Button btnActivateProfile;
		private System.Windows.Forms.Label lblActiveProfile;
		private System.Windows.Forms.CheckBox chkAutoTrigger;
		private System.Windows.Forms.ComboBox cboAutoTrigger;
		private System.Windows.Forms.TextBox txtAutoTriggerProgram;
		private System.Windows.Forms.Button btnAutoTriggerProgram;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtThresholdX;
		private System.Windows.Forms.TextBox txtThresholdY;
		private System.Windows.Forms.TextBox txtThresholdZ;
		private System.Windows.Forms.CheckBox chkDiscardAccidentalShakes;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtOSDTimeout;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtVibrate;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtVibrateLED;
		private System.Windows.Forms.CheckBox chkSound;
		private System.Windows.Forms.CheckBox chkSuspendServiceDuringCall;
		private System.Windows.Forms.CheckBox chkDisableActionsScreenOff;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtSuspendExceptions;
		private System.Windows.Forms.Button btnSuspendExceptions;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtDisableExceptions;
		private System.Windows.Forms.Button btnDisableExceptions;
		private System.Windows.Forms.CheckBox chkRunOnStartup;
		private System.Windows.Forms.Button btnSaveSettings;

		public frmMain()
		{
			InitializeComponent();
			// Runs before anything is read, so every load below sees the converted values.
			AldaVik.AldaVik.ConvertOldRegToNewReg();
			// DisplayMember and ValueMember are set before DataSource so the binding uses them.
			// Binding may fire AutoTrigger_Changed, but it returns because no profile is bound yet
			// and SelectedProfile is "".
			cboAutoTrigger.DisplayMember = "Value";
			cboAutoTrigger.ValueMember = "Key";
			cboAutoTrigger.DataSource = AldaVik.AldaVik.GetAutoTriggerConditions();
			LoadProfiles("");
			LoadSettings();
		}

		private string SelectedProfile
		{
			get
			{
				// "" stands for no profile; most handlers check for it before building a key.
				return (cboProfile.SelectedValue == null) ? "" : cboProfile.SelectedValue.ToString();
			}
		}

		/// <summary>
		/// Fills the profile selector and selects profileKey, or the first profile.
		/// </summary>
		private void LoadProfiles(string profileKey)
		{
			// Binding DataSource fires SelectedIndexChanged; the flag keeps that from running
			// LoadProfile early, and LoadProfile then runs once at the end.
			isLoading = true;
			cboProfile.DisplayMember = "Value";
			cboProfile.ValueMember = "Key";
			List<KeyValuePair<string, string>> profiles = AldaVik.AldaVik.GetProfiles();
			cboProfile.DataSource = profiles;
			// Case-insensitive match. An index of -1, as for "" or a key that no longer exists,
			// leaves the selection the binding made.
			int index = profiles.FindIndex(delegate(KeyValuePair<string, string> profile)
			{
				return profile.Key.Equals(profileKey, StringComparison.OrdinalIgnoreCase);
			});
			if (index >= 0)
				cboProfile.SelectedIndex = index;
			isLoading = false;
			LoadProfile();
		}

		/// <summary>
		/// Shows the selected profile's gestures and auto-trigger, and which profile is active.
		/// </summary>
		private void LoadProfile()
		{
			isLoading = true;
			string profile = SelectedProfile;
			lvGestures.Items.Clear();
			// With no profile selected, the gesture list stays empty.
			if (!profile.Equals(""))
			{
				for (int i = 0; i < gestures.GetLength(0); i++)
				{
					ListViewItem item = new ListViewItem(gestures[i, 1]);
					item.SubItems.Add(gtCommand.GetUserString(AldaVik.AldaVik.GetValue(profile + "\\" + gestures[i, 0]).ToString()));
					// Set before the item is added; any ItemCheck raised during loading is skipped
					// by isLoading.
					item.Checked = AldaVik.AldaVik.getBool(AldaVik.AldaVik.GetValue(profile + "\\" + gestures[i, 0] + "Enabled"));
					// The Tag holds the gesture's registry name, which the edit and check handlers
					// append to the profile key.
					item.Tag = gestures[i, 0];
					lvGestures.Items.Add(item);
				}
			}
			chkSameActionsFDFU.Checked = AldaVik.AldaVik.getBool(AldaVik.AldaVik.GetValue(profile + "\\" + AldaVik.AldaVik.RegKeySameActionsFDFU));
			chkAutoTrigger.Checked = AldaVik.AldaVik.getBool(AldaVik.AldaVik.GetValue(profile + "\\" + AldaVik.AldaVik.RegKeyAutoTriggerProfileEnabled));
			string condition = AldaVik.AldaVik.GetValue(profile + "\\" + AldaVik.AldaVik.RegKeyAutoTriggerProfile).ToString();
			// An unset condition is shown as the active-program condition instead of leaving the
			// selector blank.
			cboAutoTrigger.SelectedValue = condition.Equals("") ? AldaVik.AldaVik.AutoTrigger_ActiveProgram : condition;
			txtAutoTriggerProgram.Text = AldaVik.AldaVik.GetValue(profile + "\\" + AldaVik.AldaVik.RegKeyAutoTriggerProgramName).ToString();
			// Reads the globally active profile key, which can differ from the one selected here.
			lblActiveProfile.Text = "Active: " + AldaVik.AldaVik.GetProfileDisplayName(AldaVik.AldaVik.GetValue(AldaVik.AldaVik.RegKeyActiveProfile).ToString());
			isLoading = false;
		}

		/// <summary>
		/// Fills the Settings tab from service-wide values. It needs no isLoading guard, because
		/// none of these controls has a change handler.
		/// </summary>
		private void LoadSettings()
		{
			txtThresholdX.Text = AldaVik.AldaVik.GetValue(AldaVik.AldaVik.RegKeyThresholdX).ToString();
			txtThresholdY.Text = AldaVik.AldaVik.GetValue(AldaVik.AldaVik.RegKeyThresholdY).ToString();
			txtThresholdZ.Text = AldaVik.AldaVik.GetValue(AldaVik.AldaVik.RegKeyThresholdZ).ToString();
			txtOSDTimeout.Text = AldaVik.AldaVik.GetValue(AldaVik.AldaVik.RegKeyOSDTimeout).ToString();
			txtVibrate.Text = AldaVik.AldaVik.GetValue(AldaVik.AldaVik.RegKeyVibrate).ToString();
			txtVibrateLED.Text = AldaVik.AldaVik.GetValue(AldaVik.AldaVik.RegKeyVibrateLED).ToString();
			chkDiscardAccidentalShakes.Checked = AldaVik.AldaVik.getBool(AldaVik.AldaVik.GetValue(AldaVik.AldaVik.RegKeyDiscardAccidentalShakes));
			chkSound.Checked = AldaVik.AldaVik.getBool(AldaVik.AldaVik.GetValue(AldaVik.AldaVik.RegKeySound));
			chkSuspendServiceDuringCall.Checked = AldaVik.AldaVik.getBool(AldaVik.AldaVik.GetValue(AldaVik.AldaVik.RegKeySuspendServiceDuringCall));
			chkDisableActionsScreenOff.Checked = AldaVik.AldaVik.getBool(AldaVik.AldaVik.GetValue(AldaVik.AldaVik.RegKeyDisableActionsScreenOff));
			txtSuspendExceptions.Text = AldaVik.AldaVik.GetValue(AldaVik.AldaVik.RegKeySuspendExps).ToString();
			txtDisableExceptions.Text = AldaVik.AldaVik.GetValue(AldaVik.AldaVik.RegKeyDisableExps).ToString();
			chkRunOnStartup.Checked = AldaVik.AldaVik.GetRunAppOnStartup();
		}

		private void cboProfile_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only user changes pass; changes made during LoadProfiles are followed by its own
			// LoadProfile call.
			if (!isLoading)
				LoadProfile();
		}

		/// <summary>
		/// Opens the action dialog for the selected gesture; a chosen action is saved and enabled.
		/// </summary>
		private void btnEditAction_Click(object sender, EventArgs e)
		{
			if (SelectedProfile.Equals("") || lvGestures.SelectedItems.Count == 0)
			{
				MessageBox.Show("Please select a profile and a gesture first!");
				return;
			}
			string keyName = SelectedProfile + "\\" + lvGestures.SelectedItems[0].Tag;
			string actionString;
			frmAction dialog = new frmAction();
			dialog.ShowForAction(out actionString, AldaVik.AldaVik.GetValue(keyName).ToString());
			dialog.Dispose();
			// An empty actionString counts as no choice and leaves the stored action and its flag
			// as they were.
			if (!actionString.Equals(""))
			{
				AldaVik.AldaVik.SaveValue(keyName, actionString);
				// Flags are stored as the text of bool.ToString, "True" or "False".
				AldaVik.AldaVik.SaveValue(keyName + "Enabled", true.ToString());
				// Reloads so the Action column and check box show the saved values.
				LoadProfile();
			}
		}

		private void lvGestures_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// ItemCheck fires before the item changes, so e.NewValue, not item.Checked, holds the
			// state to save.
			if (isLoading || SelectedProfile.Equals(""))
				return;
			AldaVik.AldaVik.SaveValue(SelectedProfile + "\\" + lvGestures.Items[e.Index].Tag + "Enabled", (e.NewValue == CheckState.Checked).ToString());
		}

		private void chkSameActionsFDFU_CheckedChanged(object sender, EventArgs e)
		{
			if (!isLoading && !SelectedProfile.Equals(""))
				AldaVik.AldaVik.SaveValue(SelectedProfile + "\\" + AldaVik.AldaVik.RegKeySameActionsFDFU, chkSameActionsFDFU.Checked.ToString());
		}

		private void btnNewProfile_Click(object sender, EventArgs e)
		{
			string name = txtNewProfile.Text.Trim();
			if (name.Equals(""))
			{
				MessageBox.Show("Please enter a name for the new profile!");
				return;
			}
			// Keys take the form "Profile" plus a number, for example "Profile3" when
			// GetNewProfileIndex returns 3.
			string profileKey = "Profile" + AldaVik.AldaVik.GetNewProfileIndex();
			AldaVik.AldaVik.SaveValue(profileKey + "\\" + AldaVik.AldaVik.RegKeyProfileName, name);
			txtNewProfile.Text = "";
			// Reloads and selects the new profile by its key.
			LoadProfiles(profileKey);
		}

		private void btnDeleteProfile_Click(object sender, EventArgs e)
		{
			if (SelectedProfile.Equals(""))
				return;
			// The list is reloaded even when deletion fails, and the selection falls back to the
			// binding's choice.
			if (!AldaVik.AldaVik.DeleteProfile(SelectedProfile))
				MessageBox.Show("Error while deleting the profile!");
			LoadProfiles("");
		}

		private void btnActivateProfile_Click(object sender, EventArgs e)
		{
			if (!AldaVik.AldaVik.ActivateProfile(SelectedProfile))
				MessageBox.Show("Please select a profile to activate!");
			// Refreshes the Active label.
			LoadProfile();
		}

		/// <summary>
		/// Shared by the check box, the condition selector and the program text box; any one change
		/// rewrites all three values together.
		/// </summary>
		private void AutoTrigger_Changed(object sender, EventArgs e)
		{
			if (isLoading || SelectedProfile.Equals(""))
				return;
			AldaVik.AldaVik.SaveValue(SelectedProfile + "\\" + AldaVik.AldaVik.RegKeyAutoTriggerProfileEnabled, chkAutoTrigger.Checked.ToString());
			// SelectedValue is null when nothing is selected, and the stored condition is then
			// kept.
			if (cboAutoTrigger.SelectedValue != null)
				AldaVik.AldaVik.SaveValue(SelectedProfile + "\\" + AldaVik.AldaVik.RegKeyAutoTriggerProfile, cboAutoTrigger.SelectedValue.ToString());
			// TextChanged fires on every keystroke, so the program name is saved on every edit.
			AldaVik.AldaVik.SaveValue(SelectedProfile + "\\" + AldaVik.AldaVik.RegKeyAutoTriggerProgramName, txtAutoTriggerProgram.Text.Trim());
		}

		private void btnAutoTriggerProgram_Click(object sender, EventArgs e)
		{
			string program = AldaVik.AldaVik.ShowSelectProcessDialog();
			// Setting the text fires TextChanged, which saves the pick through
			// AutoTrigger_Changed.
			if (!program.Equals(""))
				txtAutoTriggerProgram.Text = program;
		}

		/// <summary>
		/// Appends a program to a comma list, as the service splits it: no spaces around commas.
		/// </summary>
		private void AppendProcess(TextBox list)
		{
			string program = AldaVik.AldaVik.ShowSelectProcessDialog();
			if (program.Equals(""))
				return;
			// For example " a.exe " plus b.exe gives "a.exe,b.exe". The list is only stored when
			// Save is pressed.
			list.Text = list.Text.Trim().Equals("") ? program : list.Text.Trim() + "," + program;
		}

		private void btnSuspendExceptions_Click(object sender, EventArgs e)
		{
			AppendProcess(txtSuspendExceptions);
		}

		private void btnDisableExceptions_Click(object sender, EventArgs e)
		{
			AppendProcess(txtDisableExceptions);
		}

		/// <summary>
		/// Numbers are stored as numbers, as Import does, and flags and lists as text. Nothing is
		/// saved while a number field holds something else.
		/// </summary>
		private void btnSaveSettings_Click(object sender, EventArgs e)
		{
			// The two arrays match by position, so a new number field must be added to both.
			TextBox[] numberBoxes = { txtThresholdX, txtThresholdY, txtThresholdZ, txtOSDTimeout, txtVibrate, txtVibrateLED };
			string[] numberNames = { AldaVik.AldaVik.RegKeyThresholdX, AldaVik.AldaVik.RegKeyThresholdY, AldaVik.AldaVik.RegKeyThresholdZ,
				AldaVik.AldaVik.RegKeyOSDTimeout, AldaVik.AldaVik.RegKeyVibrate, AldaVik.AldaVik.RegKeyVibrateLED };
			// All six fields are parsed before any is written, so one bad field leaves every
			// stored value unchanged.
			int[] numbers = new int[numberBoxes.Length];
			for (int i = 0; i < numberBoxes.Length; i++)
			{
				if (!int.TryParse(numberBoxes[i].Text.Trim(), out numbers[i]))
				{
					// The message names the registry value, not the label on screen.
					MessageBox.Show("Please enter a whole number for " + numberNames[i] + "!");
					numberBoxes[i].Focus();
					return;
				}
			}
			for (int i = 0; i < numberBoxes.Length; i++)
				AldaVik.AldaVik.SaveValue(numberNames[i], numbers[i]);
			AldaVik.AldaVik.SaveValue(AldaVik.AldaVik.RegKeyDiscardAccidentalShakes, chkDiscardAccidentalShakes.Checked.ToString());
			AldaVik.AldaVik.SaveValue(AldaVik.AldaVik.RegKeySound, chkSound.Checked.ToString());
			AldaVik.AldaVik.SaveValue(AldaVik.AldaVik.RegKeySuspendServiceDuringCall, chkSuspendServiceDuringCall.Checked.ToString());
			AldaVik.AldaVik.SaveValue(AldaVik.AldaVik.RegKeyDisableActionsScreenOff, chkDisableActionsScreenOff.Checked.ToString());
			AldaVik.AldaVik.SaveValue(AldaVik.AldaVik.RegKeySuspendExps, txtSuspendExceptions.Text.Trim());
			AldaVik.AldaVik.SaveValue(AldaVik.AldaVik.RegKeyDisableExps, txtDisableExceptions.Text.Trim());
			// Changed only when the choice differs from the current startup state.
			if (chkRunOnStartup.Checked != AldaVik.AldaVik.GetRunAppOnStartup())
				AldaVik.AldaVik.SetRunAppOnStartup(chkRunOnStartup.Checked);
		}

		private void mnuStartService_Click(object sender, EventArgs e)
		{
			if (!AldaVik.AldaVik.StartService())
				MessageBox.Show("Error while starting the service!");
		}

		private void mnuStopService_Click(object sender, EventArgs e)
		{
			// A false result is reported as the service not running.
			if (!AldaVik.AldaVik.StopService())
				MessageBox.Show("The service is not running!");
		}

		private void mnuRestartService_Click(object sender, EventArgs e)
		{
			if (!AldaVik.AldaVik.RestartService())
				MessageBox.Show("The service is not running, so it was not restarted!");
		}

		private void mnuImport_Click(object sender, EventArgs e)
		{
			// Opens at the folder last used for export.
			string file = AldaVik.AldaVik.ShowOpenFileDialog("*.xml", "Select file to import", AldaVik.AldaVik.GetValue(AldaVik.AldaVik.RegKeyLastExportPath).ToString());
			if (file.Equals(""))
				return;
			AldaVik.AldaVik.Import(file);
			// Keeps the current selection if the imported data still has that profile key;
			// otherwise the binding's choice stays.
			LoadProfiles(SelectedProfile);
			LoadSettings();
		}

		/// <summary>
		/// Exports the settings and every profile to G-Trigger.xml in the chosen folder.
		/// </summary>
		private void mnuExport_Click(object sender, EventArgs e)
		{
			string folder = AldaVik.AldaVik.ShowOpenFileDialog("", "Select folder to export to", AldaVik.AldaVik.GetValue(AldaVik.AldaVik.RegKeyLastExportPath).ToString());
			if (folder.Equals(""))
				return;
			// Remembered as the starting folder for the next import or export.
			AldaVik.AldaVik.SaveValue(AldaVik.AldaVik.RegKeyLastExportPath, folder);
			List<string> profileKeys = new List<string>();
			foreach (KeyValuePair<string, string> profile in AldaVik.AldaVik.GetProfiles())
				profileKeys.Add(profile.Key);
			// For example, a folder "\\Storage" gives "\\Storage\\" + GTriggerAppName + ".xml".
			string file = folder + "\\" + AldaVik.AldaVik.GTriggerAppName + ".xml";
			if (AldaVik.AldaVik.Export(file, true, profileKeys.ToArray()))
				MessageBox.Show("Settings exported to\n" + file);
			else
				MessageBox.Show("Error while exporting settings!");
		}

		private void mnuExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// ItemActivate on the gesture list reuses btnEditAction_Click, double-click on an item
		/// opens the editor, and the three auto-trigger controls share AutoTrigger_Changed.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.mnuMenu = new System.Windows.Forms.MenuItem();
			this.mnuStartService = new System.Windows.Forms.MenuItem();
			this.mnuStopService = new System.Windows.Forms.MenuItem();
			this.mnuRestartService = new System.Windows.Forms.MenuItem();
			this.mnuImport = new System.Windows.Forms.MenuItem();
			this.mnuExport = new System.Windows.Forms.MenuItem();
			this.cboProfile = new System.Windows.Forms.ComboBox();
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tabPageActions = new System.Windows.Forms.TabPage();
			this.tabPageProfiles = new System.Windows.Forms.TabPage();
			this.tabPageSettings = new System.Windows.Forms.TabPage();
			this.lvGestures = new System.Windows.Forms.ListView();
			this.colGesture = new System.Windows.Forms.ColumnHeader();
			this.colAction = new System.Windows.Forms.ColumnHeader();
			this.btnEditAction = new System.Windows.Forms.Button();
			this.chkSameActionsFDFU = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtNewProfile = new System.Windows.Forms.TextBox();
			this.btnNewProfile = new System.Windows.Forms.Button();
			this.btnDeleteProfile = new System.Windows.Forms.Button();
			this.btnActivateProfile = new System.Windows.Forms.Button();
			this.lblActiveProfile = new System.Windows.Forms.Label();
			this.chkAutoTrigger = new System.Windows.Forms.CheckBox();
			this.cboAutoTrigger = new System.Windows.Forms.ComboBox();
			this.txtAutoTriggerProgram = new System.Windows.Forms.TextBox();
			this.btnAutoTriggerProgram = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.txtThresholdX = new System.Windows.Forms.TextBox();
			this.txtThresholdY = new System.Windows.Forms.TextBox();
			this.txtThresholdZ = new System.Windows.Forms.TextBox();
			this.chkDiscardAccidentalShakes = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtOSDTimeout = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtVibrate = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtVibrateLED = new System.Windows.Forms.TextBox();
			this.chkSound = new System.Windows.Forms.CheckBox();
			this.chkSuspendServiceDuringCall = new System.Windows.Forms.CheckBox();
			this.chkDisableActionsScreenOff = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtSuspendExceptions = new System.Windows.Forms.TextBox();
			this.btnSuspendExceptions = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.txtDisableExceptions = new System.Windows.Forms.TextBox();
			this.btnDisableExceptions = new System.Windows.Forms.Button();
			this.chkRunOnStartup = new System.Windows.Forms.CheckBox();
			this.btnSaveSettings = new System.Windows.Forms.Button();
			this.tabMain.SuspendLayout();
			this.tabPageActions.SuspendLayout();
			this.tabPageProfiles.SuspendLayout();
			this.tabPageSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.mnuExit);
			this.mainMenu1.MenuItems.Add(this.mnuMenu);
			// 
			// mnuExit
			// 
			this.mnuExit.Text = "Exit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// mnuMenu
			// 
			this.mnuMenu.MenuItems.Add(this.mnuStartService);
			this.mnuMenu.MenuItems.Add(this.mnuStopService);
			this.mnuMenu.MenuItems.Add(this.mnuRestartService);
			this.mnuMenu.MenuItems.Add(this.mnuImport);
			this.mnuMenu.MenuItems.Add(this.mnuExport);
			this.mnuMenu.Text = "Menu";
			// 
			// mnuStartService
			// 
			this.mnuStartService.Text = "Start Service";
			this.mnuStartService.Click += new System.EventHandler(this.mnuStartService_Click);
			// 
			// mnuStopService
			// 
			this.mnuStopService.Text = "Stop Service";
			this.mnuStopService.Click += new System.EventHandler(this.mnuStopService_Click);
			// 
			// mnuRestartService
			// 
			this.mnuRestartService.Text = "Restart Service";
			this.mnuRestartService.Click += new System.EventHandler(this.mnuRestartService_Click);
			// 
			// mnuImport
			// 
			this.mnuImport.Text = "Import...";
			this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
			// 
			// mnuExport
			// 
			this.mnuExport.Text = "Export...";
			this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
			// 
			// cboProfile
			// 
			this.cboProfile.Dock = System.Windows.Forms.DockStyle.Top;
			this.cboProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboProfile.Name = "cboProfile";
			this.cboProfile.Size = new System.Drawing.Size(240, 22);
			this.cboProfile.TabIndex = 0;
			this.cboProfile.SelectedIndexChanged += new System.EventHandler(this.cboProfile_SelectedIndexChanged);
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tabPageActions);
			this.tabMain.Controls.Add(this.tabPageProfiles);
			this.tabMain.Controls.Add(this.tabPageSettings);
			this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.TabIndex = 1;
			// 
			// tabPageActions
			// 
			this.tabPageActions.Controls.Add(this.chkSameActionsFDFU);
			this.tabPageActions.Controls.Add(this.btnEditAction);
			this.tabPageActions.Controls.Add(this.lvGestures);
			this.tabPageActions.Name = "tabPageActions";
			this.tabPageActions.Text = "Actions";
			// 
			// lvGestures
			// 
			this.lvGestures.CheckBoxes = true;
			this.lvGestures.Columns.Add(this.colGesture);
			this.lvGestures.Columns.Add(this.colAction);
			this.lvGestures.FullRowSelect = true;
			this.lvGestures.Location = new System.Drawing.Point(0, 0);
			this.lvGestures.Name = "lvGestures";
			this.lvGestures.Size = new System.Drawing.Size(232, 170);
			this.lvGestures.TabIndex = 0;
			this.lvGestures.View = System.Windows.Forms.View.Details;
			this.lvGestures.ItemActivate += new System.EventHandler(this.btnEditAction_Click);
			this.lvGestures.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvGestures_ItemCheck);
			// 
			// colGesture
			// 
			this.colGesture.Text = "Gesture";
			this.colGesture.Width = 100;
			// 
			// colAction
			// 
			this.colAction.Text = "Action";
			this.colAction.Width = 200;
			// 
			// btnEditAction
			// 
			this.btnEditAction.Location = new System.Drawing.Point(4, 174);
			this.btnEditAction.Name = "btnEditAction";
			this.btnEditAction.Size = new System.Drawing.Size(72, 24);
			this.btnEditAction.TabIndex = 1;
			this.btnEditAction.Text = "Edit...";
			this.btnEditAction.Click += new System.EventHandler(this.btnEditAction_Click);
			// 
			// chkSameActionsFDFU
			// 
			this.chkSameActionsFDFU.Location = new System.Drawing.Point(4, 198);
			this.chkSameActionsFDFU.Name = "chkSameActionsFDFU";
			this.chkSameActionsFDFU.Size = new System.Drawing.Size(226, 20);
			this.chkSameActionsFDFU.TabIndex = 2;
			this.chkSameActionsFDFU.Text = "Same actions face down";
			this.chkSameActionsFDFU.CheckedChanged += new System.EventHandler(this.chkSameActionsFDFU_CheckedChanged);
			// 
			// tabPageProfiles
			// 
			this.tabPageProfiles.Controls.Add(this.btnAutoTriggerProgram);
			this.tabPageProfiles.Controls.Add(this.txtAutoTriggerProgram);
			this.tabPageProfiles.Controls.Add(this.cboAutoTrigger);
			this.tabPageProfiles.Controls.Add(this.chkAutoTrigger);
			this.tabPageProfiles.Controls.Add(this.lblActiveProfile);
			this.tabPageProfiles.Controls.Add(this.btnActivateProfile);
			this.tabPageProfiles.Controls.Add(this.btnDeleteProfile);
			this.tabPageProfiles.Controls.Add(this.btnNewProfile);
			this.tabPageProfiles.Controls.Add(this.txtNewProfile);
			this.tabPageProfiles.Controls.Add(this.label1);
			this.tabPageProfiles.Name = "tabPageProfiles";
			this.tabPageProfiles.Text = "Profiles";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(226, 18);
			this.label1.Text = "New profile name:";
			// 
			// txtNewProfile
			// 
			this.txtNewProfile.Location = new System.Drawing.Point(4, 22);
			this.txtNewProfile.Name = "txtNewProfile";
			this.txtNewProfile.Size = new System.Drawing.Size(150, 21);
			this.txtNewProfile.TabIndex = 0;
			// 
			// btnNewProfile
			// 
			this.btnNewProfile.Location = new System.Drawing.Point(158, 20);
			this.btnNewProfile.Name = "btnNewProfile";
			this.btnNewProfile.Size = new System.Drawing.Size(72, 24);
			this.btnNewProfile.TabIndex = 1;
			this.btnNewProfile.Text = "New";
			this.btnNewProfile.Click += new System.EventHandler(this.btnNewProfile_Click);
			// 
			// btnDeleteProfile
			// 
			this.btnDeleteProfile.Location = new System.Drawing.Point(4, 48);
			this.btnDeleteProfile.Name = "btnDeleteProfile";
			this.btnDeleteProfile.Size = new System.Drawing.Size(72, 24);
			this.btnDeleteProfile.TabIndex = 2;
			this.btnDeleteProfile.Text = "Delete";
			this.btnDeleteProfile.Click += new System.EventHandler(this.btnDeleteProfile_Click);
			// 
			// btnActivateProfile
			// 
			this.btnActivateProfile.Location = new System.Drawing.Point(80, 48);
			this.btnActivateProfile.Name = "btnActivateProfile";
			this.btnActivateProfile.Size = new System.Drawing.Size(90, 24);
			this.btnActivateProfile.TabIndex = 3;
			this.btnActivateProfile.Text = "Make Active";
			this.btnActivateProfile.Click += new System.EventHandler(this.btnActivateProfile_Click);
			// 
			// lblActiveProfile
			// 
			this.lblActiveProfile.Location = new System.Drawing.Point(4, 76);
			this.lblActiveProfile.Name = "lblActiveProfile";
			this.lblActiveProfile.Size = new System.Drawing.Size(226, 18);
			// 
			// chkAutoTrigger
			// 
			this.chkAutoTrigger.Location = new System.Drawing.Point(4, 102);
			this.chkAutoTrigger.Name = "chkAutoTrigger";
			this.chkAutoTrigger.Size = new System.Drawing.Size(226, 20);
			this.chkAutoTrigger.TabIndex = 4;
			this.chkAutoTrigger.Text = "Auto-trigger this profile when:";
			this.chkAutoTrigger.CheckedChanged += new System.EventHandler(this.AutoTrigger_Changed);
			// 
			// cboAutoTrigger
			// 
			this.cboAutoTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAutoTrigger.Location = new System.Drawing.Point(4, 124);
			this.cboAutoTrigger.Name = "cboAutoTrigger";
			this.cboAutoTrigger.Size = new System.Drawing.Size(226, 22);
			this.cboAutoTrigger.TabIndex = 5;
			this.cboAutoTrigger.SelectedIndexChanged += new System.EventHandler(this.AutoTrigger_Changed);
			// 
			// txtAutoTriggerProgram
			// 
			this.txtAutoTriggerProgram.Location = new System.Drawing.Point(4, 150);
			this.txtAutoTriggerProgram.Name = "txtAutoTriggerProgram";
			this.txtAutoTriggerProgram.Size = new System.Drawing.Size(190, 21);
			this.txtAutoTriggerProgram.TabIndex = 6;
			this.txtAutoTriggerProgram.TextChanged += new System.EventHandler(this.AutoTrigger_Changed);
			// 
			// btnAutoTriggerProgram
			// 
			this.btnAutoTriggerProgram.Location = new System.Drawing.Point(198, 148);
			this.btnAutoTriggerProgram.Name = "btnAutoTriggerProgram";
			this.btnAutoTriggerProgram.Size = new System.Drawing.Size(32, 24);
			this.btnAutoTriggerProgram.TabIndex = 7;
			this.btnAutoTriggerProgram.Text = "...";
			this.btnAutoTriggerProgram.Click += new System.EventHandler(this.btnAutoTriggerProgram_Click);
			// 
			// tabPageSettings
			// 
			this.tabPageSettings.AutoScroll = true;
			this.tabPageSettings.Controls.Add(this.btnSaveSettings);
			this.tabPageSettings.Controls.Add(this.chkRunOnStartup);
			this.tabPageSettings.Controls.Add(this.btnDisableExceptions);
			this.tabPageSettings.Controls.Add(this.txtDisableExceptions);
			this.tabPageSettings.Controls.Add(this.label7);
			this.tabPageSettings.Controls.Add(this.btnSuspendExceptions);
			this.tabPageSettings.Controls.Add(this.txtSuspendExceptions);
			this.tabPageSettings.Controls.Add(this.label6);
			this.tabPageSettings.Controls.Add(this.chkDisableActionsScreenOff);
			this.tabPageSettings.Controls.Add(this.chkSuspendServiceDuringCall);
			this.tabPageSettings.Controls.Add(this.chkSound);
			this.tabPageSettings.Controls.Add(this.txtVibrateLED);
			this.tabPageSettings.Controls.Add(this.label5);
			this.tabPageSettings.Controls.Add(this.txtVibrate);
			this.tabPageSettings.Controls.Add(this.label4);
			this.tabPageSettings.Controls.Add(this.txtOSDTimeout);
			this.tabPageSettings.Controls.Add(this.label3);
			this.tabPageSettings.Controls.Add(this.chkDiscardAccidentalShakes);
			this.tabPageSettings.Controls.Add(this.txtThresholdZ);
			this.tabPageSettings.Controls.Add(this.txtThresholdY);
			this.tabPageSettings.Controls.Add(this.txtThresholdX);
			this.tabPageSettings.Controls.Add(this.label2);
			this.tabPageSettings.Name = "tabPageSettings";
			this.tabPageSettings.Text = "Settings";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(4, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 18);
			this.label2.Text = "Thresholds:";
			// 
			// txtThresholdX
			// 
			this.txtThresholdX.Location = new System.Drawing.Point(98, 4);
			this.txtThresholdX.Name = "txtThresholdX";
			this.txtThresholdX.Size = new System.Drawing.Size(40, 21);
			this.txtThresholdX.TabIndex = 0;
			// 
			// txtThresholdY
			// 
			this.txtThresholdY.Location = new System.Drawing.Point(142, 4);
			this.txtThresholdY.Name = "txtThresholdY";
			this.txtThresholdY.Size = new System.Drawing.Size(40, 21);
			this.txtThresholdY.TabIndex = 1;
			// 
			// txtThresholdZ
			// 
			this.txtThresholdZ.Location = new System.Drawing.Point(186, 4);
			this.txtThresholdZ.Name = "txtThresholdZ";
			this.txtThresholdZ.Size = new System.Drawing.Size(40, 21);
			this.txtThresholdZ.TabIndex = 2;
			// 
			// chkDiscardAccidentalShakes
			// 
			this.chkDiscardAccidentalShakes.Location = new System.Drawing.Point(4, 28);
			this.chkDiscardAccidentalShakes.Name = "chkDiscardAccidentalShakes";
			this.chkDiscardAccidentalShakes.Size = new System.Drawing.Size(226, 20);
			this.chkDiscardAccidentalShakes.TabIndex = 3;
			this.chkDiscardAccidentalShakes.Text = "Discard accidental shakes";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(4, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(130, 18);
			this.label3.Text = "OSD timeout (ms):";
			// 
			// txtOSDTimeout
			// 
			this.txtOSDTimeout.Location = new System.Drawing.Point(142, 52);
			this.txtOSDTimeout.Name = "txtOSDTimeout";
			this.txtOSDTimeout.Size = new System.Drawing.Size(84, 21);
			this.txtOSDTimeout.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(4, 78);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(130, 18);
			this.label4.Text = "Vibrate (ms):";
			// 
			// txtVibrate
			// 
			this.txtVibrate.Location = new System.Drawing.Point(142, 76);
			this.txtVibrate.Name = "txtVibrate";
			this.txtVibrate.Size = new System.Drawing.Size(84, 21);
			this.txtVibrate.TabIndex = 5;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(4, 102);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(130, 18);
			this.label5.Text = "Vibrate LED number:";
			// 
			// txtVibrateLED
			// 
			this.txtVibrateLED.Location = new System.Drawing.Point(142, 100);
			this.txtVibrateLED.Name = "txtVibrateLED";
			this.txtVibrateLED.Size = new System.Drawing.Size(84, 21);
			this.txtVibrateLED.TabIndex = 6;
			// 
			// chkSound
			// 
			this.chkSound.Location = new System.Drawing.Point(4, 124);
			this.chkSound.Name = "chkSound";
			this.chkSound.Size = new System.Drawing.Size(226, 20);
			this.chkSound.TabIndex = 7;
			this.chkSound.Text = "Play sound on trigger";
			// 
			// chkSuspendServiceDuringCall
			// 
			this.chkSuspendServiceDuringCall.Location = new System.Drawing.Point(4, 146);
			this.chkSuspendServiceDuringCall.Name = "chkSuspendServiceDuringCall";
			this.chkSuspendServiceDuringCall.Size = new System.Drawing.Size(226, 20);
			this.chkSuspendServiceDuringCall.TabIndex = 8;
			this.chkSuspendServiceDuringCall.Text = "Suspend service during a call";
			// 
			// chkDisableActionsScreenOff
			// 
			this.chkDisableActionsScreenOff.Location = new System.Drawing.Point(4, 168);
			this.chkDisableActionsScreenOff.Name = "chkDisableActionsScreenOff";
			this.chkDisableActionsScreenOff.Size = new System.Drawing.Size(226, 20);
			this.chkDisableActionsScreenOff.TabIndex = 9;
			this.chkDisableActionsScreenOff.Text = "No actions while the screen is off";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(4, 192);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(226, 18);
			this.label6.Text = "Suspend service for programs:";
			// 
			// txtSuspendExceptions
			// 
			this.txtSuspendExceptions.Location = new System.Drawing.Point(4, 210);
			this.txtSuspendExceptions.Name = "txtSuspendExceptions";
			this.txtSuspendExceptions.Size = new System.Drawing.Size(190, 21);
			this.txtSuspendExceptions.TabIndex = 10;
			// 
			// btnSuspendExceptions
			// 
			this.btnSuspendExceptions.Location = new System.Drawing.Point(198, 208);
			this.btnSuspendExceptions.Name = "btnSuspendExceptions";
			this.btnSuspendExceptions.Size = new System.Drawing.Size(32, 24);
			this.btnSuspendExceptions.TabIndex = 11;
			this.btnSuspendExceptions.Text = "...";
			this.btnSuspendExceptions.Click += new System.EventHandler(this.btnSuspendExceptions_Click);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(4, 236);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(226, 18);
			this.label7.Text = "No actions in programs:";
			// 
			// txtDisableExceptions
			// 
			this.txtDisableExceptions.Location = new System.Drawing.Point(4, 254);
			this.txtDisableExceptions.Name = "txtDisableExceptions";
			this.txtDisableExceptions.Size = new System.Drawing.Size(190, 21);
			this.txtDisableExceptions.TabIndex = 12;
			// 
			// btnDisableExceptions
			// 
			this.btnDisableExceptions.Location = new System.Drawing.Point(198, 252);
			this.btnDisableExceptions.Name = "btnDisableExceptions";
			this.btnDisableExceptions.Size = new System.Drawing.Size(32, 24);
			this.btnDisableExceptions.TabIndex = 13;
			this.btnDisableExceptions.Text = "...";
			this.btnDisableExceptions.Click += new System.EventHandler(this.btnDisableExceptions_Click);
			// 
			// chkRunOnStartup
			// 
			this.chkRunOnStartup.Location = new System.Drawing.Point(4, 280);
			this.chkRunOnStartup.Name = "chkRunOnStartup";
			this.chkRunOnStartup.Size = new System.Drawing.Size(226, 20);
			this.chkRunOnStartup.TabIndex = 14;
			this.chkRunOnStartup.Text = "Run service on device startup";
			// 
			// btnSaveSettings
			// 
			this.btnSaveSettings.Location = new System.Drawing.Point(4, 304);
			this.btnSaveSettings.Name = "btnSaveSettings";
			this.btnSaveSettings.Size = new System.Drawing.Size(72, 24);
			this.btnSaveSettings.TabIndex = 15;
			this.btnSaveSettings.Text = "Save";
			this.btnSaveSettings.Click += new System.EventHandler(this.btnSaveSettings_Click);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.tabMain);
			this.Controls.Add(this.cboProfile);
			this.Menu = this.mainMenu1;
			this.Name = "frmMain";
			this.Text = "G-Trigger";
			this.tabMain.ResumeLayout(false);
			this.tabPageActions.ResumeLayout(false);
			this.tabPageProfiles.ResumeLayout(false);
			this.tabPageSettings.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
