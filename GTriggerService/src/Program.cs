/*
 * Runs a service that starts a G-sensor shake service on one thread and, on a second watcher
 * thread, suspends and resumes it based on the foreground program and the phone call state. Main
 * first handles an optional command-line argument, deals with other running copies of
 * G-TriggerService.exe, resets two stored power values and checks that a profile exists. It then
 * starts the service thread and then the watcher. The threads share the static keepAlive,
 * serviceThread and suspendThread fields. The watcher clears keepAlive and joins the service
 * thread to suspend it, and starts a fresh one to resume it.
 */
using System; 
using System.Collections.Generic; 
using System.Linq; 

using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Microsoft.WindowsMobile.Status;
using AldaVik;

namespace GTrigger
{
    class Program
    {
        /// <summary>
        /// Cleared by the watcher just before it joins the service thread, and set back to true by
        /// startServiceThread. After the service loop returns, a true value means the service ended
        /// without a suspend, so it schedules a restart.
        /// </summary>
        public static bool keepAlive = true; 
        /// <summary>
        /// Watcher polling period in milliseconds, so foreground and call changes are noticed
        /// within about one second.
        /// </summary>
        public const int SuspendThreadInterval = 1000;
        public const int ServiceThreadInterval = 60; 

        #region SuspendThread
        /// <summary>
        /// Watcher loop that polls the foreground window and the call state, and stops or restarts
        /// the service thread to match.
        /// </summary>
        static void SuspendThreadMethod()
        {
            // These defaults stay in force if loading the settings throws, so the watcher still
            // runs with an empty exception list and no suspension on calls.
            List<string> suspendExceptionCollection = new List<string>();
            bool suspendServiceOnCall = false;
            //Load Suspend exception strings into an array
            try
            {
                string strExceptions = "";
                
                // Names are upper-cased, split on commas and trimmed, so "A.EXE, B.EXE" lists both.
                strExceptions = AldaVik.AldaVik.GetValue("SuspendExceptions").ToString().ToUpper();
                suspendExceptionCollection = strExceptions.Split(',').Select(s => s.Trim()).ToList();
                suspendServiceOnCall = AldaVik.AldaVik.getBool(AldaVik.AldaVik.GetValue("SuspendServiceDuringCall"));
            }
            catch(Exception exLoading)
            {
                AldaVik.AldaVik.addToLog("Error while loading settings\n" + exLoading.Message);
            }

            AldaVik.AldaVik.addToLog("suspend exp start");
            //SuspendThread main loop here
            string foregroundProcessName = "";
            IntPtr prevHandle = IntPtr.Zero;

            bool callStateChanged = false;
            bool prevCallState = false;
            try
            {
                // The watcher ends once the service thread has ended other than by a suspend, even
                // if that thread ended before this one existed and so could not abort it.
                while (serviceThread == null || serviceThread.IsAlive)
                {
                    IntPtr fHandle = AldaVik.AldaVik.GetForegroundWindow();
                    // prevCallState is only updated inside the branch below, so each change of the
                    // talking state triggers exactly one pass.
                    callStateChanged = (prevCallState != Microsoft.WindowsMobile.Status.SystemState.PhoneCallTalking);
                    //Only process if new handled brought into foregrounf or phone call state changed
                    if ((fHandle != prevHandle)||(callStateChanged))
                    {
                        prevCallState = Microsoft.WindowsMobile.Status.SystemState.PhoneCallTalking;
                        int lpdwProcessId;
                        // The window handle is mapped to its owning process id, and then to an
                        // upper-cased file name for the list lookup.
                        AldaVik.AldaVik.GetWindowThreadProcessId(fHandle, out lpdwProcessId);
                        foregroundProcessName = AldaVik.AldaVik.GetProcessFileName((IntPtr)lpdwProcessId).ToUpper();

                        //Check if foreground process is in our suspend exception list or
                        //if suspend on call desired and phone is on call
                        if (suspendExceptionCollection.Contains(foregroundProcessName.ToUpper()) || ((suspendServiceOnCall) && (Microsoft.WindowsMobile.Status.SystemState.PhoneCallTalking)))
                        {
                            //Suspend service
                            if (serviceThread != null)
                            {
                                // This check only picks the log message; the suspend steps below
                                // are the same for both reasons.
                                if ((suspendServiceOnCall) && (Microsoft.WindowsMobile.Status.SystemState.PhoneCallTalking))
                                {
                                    AldaVik.AldaVik.addToLog("Phone on call, service will be now suspended!");
                                }
                                else
                                {
                                    AldaVik.AldaVik.addToLog("Process '" + foregroundProcessName + "' found in suspend exception list, service will be now suspended!");
                                }
                                // keepAlive is cleared before Join, so when the service loop
                                // returns the service thread sees false and skips its self-restart
                                // and watcher abort.
                                keepAlive = false;
                                serviceThread.Join();
                                // A null serviceThread marks the suspended state: it keeps the
                                // loop condition true and lets the resume branch start a new
                                // thread.
                                serviceThread = null;
                                AldaVik.AldaVik.addToLog("Service suspended successfully!");
                            }
                        }
                        else
                        {
                            //Resume service                            
                            if (serviceThread == null)
                            {
                                AldaVik.AldaVik.addToLog("Service will now resumed after suspend..");
                                // startServiceThread sets keepAlive back to true before starting
                                // the thread. For example, list "A.EXE": switching to A suspends
                                // the service, and switching back to any unlisted window resumes
                                // it.
                                startServiceThread();
                            }
                        }

                        // Recorded only when something changed, so an unchanged foreground window
                        // costs one handle comparison per poll.
                        prevHandle = fHandle;
                    }
                    Thread.Sleep(SuspendThreadInterval);
                }
            }
            catch (ThreadAbortException ex)
            {
                // Reached when the service thread aborts this watcher, either after a failed start
                // or before a self-restart.
                AldaVik.AldaVik.addToLog("Suspend service killed.\n" + ex.Message);
            }
            catch (Exception ex)
            {
                AldaVik.AldaVik.addToLog("Error in suspend service loop.\n" + ex.Message);
            }          
        }
        #endregion

        #region ServiceThread
        /// <summary>
        /// Body of the service thread: it builds the timer object, runs its shake service until
        /// that returns, and then decides whether to hand over to a scheduled restart.
        /// </summary>
        static void ServiceThreadMethod()
        {
            AldaVik.AldaVik.addToLog("in the service thread");
            GLaucherTimer GT=null;
            try
            {
                GT = new GLaucherTimer();            
            }
            catch (Exception exCons)
            {
                AldaVik.AldaVik.addToLog("Error in service glauncher constructor.\n" + exCons.Message);
            }
            // A failed constructor or a missing sensor stops everything: the watcher is aborted so
            // it cannot restart the service, and this thread returns without running the loop.
            if (GT == null || GT.GSensor == null)
            {
                //Abort suspend thread and halt service
                try
                {
                    suspendThread.Abort();
                }
                catch (Exception exAbortSusp)
                {
                    AldaVik.AldaVik.addToLog("Error while aborting suspend thread when gsen is null.\n" + exAbortSusp.Message);
                }
                return;
            }
            AldaVik.AldaVik.addToLog("Starting service loop.");
            try
            {
                // Returns or throws when the service ends; both exception cases are only logged so
                // the code after them still runs.
                GT.StartShakeService();
            }
            catch (ThreadAbortException ex)
            {
                AldaVik.AldaVik.addToLog("Service thread killed!\n" + ex.Message);               
            }
            catch (Exception ex)
            {
                AldaVik.AldaVik.addToLog("Error in service loop.\n" + ex.Message);
            }
            AldaVik.AldaVik.addToLog("Service is closing now..");
            try
            {
                GT = null;
                AldaVik.AldaVik.addToLog("Service object cleaned with keepalive:" + Program.keepAlive);
            }
            catch(Exception ex)
            {
                AldaVik.AldaVik.addToLog("Error while cleaning service object.\n" + ex.Message);
            }
                        
            // A true value here means the loop ended without the watcher asking for a suspend.
            if (Program.keepAlive)
            {
                AldaVik.AldaVik.addToLog("KeepAlive=True so start service again!");
                try
                {
                    // The restart is scheduled 20 seconds ahead.
                    TimeSpan ts = new TimeSpan(0, 0, 20);
                    AldaVik.AldaVik.StartServiceAfter(ts);
                }
                catch(Exception ex)
                {
                    AldaVik.AldaVik.addToLog("Error while restarting service.\n" + ex.Message);
                }
                try
                {
                    // The watcher is aborted so it does not resume this service in parallel with
                    // the scheduled new instance.
                    suspendThread.Abort();
                }
                catch(Exception exAbortSusp)
                {
                    AldaVik.AldaVik.addToLog("Error while aborting suspend thread.\n" + exAbortSusp.Message);
                }
            }
        }
        #endregion

        #region Thread method starters
        /// <summary>
        /// Shared so the service thread can abort the watcher.
        /// </summary>
        static Thread suspendThread = null;

        static void startSuspendThread()
        {
            suspendThread = new Thread(SuspendThreadMethod);
            // A foreground thread, so the process stays alive after Main returns for as long as
            // the watcher runs.
            suspendThread.IsBackground = false;
            suspendThread.Start();
        }

        /// <summary>
        /// Read and replaced by the watcher; null while the service is suspended.
        /// </summary>
        static Thread serviceThread = null;

        static void startServiceThread()
        {
            serviceThread = new Thread(ServiceThreadMethod);
            // A background thread, so on its own it does not keep the process alive once the
            // watcher has ended.
            serviceThread.IsBackground = true;
            serviceThread.Priority = ThreadPriority.Highest;
            keepAlive = true;
            serviceThread.Start();
        }
        #endregion

        #region Main
        /// <summary>
        /// Arguments: -restart kills other copies first; AppRunAtTime makes the later duplicate
        /// check kill copies without asking; -delayed only schedules a start in 15 seconds; any
        /// other value exits. Only args[0] is read.
        /// </summary>
        public static void Main(string[] args)
        {
            bool ceAutomationMode = false; 
            AldaVik.AldaVik.LoadDebugLoggingMode();
            if (args.Length > 0)
            {
                try
                {
                    AldaVik.AldaVik.addToLog("service start with parameter" + args[0]);
                    if (args[0].Equals("-restart", StringComparison.CurrentCultureIgnoreCase))
                    {
                        AldaVik.AldaVik.addToLog("service start with -restart");
                        // Kills every other copy of the service, so this launch takes over from
                        // it.
                        AldaVik.DeviceProcess[] p = AldaVik.DeviceProcess.GetProcesses();
                        AldaVik.AldaVik.addToLog("got all processes");
                        int curPID = Process.GetCurrentProcess().Id;
                        foreach (var pr in p)
                        {
                            if (pr.ToString().Equals("G-TriggerService.exe", StringComparison.CurrentCultureIgnoreCase))
                            {
                                try
                                {
                                    // The process entry's Handle is treated as a process id, both
                                    // for this self-check and for GetProcessById.
                                    if ((int)pr.Handle == curPID)
                                        continue;
                                    Process p1 = Process.GetProcessById((int)pr.Handle);
                                    p1.Kill();
                                    // Wait until it has left the process list, or the scan below
                                    // finds it and prompts. Mono's WaitForExit doesn't wait for a
                                    // process it didn't start.
                                    while (Array.Exists(AldaVik.DeviceProcess.GetProcesses(), x => x.Handle == pr.Handle))
                                        Thread.Sleep(50);
                                }
                                catch (Exception ex)
                                {
                                    AldaVik.AldaVik.addToLog("Error while killing other instance on wakeup.\n" + ex.Message);
                                }
                            }
                        }
                    }
                    else if (args[0].Equals("AppRunAtTime"))
                    {
                        AldaVik.AldaVik.addToLog("-CE Run App At Time :: Do nothing"); 
                        ceAutomationMode = true; 
                    }
                    else if (args[0].Equals("-delayed"))
                    {
                        AldaVik.AldaVik.addToLog("Delayed startup, wait for 15 seconds before activating servie.");
                        AldaVik.AldaVik.StartServiceAfter(new TimeSpan(0, 0, 15));
                        return;
                    }
                    else
                    {
                        AldaVik.AldaVik.addToLog("exiting as command not matched!");
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // A failure while handling the argument is only logged, and startup goes on to
                    // the duplicate check.
                    AldaVik.AldaVik.addToLog("Error when parsing commandline argument.\n" + ex.Message);
                }
            }

            // Second scan for other copies. In AppRunAtTime mode they are killed silently and
            // startup goes on. Otherwise the user is asked, and this launch returns either way, so
            // it never runs next to another copy.
            AldaVik.DeviceProcess[] p2 = AldaVik.DeviceProcess.GetProcesses();
            int curPID2 = Process.GetCurrentProcess().Id;
            foreach (var pr in p2)
            {
                if ((pr.ToString().Equals("G-TriggerService.exe", StringComparison.CurrentCultureIgnoreCase) && ((int)pr.Handle != curPID2)))
                {
                    if(ceAutomationMode)
                    {
                        Process tmpProcess = Process.GetProcessById((int)pr.Handle);
                        tmpProcess.Kill();
                    }
                    else
                    {
                        // The default button is No, so a stray Enter leaves the running copy
                        // alone.
                        DialogResult dr = MessageBox.Show("G-TriggerService already running.\n\nDo you want to close it?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (dr == DialogResult.Yes)
                        {
                            Process tmpProcess = Process.GetProcessById((int)pr.Handle);
                            tmpProcess.Kill();
                            MessageBox.Show("G-TriggerService closed successfully.");
                        }
                        return;
                    }
                }
            }           
            try
            {
                //Clear suspend and service mode (Specially for Pocket PC platforms)
                try
                {
                    // Both power values are written only when they are not already 0, and a
                    // failure here does not stop startup.
                    if (AldaVik.AldaVik.GetGSenPowerUnattended() != 0)
                    {
                        AldaVik.AldaVik.SetGSenPowerUnattended(0); //0 means suspend mode
                    }
                    if(AldaVik.AldaVik.GetGSenPowerResuming() != 0 )
                    {
                        AldaVik.AldaVik.SetGSenPowerResuming(0); //0 means service mode
                    }
                }
                catch(Exception exSetGSenPwr)
                {
                    AldaVik.AldaVik.addToLog("Error while setting gsen power state from service.\n" + exSetGSenPwr.Message); 
                }

                AldaVik.AldaVik.DeRegisterServiceRunAtRTC();  //Should clear RTC garbage

                try
                {
                    // With zero profiles the service refuses to start. If the count itself cannot
                    // be read, the error is logged and the service starts anyway.
                    if (AldaVik.AldaVik.GetProfileCount() == 0)
                    {
                        MessageBox.Show("Service will now terminate! Please create at least one action profile to run the service.");
                        return;
                    }
                }
                catch (Exception exCheckProfileCnt)
                {
                    AldaVik.AldaVik.addToLog("Error while cheking profile count.\n" + "Error: " + exCheckProfileCnt.Message);
                }

                AldaVik.AldaVik.addToLog("Service initialized and started!");
                // The service thread starts before the watcher, so the watcher's first pass finds
                // it non-null and alive.
                startServiceThread();
                startSuspendThread();

                // Processes pending window messages once. Main then returns, and the foreground
                // watcher thread keeps the process running.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                AldaVik.AldaVik.addToLog("Error in main thread.\n" + ex.Message);
            }

            AldaVik.AldaVik.addToLog("Exitting from main thread. With Keep Alive:" + keepAlive);
        }
        #endregion


        
    }
}
