// Stand-in for the maker's ReaderUtils library (not served by any registry): the members
// dummyReader calls, written from those calls. Keeps the data sources in the source table of
// schema.sql.
using MySql.Data.MySqlClient;

namespace ReaderUtils
{
    public class SourceTracking
    {
        public enum SourceType
        {
            Feed
        }

        private readonly MySqlConnection m_conn;
        private readonly string m_tablePrefix;

        /// <summary>
        /// The connection must be open.
        /// </summary>
        public SourceTracking(MySqlConnection conn, string tablePrefix)
        {
            m_conn = conn;
            m_tablePrefix = tablePrefix;
        }

        /// <summary>
        /// The id of the source with this name and code, inserted when missing.
        /// </summary>
        public int GetSourceId(string name, string code, SourceType type, string url, string description)
        {
            using (MySqlCommand cmd = new MySqlCommand(string.Format("SELECT ID FROM {0}source WHERE name=@name AND code=@code", m_tablePrefix), m_conn))
            {
                cmd.Parameters.AddWithValue("@name", name);
                cmd.Parameters.AddWithValue("@code", code);
                object id = cmd.ExecuteScalar();
                if (id != null)
                    return (int)id;

                cmd.CommandText = string.Format("INSERT INTO {0}source (name, code, type, url, description) VALUES (@name, @code, @type, @url, @description)", m_tablePrefix);
                cmd.Parameters.AddWithValue("@type", type.ToString());
                cmd.Parameters.AddWithValue("@url", url);
                cmd.Parameters.AddWithValue("@description", description);
                cmd.ExecuteNonQuery();
                return (int)cmd.LastInsertedId;
            }
        }
    }
}
