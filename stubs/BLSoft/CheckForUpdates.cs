// Stand-in for the maker's BLSoft library and its update service (neither can be had here): the
// members dummyReader calls, written from those calls. The service is a versions list, one
// "product|version|installer URL" line a product, read from the URL or path in the
// CHECK_FOR_UPDATES_URL environment variable, else from versions.txt beside the program.
using System;
using System.IO;
using System.Net;

namespace BLSoft
{
    public static class CheckForUpdates
    {
        /// <summary>
        /// True when the product is listed and the running version is not older than the listed
        /// one.
        /// </summary>
        public static bool IsUpToDate(string product, string version)
        {
            Version current, running;
            if (!Version.TryParse(GetCurrentVersion(product), out current) || !Version.TryParse(version, out running))
                return false;
            return running >= current;
        }

        /// <summary>
        /// The listed version, or "" when the product is not listed.
        /// </summary>
        public static string GetCurrentVersion(string product)
        {
            string[] entry = Find(product);
            return entry == null ? string.Empty : entry[1];
        }

        public static string GetInstallerURL(string product)
        {
            string[] entry = Find(product);
            return entry == null ? string.Empty : entry[2];
        }

        private static string[] Find(string product)
        {
            string url = Environment.GetEnvironmentVariable("CHECK_FOR_UPDATES_URL");
            if (string.IsNullOrEmpty(url))
                url = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "versions.txt");
            try
            {
                using (WebClient client = new WebClient())
                {
                    foreach (string line in client.DownloadString(url).Split('\n'))
                    {
                        string[] entry = line.Trim().Split('|');
                        if (entry.Length == 3 && entry[0] == product)
                            return entry;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log("CheckForUpdates: " + ex.Message);
            }
            return null;
        }
    }
}
