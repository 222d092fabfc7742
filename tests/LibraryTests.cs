/*
 * Tests of the library classes that need no running site. They cover the folder walker, the file
 * pager, the data-element factory, the topic, account and validation helpers, password hashing and
 * AccessGrant.DataService saves. xUnit builds a new instance for each test, so TestDatabase.Use
 * runs before every test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using DTOFrameworks;
using FAQFrameworks;
using Xunit;

public class LibraryTests
{
    public LibraryTests()
    {
        TestDatabase.Use();
    }

    private static string NewFolder()
    {
        // A GUID name gives each test its own folder, so tests never see each other's files.
        string dir = Path.Combine(Path.GetTempPath(), "faq-library-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    [Fact]
    public void ForumDirectoryVisitorWalksAFolderTreeAsForums()
    {
        string root = NewFolder();
        string a = Path.Combine(root, "A");
        Directory.CreateDirectory(Path.Combine(a, "A1"));
        Directory.CreateDirectory(Path.Combine(a, "A2"));
        Directory.CreateDirectory(Path.Combine(root, "B"));

        // The visitor starts on folder A itself. Directory order is not fixed, which is why the
        // children are sorted before comparing.
        ForumDirectoryVisitor visitor = new ForumDirectoryVisitor(a);
        Assert.Equal("A", visitor.GetValue().ForumName);
        Assert.True(visitor.MoveFirstChild());
        List<string> children = new List<string> { visitor.GetValue().ForumName };
        Assert.True(visitor.MoveNext());
        children.Add(visitor.GetValue().ForumName);
        // A forum's Path is the full folder path.
        Assert.Equal(Path.Combine(a, children[1]), visitor.GetValue().Path);
        Assert.False(visitor.MoveNext());
        Assert.Equal(new[] { "A1", "A2" }, children.OrderBy(n => n));
        // A2 has no subfolders, so the move fails and the visitor stays put.
        Assert.False(visitor.MoveFirstChild());
        Assert.True(visitor.MoveUp());
        Assert.Equal(a, visitor.GetValue().Path);

        ForumDirectoryVisitor top = new ForumDirectoryVisitor(root);
        // MoveUp is not bounded by the starting folder: from root it reaches the temp directory
        // above.
        Assert.True(top.MoveUp());
        Assert.Equal(Path.GetDirectoryName(root), top.GetValue().Path);
        // Starting on a drive or filesystem root does not throw.
        Assert.Null(Record.Exception(() => new ForumDirectoryVisitor(Path.GetPathRoot(root))));
    }

    [Fact]
    public void FilePagerProviderPagesTheIntsAppendedToAFile()
    {
        string file = Path.Combine(NewFolder(), "pages.bin");
        for (int i = 1; i <= 5; i++)
        {
            FilePagerProvider.AppendInt(file, i * 10);
        }

        using (FilePagerProvider pager = new FilePagerProvider(file))
        {
            pager.PageSize = 2;
            Assert.Equal(5, pager.Count);
            // Five ints at two a page give three pages: (10,20), (30,40), (50). Pages are numbered
            // from 0.
            Assert.Equal(3, pager.PageCount);
            Assert.Equal(new[] { 30, 40 }, pager.ListPage(1));
            Assert.Equal(new[] { 50 }, pager.ListPage(2));
        }
        FilePagerProvider.AppendInt(file, 60);
        // Six ints at four bytes each make 24 bytes. The append also works after the pager is
        // disposed.
        Assert.Equal(24, new FileInfo(file).Length);
    }

    [Fact]
    public void RepliesOfAQuestionWithoutRepliesGiveNoOtherAnswers()
    {
        IDataElement replys = new JaldaTec.Web.Controls.ReplysDataElement(new EmptyDataElement());

        // An empty source gives an empty OtherAnswers rather than null.
        Assert.Empty(replys["OtherAnswers"]);
    }

    [Fact]
    public void DataElementFactoryReadsAnXmlFile()
    {
        string file = Path.Combine(NewFolder(), "topic.xml");
        File.WriteAllText(file, "<Topic ForumId=\"3\"><Title><Content>标题</Content></Title></Topic>");

        IDataElement topic = DataElementFactory.Create(file);
        // Read straight from the file, the attribute comes back as the string "3".
        Assert.Equal("3", topic["@ForumId"].Value);
        Assert.Equal("标题", topic["Title"]["Content"].Value);
    }

    [Fact]
    public void ListAllTopicReadsEveryTopicOfAForum()
    {
        List<Topic> topics = new TopicManager().ListAllTopic(4);

        Assert.Equal(new[] { 1, 2, 3 }, topics.Select(t => t.TopicId).OrderBy(id => id));
        Assert.All(topics, t => Assert.Equal(4, t.ForumId));
        // "Title/Content" reaches the nested Content element of the topic's XML.
        Assert.Equal("List 和数组有什么区别？", topics.Single(t => t.TopicId == 2).DataElement["Title/Content"].Value);
    }

    [Fact]
    public void AccountManagerListsEveryAccount()
    {
        IDataElement accounts = new AccountManager().ListAll();

        // Accounts come back in this order: the three users, then the group.
        Assert.Equal(new object[] { "爱丽丝", "鲍勃", "卡罗尔", "会员组" },
            accounts.Cast<IDataElement>().Select(a => a["AccountName"].Value));
    }

    [Fact]
    public void MakeHashDependsOnTheGuidAndThePassword()
    {
        Guid guid = new Guid("0f8fad5b-d9cb-469f-a165-70867728950e");

        Assert.Equal(AuthenticationUtil.MakeHash(guid, "secret"), AuthenticationUtil.MakeHash(guid, "secret"));
        Assert.NotEqual(AuthenticationUtil.MakeHash(guid, "secret"), AuthenticationUtil.MakeHash(guid, "secreT"));
        // The same inputs give the same hash. Changing a letter's case or the GUID changes it.
        Assert.NotEqual(AuthenticationUtil.MakeHash(guid, "secret"), AuthenticationUtil.MakeHash(Guid.Empty, "secret"));
    }

    [Fact]
    public void AccessGrantDataServiceSavesAndUpdatesTopicsAndSavesEvents()
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml("<Topic ForumId=\"5\"><Title><Content>保存的问题</Content></Title></Topic>");
        Topic topic = new Topic(new XmlElementDataElement(doc.DocumentElement));
        topic.ForumId = 5;

        // Save returns the new TopicId. The title goes to the Title column, and the row's Status
        // is 1.
        topic.TopicId = AccessGrant.DataService.Save(topic);
        DataRow row = Row("SELECT * FROM t_Topics WHERE TopicId = " + topic.TopicId);
        Assert.Equal("保存的问题", row["Title"]);
        Assert.Equal(5, (int)row["ForumId"]);
        Assert.Equal(1, (int)row["Status"]);

        topic.DataElement["Title/Content"].Value = "改过的问题";
        AccessGrant.DataService.Update(topic);
        // After Update, the edited title appears in the stored Content column.
        Assert.Contains("改过的问题", (string)Row("SELECT * FROM t_Topics WHERE TopicId = " + topic.TopicId)["Content"]);

        // Saving an event returns it with its new EventId filled in.
        Event saved = AccessGrant.DataService.Save(new Event { UserId = 2, IP = "127.0.0.9", Action = 10002, Description = "回帖" });
        DataRow evt = Row("SELECT * FROM t_Events WHERE EventId = " + saved.EventId);
        Assert.Equal("127.0.0.9", evt["IP"]);
        Assert.Equal(10002, (int)evt["Action"]);
    }

    private static DataRow Row(string sql)
    {
        // Takes the first row of the result, so a query that finds nothing throws.
        return PhysicalDataProvider.DataService.FillTable(sql).Rows[0];
    }

    [Fact]
    public void ValidateListStopsAtTheFirstFailureUnlessToldToContinue()
    {
        RequiredValid required = new RequiredValid("请输入名称");
        RegexValid digits = new RegexValid("^\\d+$", "须为数字");
        required.Value = "";
        digits.Value = "abc";

        ValidateList stopping = Validates(required, digits);
        Assert.False(stopping.IsValid);
        // The first rule fails without Continue, so the digits rule never runs and only one
        // message remains.
        Assert.Equal(new[] { "请输入名称" }, stopping.Message);

        required.Continue = true;
        ValidateList continuing = Validates(required, digits);
        Assert.False(continuing.IsValid);
        // With Continue on the first rule, the list also runs the second and keeps both messages
        // in order.
        Assert.Equal(new[] { "请输入名称", "须为数字" }, continuing.Message);

        required.Value = "名称";
        digits.Value = "42";
        ValidateList passing = Validates(required, digits);
        Assert.True(passing.IsValid);
        // When every rule passes, Message is empty rather than null.
        Assert.Empty(passing.Message);
    }

    private static ValidateList Validates(RequiredValid required, RegexValid digits)
    {
        ValidateList list = new ValidateList();
        list.AddValidate(required.ValidateHandler);
        list.AddValidate(digits.ValidateHandler);
        return list;
    }
}
