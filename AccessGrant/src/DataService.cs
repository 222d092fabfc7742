/*
 * Reads from and writes to the database through the provider factory and connection string of the
 * "AccessProvider" configuration entry. The static FillTable method runs a SELECT into a new
 * DataTable. The instance methods look up forum parents from a forum table cached per instance,
 * and walk the group table to collect an account and its ancestor groups. The static Save and
 * Update methods store topics whose content is XML serialised from the topic's data element.
 * Save(Event) logs events. Both Save methods read the new row id with SELECT @@IDENTITY on the
 * same connection as the insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data;
using DTOFrameworks;

namespace AccessGrant
{
    public class DataService
    {
        private const string NAME = "AccessProvider";

        private DataSet ds;
        /// <summary>
        /// Filled on the first GetForumTable call and kept for the lifetime of this instance.
        /// </summary>
        private DataTable dt_Forums;
        public static DataService GetData()
        {
            return new DataService();
        }

        private DataService()
        {
            ds = new DataSet();
        }

        /// <summary>
        /// Returns the ParentId of the first forum row whose ForumId equals id, or 0 when no row
        /// matches. PermissionQuery stops climbing the forum chain at 0.
        /// </summary>
        public int GetForumParentId(int id)
        {
            DataTable dt_forums = GetForumTable();

            foreach (DataRow dr in dt_forums.Rows)
            {
                if (dr["ForumId"].Equals(id))
                {
                    return (int)dr["ParentId"];
                }
            }
            return 0;
        }

        /// <summary>
        /// The list starts with id itself, followed by its ancestors in depth-first order. For
        /// example, with the rows (child 5, parent 2) and (child 2, parent 1), an id of 5 gives [5,
        /// 2, 1].
        /// </summary>
        public IList<int> ListAccountId(int id)
        {
            DataTable dt_table = FillTable("SELECT * FROM t_Groups");

            IList<int> list = new List<int>();
            list.Add(id);
            ListAccountParent(dt_table, list, id);
            return list;
        }

        /// <summary>
        /// For each row whose ChildId equals id, the method adds the ParentId and then recurses on
        /// it. The Contains check keeps duplicates out and ends cycles, because a parent already in
        /// the list, including the starting id, is not visited again.
        /// </summary>
        private void ListAccountParent(DataTable table, IList<int> list, int id)
        {
            int child;
            int parent;
            foreach (DataRow dr in table.Rows)
            {
                
                child = (int)dr["ChildId"];
                parent = (int)dr["ParentId"];

                if (child == id && !list.Contains(parent))
                {
                    list.Add(parent);
                    ListAccountParent(table, list, parent);
                }
            }
        }

        public DataTable GetForumTable()
        {
            if(dt_Forums == null)
            {
                dt_Forums = FillTable("SELECT * FROM t_Forums");
            }

            return dt_Forums;
        }

        /// <summary>
        /// Unlike the forum table, this table is not cached, so every call runs the query again.
        /// </summary>
        public DataTable GetAccountTable()
        {
            return FillTable("SELECT * FROM t_Accounts");
        }


        /// <summary>
        /// Reads the provider and connection string from configuration on every call.
        /// DbDataAdapter.Fill opens the closed connection itself and closes it again afterwards.
        /// The sql text is run exactly as given.
        /// </summary>
        public static DataTable FillTable(string sql)
        {
            string providerName = System.Configuration.ConfigurationManager.ConnectionStrings[NAME].ProviderName;

            DbProviderFactory factory = DbProviderFactories.GetFactory(providerName);

            DbDataAdapter da = factory.CreateDataAdapter();
            da.SelectCommand = factory.CreateCommand();
            da.SelectCommand.CommandText = sql;
            da.SelectCommand.Connection = factory.CreateConnection();
            da.SelectCommand.Connection.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings[NAME].ConnectionString;

            DataTable dt = new DataTable();
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Inserts the topic's title text, its serialised XML and its forum id into t_Topics, and
        /// returns the new identity value.
        /// </summary>
        public static int Save(Topic topic)
        {
            string providerName = System.Configuration.ConfigurationManager.ConnectionStrings[NAME].ProviderName;
            // The data element must be an XmlElementDataElement. Otherwise the cast gives null and
            // data.Document throws below.
            XmlElementDataElement data = topic.DataElement as XmlElementDataElement;
            System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = Encoding.UTF8;
            StringBuilder builder = new StringBuilder();
            System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(builder);
            data.Document.Save(writer);
            writer.Close();
            string title_xml = builder.ToString();

            DbProviderFactory factory = DbProviderFactories.GetFactory(providerName);

            DbParameter parameter1 = factory.CreateParameter();
            // The title is the value found at the "Title/Content" path of the data element.
            parameter1.Value = topic.DataElement["Title/Content"].Value.ToString();

            DbParameter parameter2 = factory.CreateParameter();
            parameter2.Value = title_xml;

            DbParameter parameter3 = factory.CreateParameter();
            parameter3.Value = topic.ForumId;

            using (DbConnection conn = SqlHelper.Connection)
            {
                conn.Open();
                DbCommand command = conn.CreateCommand();
                // The placeholders are positional, so parameters bind in the order they are added:
                // title, XML content, forum id.
                command.CommandText = @"INSERT INTO t_Topics(Title,Content,ForumId)
            VALUES(?,?,?)";
                command.Parameters.Add(parameter1);
                command.Parameters.Add(parameter2);
                command.Parameters.Add(parameter3);
                command.ExecuteNonQuery();
                // This reuses the same command on the still-open connection, so @@IDENTITY reports
                // the identity from the insert just made in this session. The (int) cast requires
                // the provider to return an Int32.
                command.CommandText = "SELECT @@IDENTITY";
                int id = (int)command.ExecuteScalar();
                conn.Close();
                return id;
            }
        }

        /// <summary>
        /// Overwrites only the Content column, with freshly serialised XML, for the row whose id is
        /// TopicId. The title is left as it is.
        /// </summary>
        public static void Update(Topic topic)
        {
            string providerName = System.Configuration.ConfigurationManager.ConnectionStrings[NAME].ProviderName;
            XmlElementDataElement data = topic.DataElement as XmlElementDataElement;
            System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
            settings.Indent = true;
            StringBuilder builder = new StringBuilder();
            System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(builder);
            data.Document.Save(writer);
            writer.Close();
            string title_xml = builder.ToString();

            DbProviderFactory factory = DbProviderFactories.GetFactory(providerName);

            DbParameter parameter1 = factory.CreateParameter();
            parameter1.Value = title_xml;

            DbParameter parameter2 = factory.CreateParameter();
            parameter2.Value = topic.TopicId;

            string sql = "UPDATE t_Topics SET Content = ?\r\nWHERE TopicId = ?";
            SqlHelper.ExecuteNonQuery(sql, parameter1, parameter2);           
        }

        public static Event Save(Event e)
        {
            // Any Time set by the caller is replaced with the current local time. The method
            // returns the same Event object with EventId filled in.
            e.Time = DateTime.Now;

            using (DbConnection conn = SqlHelper.Connection)
            {
                string providerName = System.Configuration.ConfigurationManager.ConnectionStrings[NAME].ProviderName;

                DbCommand command = conn.CreateCommand();
                command.CommandText = @"INSERT INTO t_Events
      (UserId, [Time], IP, [Action], Description)
VALUES (?,?,?,?,?);";

                DbProviderFactory factory = DbProviderFactories.GetFactory(providerName);

                DbParameter parameter1 = factory.CreateParameter();
                parameter1.Value = e.UserId;

                DbParameter parameter2 = factory.CreateParameter();
                // Time is bound as the string from DateTime.ToString, which follows the current
                // culture's format.
                parameter2.Value = e.Time.ToString();

                DbParameter parameter3 = factory.CreateParameter();
                parameter3.Value = e.IP;

                DbParameter parameter4 = factory.CreateParameter();
                parameter4.Value = e.Action;

                DbParameter parameter5 = factory.CreateParameter();
                parameter5.Value = e.Description;

                command.Parameters.AddRange(new DbParameter[] { parameter1, parameter2, parameter3, parameter4, parameter5 });
                conn.Open();
                command.ExecuteNonQuery();
                command.CommandText = "SELECT @@IDENTITY;";
                // As in the topic Save, the identity is read on the same connection directly after
                // the insert.
                int eid = (int)command.ExecuteScalar();
                conn.Close();
                e.EventId = eid;
                return e;
            }
        }
    }
}
