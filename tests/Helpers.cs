using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GTrigger.Tests
{
    /// <summary>
    /// The phone as the tests see it: settings, the service run as its user starts it, and
    /// readings for the stand-in G-sensor.
    /// </summary>
    static class Phone
    {
        public static readonly string AppDir = AldaVik.AldaVik.GetApplicationDirectory();

        /// <summary>
        /// Starts each test from no settings and no log.
        /// </summary>
        public static void Fresh()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Zenvevel\G-Trigger", false);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\G-Trigger", false);
            if (Directory.Exists(Path.Combine(AppDir, "log")))
                Directory.Delete(Path.Combine(AppDir, "log"), true);
            foreach (string name in new[] { "STANDIN_GSENSOR", "STANDIN_CALL", "STANDIN_WINDOWS" })
                Environment.SetEnvironmentVariable(name, null);
        }

        public static void Profile(string key, string name, params string[] gestureActions)
        {
            AldaVik.AldaVik.SaveValue(key + "\\ProfileName", name);
            for (int i = 0; i + 1 < gestureActions.Length; i += 2)
            {
                AldaVik.AldaVik.SaveValue(key + "\\" + gestureActions[i], gestureActions[i + 1]);
                AldaVik.AldaVik.SaveValue(key + "\\" + gestureActions[i] + "Enabled", "True");
            }
        }

        public static string Log()
        {
            string dir = Path.Combine(AppDir, "log");
            return Directory.Exists(dir) ? string.Concat(Directory.GetFiles(dir).Select(File.ReadAllText)) : "";
        }

        /// <summary>
        /// Writes the stand-in phone's windows, front to back, "pid title" a line.
        /// </summary>
        public static string Windows(string file, params string[] windows)
        {
            file = file ?? Path.Combine(TempDir(), "windows.txt");
            File.WriteAllLines(file, windows);
            return file;
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "gt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Writes a readings file of the given shakes, ending at rest.
        /// </summary>
        public static string Readings(params string[] shakes)
        {
            List<string> lines = new List<string>();
            foreach (string shake in shakes)
                lines.AddRange(shake.Split(';'));
            lines.AddRange(Enumerable.Repeat("0 0 0", 8));
            string file = Path.Combine(TempDir(), "readings.txt");
            File.WriteAllLines(file, lines);
            return file;
        }

        /// <summary>
        /// Rest, then one shake along axis 0 (X), 1 (Y) or 2 (Z): the value falls then rises, or
        /// the other way. Face down the phone rests with Z at 10.
        /// </summary>
        public static string Shake(int axis, bool rising, bool faceDown = false)
        {
            int[] values = rising ? new[] { -22, 0, 22, 22 } : new[] { 22, 0, -22, -22 };
            string rest = faceDown ? "0 0 10" : "0 0 0";
            return string.Join(";", Enumerable.Repeat(rest, 8).Concat(values.Select(v =>
            {
                int[] r = { 0, 0, faceDown ? 10 : 0 };
                r[axis] += v;
                return string.Join(" ", r);
            })));
        }

        /// <summary>
        /// Mono's registry writes a changed key to disk a few seconds later; another process
        /// sees it only then, unless it is flushed.
        /// </summary>
        public static void FlushSettings()
        {
            Flush(Registry.CurrentUser.OpenSubKey(@"Software\Zenvevel\G-Trigger"));
        }

        static void Flush(RegistryKey key)
        {
            if (key == null)
                return;
            key.Flush();
            foreach (string name in key.GetSubKeyNames())
                Flush(key.OpenSubKey(name));
        }

        public static Process StartService(string readings, Dictionary<string, string> env, params string[] args)
        {
            FlushSettings();
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDir, "G-TriggerService.exe") + "\" " + string.Join(" ", args));
            info.UseShellExecute = false;
            info.RedirectStandardError = true;
            info.EnvironmentVariables["STANDIN_GSENSOR"] = readings ?? "";
            foreach (KeyValuePair<string, string> pair in env ?? new Dictionary<string, string>())
                info.EnvironmentVariables[pair.Key] = pair.Value;
            Process process = Process.Start(info);
            StringBuilder stderr = new StringBuilder();
            process.ErrorDataReceived += (s, e) => { lock (stderr) stderr.AppendLine(e.Data); };
            process.BeginErrorReadLine();
            outputs[process] = stderr;
            return process;
        }

        static readonly Dictionary<Process, StringBuilder> outputs = new Dictionary<Process, StringBuilder>();

        public static string Output(Process process)
        {
            StringBuilder stderr = outputs[process];
            lock (stderr) return stderr.ToString();
        }

        /// <summary>
        /// Runs the service until it ends by itself and returns what the stand-ins printed.
        /// </summary>
        public static string RunService(string readings, Dictionary<string, string> env = null, params string[] args)
        {
            Process process = StartService(readings, env, args);
            bool ended = process.WaitForExit(60000);
            if (!ended)
                process.Kill();
            // A start it scheduled would write to the same output; cancelled, none is left.
            AldaVik.AldaVik.DeRegisterServiceRunAtRTC();
            process.WaitForExit();
            Assert.True(ended, "the service did not end by itself:\n" + Output(process) + Log());
            return Output(process);
        }

        public static void WaitFor(Func<bool> condition, int milliseconds = 20000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(condition(), "timed out waiting");
        }

        public static bool ServiceRunning()
        {
            return AldaVik.AldaVik.GetServiceHandle() > 0;
        }
    }

    /// <summary>
    /// Answers the modal dialogs the code opens, on whichever thread opens them: each new dialog
    /// is handed once to the handler, on its own thread.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        readonly System.Threading.Timer timer;
        readonly HashSet<Form> seen = new HashSet<Form>();
        readonly List<string> messageBoxes = new List<string>();

        public Dialogs(Action<Form> handler)
        {
            timer = new System.Threading.Timer(delegate
            {
                lock (seen)
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (!form.Visible || !form.Modal || !form.IsHandleCreated || !seen.Add(form))
                            continue;
                        if (form.GetType().Name == "MessageBoxForm")
                            lock (messageBoxes) messageBoxes.Add(MessageText(form));
                        form.BeginInvoke(handler, form);
                    }
                }
            }, null, 100, 100);
        }

        public string[] MessageBoxes
        {
            get { lock (messageBoxes) return messageBoxes.ToArray(); }
        }

        /// <summary>
        /// Answers a message box with Yes (or OK).
        /// </summary>
        public static void Yes(Form form)
        {
            form.DialogResult = DialogResult.Yes;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void DoubleClick(Control control)
        {
            typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Clicks a soft key, or an item under it: Menu(form, "Menu", "Start Service").
        /// </summary>
        public static void Menu(Form form, params string[] path)
        {
            Menu item = form.Menu;
            foreach (string text in path)
                item = item.MenuItems.Cast<MenuItem>().Single(m => m.Text == text);
            ((MenuItem)item).PerformClick();
        }

        static string MessageText(Form form)
        {
            foreach (var field in form.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
                if (field.FieldType == typeof(string) && field.GetValue(form) is string text && text != form.Text)
                    return text;
            return form.Text;
        }

        public void Dispose()
        {
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                timer.Dispose(done);
                done.WaitOne();
            }
        }
    }
}
