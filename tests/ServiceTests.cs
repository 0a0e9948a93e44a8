/*
 * Runs the service end to end on sensor readings, window lists and a call file given through the
 * environment, then checks what it prints, logs and leaves on disk. Each test saves a profile and
 * settings through AldaVik. It then starts the service as a process with RunService or
 * StartService, or calls its Main in this process when message boxes must be answered through
 * Dialogs. Finally it compares the printed volume calls, created files and log lines. xUnit builds
 * a new instance for each test, so the constructor resets the settings and makes Profile0 active
 * before every test, and Dispose stops any service and removes any scheduled start after it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static GTrigger.Tests.Phone;

namespace GTrigger.Tests
{
    /// <summary>
    /// The service (GTriggerService), started as a process the way its user starts it.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// Process id of the test runner itself. Window lists built with it make the runner own the
        /// foreground window, and the exception tests list that program as xunit.console.exe.
        /// </summary>
        static readonly int testsId = Process.GetCurrentProcess().Id;

        /// <summary>
        /// Runs before every test: Fresh resets the stored state, and Profile0 is made active so
        /// that a profile saved under Profile0 is the one the service uses.
        /// </summary>
        public ServiceTests()
        {
            Fresh();
            AldaVik.AldaVik.SaveValue("ActiveProfile", "Profile0");
        }

        /// <summary>
        /// Leaves no service and no scheduled start behind.
        /// </summary>
        public void Dispose()
        {
            // Stops any service a test left running. The delayed-start and refresh tests also
            // leave a scheduled start, which DeRegisterServiceRunAtRTC removes so it cannot start
            // a service during a later test.
            AldaVik.AldaVik.StopService();
            AldaVik.AldaVik.DeRegisterServiceRunAtRTC();
        }

        /// <summary>
        /// What the stand-in phone prints when the volume is set to percent.
        /// </summary>
        static string Volume(int percent)
        {
            // Both channels, the low and the high word, get the same level.
            return "waveOutSetVolume(0x" + ((ulong)0xFFFF * (ulong)percent / 100 * 0x10001).ToString("X8") + ")";
        }

        /// <summary>
        /// Picks the volume calls out of the printed output in the order they happened. After
        /// trimming, it drops as many leading characters as "[phone] " has, so each result compares
        /// directly with a Volume string.
        /// </summary>
        static string[] Volumes(string output)
        {
            return output.Split('\n').Where(l => l.Contains("waveOutSetVolume")).Select(l => l.Trim().Substring("[phone] ".Length)).ToArray();
        }

        [Fact]
        public void EachGestureFaceUpAndFaceDownRunsItsStoredAction()
        {
            // Face-up keys come first, then the face-down keys ending in FD. Key i gets volume
            // 5i+5, so XLtoR sets 5% and ZBtoFFD sets 60%.
            string[] keys = { "XLtoR", "XRtoL", "YTtoB", "YBtoT", "ZBtoF", "ZFtoB", "XRtoLFD", "XLtoRFD", "YTtoBFD", "YBtoTFD", "ZFtoBFD", "ZBtoFFD" };
            List<string> actions = new List<string>();
            for (int i = 0; i < keys.Length; i++)
                actions.AddRange(new[] { keys[i], "GTVolume,2," + (5 * i + 5) });
            Profile("Profile0", "Default", actions.ToArray());
            // A non-zero Vibrate turns on gesture feedback, which shows up in the output as the
            // LED line the last assertion expects.
            AldaVik.AldaVik.SaveValue("Vibrate", 20);
            List<string> shakes = new List<string>();
            // Shakes are built in the same order as the keys: face up before face down, axes X, Y,
            // Z, rising before falling. Because the assertion expects volumes 5 to 60 in order,
            // shake i must fire keys[i]. Face down, a rising X shake therefore fires XRtoLFD
            // rather than XLtoRFD.
            foreach (bool faceDown in new[] { false, true })
                for (int axis = 0; axis < 3; axis++)
                    foreach (bool rising in new[] { true, false })
                        shakes.Add(Shake(axis, rising, faceDown));

            string output = RunService(Readings(shakes.ToArray()));

            // Volume(5) is waveOutSetVolume(0x0CCC0CCC): 0xFFFF*5 is 327675, /100 truncates to
            // 3276 = 0xCCC, and multiplying by 0x10001 copies it into both words, padded to eight
            // digits.
            Assert.Equal(Enumerable.Range(0, 12).Select(i => Volume(5 * i + 5)), Volumes(output));
            Assert.Contains("[phone] LED 0 on", output);
        }

        [Fact]
        public void LaunchedProgramRunsAndADisabledGestureDoesNot()
        {
            string dir = TempDir();
            // Both gestures run touch on a file in a fresh folder, so whether a file exists
            // afterwards tells whether that gesture's action ran.
            Profile("Profile0", "Default", "XLtoR", "GTLaunchApplication,/usr/bin/touch," + dir + "/launched.txt",
                "XRtoL", "GTLaunchApplication,/usr/bin/touch," + dir + "/disabled.txt");
            // Stored as the string False: the XRtoL shake is still read, but its action must not
            // run.
            AldaVik.AldaVik.SaveValue("Profile0\\XRtoLEnabled", "False");
            AldaVik.AldaVik.SaveValue("OSDTimeout", 300);

            RunService(Readings(Shake(0, true), Shake(0, false)));

            Assert.True(File.Exists(dir + "/launched.txt"));
            Assert.False(File.Exists(dir + "/disabled.txt"));
            // The log must hold no error either, so a launch that failed without a visible sign
            // still fails the test.
            Assert.DoesNotContain("Error", Log());
        }

        [Fact]
        public void ConditionsAndDisableExceptionsDecideWhetherAnActionRuns()
        {
            string dir = TempDir();
            string touch = "GTLaunchApplication,/usr/bin/touch," + dir;
            // A condition follows the launch path as _##Con##_ and four comma-separated fields.
            // The settings tests show the dialog writing the chosen component index first, the
            // value third and False last.
            Profile("Profile0", "Default",
                "XLtoR", touch + "/title-matches.txt_##Con##_1,0,Mail,True",
                "XRtoL", touch + "/title-differs.txt_##Con##_1,0,Other,True",
                "YTtoB", touch + "/disabled-program.txt",
                "YBtoT", touch + "/override.txt_##Con##_0,0,,True");
            // The test runner is on this list and owns the foreground window. So
            // disabled-program.txt, whose action has no condition, must not be created, while both
            // conditions ending in True let their actions run.
            AldaVik.AldaVik.SaveValue("DisableExceptions", "notes.exe,xunit.console.exe");

            // The window list holds one window, titled Mail and owned by the test runner. The
            // condition on XLtoR matches it; the one on XRtoL, which asks for Other, does not.
            RunService(Readings(Shake(0, true), Shake(0, false), Shake(1, true), Shake(1, false)),
                new Dictionary<string, string> { { "STANDIN_WINDOWS", Windows(null, testsId + " Mail") } });

            Assert.True(File.Exists(dir + "/title-matches.txt"));
            Assert.False(File.Exists(dir + "/title-differs.txt"));
            Assert.False(File.Exists(dir + "/disabled-program.txt"));
            Assert.True(File.Exists(dir + "/override.txt"));
        }

        [Fact]
        public void ProfileAutoTriggeredByTheForegroundProgramIsUsedInsteadOfTheActiveOne()
        {
            // Profile0 would set 10% and Profile1 90%, so only the auto-trigger settings on
            // Profile1 decide which one the XLtoR shake uses.
            Profile("Profile0", "Default", "XLtoR", "GTVolume,2,10");
            Profile("Profile1", "Service", "XLtoR", "GTVolume,2,90");
            AldaVik.AldaVik.SaveValue("Profile1\\AutoTriggerProfileEnabled", "True");
            AldaVik.AldaVik.SaveValue("Profile1\\AutoTriggerProfile", "ActiveProgram");
            // The stand-in phone's foreground window belongs to the service itself here.
            AldaVik.AldaVik.SaveValue("Profile1\\AutoTriggerProgramName", "g-triggerservice.exe");

            string output = RunService(Readings(Shake(0, true)));

            // Volume(90): 0xFFFF*90/100 truncates to 58981 = 0xE665, giving
            // waveOutSetVolume(0xE665E665). This shows Profile1 ran even though Profile0 is the
            // active profile.
            Assert.Equal(new[] { Volume(90) }, Volumes(output));
        }

        [Fact]
        public void ServiceSuspendsDuringACallAndResumesWhenItEnds()
        {
            Profile("Profile0", "Default", "XLtoR", "GTVolume,2,40");
            AldaVik.AldaVik.SaveValue("SuspendServiceDuringCall", "True");
            // While this file exists the service counts as being in a call; deleting it ends the
            // call.
            string call = Path.Combine(TempDir(), "call");
            File.WriteAllText(call, "");
            // Thirty unchanged readings before the shake give the service time to suspend before
            // the shake arrives.
            string readings = Readings(string.Join(";", Enumerable.Repeat("0 0 0", 30)), Shake(0, true));

            Process service = StartService(readings, new Dictionary<string, string> { { "STANDIN_CALL", call } });
            WaitFor(() => Log().Contains("Service suspended successfully!"));
            // The pause gives a service that was not suspended time to act on the shake, so an
            // empty result means suspension held it back.
            Thread.Sleep(3000);
            Assert.Empty(Volumes(Output(service)));
            File.Delete(call);
            // Once the call ends, the service resumes, acts on the shake, and ends by itself when
            // its readings stop changing, as in the refresh test.
            Assert.True(service.WaitForExit(40000));

            Assert.Contains("Service will now resumed after suspend..", Log());
            Assert.Equal(new[] { Volume(40) }, Volumes(Output(service)));
        }

        [Fact]
        public void ServiceSuspendsWhileAListedProgramIsInFrontAndResumesWhenItLeaves()
        {
            Profile("Profile0", "Default", "XLtoR", "GTVolume,2,40");
            // The names are in upper case, and the awaited log line reports the foreground
            // program's name in upper case too.
            AldaVik.AldaVik.SaveValue("SuspendExceptions", "NOTES.EXE,XUNIT.CONSOLE.EXE");
            string readings = Readings(string.Join(";", Enumerable.Repeat("0 0 0", 30)), Shake(0, true));
            // The only window is owned by the test runner, which is on the suspend list.
            string windows = Windows(null, testsId + " Tests");

            Process service = StartService(readings, new Dictionary<string, string> { { "STANDIN_WINDOWS", windows } });
            WaitFor(() => Log().Contains("Process 'XUNIT.CONSOLE.EXE' found in suspend exception list, service will be now suspended!"));
            Thread.Sleep(3000);
            Assert.Empty(Volumes(Output(service)));
            // While suspended, the process stays alive and only waits.
            Assert.False(service.HasExited);

            // Rewrites the same window list with the service's own window first. The program in
            // front is then no longer on the suspend list, so the service resumes and applies the
            // shake.
            Windows(windows, service.Id + " Service", testsId + " Tests");

            WaitFor(() => Volumes(Output(service)).Length == 1);
            Assert.Contains("Service will now resumed after suspend..", Log());
        }

        [Fact]
        public void UnknownStartArgumentEndsTheService()
        {
            // An action is stored so that a service which ignored the argument would print a
            // volume call for the shake.
            Profile("Profile0", "Default", "XLtoR", "GTVolume,2,40");

            string output = RunService(Readings(Shake(0, true)), null, "-unknown");

            Assert.Contains("exiting as command not matched!", Log());
            // Neither the sensor message nor the loop start appears, so the service ended before
            // it opened the sensor.
            Assert.DoesNotContain("G-sensor", output);
            Assert.DoesNotContain("): start at", output);
        }

        [Fact]
        public void DelayedStartEndsAndTheServiceStartsFifteenSecondsLater()
        {
            Profile("Profile0", "Default", "XLtoR", "GTVolume,2,40");

            // -delayed schedules a later start and then exits.
            Process delayed = StartService(Readings(Shake(0, true)), null, "-delayed");
            Assert.True(delayed.WaitForExit(10000));
            // The 15 seconds run from when the start was scheduled, which is before this exit. The
            // lower bound leaves 3 seconds of slack, and the upper bound allows for slow startup.
            Stopwatch watch = Stopwatch.StartNew();
            Assert.Contains("Delayed startup, wait for 15 seconds before activating servie.", Log());
            Assert.DoesNotContain("G-sensor", Output(delayed));

            // The scheduled service writes to the output it was started from.
            WaitFor(() => Volumes(Output(delayed)).Length == 1, 30000);
            Assert.InRange(watch.ElapsedMilliseconds, 12000, 30000);
            // The scheduled instance is still running at the end; Dispose stops it.
            Assert.True(ServiceRunning());
        }

        [Fact]
        public void ServiceWhoseReadingsStopChangingEndsAndStartsAgainTwentySecondsLater()
        {
            Profile("Profile0", "Default", "XLtoR", "GTVolume,2,40");

            // One shake and nothing after it leaves the readings unchanging, which the service
            // takes as a sensor fault before ending.
            Process service = StartService(Readings(Shake(0, true)), null);
            Assert.True(service.WaitForExit(30000));
            Stopwatch watch = Stopwatch.StartNew();
            Assert.Contains("There is something wrong with g-sensor! Lets refresh the service!", Log());
            Assert.False(ServiceRunning());

            // Two volume calls are expected. One comes from the first run; the other comes from
            // the instance started again, which reads the same readings and sees the same shake.
            WaitFor(() => Volumes(Output(service)).Length == 2, 35000);
            // Timing starts only after the exit, while the restart follows about 20 seconds after
            // it was scheduled, hence the 15 to 35 second range.
            Assert.InRange(watch.ElapsedMilliseconds, 15000, 35000);
            Assert.Contains("-CE Run App At Time :: Do nothing", Log());
        }

        [Theory]
        [InlineData("-restart")]
        [InlineData("AppRunAtTime")]
        public void RestartArgumentsEndTheOtherInstanceWithoutAsking(string argument)
        {
            Profile("Profile0", "Default", "XLtoR", "GTVolume,2,40");
            // 400 readings alternating Z between 0 and 1 keep changing, so the first instance does
            // not end itself the way unchanging readings make it.
            string moving = Readings(string.Join(";", Enumerable.Range(0, 400).Select(i => "0 0 " + (i % 2))));
            Process first = StartService(moving, null);
            // Waits until the first instance has opened the sensor, so the second start meets a
            // service that is really running.
            WaitFor(() => Output(first).Contains("G-sensor"));

            string output = RunService(Readings(Shake(0, true)), null, argument);

            // Both arguments end the first instance within 5 seconds, and no dialog handler is
            // installed for this run.
            Assert.True(first.WaitForExit(5000));
            Assert.Equal(new[] { Volume(40) }, Volumes(output));
        }

        static void RunServiceMain()
        {
            // Finds Main by name in the assembly holding frmOSD and invokes it statically with no
            // arguments, inside this process, so its message boxes go through Dialogs. GetMethod
            // with only a name finds public methods only.
            typeof(frmOSD).Assembly.GetType("GTrigger.Program").GetMethod("Main").Invoke(null, new object[] { new string[0] });
        }

        [Fact]
        public void SecondStartOffersToCloseTheRunningService()
        {
            Profile("Profile0", "Default");
            string moving = Readings(string.Join(";", Enumerable.Range(0, 400).Select(i => "0 0 " + (i % 2))));
            Process first = StartService(moving, null);
            WaitFor(() => Output(first).Contains("G-sensor"));

            // Dialogs.Yes answers each message box with Yes, which here agrees to close the
            // running service.
            using (Dialogs dialogs = new Dialogs(Dialogs.Yes))
            {
                RunServiceMain();

                Assert.Equal(new[] { "G-TriggerService already running.\n\nDo you want to close it?", "G-TriggerService closed successfully." }, dialogs.MessageBoxes);
            }
            // The first instance must end within 5 seconds of being told to close.
            Assert.True(first.WaitForExit(5000));
            // Only the first instance started.
            Assert.Single(Log().Split('\n'), l => l.Contains("Service initialized and started!"));
        }

        [Fact]
        public void ServiceWithoutProfilesSaysSoAndEnds()
        {
            // Fresh leaves no profiles, so Main reports that and starts nothing.
            using (Dialogs dialogs = new Dialogs(Dialogs.Yes))
            {
                RunServiceMain();

                Assert.Equal(new[] { "Service will now terminate! Please create at least one action profile to run the service." }, dialogs.MessageBoxes);
            }
            Assert.DoesNotContain("Service initialized and started!", Log());
        }

        [Fact]
        public void ServiceWithoutAGSensorReportsItAndEnds()
        {
            Profile("Profile0", "Default", "XLtoR", "GTVolume,2,40");
            // No sensor readings are given to this process, so opening the G-sensor fails.
            using (Dialogs dialogs = new Dialogs(Dialogs.Yes))
            {
                RunServiceMain();

                // Waits until the failed startup has finished cleaning up before the shown
                // messages are checked.
                WaitFor(() => Log().Contains("Suspend service killed."));
                Assert.Contains(dialogs.MessageBoxes, m => m.StartsWith("Error while accessing G-Sensor."));
            }
            // The failure came before the service loop was reached.
            Assert.DoesNotContain("Starting service loop.", Log());
        }

        [Fact]
        public void OverlayShowsTheGestureAndTheActionThenHides()
        {
            // Initialize runs before Display, and Display is then called from a second thread, as
            // the service does it.
            frmOSD osd = new frmOSD();
            osd.Initialize();
            // The service shows the overlay from a thread of its own.
            new Thread(() => osd.Display("", "Set Volume 40", AldaVik.AldaVik.ActionGestures.XLeftToRight, 400, false)).Start();
            // The labels are collected before Display fills them in; the same Label objects are
            // checked once the overlay is visible.
            Label[] labels = osd.Controls.OfType<Label>().ToArray();

            WaitFor(() => osd.Visible);
            Assert.Contains(labels, l => l.Text == "Left to Right");
            Assert.Contains(labels, l => l.Text == "Set Volume 40");
            // Exactly one picture box is visible with an image, the one for the gesture.
            Assert.Single(osd.Controls.OfType<PictureBox>(), p => p.Visible && p.Image != null);
            // Display was given 400 as its timeout, so the overlay must hide within the 3 second
            // wait.
            WaitFor(() => !osd.Visible, 3000);
            osd.Dispose();
        }
    }
}
