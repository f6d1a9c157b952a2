using System;
using System.Data;
using MySql.Data.MySqlClient;
using BackOfficeClass.Configuration;

namespace POSMySQL
{
    public class CDBUtil
    {
        // The caller keeps the connection for the whole request and closes it.
        public MySqlConnection EstablishConnection()
        {
            MySqlConnection objConn = new MySqlConnection(CConfiguration.ConnectionString());
            objConn.Open();
            return objConn;
        }

        public DataTable List(string sql, MySqlConnection objConn)
        {
            DataTable dtData = new DataTable();
            MySqlDataAdapter objAdapter = new MySqlDataAdapter(sql, objConn);
            objAdapter.Fill(dtData);
            return dtData;
        }

        // sql may hold several statements, each ended by ";". An empty batch, such as the shop
        // links of a group when no shop has a level, has nothing to run.
        public void sqlExecute(string sql, MySqlConnection objConn)
        {
            if (sql.Trim() == "")
            {
                return;
            }
            MySqlCommand objCmd = new MySqlCommand(sql, objConn);
            objCmd.ExecuteNonQuery();
        }
    }
}
