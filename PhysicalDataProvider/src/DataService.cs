/*
 * Reads and writes forum data through the ADO.NET provider factory named by the "AccessProvider"
 * connection string entry. FillTable loads any query into a DataTable. SaveTopic writes a topic's
 * XML document into t_Topics, reads back the generated id, puts it into the topic's @Id attribute
 * and calls Update so the stored XML carries that id. Save stores an Event in t_Events and sets
 * its EventId the same way. Database work is done by static methods, each opening its own
 * connection and disposing it through a using block.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using DTOFrameworks;
using System.Xml;
using System.Configuration;
namespace PhysicalDataProvider
{
    public class DataService
    {
        /// <summary>
        /// Key of the connection string entry; both the provider name and the connection string are
        /// looked up with it on every call.
        /// </summary>
        private const string NAME = "AccessProvider";
        private DataSet ds;
        /// <summary>
        /// The constructor is private, so this is the only way to get an instance, and each call
        /// builds a new one with its own empty DataSet.
        /// </summary>
        public static DataService GetData()
        {
            return new DataService();
        }

        private DataService()
        {
            ds = new DataSet();
        }
        /// <summary>
        /// The connection is never opened here because Fill opens a closed connection itself and
        /// closes it again afterwards; every row of the result is loaded into memory.
        /// </summary>
        public static DataTable FillTable(string sql)
        {

           // 读取配置信息
            string providerName =ConfigurationManager.ConnectionStrings[NAME].ProviderName;
            DbProviderFactory factory = DbProviderFactories.GetFactory(providerName);
            DbDataAdapter adapter = factory.CreateDataAdapter();
            adapter.SelectCommand = factory.CreateCommand();
            adapter.SelectCommand.CommandText = sql;
            adapter.SelectCommand.Connection = factory.CreateConnection();
            adapter.SelectCommand.Connection.ConnectionString = ConfigurationManager.ConnectionStrings[NAME].ConnectionString;
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            return dt;
        }
        /// <summary>
        /// 保存新建的帖子，同时返回帖子Id
        /// </summary>
        public static int SaveTopic(IDataElement topic)
        {
            string provider = ConfigurationManager.ConnectionStrings[NAME].ProviderName;
            XmlElementDataElement element = topic as XmlElementDataElement;
            XmlWriterSettings settings =new XmlWriterSettings();
            settings.Indent=true;
            settings.Encoding =Encoding.UTF8;
            StringBuilder record=new StringBuilder();
            XmlWriter writer= XmlWriter.Create(record);
            // The whole owning document, not only the element, is written out, so the stored
            // Content is the complete XML text of the topic.
            element.Document.Save(writer);
            writer.Close();
            string content=record.ToString();
            DbProviderFactory factory =DbProviderFactories.GetFactory(provider);
            //参数Title
            DbParameter parameterTitle = factory.CreateParameter();
            // The title column gets the text of the Title/Content node, converted with ToString.
            parameterTitle.Value = topic["Title/Content"].Value.ToString();
            //参数Content
            DbParameter parameterContent = factory.CreateParameter();
            parameterContent.Value = content;
            //参数ForumId
            DbParameter parameterForumId = factory.CreateParameter();
            parameterForumId.Value = Convert.ToInt32(topic["@ForumId"]);
            TopicStatus status = TopicStatus.Asked;
            // Status is Sealed only when the attribute is non-empty and equals "sealed"; anything
            // else, including a missing value, stores Asked.
            if (!topic["@status"].IsEmpty && topic["@status"].Equals("sealed"))
                status = TopicStatus.Sealed;
            //参数Status
            DbParameter parameterStatus = factory.CreateParameter();
            parameterStatus.Value = (int)status;
            //执行数据库操作
            using (DbConnection conn = SqlHelper.Connection)
            {
                conn.Open();
                DbCommand comm = conn.CreateCommand();
                // The "?" placeholders are positional, so the four Add calls below must stay in
                // the column order Title, Content, ForumId, Status.
                comm.CommandText = @"INSERT INTO t_Topics(Title,Content,ForumId,Status)
            VALUES(?,?,?,?)";
                comm.Parameters.Add(parameterTitle);
                comm.Parameters.Add(parameterContent);
                comm.Parameters.Add(parameterForumId);
                comm.Parameters.Add(parameterStatus);
                comm.ExecuteNonQuery();//执行INSERT命令
                // The same command and connection are reused so that the identity read belongs to
                // the session that just ran the INSERT.
                comm.CommandText = "SELECT @@IDENTITY";
                // The cast succeeds only if the provider returns a boxed Int32; any other type
                // throws InvalidCastException.
                int id = (int)comm.ExecuteScalar();//执行命令，获取TopicId
                // The XML inserted above was saved before the id existed, so the id is written
                // into the node and Update rewrites Content with it; Update works on its own
                // connection from SqlHelper while this one is still open.
                topic["@Id"].Value = id;//修改内存中的节点
                Update(topic);//更新数据库
                conn.Close();
                return id;
            }
        }
        /// <summary>
        /// 保存修改后的帖子
        /// </summary>
        public static void Update(IDataElement topic)
        {
            string provider = ConfigurationManager.ConnectionStrings[NAME].ProviderName;
            XmlElementDataElement element = topic as XmlElementDataElement;
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            StringBuilder record = new StringBuilder();
            XmlWriter writer = XmlWriter.Create(record);
            element.Document.Save(writer);
            writer.Close();
            string content = record.ToString();
            DbProviderFactory factory = DbProviderFactories.GetFactory(provider);
            DbParameter parameterContent = factory.CreateParameter();
            parameterContent.Value = content;
            DbParameter parameterForumId = factory.CreateParameter();
            parameterForumId.Value = Convert.ToInt32(topic["@ForumId"]);
            TopicStatus status = TopicStatus.Asked;
            // Same rule as in SaveTopic: only a non-empty "@status" equal to "sealed" yields
            // Sealed.
            if (!topic["@status"].IsEmpty && topic["@status"].Equals("sealed"))
                status = TopicStatus.Sealed;
            DbParameter parameterStatus = factory.CreateParameter();
            parameterStatus.Value = (int)status;
            DbParameter parameterId = factory.CreateParameter();
            parameterId.Value = Convert.ToInt32(topic["@Id"]);
            // Title is not in the SET list, so an update leaves the stored title unchanged; the
            // argument order below, Content, ForumId, Status, Id, matches the placeholders.
            const string sql =@"UPDATE t_Topics 
SET Content = ?,ForumId=?,Status=?
WHERE TopicId = ?";
            SqlHelper.ExecuteNonQuery(sql, parameterContent,  parameterForumId,
                parameterStatus,parameterId);
        }


        /// <summary>
        /// 保存事件，在事件生成后，更新EventId。
        /// </summary>
        /// <param name="e">要保存的事件</param>
        public static Event Save(Event e)
        {
            // Any time set by the caller is replaced with the current local time before saving.
            e.Time = DateTime.Now;
            using (DbConnection conn = SqlHelper.Connection)
            {
                //保存Event对象。
                string provider = ConfigurationManager.ConnectionStrings[NAME].ProviderName;
                DbCommand comm = conn.CreateCommand();
                comm.CommandText = @"INSERT INTO t_Events
      (UserId, [Time], IP, [Action], Description)
VALUES (?,?,?,?,?);";
                DbProviderFactory factory = DbProviderFactories.GetFactory(provider);
                DbParameter parameters0 = factory.CreateParameter();
                parameters0.Value = e.UserId;
                DbParameter parameters1 = factory.CreateParameter();
                // The time is stored as the text from ToString, so its format follows the current
                // culture.
                parameters1.Value = e.Time.ToString();
                DbParameter parameters2 = factory.CreateParameter();
                parameters2.Value = e.IP;
                DbParameter parameters3 = factory.CreateParameter();
                parameters3.Value = e.Action;
                DbParameter parameters4 = factory.CreateParameter();
                parameters4.Value = e.Description;
                // Array order must match the column list UserId, Time, IP, Action, Description,
                // because the placeholders are positional.
                comm.Parameters.AddRange(new DbParameter[] { parameters0, parameters1, parameters2, parameters3, parameters4 });
                conn.Open();
                comm.ExecuteNonQuery();
                //设置EventId
                comm.CommandText = "SELECT @@IDENTITY;";
                // Read on the same open connection as the INSERT, before it is closed, so the id
                // belongs to this insert.
                int id = (int)comm.ExecuteScalar();
                conn.Close();
                // The passed object itself is changed and returned, so the caller's reference
                // already holds the new EventId and Time.
                e.EventId = id;
                return e;
            }
        }

    
    }
}
