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

        // sql may hold several statements, each ended by ";".
        public void sqlExecute(string sql, MySqlConnection objConn)
        {
            MySqlCommand objCmd = new MySqlCommand(sql, objConn);
            objCmd.ExecuteNonQuery();
        }
    }
}
