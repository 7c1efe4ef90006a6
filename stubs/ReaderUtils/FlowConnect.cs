// Stand-in for the maker's ReaderUtils library and its Flow preferences server (neither can be
// had here): the members dummyReader calls, written from those calls. The preferences are one
// JSON object of names and values at the URL (see stubs/flow).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using BLSoft;
using Newtonsoft.Json.Linq;

namespace ReaderUtils
{
    public class FlowPreferenceItem
    {
        public string Name;
        public string Value;
    }

    public class FlowConnect
    {
        private readonly string m_url;

        public FlowConnect(string url)
        {
            m_url = url;
        }

        /// <summary>
        /// The preferences at the URL. An empty, unreachable or wrong URL gives none, logged.
        /// </summary>
        public List<FlowPreferenceItem> GetPreferences()
        {
            List<FlowPreferenceItem> items = new List<FlowPreferenceItem>();
            try
            {
                using (WebClient client = new WebClient())
                {
                    foreach (var kv in JObject.Parse(client.DownloadString(m_url)))
                        items.Add(new FlowPreferenceItem { Name = kv.Key, Value = (string)kv.Value });
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log(string.Format("GetPreferences({0}): {1}", m_url, ex.Message));
            }
            return items;
        }
    }

    public static class FlowPreferenceItemExtensions
    {
        /// <summary>
        /// The value of the named preference, or "" when it is missing.
        /// </summary>
        public static string GetValue(this IEnumerable<FlowPreferenceItem> items, string name)
        {
            FlowPreferenceItem item = items.FirstOrDefault(i => i.Name == name);
            return item == null || item.Value == null ? string.Empty : item.Value;
        }
    }
}
