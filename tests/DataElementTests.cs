using System;
using System.Xml;
using DTOFrameworks;
using Xunit;

public class DataElementTests
{
    [Fact]
    public void AttributeOfXmlElementConvertsToInt32LikeSaveTopicReadsForumId()
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml("<Topic ForumId=\"7\"><Title><Content>t</Content></Title></Topic>");
        IDataElement topic = new XmlElementDataElement(doc.DocumentElement);

        Assert.Equal(7, Convert.ToInt32(topic["@ForumId"]));
    }
}
