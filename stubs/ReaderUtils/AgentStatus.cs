// Stand-in for the maker's ReaderUtils library (not served by any registry): the members
// dummyReader calls, written from those calls. Writes each module's heartbeat to the agent_status
// table of schema.sql through its own connection.
using System;
using BLSoft;
using MySql.Data.MySqlClient;

namespace ReaderUtils
{
    public class AgentStatus
    {
        private readonly string m_connectionString;

        public string ModuleName { get; set; }

        /// <summary>
        /// Without a database: heartbeats go nowhere.
        /// </summary>
        public AgentStatus()
        {
        }

        public AgentStatus(string server, int port, string database, string userid, string password)
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = server;
            builder.Port = (uint)port;
            builder.Database = database;
            builder.UserID = userid;
            builder.Password = password;
            m_connectionString = builder.ConnectionString;
        }

        /// <summary>
        /// Records this module's state. A failure is logged, never thrown.
        /// </summary>
        public void HeartBeat(bool active, string message, int interval)
        {
            if (m_connectionString == null)
                return;
            try
            {
                using (MySqlConnection conn = new MySqlConnection(m_connectionString))
                using (MySqlCommand cmd = new MySqlCommand("REPLACE INTO agent_status (module, active, message, `interval`, `time`) VALUES (@module, @active, @message, @interval, NOW())", conn))
                {
                    cmd.Parameters.AddWithValue("@module", ModuleName);
                    cmd.Parameters.AddWithValue("@active", active);
                    cmd.Parameters.AddWithValue("@message", message);
                    cmd.Parameters.AddWithValue("@interval", interval);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log("HeartBeat(): " + ex.Message);
            }
        }
    }
}
