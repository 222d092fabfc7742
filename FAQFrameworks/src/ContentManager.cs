/*
 * Makes a new Content XML element holding given text, created by the same XmlDocument as the
 * parent element.
 */
using DTOFrameworks;
using System.Xml;
namespace FAQFrameworks
{
    public class ContentManager
    {
        //创建一个内容元素
        public IDataElement CreateContent(IDataElement parent, string content)
        {
            //根据parent来创建一个新的元素
            XmlElementDataElement element = (XmlElementDataElement)parent;
            // The element is only created, not attached; callers such as TopicManager add it to
            // the parent themselves.
            XmlElement xmlElement = element.Document.CreateElement("Content");
            XmlElementDataElement newElement = new XmlElementDataElement(xmlElement);
            newElement.Value = content;
            return newElement;
        }
    }
}
