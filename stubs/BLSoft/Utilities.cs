// Stand-in for the maker's BLSoft library (not served by any registry): the members dummyReader
// calls, written from those calls.
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace BLSoft
{
    public static class Utilities
    {
        public const string SupportURL = "https://www.northwind-software.example/support";
        public const string ContactURL = "https://www.northwind-software.example/contact";

        public static void StartProcessSupport()
        {
            StartProcess(SupportURL);
        }

        public static void StartProcessContactUs()
        {
            StartProcess(ContactURL);
        }

        public static void ShowAbout()
        {
            MessageBox.Show(string.Format("{0} {1}", Application.ProductName, Application.ProductVersion), "About");
        }

        /// <summary>
        /// Opens the page or file with the desktop's opener, xdg-open. Without one the failure is
        /// logged.
        /// </summary>
        internal static void StartProcess(string target)
        {
            try
            {
                ErrorLog.Log("Opening " + target);
                Process.Start("xdg-open", string.Format("\"{0}\"", target));
            }
            catch (Exception ex)
            {
                ErrorLog.Log(string.Format("Could not open {0}: {1}", target, ex.Message));
            }
        }
    }
}
