using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AldaVik;
using Xunit;
using static GTrigger.Tests.Phone;

namespace GTrigger.Tests
{
    /// <summary>
    /// The shared library (AldaVik): actions, profiles, import and export, processes and its
    /// small dialogs, through the stand-in phone.
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// Each action is one comma-separated string, its name first and then its arguments.
        /// </summary>
        readonly GTCommands commands = new GTCommands();

        /// <summary>
        /// xUnit builds a new instance for every test, so this constructor resets the phone before
        /// each one.
        /// </summary>
        public LibraryTests()
        {
            Fresh();
        }

        [Fact]
        public void VolumeActionsSetAndAdjustTheDeviceVolume()
        {
            // Worked trace: mode 2 sets the volume to 40, mode 0 raises it by 20 to 60, and mode 1
            // lowers it by 50 to 10. Each range accepts a result up to two below the exact value.
            commands.Execute("GTVolume,2,40");
            Assert.InRange(AldaVik.AldaVik.GetDeviceVolume(), 39, 40);

            commands.Execute("GTVolume,0,20");
            Assert.InRange(AldaVik.AldaVik.GetDeviceVolume(), 58, 60);

            commands.Execute("GTVolume,1,50");
            Assert.InRange(AldaVik.AldaVik.GetDeviceVolume(), 8, 10);

            // Steps under 10 are refused and leave the volume as it is.
            commands.Execute("GTVolume,0,5");
            Assert.InRange(AldaVik.AldaVik.GetDeviceVolume(), 8, 10);
        }

        [Fact]
        public void RadioActionsSwitchAndToggleEachRadio()
        {
            // The Wi-Fi state is read first, so the toggle (mode 2) can be checked whatever state
            // the radio started in.
            bool wifi = RadioControl.RadioState("wifi");
            commands.Execute("GTRadioPower,wifi,2");
            Assert.Equal(!wifi, RadioControl.RadioState("wifi"));

            commands.Execute("GTRadioPower,bluetooth,1");
            Assert.True(RadioControl.RadioState("bluetooth"));
            commands.Execute("GTRadioPower,bluetooth,0");
            Assert.False(RadioControl.RadioState("bluetooth"));

            Assert.False(AldaVik.AldaVik.RadioState("infrared", 1));
        }

        [Fact]
        public void ScreenshotsAreNumberedAndNeverOverwritten()
        {
            // A new empty folder, so numbering starts at 1 and nothing is left over from another
            // run.
            string dir = TempDir();

            commands.Execute("GTSaveScreenShot," + dir + ",Shot,png,False");
            // The file appears some time after Execute returns. WaitFor polls and pumps messages
            // until it does, or fails after 20 seconds.
            WaitFor(() => File.Exists(Path.Combine(dir, "Shot1.png")));
            // Same folder and prefix again: the next free number is taken, so Shot1 is left as it
            // was.
            commands.Execute("GTSaveScreenShot," + dir + ",Shot,png,False");
            WaitFor(() => File.Exists(Path.Combine(dir, "Shot2.png")));

            using (System.Drawing.Image shot = System.Drawing.Image.FromFile(Path.Combine(dir, "Shot1.png")))
                Assert.Equal(new System.Drawing.Size(480, 640), shot.Size);
        }

        [Fact]
        public void RingerCyclesSilentVibrateSound()
        {
            // Starting from On shows that GetCurrentSoundType really overwrote the value.
            DeviceProfile.SoundType type = DeviceProfile.SoundType.On;
            commands.Execute("GTRinger,0");
            Assert.True(DeviceProfile.GetCurrentSoundType(ref type));
            Assert.Equal(DeviceProfile.SoundType.None, type);

            foreach (DeviceProfile.SoundType next in new[] { DeviceProfile.SoundType.Vibrate, DeviceProfile.SoundType.On, DeviceProfile.SoundType.None })
            {
                // Mode 3 steps the cycle once each time: None to Vibrate, Vibrate to On, and On
                // back to None.
                commands.Execute("GTRinger,3");
                DeviceProfile.GetCurrentSoundType(ref type);
                Assert.Equal(next, type);
            }
        }

        [Fact]
        public void ScreenPowerAndOrientationActionsToggle()
        {
            // Mode 1 puts the screen in a known state first; after that, each mode 2 flips it.
            commands.Execute("GTScreenPower,1,False");
            commands.Execute("GTScreenPower,2,False");
            Assert.False(AldaVik.AldaVik.isScreenOn());
            commands.Execute("GTScreenPower,2,False");
            Assert.True(AldaVik.AldaVik.isScreenOn());

            // Mode 0 sets orientation 0 first; after that, mode 8 flips between 0 and 4.
            commands.Execute("GTScreenOrientation,0");
            commands.Execute("GTScreenOrientation,8");
            Assert.Equal(4, DeviceScreen.GetScreenOrientation());
            commands.Execute("GTScreenOrientation,8");
            Assert.Equal(0, DeviceScreen.GetScreenOrientation());
        }

        [Fact]
        public void ProfilesAreNumberedSortedActivatedAndDeleted()
        {
            Profile("Profile0", "Home");
            Profile("Profile3", "Work");
            // A priority of -1 puts Work ahead of Home in the list.
            AldaVik.AldaVik.SaveValue("Profile3\\Priority", -1);
            // The new index is one past the highest used key (0 and 3 give 4); the gaps at 1 and 2
            // are not reused.
            Assert.Equal(4, AldaVik.AldaVik.GetNewProfileIndex());
            Assert.Equal(new[] { "Work", "Home" }, AldaVik.AldaVik.GetProfiles().Select(p => p.Value));

            Assert.True(AldaVik.AldaVik.ActivateProfile("Profile3"));
            Assert.Equal("Work", AldaVik.AldaVik.GetProfileDisplayName(AldaVik.AldaVik.GetValue("ActiveProfile").ToString()));

            Assert.True(AldaVik.AldaVik.DeleteProfile("Profile3"));
            Assert.Equal(new[] { "Home" }, AldaVik.AldaVik.GetProfiles().Select(p => p.Value));
            // Once its key is deleted, the profile can no longer be activated. The next index
            // falls back to 1.
            Assert.False(AldaVik.AldaVik.ActivateProfile("Profile3"));
            Assert.Equal(1, AldaVik.AldaVik.GetNewProfileIndex());
        }

        [Fact]
        public void ImportAddsProfilesUnderFreeKeysAndNames()
        {
            Profile("Profile0", "Work", "XLtoR", "GTVolume,2,40");
            foreach (string number in new[] { "ThresholdX", "ThresholdY", "ThresholdZ", "OSDTimeout", "Vibrate", "VibrateLED" })
                AldaVik.AldaVik.SaveValue(number, 30);
            string file = Path.Combine(TempDir(), "export.xml");
            Assert.True(AldaVik.AldaVik.Export(file, true, new[] { "Profile0" }));
            // This change after the export shows that the import brings the exported value 30
            // back.
            AldaVik.AldaVik.SaveValue("ThresholdX", 50);

            // Dialogs.Yes answers both the confirmation and the success box. MessageBoxes records
            // their texts in the order they opened.
            using (Dialogs dialogs = new Dialogs(Dialogs.Yes))
            {
                AldaVik.AldaVik.Import(file);
                Assert.Equal(new[] { "Selected configuration file contains settings which will be replaced with current settings.\n\nAre you sure to proceed?", "File successfully imported!" }, dialogs.MessageBoxes);
            }

            Assert.Equal(30, AldaVik.AldaVik.GetValue("ThresholdX"));
            // The imported copy takes the free key Profile1 and the name Work1, because Work is
            // already taken.
            Assert.Equal(new[] { "Work", "Work1" }, AldaVik.AldaVik.GetProfiles().Select(p => p.Value));
            Assert.Equal("GTVolume,2,40", AldaVik.AldaVik.GetValue("Profile1\\XLtoR"));
            Assert.Equal("True", AldaVik.AldaVik.GetValue("Profile1\\XLtoREnabled"));
        }

        [Fact]
        public void AutoTriggerPicksTheFirstProfileWhoseConditionHolds()
        {
            Profile("Profile0", "Notes");
            Profile("Profile1", "Music");
            AldaVik.AldaVik.SaveValue("Profile0\\AutoTriggerProfileEnabled", "True");
            AldaVik.AldaVik.SaveValue("Profile0\\AutoTriggerProfile", "ActiveProgram");
            AldaVik.AldaVik.SaveValue("Profile0\\AutoTriggerProgramName", "notes.exe");
            AldaVik.AldaVik.SaveValue("Profile1\\AutoTriggerProfileEnabled", "True");
            AldaVik.AldaVik.SaveValue("Profile1\\AutoTriggerProfile", "TF3DMusic");

            // The program name matches whatever its letter case.
            Assert.Equal("profile0", AldaVik.AldaVik.GetProfileKeyNameFromActiveProgram("NOTES.EXE").ToLower());
            // The player's state is static and outlives a test, and Fresh does not reset it. Pause
            // therefore sets a known stopped state first.
            HTCAudioManager player = new HTCAudioManager();
            player.Pause();
            Assert.Equal("", AldaVik.AldaVik.GetProfileKeyNameFromActiveProgram("mail.exe"));
            // PlayPause turns playing on, so the music condition of Profile1 now holds.
            player.PlayPause();
            Assert.Equal("profile1", AldaVik.AldaVik.GetProfileKeyNameFromActiveProgram("mail.exe").ToLower());
            // Stops the shared player so later tests start with it stopped.
            player.Pause();
        }

        [Fact]
        public void ForegroundAppIsTheProgramOfTheForegroundWindow()
        {
            // With no windows file set, the foreground program is the test runner itself.
            Assert.Equal("xunit.console.exe", AldaVik.AldaVik.GetForegroundApp());

            using (Process sleep = Process.Start("sleep", "10"))
            {
                Environment.SetEnvironmentVariable("STANDIN_WINDOWS", Windows(null, sleep.Id + " Sleep"));
                // The new process names its program once it has started it.
                WaitFor(() => AldaVik.AldaVik.GetForegroundApp(true) == "sleep");
                // Ends the child process, so it does not outlive the test.
                sleep.Kill();
            }
        }

        [Fact]
        public void TaskSwitchListsTheWindowsAndStepsToTheNextOne()
        {
            // The windows file lists windows front to back; Alpha is in front.
            string windows = Windows(null, "301 Alpha", "302 Desktop", "303 Bravo", "304 Charlie");
            Environment.SetEnvironmentVariable("STANDIN_WINDOWS", windows);

            commands.Execute("GTTaskSwitch,0");
            Form switcher = Application.OpenForms.OfType<frmTaskSwitch>().Single();
            Assert.True(switcher.Visible);
            // The Desktop window is left out of the list.
            Assert.Equal(new[] { "Alpha", "Bravo", "Charlie" }, Dialogs.Find<ListBox>(switcher, "lstTasks").Items.Cast<System.Collections.Generic.KeyValuePair<string, IntPtr>>().Select(w => w.Key));

            commands.Execute("GTTaskSwitch,1");
            // Stepping skips Desktop and moves Bravo to the front by rewriting the file.
            Assert.Equal("303 Bravo", File.ReadLines(windows).First());
            commands.Execute("GTTaskSwitch,1");
            // The window that is switched to moves to the front, and the rest keep their order.
            // The switcher form is closed afterwards.
            Assert.Equal(new[] { "304 Charlie", "303 Bravo", "301 Alpha", "302 Desktop" }, File.ReadAllLines(windows));
            Assert.Empty(Application.OpenForms.OfType<frmTaskSwitch>());
        }

        [Fact]
        public void RunOnStartupMakesAndRemovesTheServiceShortcut()
        {
            string shortcut = AldaVik.AldaVik.GetWindowsStartupFolder() + "\\G-TriggerService.lnk";

            Assert.True(AldaVik.AldaVik.SetRunAppOnStartup(true));
            Assert.True(AldaVik.AldaVik.GetRunAppOnStartup());
            string target = "\"" + AppDir + "\\G-TriggerService.exe\"";
            // The shortcut holds the quoted target's length, a '#' and the target itself. For
            // example, a 30-character target gives "30#" followed by the target.
            Assert.Equal(target.Length + "#" + target, File.ReadAllText(shortcut));

            Assert.True(AldaVik.AldaVik.SetRunAppOnStartup(false));
            Assert.False(AldaVik.AldaVik.GetRunAppOnStartup());
        }

        [Fact]
        public void FirstRunTurnsTheDebugLogOnBesideTheLibrary()
        {
            Assert.Equal(Path.GetDirectoryName(typeof(AldaVik.AldaVik).Assembly.Location), AppDir);

            // On fresh settings with no DebugLog value, this call stores "True" and writes the
            // line below to the log.
            AldaVik.AldaVik.LoadDebugLoggingMode();

            Assert.Equal("True", AldaVik.AldaVik.GetValue("DebugLog"));
            Assert.Contains("Debug log mode is enabled.", Log());
        }

        [Fact]
        public void OpenFileDialogBrowsesFoldersAndReturnsThePick()
        {
            // One subfolder, one text file and one picture. The filter lets the test check which
            // files are hidden.
            string dir = TempDir();
            Directory.CreateDirectory(Path.Combine(dir, "Pictures"));
            File.WriteAllText(Path.Combine(dir, "Pictures", "beach.png"), "");
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "");
            File.WriteAllText(Path.Combine(dir, "sky.jpg"), "");
            string[] listed = null;

            string picked;
            // The handler runs on the dialog's thread. The double-click opens Pictures, and Select
            // then returns beach.png from inside it.
            using (new Dialogs(form =>
            {
                ListBox entries = Dialogs.Find<ListBox>(form, "lstEntries");
                listed = entries.Items.Cast<string>().ToArray();
                entries.SelectedItem = "Pictures";
                Dialogs.DoubleClick(entries);
                entries.SelectedItem = "beach.png";
                Dialogs.Menu(form, "Select");
            }))
                picked = AldaVik.AldaVik.ShowOpenFileDialog("*.png,*.jpg", "Select wallpaper", dir);

            // The list shows ".." first, then folders, then files matching the filter; notes.txt
            // is left out.
            Assert.Equal(new[] { "..", "Pictures", "sky.jpg" }, listed);
            // Paths come back as the phone writes them.
            string phoneDir = dir.Replace('/', '\\');
            Assert.Equal(phoneDir + "\\Pictures\\beach.png", picked);

            // With an empty filter, a start path naming a file, and Select, the dialog returns the
            // folder that holds the file.
            using (new Dialogs(form => Dialogs.Menu(form, "Select")))
                Assert.Equal(phoneDir, AldaVik.AldaVik.ShowOpenFileDialog("", "Select folder", phoneDir + "\\notes.txt"));
            // Cancel returns an empty string, even with a null filter.
            using (new Dialogs(form => Dialogs.Menu(form, "Cancel")))
                Assert.Equal("", AldaVik.AldaVik.ShowOpenFileDialog(null, "Select program", dir));
        }

        [Fact]
        public void SelectProcessDialogReturnsTheChosenProgram()
        {
            using (new Dialogs(form =>
            {
                // The dialog lists running programs by file name, so the test runner's own program
                // can be picked.
                Dialogs.Find<ListBox>(form, "lstProcesses").SelectedItem = "xunit.console.exe";
                Dialogs.Menu(form, "Select");
            }))
                Assert.Equal("xunit.console.exe", AldaVik.AldaVik.ShowSelectProcessDialog());

            using (new Dialogs(form => Dialogs.Menu(form, "Cancel")))
                Assert.Equal("", AldaVik.AldaVik.ShowSelectProcessDialog());
        }
    }
}
