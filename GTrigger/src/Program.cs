using System;
using System.Windows.Forms;
 
namespace GTrigger
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Blocks until the main form closes; the process then exits.
            Application.Run(new frmMain());
        }
    }
}
