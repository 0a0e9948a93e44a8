/*
 * Turns comma-separated action strings into readable labels and carries those actions out on the
 * device. The command names are the public static fields of GTCommandsConstants. GetCommands
 * reflects over those fields to build a sorted name/label list, and Execute checks the same fields
 * to ignore unknown names before it calls the matching AldaVik helper. An action string is
 * "Name,arg1,arg2,...": a comma inside an argument is written as AldaVik.commaEscapeValue, and the
 * label code also drops an optional trailing condition that starts at AldaVik.conditionDelim.
 * Label errors are only logged and give partial or empty text; listing and execution errors are
 * rethrown with the input in the message.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.Telephony;
using System.Threading;

namespace AldaVik
{
   /// <summary>
   /// Holds no state: every method works only from its string arguments, the GTCommandsConstants
   /// fields and the static AldaVik helpers.
   /// </summary>
   public class GTCommands
   {
       public void GTcommands() { }
       /// <summary>
       /// Builds one (field name, label) pair for each public static field of GTCommandsConstants
       /// whose no-argument label is non-empty, sorted by label. For example, the field GTRinger
       /// gives ("GTRinger", "Ringer"). A name with no case in GetUserString gets "" and is left
       /// out.
       /// </summary>
       public List<KeyValuePair<string, string>> GetCommands()
       {
           List<KeyValuePair<string, string>> list = new List<KeyValuePair<string,string>>();
           try
           {
               // Only the field names are used, not their values, so adding a command means adding
               // a field here and a case in both switches below.
               Type t = typeof(GTCommandsConstants);
               FieldInfo[] fields = t.GetFields(BindingFlags.Static | BindingFlags.Public);

               if(fields == null)
                   return null;

               foreach(FieldInfo f in fields)
               {
                   // Empty args make hasArgs false, so each command gives its generic label, e.g.
                   // "Dial Number" or "Connectivity" for GTRadioPower.
                   string userString = GetUserString(f.Name, "");
                   if (userString != null && userString.Length>0)
                       list.Add(new KeyValuePair<string, string>(f.Name, userString));
               }
           }
           catch(Exception ex)
           {
               // Only the message is kept; the new exception has no inner exception, so the
               // original type and stack trace are not passed on.
               throw new Exception("Error while getting getCommands.\n" + ex.Message);
           }
           // Sorting is skipped for zero or one entries, where order cannot change; the delegate
           // compares labels with string.CompareTo.
           if(list.Count >1)
           {
               list.Sort(delegate(KeyValuePair<string, string> t1, KeyValuePair<string, string> t2)
               {
                   return t1.Value.CompareTo(t2.Value);
               }
                );
           }
           return list;
       }
       /// <summary>
       /// Splits a full action string at its first comma into the command name and the argument
       /// text, then delegates to the two-argument overload. For example, "GTRinger,2" gives name
       /// "GTRinger" and args "2", which produces "Ringer (Loud)". A null argument throws before
       /// the try block.
       /// </summary>
       public string GetUserString(string gtActionString)
       {
           // An empty action string yields "" at once, without logging.
           if(gtActionString.Equals(string.Empty))
               return "";
           string gtCommand = "";
           string args = "";
           string userString = "";
           try
           {
               // If there is no comma, IndexOf returns -1 and Substring(0, -1) throws; the catch
               // logs it and "" is returned.
               gtCommand = gtActionString.Substring(0, gtActionString.IndexOf(','));
               // Everything after the first comma stays one string here, including later commas;
               // each command case splits it again itself.
               args = gtActionString.Substring(gtActionString.IndexOf(',') + 1);
               userString = GetUserString(gtCommand, args);
           }
           catch(Exception ex)
           {
               AldaVik.addToLog("Error get user string 1 (" + gtActionString + ")\n" + ex.Message);
           }
           return userString;
       }
       /// <summary>
       /// Builds the display label for one command and its raw argument text by switching on the
       /// exact, case-sensitive command name. Any parse failure or missing field is caught and
       /// logged; resp then keeps whatever prefix it had reached, so a bad argument can still
       /// produce text such as "Save Screenshot". The result is trimmed, and an unknown command
       /// gives "".
       /// </summary>
       public string GetUserString(string GTCommand, string args)
       {
           string resp = "";
           bool hasArgs = false;
           string[] splitArgs;
           try
           {
               bool hasCondition = false;
               // The condition suffix is cut off before parsing, so the cases only ever see the
               // plain arguments. A delimiter at index 0 is not treated as a condition because the
               // test is pos > 0.
               int pos = args.IndexOf(AldaVik.conditionDelim);
               if (pos > 0)
               {
                   args = args.Substring(0, pos);
                   hasCondition = true;
               }

               if (args != null && args.Length > 0)
                   hasArgs = true;

               // Each case writes its generic label when hasArgs is false and a more specific one
               // otherwise. Field positions match the ones Execute reads, shifted down by one
               // because the name is not part of args here.
               switch (GTCommand)
               {
                   case "GTDialNumber":
                       {
                           // Expects "number,bool"; e.g. "5551234,false" gives "Dial Number
                           // 5551234 (No Prompt)". A missing second field or a non-boolean value
                           // throws and leaves resp empty.
                           if (hasArgs)
                           {
                               splitArgs = args.Split(',');
                               bool prompt = bool.Parse(splitArgs[1]);

                               resp = "Dial Number " + splitArgs[0] + ((!prompt) ? " (No Prompt)" : " (Prompt)");
                           }
                           else
                               resp = "Dial Number";
                       }
                       break;
                   case "GTScreenPower":
                       {
                           // The first field is 0, 1 or 2 (Off, On, Toggle); e.g. "2,true" gives
                           // "LCD Screen: Toggle". Any other value leaves "LCD Screen: ", which
                           // the final Trim cuts to "LCD Screen:".
                           if (hasArgs)
                           {
                               resp = "LCD Screen: ";
                               splitArgs = args.Split(',');
                               int onOffState = int.Parse(splitArgs[0]);
                               switch (onOffState)
                               {
                                   case 0:
                                       resp += "Off";
                                       break;
                                   case 1:
                                       resp += "On";
                                       break;
                                   case 2:
                                       resp += "Toggle";
                                       break;
                               }
                           }
                           else
                               resp = "Turn Screen On/Off";
                       }
                       break;
                   case "GTSendKeys":
                       {
                           if (hasArgs)
                           {
                               // Expects "keys,window", and the second field must be present even
                               // when blank; "abc," gives Send Keys "abc" to Active Window.
                               splitArgs = args.Split(',');
                               string window = "";
                               if (splitArgs[1].Trim().Length == 0)
                                   window = "Active Window";
                               else
                                   window = splitArgs[1].Trim();

                               resp = "Send Keys \"" + splitArgs[0] + "\" to " + window;
                           }
                           else
                               resp = "Send Keys";
                       }
                       break;
                   case "GTLaunchApplication":
                       {
                           if (hasArgs)
                           {
                               // Only the first field (path) is required; a second field is shown
                               // unchanged as program arguments.
                               splitArgs = args.Split(',');
                               string appArgs = "";
                               if (splitArgs.Length > 1)
                                   appArgs = splitArgs[1];
                               
                               string fileName = splitArgs[0];
                               // The folder and extension are removed only when the path contains
                               // a backslash. For example, "\Windows\calc.exe,-x" gives "Launch
                               // 'CALC' -x", while "calc.exe" stays "CALC.EXE". The trailing space
                               // left when there are no arguments is removed by the final Trim.
                               if (splitArgs[0].Contains("\\"))
                               {
                                   fileName = splitArgs[0].Substring(splitArgs[0].LastIndexOf('\\') + 1);
                                   if (fileName.Contains("."))
                                   {
                                       fileName = fileName.Substring(0, fileName.LastIndexOf('.'));
                                   }
                               }

                               resp = "Launch '" + fileName.ToUpper() + "' " + appArgs;
                           }
                           else
                               resp = "Launch Program";
                       }
                       break;
                   case "GTWindowState":
                       {
                           if(hasArgs)
                           {
                               resp = "Active Window: ";
                               // The whole argument text must parse as an integer: 0 is Minimize
                               // and 1 is Close; other values keep only the prefix.
                               if(int.Parse(args) == 0)
                                   resp += "Minimize";
                               else if(int.Parse(args) == 1)
                                   resp += "Close";
                           }
                           else
                               resp = "Active Window Mini/Close";
                       }
                       break;
                   case "GTIncomingCall":
                       {
                           if(hasArgs)
                           {
                               // Unlike most cases, resp stays "" for values other than 0 and 1,
                               // so such an argument produces an empty label.
                               if(int.Parse(args) == 1)
                                   resp = "Accept Incoming Call";
                               else if(int.Parse(args) == 0)
                                   resp = "Reject Incoming Call";
                           }
                           else
                               resp = "Incoming Call";
                       }
                       break;
                   case "GTTaskSwitch":
                       {
                           if(hasArgs)
                           {
                               resp = "Task Switch (";
                               // -1, 0 and 1 map to Previous, Prompt and Next; other values leave
                               // only the "Task Switch (" prefix.
                               int option = int.Parse(args);
                               switch(option)
                               {
                                   case -1:
                                       resp += "Previous)";
                                       break;
                                   case 0:
                                       resp += "Prompt)";
                                       break;
                                   case 1:
                                       resp += "Next)";
                                       break;
                               }
                           }
                           else
                               resp = "Task Switch";
                       }
                       break;
                   case "GTRinger":
                       {
                           if (hasArgs)
                           {
                               resp = "Ringer (";
                               // 0 to 3 map to Silent, Vibrate, Loud and Loop, e.g. "3" gives
                               // "Ringer (Loop)".
                               int option = int.Parse(args);
                               switch (option)
                               {
                                   case 0:
                                       resp += "Silent)";
                                       break;
                                   case 1:
                                       resp += "Vibrate)";
                                       break;
                                   case 2:
                                       resp += "Loud)";
                                       break;
                                   case 3:
                                       resp += "Loop)";
                                       break;
                               }
                           }
                           else
                               resp = "Ringer";
                       }
                       break;
                   case "GTScreenOrientation":
                       {
                           resp = "Screen Orientation";
                           if(hasArgs)
                           {
                               // Only 0, 1, 2, 4 and 8 add a suffix; 8 is also the value Execute
                               // treats as a toggle rather than a fixed orientation.
                               int opt = int.Parse(args);
                               switch (opt)
                               {
                                   case 0:
                                       resp += " (Portrait)";
                                       break;
                                   case 1:
                                       resp += " (Reverse Landscape)";
                                       break;
                                   case 2:
                                       resp += " (Reverse Portrait)";
                                       break;
                                   case 4:
                                       resp += " (Landscape)";
                                       break;
                                   case 8:
                                       resp += " (Toggle)";
                                       break;
                               }
                           }
                       }
                       break;
                   case "GTMediaControl":
                       {
                           resp = "Media Control";
                           // The split happens even without arguments; string.Split always returns
                           // at least one element, so the first field can always be read. Only
                           // that first field affects the label.
                           splitArgs = args.Split(',');
                           int option = -1;
                           if (splitArgs.Length > 0)
                               option = AldaVik.getInt(splitArgs[0]);

                           if (splitArgs.Length > 1)
                               AldaVik.getInt(splitArgs[1]);

                           if (hasArgs)
                           {
                               // 0 to 5 map to Play/Pause, Stop, Next, Previous, VolumeUp and
                               // VolumeDown; other values give plain "Media Control".
                               switch (option)
                               {
                                   case 0:
                                       resp += " (Play/Pause)";
                                       break;
                                   case 1:
                                       resp += " (Stop)";
                                       break;
                                   case 2:
                                       resp += " (Next)";
                                       break;
                                   case 3:
                                       resp += " (Previous)";
                                       break;
                                   case 4:
                                       resp += " (VolumeUp)";
                                       break;
                                   case 5:
                                       resp += " (VolumeDown)";
                                       break;
                               }
                           }
                       }
                       break;
                   case "GTRadioPower":
                       {
                           if (hasArgs)
                           {
                               // Expects "device,state". The device name is lowercased, so
                               // "WiFi,2" gives "WiFi Toggle". An unlisted device leaves only the
                               // state word, e.g. "ON" after trimming.
                               splitArgs = args.Split(',');
                               string device = "";
                               int onOffState = -1;

                               if (splitArgs.Length > 0)
                                   device = splitArgs[0].ToLower();

                               switch (device)
                               {
                                   case "phone":
                                       resp = "Phone Radio";
                                       break;
                                   case "bluetooth":
                                       resp = "Bluetooth";
                                       break;
                                   case "wifi":
                                       resp = "WiFi";
                                       break;
                               }
                               if (splitArgs.Length > 1)
                                   onOffState = AldaVik.getInt(splitArgs[1]);

                               // The state defaults to -1 when the second field is missing, and no
                               // suffix is added in that case.
                               switch (onOffState)
                               {
                                   case 0:
                                       resp += " OFF";
                                       break;
                                   case 1:
                                       resp += " ON";
                                       break;
                                   case 2:
                                       resp += " Toggle";
                                       break;
                               }
                           }
                           else
                               resp = "Connectivity";
                       }
                       break;
                   case "GTVolume":
                       {
                           // Both fields default to -1 when absent. The first picks the +, - or
                           // set wording, and the second is always appended as a number, e.g.
                           // "0,5" gives "Volume +5" and "2,80" gives "Set Volume 80" after
                           // trimming.
                           splitArgs = args.Split(',');
                           int volOption = -1, adjVol = -1;

                           if (splitArgs.Length > 0)
                               volOption = AldaVik.getInt(splitArgs[0]);

                           if (splitArgs.Length > 1)
                               adjVol = AldaVik.getInt(splitArgs[1]);

                           if (hasArgs)
                           { 
                               switch(volOption)
                               {
	                               case 0:
                                       resp = "Volume +";
                                       break;
                                   case 1:
                                       resp = "Volume -";
                                       break;
                                   case 2:
                                       resp = "Set Volume ";
                                       break;
                               }
                               resp += adjVol;
                           }
                           else
                               resp = "Volume";
                       }
                       break;
                   case "GTPowerButton":
                       {
                           resp = "Power Button";
                           if(hasArgs)
                           {
                               // 0, 1 and 2 map to Off, On and Long, which match the three actions
                               // Execute performs.
                               int opt = int.Parse(args);
                               switch (opt)
                               {
                                   case 0:
                                       resp += " (Off)";
                                       break;
                                   case 1:
                                       resp += " (On)";
                                       break;
                                   case 2:
                                       resp += " (Long)";
                                       break;
                               }
                           }
                       }
                       break;
                   case "GTControlPanel":
                       {
                           resp = "Control Panel";
                           if(hasArgs)
                           {
                               // Note: split of cpl + subcpl = %COMMA%
                               args = args.Replace(AldaVik.commaEscapeValue, ",");
                               // The keys are either "page" or "page,subpage"; e.g. a page of 4
                               // and subpage 2 joined by the escaped comma become "4,2" and give "
                               // (Memory Running Programs)". Unlisted codes leave plain "Control
                               // Panel".
                               switch(args)
                               {
                                   case "1":
                                       resp += " (Password)";
                                       break;
                                   case "1,1":
                                       resp += " (Password Hint)";
                                       break;
                                   case "2":
                                       resp += " (Owner)";
                                       break;
                                   case "2,1":
                                       resp += " (Owner Notes)";
                                       break;
                                   case "2,2":
                                       resp += " (Owner Options)";
                                       break;
                                   case "3":
                                       resp += " (Power)";
                                       break;
                                   case "4":
                                       resp += " (Memory Main)";
                                       break;
                                   case "4,1":
                                       resp += " (Memory Storage)";
                                       break;
                                   case "4,2":
                                       resp += " (Memory Running Programs)";
                                       break;
                                   case "5":
                                       resp += " (About)";
                                       break;
                                   case "5,1":
                                       resp += " (About Device Id)";
                                       break;
                                   case "5,2":
                                       resp += " (About Copyrights)";
                                       break;
                                   case "6":
                                       resp += " (Backlight)";
                                       break;
                                   case "6,1":
                                       resp += " (Backlight Battery Power)";
                                       break;
                                   case "6,2":
                                       resp += " (Backlight External Power)";
                                       break;
                                   case "7":
                                       resp += " (Screen General)";
                                       break;
                                   case "7,1":
                                       resp += " (Screen Clear Type)";
                                       break;
                                   case "7,2":
                                       resp += " (Screen Text Size)";
                                       break;
                                   case "8":
                                       resp += " (Input)";
                                       break;
                                   case "8,1":
                                       resp += " (Input Word Completion)";
                                       break;
                                   case "8,2":
                                       resp += " (Input Options)";
                                       break;
                                   case "9":
                                       resp += " (Sounds)";
                                       break;
                                   case "9,1":
                                       resp += " (Notifications)";
                                       break;
                                   case "10":
                                       resp += " (Remove Programs)";
                                       break;
                                   case "11":
                                       resp += " (Start Menu)";
                                       break;
                                   case "11,1":
                                       resp += " (New Menu)";
                                       break;
                                   case "12":
                                       resp += " (Buttons)";
                                       break;
                                   case "12,1":
                                       resp += " (Buttons Up/Down)";
                                       break;
                                   case "13":
                                       resp += " (Today)";
                                       break;
                                   case "13,1":
                                       resp += " (Today Items)";
                                       break;
                                   case "15":
                                       resp += " (Beam)";
                                       break;
                                   case "16":
                                       resp += " (Time)";
                                       break;
                                   case "16,2":
                                       resp += " (Alarms)";
                                       break;
                                   case "17":
                                       resp += " (Network Cards)";
                                       break;
                                   case "18":
                                       resp += " (Regional)";
                                       break;
                                   case "18,1":
                                       resp += " (Regional Number)";
                                       break;
                                   case "18,2":
                                       resp += " (Regional Currency)";
                                       break;
                                   case "18,3":
                                       resp += " (Regional Time)";
                                       break;
                                   case "18,4":
                                       resp += " (Regional Date)";
                                       break;
                                   case "19":
                                       resp += " (Connections)";
                                       break;
                                   case "19,1":
                                       resp += " (Connections Advanced)";
                                       break;
                                   case "20":
                                       resp += " (Phone)";
                                       break;
                                   case "20,1":
                                       resp += " (Phone Services)";
                                       break;
                                   case "20,2":
                                       resp += " (Phone Network)";
                                       break;
                                   case "20,3":
                                       resp += " (Phone More)";
                                       break;
                                   case "22":
                                       resp += " (Certificates)";
                                       break;
                                   case "22,1":
                                       resp += " (Certificates Root)";
                                       break;
                                   case "23":
                                       resp += " (Bluetooth Devices)";
                                       break;
                                   case "23,1":
                                       resp += " (Bluetooth Mode)";
                                       break;
                               }
                           }
                       }
                       break;
					case "GTActiveProfile":
						{
							resp = "Activate Profile";
							if (hasArgs)
								resp += " (" + AldaVik.GetProfileDisplayName(args) + ")";
						}
						break;
                    case "GTChangeWallpaper":
                        {
                            resp = "Change Wallpaper";
                            if (hasArgs)
                            {
                                // Only the first field selects the wording; the four listed keys
                                // add a suffix and any other key gives plain "Change Wallpaper".
                                string wpTheme = args.Split(',')[0];
                                switch (wpTheme)
                                {
                                    case "today":
                                        resp += " (Today Screen)";
                                        break;
                                    case "manila":
                                        resp += " (Manila Home)";
                                        break;
                                    case "s2u2p":
                                        resp += " (S2U2 Portrait)";
                                        break;
                                    case "s2u2l":
                                        resp += " (S2U2 Landscape)";
                                        break;
                                }
                            }
                        }
                        break;
                    case "GTSaveScreenShot":
                        {
                            resp = "Save Screenshot";
                            if (hasArgs)
                            {
                                splitArgs = args.Split(',');
                                // The label shows the third argument field, the same value Execute
                                // passes as splits[3]. With fewer than three fields this throws,
                                // and the label stays "Save Screenshot".
                                resp += " (" + splitArgs[2] + ")";
                            }
                        }
                        break;
                    case "GTSIP":
                        {
                            resp = "On Screen Keyboard";
                            if (hasArgs)
                            {
                                // 0, 1 and 2 map to Hide, Show and Toggle for the on-screen
                                // keyboard.
                                int option = int.Parse(args);
                                switch (option)
                                {
                                    case 0:
                                        resp += " (Hide)";
                                        break;
                                    case 1:
                                        resp += " (Show)";
                                        break;
                                    case 2:
                                        resp += " (Toggle)";
                                        break;
                                }
                            }
                        }
                        break;
               }
               // Brackets mark an action that had a condition, e.g. "[Ringer (Silent)]". A
               // condition with no arguments before it gives no brackets.
               if (hasCondition && hasArgs)
                   resp = "[" + resp + "]";
               // Escaped commas are turned back into real commas only for display, after all field
               // splitting is done, so they never create extra fields.
               resp = resp.Replace(AldaVik.commaEscapeValue, ",");

            }
            catch(Exception ex)
            {
                // Here args is the text after the condition was removed, so the log shows what was
                // actually parsed.
                AldaVik.addToLog("Error in GetUserString2(" + GTCommand + "," + args + ").\n" + ex.Message);
            }
            // Trimming removes the trailing spaces left by cases that append an empty value or
            // stop after a prefix.
            return resp.Trim();
        }
        /// <summary>
        /// Runs one action string. It splits on every comma, unescapes each field, ignores names
        /// that are not GTCommandsConstants fields, and passes splits[1] onward to the matching
        /// AldaVik helper. A missing field or an unparsable number throws IndexOutOfRange or Format
        /// exceptions, and these are rethrown with the full command string.
        /// </summary>
        public void Execute(string GTCommandString)
        {
            string[] splits;
            try
            {
                // Splitting happens before unescaping, so an escaped comma stays inside one field.
                // For example, "GTSendKeys,a" + escape + "b," gives the fields "GTSendKeys", "a,b"
                // and "".
                splits = GTCommandString.Split(',');
                for (int i = 0; i < splits.Length; i++)
                    splits[i] = splits[i].Replace(AldaVik.commaEscapeValue, ",");

                // Unknown or misspelled names return silently without throwing, so a bad command
                // has no visible effect.
                if (!isValidCommand(splits[0]))
                    return;

                switch (splits[0])
                {
                    case "GTDialNumber":
                        {
                            // The third field must be "true" or "false" (bool.Parse ignores case);
                            // anything else throws.
                            AldaVik.DialNumber(splits[1], bool.Parse(splits[2]));
                        }
                        break;
                    case "GTSendKeys":
                        {
                            bool activateWindow = true;
                            // An empty window field sends the keys to whatever window is in the
                            // foreground. Otherwise the keys are sent only if ActivateWindow
                            // reports success, so keys never go to the wrong window when the
                            // target is not found. The field itself must be present, even if
                            // empty.
                            if (splits[2].Length != 0)
                                activateWindow = AldaVik.ActivateWindow(splits[2]);

                            if (activateWindow)
                                SendKeys.Send(splits[1]);
                        }
                        break;
                    case "GTLaunchApplication":
                        {
                            // Both path and argument fields must be present; the second may be
                            // empty.
                            AldaVik.StartApplication(splits[1], splits[2]);
                        }
                        break;
                    case "GTScreenPower":
                        {
                            int state = int.Parse(splits[1]);
                            // The third field is read with AldaVik.getBool and decides whether an
                            // F22 key press is sent after the screen state changes.
                            bool useSip = AldaVik.getBool(splits[2]);
                            switch (state)
                            {
                                case 0:
                                    AldaVik.ScreenOnOff(false);
                                    if (useSip)
                                        SendKeys.Send("{F22}");
                                    break;
                                case 1:
                                    AldaVik.ScreenOnOff(true);
                                    if (useSip)
                                        SendKeys.Send("{F22}");
                                    break;
                                case 2:
                                    AldaVik.ScreenOnOffToggle();
                                    if (useSip)
                                    {
                                        if (AldaVik.isScreenOn())
                                            SendKeys.Send("{F22}");
                                        else
                                            SendKeys.Send("{F22}");
                                    }
                                    break;
                            }
                        }
                        break;
                    case "GTWindowState":
                        {
                            // Values other than 0 and 1 do nothing.
                            switch (int.Parse(splits[1]))
                            {
                                case 0:
                                    AldaVik.MinimizeActiveWindow();
                                    break;
                                case 1:
                                    AldaVik.CloseActiveWindow();
                                    break;
                            }
                        }
                        break;
                    case "GTIncomingCall":
                        {
                            // 1 accepts and 0 rejects; any other value is ignored without error.
                            switch (int.Parse(splits[1]))
                            {
                                case 1:
                                    AldaVik.IncomingCall(true);
                                    break;
                                case 0:
                                    AldaVik.IncomingCall(false);
                                    break;
                            }
                        }
                        break;
                    case "GTTaskSwitch":
                        {
                            // The raw integer is passed on unchecked, so values outside -1..1 are
                            // left to AldaVik.TaskSwitch.
                            AldaVik.TaskSwitch(int.Parse(splits[1]));
                        }
                        break;
                    case "GTRinger":
                        {
                            AldaVik.SetRinger(int.Parse(splits[1]));
                        }
                        break;
                    case "GTScreenOrientation":
                        {
                            // This uses AldaVik.getInt rather than int.Parse. The value 8 toggles,
                            // and every other value, including ones with no label, goes straight
                            // to SetScreenOrientation.
                            int operation = AldaVik.getInt(splits[1]);
                            if (operation == 8)
                                AldaVik.ToggleScreenOrientation();
                            else
                                AldaVik.SetScreenOrientation(operation);
                        }
                        break;
                    case "GTMediaControl":
                        {
                            // Both fields must be integers; the label code reads only the first,
                            // but this call needs the second too.
                            AldaVik.MediaControl(int.Parse(splits[1]), int.Parse(splits[2]));
                        }
                        break;
                    case "GTRadioPower":
                        {
                            // The device name is passed exactly as written, without the
                            // lowercasing the label code applies.
                            AldaVik.RadioState(splits[1], int.Parse(splits[2]));
                        }
                        break;
                    case "GTPowerButton":
                        {
                            switch (int.Parse(splits[1])) // 0 = OFF, 1 = ON, 2 = OFF LONG
                            {
                                case 0:
                                    SendKeys.Send("{OFF}");
                                    break;
                                case 1:
                                    AldaVik.PowerOnDevice();
                                    break;
                                case 2:
                                    AldaVik.SendLongPressPowerKey();
                                    break;
                            }
                        }
                        break;
                    case "GTVolume":
                        {
                            // Type 0 raises the volume by the amount, type 1 passes the negated
                            // amount, and type 2 sets an absolute level. For example,
                            // "GTVolume,1,5" calls AdjustVolume(-5). For type 2 the amount is cast
                            // to uint, so it is meant to be non-negative.
                            int type = int.Parse(splits[1]);
                            int adjustVol = int.Parse(splits[2]);
                            switch (type)
                            {
                                case 0:
                                    AldaVik.AdjustVolume(adjustVol);
                                    break;
                                case 1:
                                    AldaVik.AdjustVolume(-adjustVol);
                                    break;
                                case 2:
                                    AldaVik.SetDeviceVolume((uint)adjustVol);
                                    break;
                            }
                        }
                        break;
                    case "GTControlPanel":
                        {
                            // splits[1] is already unescaped, so a stored page 4 and subpage 2
                            // becomes the argument "cplmain.cpl,4,2" for ctlpnl.exe in the Windows
                            // folder. Only this one field is used.
                            AldaVik.StartApplication(AldaVik.GetWindowsFolder() + "\\ctlpnl.exe", "cplmain.cpl," + splits[1]);
                        }
                        break;
					case "GTActiveProfile":
						{
							// Failure is only logged, not thrown, so the caller cannot tell
							// whether the profile changed.
							if (AldaVik.ActivateProfile(splits[1]))
								AldaVik.addToLog("Profile '" + splits[1] + "' successfully activated.");
							else
								AldaVik.addToLog("Profile '" + splits[1] + "' cannot be activated. Possibly profile not found!");
						}
						break;
                    case "GTSIP":
                        {
                            AldaVik.OnScreenKeyboard(int.Parse(splits[1]));
                        }
                        break;
                    case "GTSaveScreenShot":
                        {
                            // Five fields are required: three passed to SaveScreenShot and a fifth
                            // that decides whether a message box is shown.
                            bool showMsgBox = AldaVik.getBool(splits[4]);
                            // The capture runs on a new thread, so Execute returns at once. Any
                            // exception thrown inside SaveScreenShot happens on that thread and is
                            // not caught by the catch block below.
                            Thread thread = new Thread(delegate()
                                {
                                    AldaVik.SaveScreenShot(splits[1], splits[2], splits[3], showMsgBox);
                                }
                                );
                            thread.Start();
                        }
                        break;
                    case "GTChangeWallpaper":
                        {
                            int nextPrevRandom = 0;
                            // The choice of file (0 random, 1 next, 2 previous) is optional and
                            // defaults to 0 when the fifth field is absent; the first three
                            // argument fields are still required.
                            if (splits.Length >= 5)
                                nextPrevRandom = AldaVik.getInt(splits[4]);
                            AldaVik.ChangeWallpaper(splits[1], splits[2], splits[3], nextPrevRandom);
                        }
                        break;
                }
            }
            catch(Exception ex)
            {
                // The new exception keeps only the message, with the failing command string put in
                // front of it.
                throw new Exception("Error while executing '"+GTCommandString + "'\n" + ex.Message);
            }
        }
        /// <summary>
        /// Reports whether the name exactly matches a public static field of GTCommandsConstants.
        /// GetField is called without IgnoreCase, so "gtringer" is rejected while "GTRinger" is
        /// accepted.
        /// </summary>
        private bool isValidCommand(string GTCommand)
        {
            Type t = typeof(GTCommandsConstants);
            FieldInfo field = t.GetField(GTCommand, BindingFlags.Static | BindingFlags.Public);

            if (field == null)
                return false;
            else
                return true;
        }
   }
}
