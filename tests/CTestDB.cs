using System.Collections.Generic;
using MySql.Data.MySqlClient;

// The database the served page uses (src/Web.config), for the tests' own rows.
public static class CTestDB
{
    const string ConnectionString = "Server=127.0.0.1;Port=3306;Database=backoffice;Uid=backoffice;Pwd=backoffice;SslMode=Disabled;CharSet=utf8mb4";

    public static void Execute(string sql, params object[] values)
    {
        using (MySqlConnection objConn = new MySqlConnection(ConnectionString))
        {
            objConn.Open();
            Command(sql, objConn, values).ExecuteNonQuery();
        }
    }

    // The first column of every row, as text.
    public static List<string> Column(string sql, params object[] values)
    {
        List<string> column = new List<string>();
        using (MySqlConnection objConn = new MySqlConnection(ConnectionString))
        {
            objConn.Open();
            using (MySqlDataReader reader = Command(sql, objConn, values).ExecuteReader())
            {
                while (reader.Read())
                {
                    column.Add(reader[0].ToString());
                }
            }
        }
        return column;
    }

    static MySqlCommand Command(string sql, MySqlConnection objConn, object[] values)
    {
        MySqlCommand objCmd = new MySqlCommand(sql, objConn);
        for (int i = 0; i < values.Length; i++)
        {
            objCmd.Parameters.AddWithValue("@p" + i, values[i]);
        }
        return objCmd;
    }

    // Rows numbered from b, each test with a b of its own, which is also its KeyID: level,
    // group and dept b, live; level, group and dept b + 1, deleted; materials b + 1 and b + 2
    // live in dept b, b + 3 deleted.
    public static void Seed(int b)
    {
        string[] tables = { "materialLevel", "materialgroup", "materialdept", "materials" };
        string[] keys = { "MaterialLevelID", "MaterialGroupID", "MaterialDeptID", "MaterialID" };
        for (int i = 0; i < tables.Length; i++)
        {
            Execute("delete from " + tables[i] + " where " + keys[i] + " between @p0 and @p0 + 99", b);
        }
        Execute("delete from materialdocumenttypeselectsetting where SettingGroupID = @p0", b);
        Execute("delete from materialdocumenttypeselectsettingshop where SettingGroupID = @p0", b);
        Execute("insert into materialLevel (MaterialLevelID, MaterialLevelName, Deleted) values (@p0, 'L', 0), (@p0 + 1, 'L', 1)", b);
        Execute("insert into materialgroup (MaterialGroupID, MaterialGroupName, MaterialLevelID, Deleted) values (@p0, 'G', @p0, 0), (@p0 + 1, 'G', @p0, 1)", b);
        Execute("insert into materialdept (MaterialDeptID, MaterialDeptName, MaterialGroupID, Deleted) values (@p0, 'D', @p0, 0), (@p0 + 1, 'D', @p0, 1)", b);
        Execute("insert into materials (MaterialID, MaterialCode, MaterialName, MaterialDeptID, Deleted) values (@p0 + 1, 'M1', 'M', @p0, 0), (@p0 + 2, 'M2', 'M', @p0, 0), (@p0 + 3, 'M3', 'M', @p0, 1)", b);
    }

    // The materials and document types stored for a setting group, as "material:type", sorted.
    public static List<string> Settings(int keyID)
    {
        return Column("select concat(MaterialID, ':', DocumentTypeID) from materialdocumenttypeselectsetting where SettingGroupID = @p0 order by 1", keyID);
    }
}
