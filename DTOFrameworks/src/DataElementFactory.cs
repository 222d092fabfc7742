/*
 * Loads XML from the given path or URI with external resolution turned off, so DTDs and external
 * entities are not fetched, and wraps the root element.
 */
using System.Xml;

namespace DTOFrameworks
{
    public class DataElementFactory
    {
        public static IDataElement Create(string str)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(str);
            return new XmlElementDataElement(doc.DocumentElement);
        }
    }
}
