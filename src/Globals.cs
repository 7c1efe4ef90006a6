/*
 * Keeps the program's settings as public static fields and saves or loads them by reflection, so
 * each public field is one line of the settings file with no list of names to maintain.
 * WritePreferences writes every public field's name and current value. ReadPreferences matches the
 * text before each line's first '=' to a field name and converts the rest to that field's type.
 * Errors in either method go to the error log and are not thrown.
 */
using System;
using System.IO;
using System.Reflection;

namespace dummyReader
{
    /// <summary>
    /// The program's saved settings. They are kept as "name=value" lines, one per field below, in
    /// dummyReader/settings.txt in the user's application data folder.
    /// </summary>
    public static class Globals
    {
        public static int clockInterval = 5;
        public static string eventID = string.Empty;
        public static bool readXBOX;
        public static bool readPS4;
        public static bool readMatchStats;
        public static bool useSeatAsTeamCode;
        public static bool hasSwiss;
        public static string roundNames = string.Empty;
        public static string MySQLServer = string.Empty;
        public static string DatabaseName = string.Empty;
        public static string MySQLUserid = string.Empty;
        public static string MySQLPassword = string.Empty;
        public static int MySQLPort = 3306;
        public static string FlowURL = string.Empty;
        public static string FeedURL = "https://api.tournament-feed.example";
        public static string contentGroup = "Global";
        public static bool enabled = true;

        public static string PreferencesFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dummyReader", "settings.txt"); }
        }

        /// <summary>
        /// Fields missing from the file, or with a value that does not parse, keep their current
        /// value.
        /// </summary>
        public static void ReadPreferences()
        {
            try
            {
                if (!File.Exists(PreferencesFile))
                    return;
                foreach (string line in File.ReadAllLines(PreferencesFile))
                {
                    int pos = line.IndexOf('=');
                    // Only the first '=' splits the line, so a value may itself contain '='; for
                    // "MySQLPassword=a=b" the field gets "a=b". A line that starts with '=' or has
                    // none sets nothing.
                    FieldInfo field = pos > 0 ? typeof(Globals).GetField(line.Substring(0, pos)) : null;
                    if (field != null)
                        field.SetValue(null, Convert.ChangeType(line.Substring(pos + 1), field.FieldType));
                }
            }
            catch (Exception ex)
            {
                BLSoft.ErrorLog.Log("ReadPreferences(): " + ex.Message);
            }
        }

        public static void WritePreferences()
        {
            try
            {
                // The settings folder may not exist yet on a first save; the writer then replaces
                // the whole file.
                Directory.CreateDirectory(Path.GetDirectoryName(PreferencesFile));
                using (StreamWriter writer = new StreamWriter(PreferencesFile))
                {
                    // PreferencesFile is a property, not a field, so it is not written. Bools are
                    // written as True or False, which the read converts back.
                    foreach (FieldInfo field in typeof(Globals).GetFields())
                        writer.WriteLine("{0}={1}", field.Name, field.GetValue(null));
                }
            }
            catch (Exception ex)
            {
                BLSoft.ErrorLog.Log("WritePreferences(): " + ex.Message);
            }
        }
    }
}
