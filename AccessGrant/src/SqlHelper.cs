/*
 * Creates connections from the "AccessProvider" configuration entry and runs single parameterised
 * commands. Each command runs on its own connection, which a using block disposes when the command
 * finishes.
 */
using System.Collections.Generic;
using System.Data.Common;

namespace AccessGrant
{
    public class SqlHelper
    {
        public static DbConnection Connection
        {
            // Each get builds a new connection that is not yet open. The caller must open it and
            // dispose of it.
            get
            {
                System.Configuration.ConnectionStringSettings setting = System.Configuration.ConfigurationManager.ConnectionStrings["AccessProvider"];

                DbProviderFactory factory = DbProviderFactories.GetFactory(setting.ProviderName);

                DbConnection conn = factory.CreateConnection();

                conn.ConnectionString = setting.ConnectionString;

                return conn;
            }
        }

        public static int ExecuteNonQuery(string sql, params DbParameter[] commandParameters)
        {
            using (DbConnection conn = Connection)
            {
                DbCommand command = conn.CreateCommand();
                // Parameters are added in the order given, which must match the positional
                // placeholders in sql.
                command.Parameters.AddRange(commandParameters);
                command.CommandText = sql;
                conn.Open();
                int result = command.ExecuteNonQuery();
                conn.Close();
                return result;
            }
        }

        public static object ExecuteScalar(string sql, params DbParameter[] commandParameters)
        {
            using (DbConnection conn = Connection)
            {
                DbCommand command = conn.CreateCommand();
                command.Parameters.AddRange(commandParameters);
                command.CommandText = sql;
                conn.Open();
                // Returns the first column of the first row, or null when the query returns no
                // rows.
                object result = command.ExecuteScalar();
                conn.Close();
                return result;
            }
        }
    }
}
