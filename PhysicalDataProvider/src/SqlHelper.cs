/*
 * Creates connections to the database named by the "AccessProvider" entry and runs single commands
 * on them. Connection builds a new, unopened connection on each read. ExecuteNonQuery and
 * ExecuteScalar each take one such connection, bind the given parameters, open it, run the SQL
 * once and dispose it at the end of a using block.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Configuration;

namespace PhysicalDataProvider
{
    public class SqlHelper
    {
        /// <summary>
        /// Get the database connection object.
        /// </summary>
        public static DbConnection Connection
        {
            // The caller owns the returned connection and must open and dispose it; nothing is
            // cached between reads.
            get
            {
                ConnectionStringSettings connectSetting = ConfigurationManager.ConnectionStrings["AccessProvider"];
                string providerName = connectSetting.ProviderName;
                DbProviderFactory factory = DbProviderFactories.GetFactory(providerName);
                DbConnection conn = factory.CreateConnection();
                conn.ConnectionString = connectSetting.ConnectionString;
                return conn;
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="sql">要执行的SQL语句</param>
        /// <returns>返回受影响的行数</returns>
        public static int ExecuteNonQuery(string sql,
                                         params DbParameter[] commandParameters)
        {
            using (DbConnection conn = Connection)
            {
                DbCommand comm = conn.CreateCommand();
                // Parameters are bound in the order given, which must match the order of the
                // positional placeholders in the SQL; an empty array adds none.
                comm.Parameters.AddRange(commandParameters);
                comm.CommandText = sql;
                conn.Open();
                // The result is the provider's count of affected rows.
                int result = comm.ExecuteNonQuery();
                conn.Close();
                return result;
            }
        }

        public static object ExecuteScalar(string sql,
                                        params DbParameter[] commandParameters)
        {
            using (DbConnection conn = Connection)
            {
                DbCommand comm = conn.CreateCommand();
                comm.Parameters.AddRange(commandParameters);
                comm.CommandText = sql;
                conn.Open();
                // The first column of the first row is returned, or null when the query yields no
                // rows.
                object result = comm.ExecuteScalar();
                conn.Close();
                return result;
            }
        }
    }
}
