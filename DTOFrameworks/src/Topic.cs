/*
 * Loads a topic's identifiers and XML content from a database row, or wraps an existing data
 * element without setting any identifiers. In the row constructor, the Content column is parsed as
 * an XML document, and its root element becomes the topic's data element.
 */
using System.Data;
using System.Xml;

namespace DTOFrameworks
{
    //representateve topic
    public class Topic
    {
        private int topicId;

        private IDataElement dataElement;

        //from data row
        public Topic(DataRow row)
        {
            // The direct casts require integer columns; a DBNull or other type throws
            // InvalidCastException.
            this.topicId = (int)row["TopicId"];
            this.ForumId = (int)row["ForumId"];

            string content = (string)row["Content"];
            XmlDocument doc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities that the content
            // refers to.
            doc.XmlResolver = null;
            doc.LoadXml(content);

            XmlElementDataElement de = new XmlElementDataElement(doc.DocumentElement);
            this.dataElement = de;
        }


        /// <summary>
        /// from data element
        /// </summary>
        /// <param name="de"></param>
        public Topic(IDataElement de)
        {
            // TopicId and ForumId are left at zero here.
            this.dataElement = de;
        }

        public int TopicId
        {
            get { return topicId; }
            set { topicId = value; }
        }

        public int ForumId
        {
            get;
            set;
        }
        public IDataElement DataElement
        {
            get { return dataElement; }
        }
    }


    public enum TopicStatus
    {
        Asked = 1,//未终结
        Sealed = 2 //已终结
    }
}
