using System;
using System.Configuration;

namespace BackOfficeClass.Configuration
{
    public class CConfiguration
    {
        // The connection string named "POSMySQL" in Web.config.
        public static string ConnectionString()
        {
            return ConfigurationManager.ConnectionStrings["POSMySQL"].ConnectionString;
        }
    }
}
