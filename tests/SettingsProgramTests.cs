/*
 * Drives the settings window and its action dialog through their controls and menus, then checks
 * both the screen and the values AldaVik stores. Open builds the main window on a chosen tab and
 * keeps it in main, which Find searches and Dispose frees, so Find works only after Open. Dialogs
 * handles the message boxes and forms opened during a click, runs a handler on each and records
 * the messages shown. FromMenu wraps this for menu items that open a file dialog. Some tests then
 * run the service on sensor readings to confirm that a stored action takes effect.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static GTrigger.Tests.Phone;

namespace GTrigger.Tests
{
    /// <summary>
    /// The settings program (GTrigger): its main window driven as a user drives it.
    /// </summary>
    public class SettingsProgramTests : IDisposable
    {
        /// <summary>
        /// The window opened by Open. It stays null when a test never opens it, which Dispose
        /// checks.
        /// </summary>
        frmMain main;

        public SettingsProgramTests()
        {
            Fresh();
        }

        /// <summary>
        /// Selects the tab by its visible text; Single throws if no tab, or more than one, has that
        /// text. DoEvents lets the tab-change handlers run before the test touches controls on that
        /// tab.
        /// </summary>
        frmMain Open(string tab)
        {
            main = new frmMain();
            main.Show();
            TabControl tabs = Dialogs.Find<TabControl>(main, "tabMain");
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Text == tab);
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// Searches the window Open stored, so it must not be called before Open.
        /// </summary>
        T Find<T>(string name) where T : Control
        {
            return Dialogs.Find<T>(main, name);
        }

        public void Dispose()
        {
            if (main != null)
                main.Dispose();
        }

        [Fact]
        public void StartConvertsTheOldSettingsAndListsThem()
        {
            // The old settings are plain strings with a RegKey prefix under the G-Trigger key.
            // Registry.SetValue creates the keys when they are missing.
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\G-Trigger", "RegKeyVibrateLED", "1");
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\G-Trigger", "RegKeyThresholdX", "33");
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\G-Trigger\Profile0", "RegKeyProfileName", "Old");
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\G-Trigger\Profile0", "RegKeyXLtoR", "GTRinger,1");
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\G-Trigger\Profile0", "RegKeyXLtoREnabled", "True");

            // Opening the window converts the old settings; the assertions check the converted
            // values.
            Open("Actions");

            Assert.Equal("Old", Find<ComboBox>("cboProfile").Text);
            ListViewItem first = Find<ListView>("lvGestures").Items[0];
            // GTRinger,1 is listed as Ringer (Vibrate), and RegKeyXLtoREnabled set to True becomes
            // the checked box.
            Assert.Equal(new[] { "Left to Right", "Ringer (Vibrate)" }, first.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            Assert.True(first.Checked);
            Assert.Equal("33", Find<TextBox>("txtThresholdX").Text);
        }

        [Fact]
        public void NewProfileNeedsAName()
        {
            Open("Profiles");

            // With the name box empty, the click only shows a message and stores nothing.
            using (Dialogs dialogs = new Dialogs(Dialogs.Yes))
            {
                Find<Button>("btnNewProfile").PerformClick();
                Assert.Equal(new[] { "Please enter a name for the new profile!" }, dialogs.MessageBoxes);
            }
            Assert.Empty(AldaVik.AldaVik.GetProfiles());

            Find<TextBox>("txtNewProfile").Text = "Work";
            Find<Button>("btnNewProfile").PerformClick();

            // GetProfiles returns key and name pairs. The typed name is the stored value, and the
            // new profile becomes the selected one.
            Assert.Equal(new[] { "Work" }, AldaVik.AldaVik.GetProfiles().Select(p => p.Value));
            Assert.Equal("Work", Find<ComboBox>("cboProfile").Text);
        }

        [Fact]
        public void ActionsAreAssignedThroughTheActionDialog()
        {
            Profile("Profile0", "Default");
            Open("Actions");
            ListView gestures = Find<ListView>("lvGestures");

            gestures.Items[0].Selected = true;
            // The handler runs when the action dialog opens during the click and fills it in;
            // Apply closes the dialog with that choice.
            using (new Dialogs(form =>
            {
                // SelectedValue picks the action by its stored name, not by the text shown.
                Dialogs.Find<ComboBox>(form, "cboGTAction").SelectedValue = "GTDialNumber";
                Dialogs.Find<TextBox>(form, "txtDialNumber").Text = "5551234";
                Dialogs.Menu(form, "Apply");
            }))
                Find<Button>("btnEditAction").PerformClick();
            gestures.Items[1].Selected = true;
            using (new Dialogs(form =>
            {
                Dialogs.Find<ComboBox>(form, "cboGTAction").SelectedValue = "GTLaunchApplication";
                Dialogs.Find<TextBox>(form, "txtLaunchAppPath").Text = "/usr/bin/touch";
                // Condition component index 1 with the value Mail becomes the condition text
                // checked below.
                Dialogs.Find<ComboBox>(form, "cboConditionComponents").SelectedIndex = 1;
                Dialogs.Find<TextBox>(form, "txtConditionValue").Text = "Mail";
                Dialogs.Menu(form, "Apply");
            }))
                Find<Button>("btnEditAction").PerformClick();

            // The dial action ends in False, which is shown as No Prompt. The launch action
            // carries its condition after the path as _##Con##_1,0,Mail,False.
            Assert.Equal("GTDialNumber,5551234,False", AldaVik.AldaVik.GetValue("Profile0\\XLtoR"));
            Assert.Equal("GTLaunchApplication,/usr/bin/touch,_##Con##_1,0,Mail,False", AldaVik.AldaVik.GetValue("Profile0\\XRtoL"));
            Assert.Equal("Dial Number 5551234 (No Prompt)", gestures.Items[0].SubItems[1].Text);
            // A launch with a condition is shown in brackets, with the path in upper case.
            Assert.Equal("[Launch '/USR/BIN/TOUCH' ]", gestures.Items[1].SubItems[1].Text);
            Assert.True(gestures.Items[1].Checked);

            // Unchecking a row stores its Enabled value at once, without any save.
            gestures.Items[0].Checked = false;
            Assert.Equal("False", AldaVik.AldaVik.GetValue("Profile0\\XLtoREnabled"));
        }

        [Fact]
        public void ActionDialogRemembersTheLastScreenshotFolder()
        {
            string dir = TempDir();
            string action;
            // The first dialog applies a screenshot action with a folder and the prefix Snap. The
            // second dialog, a new instance, is only read and then cancelled.
            using (new Dialogs(form =>
            {
                Dialogs.Find<ComboBox>(form, "cboGTAction").SelectedValue = "GTSaveScreenShot";
                Dialogs.Find<TextBox>(form, "txtSSPath").Text = dir;
                Dialogs.Find<TextBox>(form, "txtSSFilePrefix").Text = "Snap";
                Dialogs.Find<ComboBox>(form, "cboImageType").Text = "png";
                Dialogs.Menu(form, "Apply");
            }))
                new frmAction().ShowForAction(out action, "");

            string shownPath = null, shownPrefix = null;
            using (new Dialogs(form =>
            {
                shownPath = Dialogs.Find<TextBox>(form, "txtSSPath").Text;
                shownPrefix = Dialogs.Find<TextBox>(form, "txtSSFilePrefix").Text;
                Dialogs.Menu(form, "Cancel");
            }))
                new frmAction().ShowForAction(out action, "");

            Assert.Equal(new[] { dir, "Snap" }, new[] { shownPath, shownPrefix });
            // Cancel leaves the out action empty.
            Assert.Equal("", action);
        }

        [Fact]
        public void SettingsTakeOnlyNumbersWhereNumbersBelong()
        {
            Open("Settings");
            // All six number boxes first get valid values, so ThresholdX is the only bad one.
            string[] numbers = { "txtThresholdX", "txtThresholdY", "txtThresholdZ", "txtOSDTimeout", "txtVibrate", "txtVibrateLED" };
            foreach (string box in numbers)
                Find<TextBox>(box).Text = "20";
            Find<TextBox>("txtThresholdX").Text = "abc";
            Find<CheckBox>("chkSound").Checked = true;

            using (Dialogs dialogs = new Dialogs(Dialogs.Yes))
            {
                Find<Button>("btnSaveSettings").PerformClick();
                Assert.Equal(new[] { "Please enter a whole number for ThresholdX!" }, dialogs.MessageBoxes);
            }
            // A bad number stops the whole save: ThresholdY, although valid, is still unset, and
            // GetValue returns it as an empty string.
            Assert.Equal("", AldaVik.AldaVik.GetValue("ThresholdY"));

            Find<TextBox>("txtThresholdX").Text = "30";
            // The text box already lists notes.exe, and the process picker appends the chosen
            // program after a comma.
            Find<TextBox>("txtSuspendExceptions").Text = "notes.exe";
            using (new Dialogs(form =>
            {
                Dialogs.Find<ListBox>(form, "lstProcesses").SelectedItem = "xunit.console.exe";
                Dialogs.Menu(form, "Select");
            }))
                Find<Button>("btnSuspendExceptions").PerformClick();
            Find<Button>("btnSaveSettings").PerformClick();

            // Numbers are stored as integers and check boxes as the strings True or False.
            Assert.Equal(30, AldaVik.AldaVik.GetValue("ThresholdX"));
            Assert.Equal("True", AldaVik.AldaVik.GetValue("Sound"));
            Assert.Equal("notes.exe,xunit.console.exe", AldaVik.AldaVik.GetValue("SuspendExceptions"));
        }

        [Fact]
        public void ServiceIsStartedRestartedAndStoppedFromTheMenu()
        {
            Profile("Profile0", "Default", "XLtoR", "GTVolume,2,40");
            AldaVik.AldaVik.SaveValue("ActiveProfile", "Profile0");
            // Environment variables set here are inherited by the service processes the menu
            // starts. One shake comes first, then 400 changing readings that keep the service
            // alive through the restart.
            Environment.SetEnvironmentVariable("STANDIN_GSENSOR", Readings(Shake(0, true), string.Join(";", Enumerable.Range(0, 400).Select(i => "0 0 " + (i % 2)))));
            // Writes the settings out so the separately started service sees the profile just
            // saved.
            FlushSettings();
            Open("Actions");

            Dialogs.Menu(main, "Menu", "Start Service");
            WaitFor(ServiceRunning);
            // This log line shows the first instance saw the shake before the restart.
            WaitFor(() => Log().Contains("Event occured before vb:\nXLeftToRight"));
            int first = AldaVik.AldaVik.GetServiceHandle();
            Dialogs.Menu(main, "Menu", "Restart Service");
            // A new instance is recognised by a non-zero handle that differs from the first one.
            WaitFor(() => AldaVik.AldaVik.GetServiceHandle() > 0 && AldaVik.AldaVik.GetServiceHandle() != first);
            Dialogs.Menu(main, "Menu", "Stop Service");
            WaitFor(() => !ServiceRunning());

            using (Dialogs dialogs = new Dialogs(Dialogs.Yes))
            {
                // With nothing running, Stop only reports that.
                Dialogs.Menu(main, "Menu", "Stop Service");
                Assert.Equal(new[] { "The service is not running!" }, dialogs.MessageBoxes);
            }
        }

        /// <summary>
        /// Clicks Menu > item, picks the entry in the file dialog (the folder it opens in when
        /// null), answers Yes to the rest and returns the messages shown.
        /// </summary>
        string[] FromMenu(string item, string pick)
        {
            // The handler runs for every form opened during the click. The file dialog is told
            // apart by its type, and every other form is answered Yes.
            using (Dialogs dialogs = new Dialogs(form =>
            {
                if (form is AldaVik.frmOpenFileDialog)
                {
                    // With no pick, whatever the dialog has selected in the folder it opens in is
                    // used.
                    if (pick != null)
                        Dialogs.Find<ListBox>(form, "lstEntries").SelectedItem = pick;
                    Dialogs.Menu(form, "Select");
                }
                else
                    Dialogs.Yes(form);
            }))
            {
                Dialogs.Menu(main, "Menu", item);
                // The messages are read before Dialogs is disposed.
                return dialogs.MessageBoxes;
            }
        }

        [Fact]
        public void ExportedSettingsImportBackAsASecondProfile()
        {
            Profile("Profile0", "Work", "XLtoR", "GTVolume,2,40");
            foreach (string number in new[] { "ThresholdX", "ThresholdY", "ThresholdZ", "OSDTimeout", "Vibrate", "VibrateLED" })
                AldaVik.AldaVik.SaveValue(number, 30);
            string dir = TempDir();
            AldaVik.AldaVik.SaveValue("LastExportPath", dir);
            Open("Actions");

            // In the message, each / in dir becomes \ and \G-Trigger.xml is appended.
            Assert.Equal(new[] { "Settings exported to\n" + dir.Replace('/', '\\') + "\\G-Trigger.xml" }, FromMenu("Export...", null));
            Assert.True(File.Exists(Path.Combine(dir, "G-Trigger.xml")));

            // Importing the same file adds its profile again, and since Work already exists the
            // copy is named Work1.
            FromMenu("Import...", "G-Trigger.xml");

            Assert.Equal(new[] { "Work", "Work1" }, Find<ComboBox>("cboProfile").Items.Cast<System.Collections.Generic.KeyValuePair<string, string>>().Select(p => p.Value));
        }

        [Fact]
        public void ImportTakesASettingsOnlyFileAndKeepsEveryImportedProfile()
        {
            foreach (string number in new[] { "ThresholdX", "ThresholdY", "ThresholdZ", "OSDTimeout", "Vibrate", "VibrateLED" })
                AldaVik.AldaVik.SaveValue(number, 30);
            string dir = TempDir();
            AldaVik.AldaVik.SaveValue("LastExportPath", dir);
            Open("Actions");
            // With no profile yet, the export holds the settings only.
            FromMenu("Export...", null);
            // Changed after the export, so reading 30 back shows the import replaced it.
            AldaVik.AldaVik.SaveValue("ThresholdX", 50);

            Assert.Contains("File successfully imported!", FromMenu("Import...", "G-Trigger.xml"));
            Assert.Equal(30, AldaVik.AldaVik.GetValue("ThresholdX"));

            Profile("Profile0", "Home", "XLtoR", "GTVolume,2,10");
            Profile("Profile1", "Car", "XLtoR", "GTVolume,2,20");
            // Export is called directly with both profile keys, without the menu, and must return
            // true.
            Assert.True(AldaVik.AldaVik.Export(Path.Combine(dir, "home-and-car.xml"), false, new[] { "Profile0", "Profile1" }));
            AldaVik.AldaVik.DeleteProfile("Profile1");
            AldaVik.AldaVik.DeleteProfile("Profile0");
            // Work now holds Profile0, so the imported Home and Car must take the next free keys.
            Profile("Profile0", "Work", "XLtoR", "GTVolume,2,30");

            Assert.Equal(new[] { "File successfully imported!" }, FromMenu("Import...", "home-and-car.xml"));

            // Keys are lower-cased and the lines sorted, so the check depends neither on key case
            // nor on listing order. Each imported profile keeps its own action.
            Assert.Equal(new[] { "profile0 Work GTVolume,2,30", "profile1 Home GTVolume,2,10", "profile2 Car GTVolume,2,20" },
                AldaVik.AldaVik.GetProfiles().Select(p => p.Key.ToLower() + " " + p.Value + " " + AldaVik.AldaVik.GetValue(p.Key + "\\XLtoR")).OrderBy(s => s));
        }

        [Fact]
        public void ProgramPickedForAGestureIsListedByNameAndLaunchedByTheGesture()
        {
            string dir = TempDir();
            // A shell script named notes.exe that creates ran.txt, so running it leaves a mark;
            // chmod makes it executable.
            File.WriteAllText(Path.Combine(dir, "notes.exe"), "#!/bin/sh\ntouch " + dir + "/ran.txt\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(dir, "notes.exe")).WaitForExit();
            Profile("Profile0", "Default");
            AldaVik.AldaVik.SaveValue("ActiveProfile", "Profile0");
            Open("Actions");
            ListView gestures = Find<ListView>("lvGestures");

            gestures.Items[0].Selected = true;
            // The handler runs for the action dialog and again for the file dialog that Browse
            // opens. The early return keeps the second call away from the action controls.
            using (new Dialogs(form =>
            {
                if (form is AldaVik.frmOpenFileDialog)
                {
                    Dialogs.Find<ListBox>(form, "lstEntries").SelectedItem = "notes.exe";
                    Dialogs.Menu(form, "Select");
                    return;
                }
                Dialogs.Find<ComboBox>(form, "cboGTAction").SelectedValue = "GTLaunchApplication";
                // Set to the folder that holds notes.exe before Browse is clicked.
                Dialogs.Find<TextBox>(form, "txtLaunchAppPath").Text = dir;
                Dialogs.Find<Button>(form, "btnBrowseApp").PerformClick();
                Dialogs.Menu(form, "Apply");
            }))
                Find<Button>("btnEditAction").PerformClick();

            // The picked program is listed by its name in upper case, without the extension.
            Assert.Equal("Launch 'NOTES'", gestures.Items[0].SubItems[1].Text);
            // One shake makes the service launch the script, which creates ran.txt.
            RunService(Readings(Shake(0, true)));
            Assert.True(File.Exists(Path.Combine(dir, "ran.txt")));
        }
    }
}
