/*
 * Reads the live shop_data rows, those with Deleted 0, through CDBUtil.List on the caller's open
 * connection.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace POSMySQL.POSControl
{
    public class CCategory
    {
        CDBUtil objDB = new CDBUtil();

        public DataTable GetAllShopData(MySqlConnection objConn)
        {
            return objDB.List("select * from shop_data where Deleted = 0", objConn);
        }
    }
}
