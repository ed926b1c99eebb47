/*
 * Exposes one shared Dos.ORM session for SQL Server, built from the AuthContextS app setting.
 */
using System.Data.SqlClient;

using Dos.ORM;
using System.Configuration;

namespace DalreNo
{
    public class DB
    {
        public static readonly DbSession Context = new DbSession(DatabaseType.SqlServer9, ConfigurationManager.AppSettings["AuthContextS"]);

    }
}
