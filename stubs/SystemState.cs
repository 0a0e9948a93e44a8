// Stand-in for the phone's Microsoft.WindowsMobile.Status.SystemState: a call is in progress
// while the file named by the environment variable STANDIN_CALL exists.
using System;
using System.IO;

namespace Microsoft.WindowsMobile.Status
{
    public static class SystemState
    {
        public static bool PhoneCallTalking
        {
            get
            {
                string callFile = Environment.GetEnvironmentVariable("STANDIN_CALL");
                return !string.IsNullOrEmpty(callFile) && File.Exists(callFile);
            }
        }
    }
}
