/*
 * Creates, loads, changes and lists FAQ topics, each stored as one XML document in the Content
 * column of t_Topics. Inserting a topic or adding a reply, remark or conclusion first records an
 * Event and stamps its id as an eventId attribute, then saves the whole topic document. Reads go
 * through GetElement, which caches parsed topics under "Topic_" plus the id and caches only found
 * ones. AddReply and AddRemark use FAQContext.Current.TopicId, so they need a current request that
 * carries a topic id.
 */
using System.Collections.Generic;
using DTOFrameworks;
using System.Data;
using System.Xml;
using System.Xml.XPath;
using JaldaTec.GrantFrameworks;
namespace FAQFrameworks
{
    public class TopicManager
    {
        /// <summary>
        /// Builds an unsaved tree of Topic with a ForumId attribute, holding Title and then Content
        /// with the title text. The remark is set through the Remarks and Content indexers only
        /// when it is non-empty, and the tree has no eventId or Id until InsertElement.
        /// </summary>
        public IDataElement CreateElement(string topicTitle, int intForumId,string remark)
        {
            //创建一个xml元素
            XmlDocument doc = new XmlDocument();
            XmlElement topic = doc.CreateElement("Topic");
            doc.AppendChild(topic);
            XmlElement title = doc.CreateElement("Title");
            topic.AppendChild(title);
            XmlElement titleContent = doc.CreateElement("Content");
            titleContent.InnerText = topicTitle;
            title.AppendChild(titleContent);
            XmlElementDataElement element = new XmlElementDataElement(topic);
            element["@ForumId"].Value = intForumId;
            if (!string.IsNullOrEmpty(remark))
            {
                element["Remarks"]["Content"].Value = remark;
            }
            return element;
        }

        //插入一个问题编号
        public int InsertElement(IDataElement de)
        {
            //1:插入事件id
            EventManager em=new EventManager();
            // The event is saved before the topic so that its id exists to stamp onto the topic,
            // its title and each remark.
            Event eventElement=    em.CreateEvent((int)EventType.InsertQuestion, "插入问题");
            //2:赋值事件id
            de["@eventId"] = (IntDataElement)eventElement.EventId;
            de["Title"]["@eventId"] = (IntDataElement)eventElement.EventId;
            // Remarks are stamped only when present, and each Content child under Remarks gets the
            // same event id.
            if (!de["Remarks"].IsEmpty)
            {
                foreach (IDataElement item in de["Remarks"]["Content"])
                {
                    item["@eventId"].Value = eventElement.EventId;
                }
            }
            // SaveTopic returns the new topic id, which is also written back as the Id attribute
            // so the caller's element carries it.
            int topicId=PhysicalDataProvider.DataService.SaveTopic(de);
            //3:把问题编号，加入到element
            de["@Id"] = new IntDataElement(topicId);
            //4:返回值
            return topicId;
        }

        //通过id来获某一个问题的详细资料
        //返回一个空的topic元素/不空的doc元素
        private IDataElement GetElementFromDB(IDataElement topicId)
        {
            DataTable dt = PhysicalDataProvider.DataService.FillTable("SELECT * FROM t_Topics WHERE TopicId="+topicId);
            if (dt.Rows.Count == 0)
            {
                // A missing topic comes back as an EmptyDataElement with a message instead of
                // null; GetElement sees it through IsEmpty and does not cache it.
                return new EmptyDataElement("没有编号为"+topicId+"的问题");
            }
            DataRow row = dt.Rows[0];
            string xml = (string)row["Content"];
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities named in the stored XML are not fetched
            // while loading.
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            // The root Topic node is what callers index into with Title, Replys, Remarks and
            // Conclusion.
            return new XmlElementDataElement(doc.DocumentElement);
        }

        private string GetKey(IDataElement topicId)
        {
            return "Topic_" + topicId;
        }

        public IDataElement GetElement(IDataElement topicId)
        {
            if (CacheManager.Init[GetKey(topicId)] == null)
            {
                // Misses for unknown ids are not cached, so each such call queries t_Topics again.
                IDataElement result = GetElementFromDB(topicId);
                if (!result.IsEmpty)
                {
                    CacheManager.Init[GetKey(topicId)] = result;
                }
                return result;
            }
            else
            {
                return CacheManager.Init[GetKey(topicId)] as IDataElement;
            }
        }

        public IDataElement GetElement(int topicId)
        {
            return GetElement(new IntDataElement(topicId));
        }

        /// <summary>
        /// Builds a Topic from every row of the forum in whatever order the query returns, with no
        /// paging or status filter.
        /// </summary>
        public List<Topic> ListAllTopic(int forumId)
        {
            List<Topic> list = new List<Topic>();
            DataTable dt = PhysicalDataProvider.DataService.FillTable("SELECT * FROM t_Topics WHERE ForumId = " + forumId);
            foreach (DataRow row in dt.Rows)
            {
                Topic topic = new Topic(row);
                list.Add(topic);
            }
            return list;
        }

        //添加一个跟帖
        public void AddReply(string reply)
        {
            //1.取得主题元素
            IDataElement topic = GetElement(FAQContext.Current.TopicId);
            //2.创建一个跟帖元素
            ContentManager cm = new ContentManager();
            IDataElement newReply = cm.CreateContent(topic["Replys"], reply);
            //3.添加一个事件元素
            EventManager em = new EventManager();
            // The event is recorded and its id stamped before the reply is added and the topic is
            // written, so the saved reply carries its event id.
            Event eventElement = em.CreateEvent((int)EventType.InsertReply, "插入回帖");
            newReply["@eventId"]= (IntDataElement)eventElement.EventId;
            //3.把跟帖元素加入到主题
            topic["Replys"].Add(newReply);
            //4.回写主题（保存到数据库）
            PhysicalDataProvider.DataService.Update(topic);
        }

        /// <summary>
        /// Same steps as AddReply, applied under Remarks with an InsertRemark event.
        /// </summary>
        public void AddRemark(string remark)
        {
            IDataElement topic = GetElement(FAQContext.Current.TopicId);
            ContentManager cm = new ContentManager();
            IDataElement newRemark= cm.CreateContent(topic["Remarks"], remark);
            EventManager em = new EventManager();
            Event eventElement = em.CreateEvent((int)EventType.InsertRemark, "插入补充");
            newRemark["@eventId"] = (IntDataElement)eventElement.EventId;
            topic["Remarks"].Add(newRemark);
            PhysicalDataProvider.DataService.Update(topic);
        }

        /// <summary>
        /// Unlike AddReply and AddRemark, takes the topic id as an argument. In a single Update it
        /// stores the conclusion with a ref attribute of replyId, sets the Replys top attribute to
        /// replyId and marks the topic sealed.
        /// </summary>
        public void AddConclusion(int topicId, int replyId, string conclusion)
        {
            IDataElement topic = GetElement(topicId);
            ContentManager cm = new ContentManager();
            IDataElement newConclusion = cm.CreateContent(topic["Conclusion"], conclusion);
            EventManager em = new EventManager();
            Event eventElement = em.CreateEvent((int)EventType.InsertConclusion, "插入结论");
            newConclusion["@eventId"] = (IntDataElement)eventElement.EventId;
            newConclusion["@ref"].Value = replyId;
            topic["Conclusion"].Add(newConclusion);
            topic["@status"].Value = "sealed";
            topic["Replys"]["@top"].Value = replyId;
            PhysicalDataProvider.DataService.Update(topic);
        }

        /// <summary>
        /// Pages newest first by TopicId. Page 0 is a plain TOP query, and later pages skip the
        /// first pageIndex*pageSize matching ids with NOT IN. E.g. pageSize 20 and pageIndex 2 take
        /// the 20 newest topics outside the 40 newest, that is topics 41-60 counted from the
        /// newest.
        /// </summary>
        public IDataElement ListTopicPage(int forumId,TopicStatus status, int pageIndex, int pageSize)
        {
            string sql;DataTable dt;
            if (pageIndex == 0)
            {
                sql = @"SELECT TOP {0} * FROM t_Topics
WHERE ForumId = {1} AND Status = {2} ORDER BY TopicId DESC";
              sql=  string.Format(sql, pageSize, forumId, (int)status);
            }
            else
            {
                // {2} and {3} each appear twice, so the inner and outer queries apply the same
                // forum and status filter.
                sql = @"SELECT TOP {0} * FROM t_Topics
WHERE TopicId NOT IN(SELECT TOP {1} TopicId FROM t_Topics 
WHERE ForumId = {2} AND Status = {3} ORDER BY TopicId DESC)
AND ForumId = {2} AND Status = {3} ORDER BY TopicId DESC";
               sql= string.Format(sql, pageSize, pageIndex*pageSize, forumId, (int)status);
            }
           
            dt = PhysicalDataProvider.DataService.FillTable(sql);
            return new DataTableDataElement(dt);
        }

        public int CountForumTopic(int forumId, TopicStatus status)
        {
            string sql = "SELECT COUNT(*) FROM t_Topics \r\n" +
                "WHERE ForumId = " + forumId + "AND Status=" + (int)status;
            DataTable dt = PhysicalDataProvider.DataService.FillTable(sql);
            // COUNT(*) comes back as the only cell of the first row and is read as an int.
            return (int)dt.Rows[0][0];
        }
    }
}
