/*
 * Unit tests of the data elements over XML, DataRow and plain objects. They read values by
 * attribute or path and write wrapped values back by name.
 */
using System;
using System.Data;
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

        // An "@" path reads the attribute as the text "7", which Convert turns into the int 7.
        Assert.Equal(7, Convert.ToInt32(topic["@ForumId"]));
    }

    [Fact]
    public void WrappedValuesAreWrittenIntoRowsAndObjectsAndReadBackByName()
    {
        DataTable table = new DataTable();
        table.Columns.Add("Title", typeof(string));
        table.Columns.Add("Count", typeof(object));
        DataRow row = table.NewRow();
        // Assigning a wrapped element stores its inner value, so the cell holds the int 3 and not
        // the wrapper.
        new DataRowDataElement(row)["Count"] = new IntDataElement(3);
        new ObjectDataElement(row)["Title"] = new StringDataElement("标题");

        Assert.Equal(3, row["Count"]);
        Assert.Equal("标题", new ObjectDataElement(row)["Title"].Value);

        Forum forum = new Forum();
        new ObjectDataElement(forum)["ForumName"] = new StringDataElement("Java");
        Assert.Equal("Java", forum.ForumName);
    }

    [Fact]
    public void WritingADeeperPathKeepsTheFirstLevelElementItFinds()
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml("<Topic><Remarks><Content>一</Content></Remarks></Topic>");
        IDataElement topic = new XmlElementDataElement(doc.DocumentElement);

        // Writing "Remarks/Note" reuses the existing Remarks element and adds Note under it,
        // leaving one Remarks.
        topic["Remarks/Note"].Value = "二";
        Assert.Equal(1, doc.DocumentElement.SelectNodes("Remarks").Count);
        Assert.Equal("二", topic["Remarks"]["Note"].Value);
    }
}
