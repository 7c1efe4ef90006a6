// Stand-in for the maker's BLSoft library (not served by any registry): the members dummyReader
// calls, written from those calls. Keeps one log file a day in the user's application data folder.
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace BLSoft
{
    public enum ErrorLogType
    {
        Error,
        ErrorAndFeedback
    }

    public static class ErrorLog
    {
        private static readonly object m_locker = new object();

        /// <summary>
        /// The folder of the daily logs: Logs under the product's folder in application data.
        /// </summary>
        private static string LogFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.ProductName, "Logs"); }
        }

        /// <summary>
        /// Today's log file, named by the date.
        /// </summary>
        public static string CurrentLogFile
        {
            get { return Path.Combine(LogFolder, DateTime.Now.ToString("yyyy-MM-dd") + ".log"); }
        }

        /// <summary>
        /// Deletes the daily logs dated before the given day.
        /// </summary>
        public static void FlushOldLogs(DateTime olderThan)
        {
            if (!Directory.Exists(LogFolder))
                return;
            foreach (string file in Directory.GetFiles(LogFolder, "*.log"))
            {
                DateTime day;
                if (DateTime.TryParseExact(Path.GetFileNameWithoutExtension(file), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out day) && day < olderThan.Date)
                    File.Delete(file);
            }
        }

        public static void Log(ErrorLogType type, string message)
        {
            Log(string.Format("{0}: {1}", type, message));
        }

        /// <summary>
        /// Appends a timestamped line to today's log. Called from worker threads too.
        /// </summary>
        public static void Log(string message)
        {
            lock (m_locker)
            {
                Directory.CreateDirectory(LogFolder);
                File.AppendAllText(CurrentLogFile, string.Format("{0:HH:mm:ss}  {1}{2}", DateTime.Now, message, Environment.NewLine));
            }
        }

        /// <summary>
        /// Opens today's log with the desktop's viewer. Without a viewer the failure is logged.
        /// </summary>
        public static void ShowCurrentLog()
        {
            Utilities.StartProcess(CurrentLogFile);
        }
    }
}
