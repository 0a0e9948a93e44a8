/*
 * Reads acceleration samples in a polling loop and watches a sliding window of four readings for a
 * sharp swing on one axis. It turns that swing into a gesture whose configured action is then run.
 * The constructor loads thresholds and options through AldaVik settings and gets the sensor, and
 * StartShakeService then runs until Program.keepAlive is false or it returns on a sensor error or
 * a stuck sensor. Each window must pass axis choice, the shake filter, the threshold and a
 * two-window confirmation before ActionGestureToRegKey and getActionString look up the action.
 * Conditions and disable rules can still drop the action; otherwise it vibrates, runs through
 * GTCommands and may show an on-screen display on a new thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Sensors;

using AldaVik;

using System.Windows.Forms;

namespace GTrigger
{
    class GLaucherTimer
    {
        /// <summary>
        /// Started for each executed action when an OSD timeout is set; showOsd then reads the
        /// current action fields, which the loop may overwrite on a later gesture.
        /// </summary>
        Thread osdThread;
        /// <summary>
        /// Created only in the constructor and only when the OSD timeout read there is non-zero.
        /// </summary>
        frmOSD myOsd;

        DeviceLED deviceLED;

        /// <summary>
        /// Exposes the sensor obtained in the constructor; it stays null if no sensor was found.
        /// </summary>
        public IGSensor GSensor { get { return this.mySensor; } }
        IGSensor mySensor;
        /// <summary>
        /// Sliding window of the most recent samples, oldest first; it is cleared after each
        /// triggered gesture.
        /// </summary>
        List<GVector> gvList;

        /// <summary>
        /// Window size; a window is analysed only when exactly this many samples are present.
        /// </summary>
        int queLength;
        /// <summary>
        /// Counts qualifying windows since the last trigger, so an action needs two qualifying
        /// windows. Windows that fail the checks don't reset it, so the second one may come later.
        /// </summary>
        int skipCount;
        
        string currentActionString;
        

        GVector thatGV;

        /// <summary>
        /// Per-axis extremes of the current window, reset to -30 and +30 before each scan so that
        /// any reading inside that range replaces them.
        /// </summary>
        double maxZ, minZ;
        double maxY, minY;
        double maxX, minX;

        /// <summary>
        /// Window positions of the extremes; their order decides the gesture direction.
        /// </summary>
        int maxZi, minZi;
        int maxYi, minYi;
        int maxXi, minXi;

        string xyzClipboard;

        /// <summary>
        /// Dominant axis of the window: 1 for X, 2 for Y, 3 for Z, 0 when no single axis wins.
        /// </summary>
        int axisIndex;
        double diffX, diffY, diffZ, lastDiff;

        /// <summary>
        /// Numbers of samples on the dominant axis above +10 and below -10, used by the
        /// accidental-shake filter.
        /// </summary>
        int countp10;
        int countn10;

        int lastMaxi, lastMini;

        /// <summary>
        /// Threshold of the dominant axis that its max-minus-min spread must exceed.
        /// </summary>
        int compareValue;

        double lastRemovedLength;

        /// <summary>
        /// True when all samples in the window are identical, which feeds the stuck-sensor check.
        /// </summary>
        bool sameSensorValues;

        AldaVik.AldaVik.ActionGestures currentActionDirection;

        bool discardAccidentalShakes;
        int thresholdX;
        int thresholdY;
        int thresholdZ;
        int vibrateMS;

        public int osdTimeout;
        bool playSoundEnabled;

        GTCommands gtCommand;

        List<string> disabledException;

        bool checkDisableActionScreenOff;

        string activeProfile;

        /// <summary>
        /// Counts consecutive windows of identical samples; any change in the readings sets it back
        /// to zero.
        /// </summary>
        int serviceRefreshCounter;

        /// <summary>
        /// Face-down state taken from the first qualifying window; it selects the "FD" settings
        /// keys.
        /// </summary>
        bool deviceUpsideDown;
        

        public GLaucherTimer()
        {
            // Created before the sensor check, so it exists even when the constructor returns
            // early.
            deviceLED = new DeviceLED();

            
            try
            {
                mySensor = GSensorFactory.CreateGSensor();
                if (mySensor == null)
                {
                    throw new System.Exception("Expected G-Sensor not found!");
                }
                   

            }
            catch (System.Exception ex1)
            {
                // On failure the remaining fields stay unset; clearing keepAlive stops the service
                // loop, which checks it before every pass.
                Program.keepAlive = false;
                System.Windows.Forms.MessageBox.Show("Error while accessing G-Sensor.\nPlease ensure that device is equipped with G-Sesnsor and then run the service again.\n" + ex1.Message);
                return;
            }

            
            gvList = new List<GVector>();

            queLength = 4;
            skipCount = 0;

            currentActionString = "";

            thatGV = new GVector();

            //60 g => max value?? 
            // so set it -30..+30, 
            maxZ = -30; minZ = 30;
            maxY = -30; minY = 30;
            maxX = -30; minX = 30;

            maxZi = 0; minZi = 0;
            maxYi = 0; minYi = 0;
            maxXi = 0; minXi = 0;

            lastRemovedLength = 0;

            xyzClipboard = "";

            axisIndex = 0;

            countp10 = 0;
            countn10 = 0;

            compareValue = 0;

            deviceUpsideDown = false;
            serviceRefreshCounter = 0;

            currentActionDirection = AldaVik.AldaVik.ActionGestures.None;

            // Settings are read once here, so changes made later take effect only when a new
            // instance is built.
            vibrateMS = AldaVik.AldaVik.getInt(AldaVik.AldaVik.GetValue("Vibrate"));
            osdTimeout = AldaVik.AldaVik.getInt(AldaVik.AldaVik.GetValue("OSDTimeout"));

            playSoundEnabled = AldaVik.AldaVik.getBool(AldaVik.AldaVik.GetValue("Sound"));

            checkDisableActionScreenOff = AldaVik.AldaVik.getBool(AldaVik.AldaVik.GetValue("DisableActionsScreenOff"));

            discardAccidentalShakes = AldaVik.AldaVik.getBool(AldaVik.AldaVik.GetValue("DiscardAccidentalShakes"));

            string tmp="";
            tmp = AldaVik.AldaVik.GetValue("ThresholdX").ToString();
            // Blank text becomes 0 and falls back to the default below. Non-numeric text makes
            // int.Parse throw out of the constructor, since this code is outside the try.
            thresholdX = (tmp.Trim() == "") ? 0 : int.Parse(tmp);

            tmp = AldaVik.AldaVik.GetValue("ThresholdY").ToString();
            thresholdY = (tmp.Trim() == "") ? 0 : int.Parse(tmp);

            tmp = AldaVik.AldaVik.GetValue("ThresholdZ").ToString();
            thresholdZ = (tmp.Trim() == "") ? 0 : int.Parse(tmp);

            if (thresholdX == 0)
                thresholdX = AldaVik.AldaVik.defaultThresholdX;

            if (thresholdY == 0)
                thresholdY = AldaVik.AldaVik.defaultThresholdY;

            // A zero Z threshold works as a first-run marker. In that case the discard flag is
            // reset to its default and all three thresholds and the flag are written back.
            if (thresholdZ == 0)
            {
                thresholdZ = AldaVik.AldaVik.defaultThresholdZ;
                discardAccidentalShakes = AldaVik.AldaVik.defaultDiscardAccidentalShakes;

                AldaVik.AldaVik.SaveValue("ThresholdX", thresholdX);
                AldaVik.AldaVik.SaveValue("ThresholdY", thresholdY);
                AldaVik.AldaVik.SaveValue("ThresholdZ", thresholdZ);
                AldaVik.AldaVik.SaveValue("DiscardAccidentalShakes", discardAccidentalShakes);
            }


            gtCommand = new GTCommands();


            string de = AldaVik.AldaVik.GetValue("DisableExceptions").ToString().ToUpper();
            // Names are upper-cased and trimmed here so the upper-cased foreground app name can
            // match them. An empty setting gives a list holding one empty string.
            disabledException = de.Split(',').Select(s => s.Trim()).ToList();

            if (osdTimeout != 0)
            {
                if (myOsd == null)
                {
                    // The current foreground window is saved and brought back after the OSD form
                    // is initialised, so creating the form doesn't leave it in front.
                    System.IntPtr hlp = AldaVik.AldaVik.GetForegroundMainWindowHandle();
                    myOsd = new frmOSD();
                    myOsd.Initialize();
                    AldaVik.AldaVik.SetForegroundWindow(hlp);

                }
            }

        }



        public void StartShakeService()
        {

            while (Program.keepAlive)
            {
                // Each pass waits the service interval first, then pumps pending window messages
                // for this thread.
                System.Threading.Thread.Sleep(Program.ServiceThreadInterval);
                try
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                catch (Exception exDev)
                {
                    AldaVik.AldaVik.addToLog("loop do events in suspend excecp.\n" + exDev.Message);
                }
                try
                {
                    // Any read failure returns from the method and ends the loop. A thread abort
                    // is logged separately, and neither case touches keepAlive.
                    thatGV = mySensor.GetGVector();
                }
                catch (ThreadAbortException et)
                {
                    AldaVik.AldaVik.addToLog("Thread abort exception!\n"+et.Message);
                    return;
                }
                catch (Exception ex)
                {
                    AldaVik.AldaVik.addToLog("error while getting sensor values! Service will now refresh!\n" + ex.Message);
                    return;
                }



                // The window slides one sample per pass: with queLength 4, the fifth reading
                // pushes out the oldest one.
                gvList.Add(thatGV);

                if (gvList.Count > queLength)
                {
                    lastRemovedLength = gvList[0].Length;
                    gvList.RemoveAt(0);
                }


                // Also skips passes after a trigger until four new samples have built up again,
                // since the list was cleared.
                if (gvList.Count != queLength)
                    continue;

                

                maxZ = -30; minZ = 30;
                maxY = -30; minY = 30;
                maxX = -30; minX = 30;


                maxZi = 0; minZi = 0;
                maxYi = 0; minYi = 0;
                maxXi = 0; minXi = 0;

                // Stays true only while every sample equals the one before it. The first
                // difference clears it and resets serviceRefreshCounter.
                sameSensorValues = true;

                //find max min indexes
                for (int i = 0; i < queLength; i++)
                {
                    if (maxX < gvList[i].X) { maxX = gvList[i].X; maxXi = i; }
                    if (maxY < gvList[i].Y) { maxY = gvList[i].Y; maxYi = i; }
                    if (maxZ < gvList[i].Z) { maxZ = gvList[i].Z; maxZi = i; }

                    if (minX > gvList[i].X) { minX = gvList[i].X; minXi = i; }
                    if (minY > gvList[i].Y) { minY = gvList[i].Y; minYi = i; }
                    if (minZ > gvList[i].Z) { minZ = gvList[i].Z; minZi = i; }


                    if (i != 0)
                    {
                        if (gvList[i - 1].X == gvList[i].X && gvList[i - 1].Y == gvList[i].Y && gvList[i - 1].Z == gvList[i].Z && sameSensorValues)
                            continue;

                        sameSensorValues = false;
                        serviceRefreshCounter = 0;
                    }

                }


                
                if (sameSensorValues)
                    if (serviceRefreshCounter++ > 100)
                    {
                        AldaVik.AldaVik.addToLog("There is something wrong with g-sensor! Lets refresh the service!");
                        return;
                    }


                // Spread per axis; for example X readings of -9, 2, 14 and 5 give diff(14, -9) =
                // 23.
                diffX = diff(maxX, minX);
                diffY = diff(maxY, minY);
                diffZ = diff(maxZ, minZ);

                // An axis wins only if its spread is strictly larger than both others. Ties fall
                // to the final branch, which skips the window.
                if (diffX > diffY && diffX > diffZ)
                {
                    axisIndex = 1;
                    lastDiff = diffX;
                    lastMaxi = maxXi;
                    lastMini = minXi;

                    countp10 = gvList.Count(a => a.X > 10);
                    countn10 = gvList.Count(a => a.X < -10);

                    compareValue = thresholdX;

                }
                else if (diffY > diffX && diffY > diffZ)
                {
                    axisIndex = 2;
                    lastDiff = diffY;
                    lastMaxi = maxYi;
                    lastMini = minYi;

                    compareValue = thresholdY;

                    countp10 = gvList.Count(a => a.Y > 10);
                    countn10 = gvList.Count(a => a.Y < -10);

                }
                else if (diffZ > diffY && diffZ > diffX)
                {
                    axisIndex = 3;
                    lastDiff = diffZ;
                    lastMaxi = maxZi;
                    lastMini = minZi;

                    compareValue = thresholdZ;

                    countp10 = gvList.Count(a => a.Z > 10);
                    countn10 = gvList.Count(a => a.Z < -10);
                }
                else
                {
                    axisIndex = 0;
                    lastDiff = 0;
                    lastMaxi = 0;
                    lastMini = 0;

                    compareValue = 0;

                    countn10 = 0;
                    countp10 = 0;
                    continue;
                }

                

                // When enabled, a window is kept only if the dominant axis has samples both above
                // +10 and below -10 and not all of them lie beyond ±10. For example, X values 12,
                // 3, -11 and -2 give one each, a total of 2 and not 4, so the window is kept.
                if (discardAccidentalShakes && !(countn10 != 0 && countp10 != 0 && countn10 + countp10 != queLength))
                    continue;


                // The spread must exceed the axis threshold; with thresholdX 20, the spread of 23
                // above passes.
                if (lastDiff <= compareValue)
                    continue;

/*********************************  main trigger        *************************************/
                if (skipCount == 0)
                {
                    double lf = gvList[0].X;
                    double lfy = gvList[0].Y;
                    double lfz = gvList[0].Z;

                    if (lfz <= 4 && lfy >= -4)
                        deviceUpsideDown = false;
                    else
                        deviceUpsideDown = true;

                    AldaVik.AldaVik.addToLog(lf + "\t" + lfy + "\t" + lfz + "\tlength\t" + gvList[0].Length + "UpsideDown=" + deviceUpsideDown);
                }

                // The first qualifying window sets skipCount to 1 and is skipped. The second
                // qualifying window finds 1 here, goes on, and skipCount is reset below.
                if (skipCount++ < 1)
                    continue;

                // Tab-separated dump of the window for the log, built before the list is cleared.
                xyzClipboard = "";
                for (int i = 0; i < gvList.Count; i++)
                {
                    xyzClipboard += gvList[i].X + "\t" + gvList[i].Y + "\t" + gvList[i].Z + "\t" + gvList[i].Length.ToString() + "\n";

                }

                // Clearing ensures the same movement can't trigger again from samples already
                // used.
                gvList.Clear();

                skipCount = 0;

                currentActionDirection = AldaVik.AldaVik.ActionGestures.None;


                switch (axisIndex)
                {
                    case 1:
                        // A later maximum than minimum means the value rose across the window. For
                        // example, X readings -9, 2, 14, 5 have their max at index 2 and min at
                        // index 0, giving XLeftToRight.
                        if (lastMaxi > lastMini)
                            currentActionDirection = AldaVik.AldaVik.ActionGestures.XLeftToRight;
                        else
                            currentActionDirection = AldaVik.AldaVik.ActionGestures.XRightToLeft;
                        break;

                    case 2:
                        if (lastMaxi > lastMini)
                            currentActionDirection = AldaVik.AldaVik.ActionGestures.YTopToBottom;
                        else
                            currentActionDirection = AldaVik.AldaVik.ActionGestures.YBottomToTop;
                        break;

                    case 3:
                        if (lastMaxi > lastMini)
                            currentActionDirection = AldaVik.AldaVik.ActionGestures.ZBackToFront;
                        else
                            currentActionDirection = AldaVik.AldaVik.ActionGestures.ZFrontToBack;
                        break;
                }

                
                AldaVik.AldaVik.addToLog("Event occured before vb:\n" + currentActionDirection.ToString() + "\n" + xyzClipboard);
 
                // The profile comes from the foreground application, falling back to the stored
                // ActiveProfile setting when no match is returned.
                activeProfile = AldaVik.AldaVik.GetProfileKeyNameFromActiveProgram(
                                                       AldaVik.AldaVik.GetForegroundApp(true)
                                                            );
                if (activeProfile.Trim().Equals(""))
                {
                    activeProfile = AldaVik.AldaVik.GetValue("ActiveProfile").ToString();
                }

                // With this per-profile option on, face-down gestures use the same keys as face-up
                // ones.
                bool sameActionsFaceDown = AldaVik.AldaVik.getBool(AldaVik.AldaVik.GetValue(activeProfile + "\\SameActionsFDFU"));
                if (sameActionsFaceDown)
                {
                    deviceUpsideDown = false;
                }

                // An empty string here means the gesture has no action or its Enabled flag is off,
                // so the pass does nothing more.
                currentActionString = getActionString(activeProfile + "\\" + ActionGestureToRegKey(currentActionDirection, deviceUpsideDown));
                
                if (currentActionString != "")
                {
                    int conditionIndex = currentActionString.IndexOf(AldaVik.AldaVik.conditionDelim);
                    string conditionString = "";
                    string[] conditions = null;
                    bool ignoreDisable = false;

                    try
                    {
                        // Only a delimiter after the first character splits off conditions. One at
                        // position 0 leaves the whole text as the action.
                        if (conditionIndex > 0)
                        {
                            conditionString = currentActionString.Substring(conditionIndex + AldaVik.AldaVik.conditionDelim.Length);
                            currentActionString = currentActionString.Substring(0, conditionIndex);
                            conditions = conditionString.Split(',');

                            if (conditions != null)
                            {
                                AldaVik.AldaVik.addToLog("Conditions found!");

                                // Condition fields: [0] kind (0 none, 1 window title, 2 foreground
                                // app), [1] 0 for must match or another value for must differ, [2]
                                // expected text, with %COMMA% for a comma, [3] whether to run even
                                // where actions are disabled. Fewer than four fields throws and is
                                // logged, and the action then runs unchecked.
                                ignoreDisable = AldaVik.AldaVik.getBool(conditions[3]);
                                bool mustMatch = AldaVik.AldaVik.getInt(conditions[1]) == 0;
                                string expectedValue = conditions[2].Replace(AldaVik.AldaVik.commaEscapeValue, ",");
                                string currentValue = "";
                                bool checkCondition = false;

                                // Kinds other than 1 and 2 leave checkCondition false, so the
                                // action runs without a check.
                                switch (AldaVik.AldaVik.getInt(conditions[0]))
                                {
                                    case 0:
                                        AldaVik.AldaVik.addToLog("Condition none");
                                        checkCondition = false;
                                        break;
                                    case 1:
                                        currentValue = AldaVik.AldaVik.GetForegroundWindowTitle();
                                        checkCondition = true;
                                        break;
                                    case 2:
                                        currentValue = AldaVik.AldaVik.GetForegroundApp(true);
                                        checkCondition = true;
                                        break;
                                }

                                // Skips the action when the result differs from the one required.
                                // For example, with kind 1, mode 0 and expected "Inbox", a window
                                // titled "Calendar" doesn't match and is skipped.
                                if (checkCondition && mustMatch != currentValue.Equals(expectedValue, StringComparison.CurrentCultureIgnoreCase))
                                    continue;
                            }
                            else
                            {
                                AldaVik.AldaVik.addToLog("No conditions found!");
                            }
                        }
                    }
                    catch (Exception excon)
                    {
                        AldaVik.AldaVik.addToLog("Error while checking conditions (" + conditionString + ")\n" + excon.Message);
                    }

                    string foregroundApp = "";
                    bool screenOff = false;

                    try
                    {
                        // Screen state is checked only when that option is set; otherwise
                        // screenOff stays false.
                        if (checkDisableActionScreenOff)
                        {
                            screenOff = !DeviceScreen.IsPowerOn();
                        }

                        foregroundApp = AldaVik.AldaVik.GetForegroundApp(true);

                        // Skips the action for listed apps or a dark screen unless the condition's
                        // fourth field overrides it. If this check throws, the error is logged and
                        // the action still runs.
                        if ((disabledException.Contains(foregroundApp.ToUpper()) || screenOff) && !ignoreDisable)
                            continue;
                    }
                    catch (Exception exdis)
                    {
                        AldaVik.AldaVik.addToLog("Error while checking for disable exception.\n" + exdis.Message);
                    }

                    // Feedback is given before the command runs, so it happens even if the command
                    // fails.
                    vibrate();
                    AldaVik.AldaVik.addToLog("Vbdone");
                    
                    try
                    {                     
                        // The action text with any condition part already removed is handed to
                        // GTCommands; failures are only logged.
                        gtCommand.Execute(currentActionString);
                    }
                    catch(Exception excgtc)
                    {
                        AldaVik.AldaVik.addToLog("Error while launching action even.\n" + excgtc.Message);
                    }
                    try
                    {
                        if (osdTimeout != 0)
                        {
                            // Actions that contain GTSendKeys get a 250 ms pause before the OSD
                            // thread starts.
                            if (currentActionString.Contains("GTSendKeys"))
                            {
                                System.Threading.Thread.Sleep(250);
                            }
                            osdThread = new Thread(new ThreadStart(showOsd));
                            osdThread.Start();
                        }
                    }
                    catch (Exception exo)
                    {
                        AldaVik.AldaVik.addToLog("Error while showing OSD.\n" + exo.Message);
                    }
                }

                
            }

            // Reached only when keepAlive is false at the loop check; the early returns above skip
            // this log line.
            AldaVik.AldaVik.addToLog("Terminating service loop with keepalive: " + Program.keepAlive.ToString());
        }

        /// <summary>
        /// Runs on its own thread and reads the shared action fields at the moment it runs, not
        /// when it was started.
        /// </summary>
        void showOsd()
        {
            myOsd.Display("", gtCommand.GetUserString(currentActionString), currentActionDirection, osdTimeout, deviceUpsideDown);
        }

        /// <summary>
        /// Looks up an action by settings key, returning text only when the matching key with
        /// "Enabled" appended reads as true. Otherwise it returns an empty string.
        /// </summary>
        public string getActionString(string regKeyName)
        {
            string resStr = "";
            bool enabled = false;

            enabled = AldaVik.AldaVik.getBool(AldaVik.AldaVik.GetValue(regKeyName + "Enabled"));


            if (enabled)
            {
                resStr = AldaVik.AldaVik.GetValue(regKeyName).ToString();
            }

            return resStr;
        }

        /// <summary>
        /// Maps a gesture to the suffix of its settings key. Face-down keys end in "FD", and for X
        /// and Z they use the opposite direction: XLeftToRight gives "XRtoLFD", while Y keeps its
        /// direction.
        /// </summary>
        public string ActionGestureToRegKey(AldaVik.AldaVik.ActionGestures currentGesture, bool isUpsideDown)
        {
            string resStr = "";
            if (!isUpsideDown)
            {
                switch (currentGesture)
                {
                    case AldaVik.AldaVik.ActionGestures.XLeftToRight:
                        resStr = "XLtoR";
                        break;
                    case AldaVik.AldaVik.ActionGestures.XRightToLeft:
                        resStr = "XRtoL";
                        break;
                    case AldaVik.AldaVik.ActionGestures.YTopToBottom:
                        resStr = "YTtoB";
                        break;
                    case AldaVik.AldaVik.ActionGestures.YBottomToTop:
                        resStr = "YBtoT";
                        break;
                    case AldaVik.AldaVik.ActionGestures.ZFrontToBack:
                        resStr = "ZFtoB";
                        break;
                    case AldaVik.AldaVik.ActionGestures.ZBackToFront:
                        resStr = "ZBtoF";
                        break;
                    case AldaVik.AldaVik.ActionGestures.None:
                        // None gives an empty suffix, so the lookup uses the profile key followed
                        // only by a backslash.
                        resStr = "";
                        break;
                }
            }
            else
            {
                switch (currentGesture)
                {
                    case AldaVik.AldaVik.ActionGestures.XLeftToRight:
                        resStr = "XRtoLFD";
                        break;
                    case AldaVik.AldaVik.ActionGestures.XRightToLeft:
                        resStr = "XLtoRFD";
                        break;
                    case AldaVik.AldaVik.ActionGestures.YTopToBottom:
                        resStr = "YTtoBFD";
                        break;
                    case AldaVik.AldaVik.ActionGestures.YBottomToTop:
                        resStr = "YBtoTFD";
                        break;
                    case AldaVik.AldaVik.ActionGestures.ZFrontToBack:
                        resStr = "ZBtoFFD";
                        break;
                    case AldaVik.AldaVik.ActionGestures.ZBackToFront:
                        resStr = "ZFtoBFD";
                        break;
                    case AldaVik.AldaVik.ActionGestures.None:
                        resStr = "";
                        break;
                }
            }

            return resStr;

        }

        /// <summary>
        /// Does nothing for GTRinger actions. Otherwise it vibrates, and optionally plays the
        /// trigger sound, only when the current sound type can be read and isn't None.
        /// </summary>
        public void vibrate()
        {
            try
            {
                DeviceProfile.SoundType currentSoundType = DeviceProfile.SoundType.None;

                if (currentActionString.Contains("GTRinger"))
                    return;

                if (DeviceProfile.GetCurrentSoundType(ref currentSoundType) && currentSoundType != DeviceProfile.SoundType.None)
                {
                    // Vibration runs under a lock on the shared LED object, so two callers can't
                    // drive it at once.
                    lock (deviceLED)
                    {
                        deviceLED.Vibrate(vibrateMS);
                    }

                    // The sound file path is built from the application directory, so the Res
                    // folder must sit beside the program.
                    if(playSoundEnabled)
                        AldaVik.AldaVik.PlaySoundFile(AldaVik.AldaVik.GetApplicationDirectory() + "\\Res\\trigger.wav");
                }
            }
            catch (Exception exv)
            {
                AldaVik.AldaVik.addToLog("Error in vibrate.\n" + exv.Message);
            }
        }

        /// <summary>
        /// Absolute difference of the two values, independent of argument order: diff(-9, 14) and
        /// diff(14, -9) both give 23.
        /// </summary>
        public double diff(double a, double b)
        {
            if (a > b)
                return a - b;
            else
                return b - a;
        }
    }
}
