// Stand-in for the phone's Microsoft.WindowsMobile.Telephony.Phone: it only says which number
// it was asked to dial.
using System;

namespace Microsoft.WindowsMobile.Telephony
{
    public class Phone
    {
        public void Talk(string number, bool showPrompt)
        {
            Console.Error.WriteLine("[phone] dial " + number + " (prompt " + showPrompt + ")");
        }
    }
}
