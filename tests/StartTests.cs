/*
 * Tests login, logout and asking a question by driving pages through a browser from the shared
 * site fixture, then checking the final URL, the page text, the ID cookie and, where needed, rows
 * queried straight from the database. Each browser posts form fields as alternating names and
 * values. Every test uses the same site and database, so topics and events written here stay in
 * place for the other test classes.
 */
using System.Data;
using System.IO;
using Xunit;

/// <summary>
/// Joining the "site" collection makes xUnit run these tests one after another with the other
/// classes in that collection, all sharing one fixture instance, so no test can assume an untouched
/// database.
/// </summary>
[Collection("site")]
public class StartTests
{
    private readonly SiteFixture site;

    public StartTests(SiteFixture site)
    {
        this.site = site;
    }

    [Fact]
    public void LogInSetsTheCookieGoesToReturnUrlAndHomeGreetsTheUser()
    {
        Browser browser = site.Visitor();
        // The ReturnUrl is URL-encoded, with "%2f" for "/", "%3f" for "?" and "%3d" for "=", so it
        // decodes to the /ForumView.aspx?ForumId=4 path expected after the redirect.
        string page = browser.Post("/Login.aspx?ReturnUrl=%2fForumView.aspx%3fForumId%3d4",
            "Action", "Login", "LoginName", "bob", "Password", "bob123");

        Assert.Equal("/ForumView.aspx?ForumId=4", browser.Url.PathAndQuery);
        Assert.Contains("登录成功", page);
        Assert.NotNull(browser.Cookie("ID"));
        Assert.NotEqual("2", browser.Cookie("ID"));
        Assert.Contains("欢迎，bob", browser.Get("/Default.aspx"));
    }

    [Fact]
    public void WrongPasswordOrEmptyLoginNameComesBackWithAMessageAndNoCookie()
    {
        Browser browser = site.Visitor();
        string page = browser.Post("/Login.aspx", "Action", "Login", "LoginName", "bob", "Password", "wrong");
        // A failed login stays on the bare login path with no redirect.
        Assert.Equal("/Login.aspx", browser.Url.PathAndQuery);
        Assert.Contains("登录名或密码错误", page);

        page = browser.Post("/Login.aspx", "Action", "Login", "LoginName", "", "Password", "bob123");
        Assert.Contains("请输入登录名", page);
        // This is checked only after both failed posts, so it covers both of them: neither attempt
        // may leave an ID cookie.
        Assert.Null(browser.Cookie("ID"));
    }

    [Fact]
    public void LogOutClearsTheCookieAndTheNextPageShowsTheMessage()
    {
        Browser browser = site.Visitor("alice", "alice123");
        browser.Get("/Default.aspx");

        // The logout response carries one message, and the next home page shows a second message
        // plus a login link where the greeting was.
        Assert.Contains("您已注销", browser.Get("/Logout.aspx?ReturnUrl=%2fDefault.aspx"));
        Assert.Null(browser.Cookie("ID"));
        string home = browser.Get("/Default.aspx");
        Assert.Contains("注销成功", home);
        Assert.Contains(">登录</a>", home);
    }

    [Fact]
    public void AskingAQuestionStoresTheTopicAndItsEventAndOpensIt()
    {
        Browser browser = site.Visitor("carol", "carol123");
        // The expected id is MAX(TopicId)+1, and the page first confirms that no topic has it.
        // This only holds because the tests in the collection run one at a time, so no other
        // insert can take that id in between.
        int next = (int)site.Query("SELECT MAX(TopicId) FROM t_Topics").Rows[0][0] + 1;
        Assert.Contains("没有这个问题", browser.Get("/TopicView.aspx?TopicId=" + next));
        // The title contains "&" so the checks below can confirm it comes back escaped as &amp;
        // both in the page and in the stored XML Content.
        string page = browser.Post("/AskQuestion.aspx?ForumId=5", "Action", "AddTopic", "Title", "怎样安装 JDK & JRE？", "Remark", "");

        DataRow topic = site.Query("SELECT * FROM t_Topics WHERE Title = '怎样安装 JDK & JRE？'").Rows[0];
        int id = (int)topic["TopicId"];
        Assert.Equal(next, id);
        Assert.Equal("/TopicView.aspx?TopicId=" + id, browser.Url.PathAndQuery);
        Assert.Contains("怎样安装 JDK &amp; JRE？", page);
        string xml = (string)topic["Content"];
        Assert.Contains("<Content>怎样安装 JDK &amp; JRE？</Content>", xml);
        Assert.Contains("ForumId=\"5\"", xml);
        Assert.Contains("Id=\"" + id + "\"", xml);
        // The event id is taken from the eventId attribute of the stored XML and then looked up in
        // t_Events, to confirm the row has the expected user id and the loopback address.
        int eventId = int.Parse(System.Text.RegularExpressions.Regex.Match(xml, "eventId=\"(\\d+)\"").Groups[1].Value);
        DataRow evt = site.Query("SELECT * FROM t_Events WHERE EventId = " + eventId).Rows[0];
        Assert.Equal(3, (int)evt["UserId"]);
        Assert.Equal("127.0.0.1", evt["IP"]);
    }

    [Fact]
    public void EmptyTitleAndAnonymousAskerAreTurnedBack()
    {
        // The count is read before any post, so both rejected attempts can be shown to add no
        // topic.
        int before = (int)site.Query("SELECT COUNT(*) FROM t_Topics").Rows[0][0];
        Browser browser = site.Visitor("carol", "carol123");
        string page = browser.Post("/AskQuestion.aspx?ForumId=5", "Action", "AddTopic", "Title", "");
        Assert.Contains("请输入问题标题", page);
        Assert.Equal(before, (int)site.Query("SELECT COUNT(*) FROM t_Topics").Rows[0][0]);

        Browser anonymous = site.Visitor();
        page = anonymous.Get("/AskQuestion.aspx?ForumId=5");
        // AbsolutePath is compared instead of PathAndQuery, so any query string the redirect adds
        // is ignored.
        Assert.Equal("/Default.aspx", anonymous.Url.AbsolutePath);
        Assert.Contains("提问问题前请先登录", page);

        // A direct POST is turned back the same way as the GET, here with a different ForumId.
        page = anonymous.Post("/AskQuestion.aspx?ForumId=4", "Action", "AddTopic", "Title", "匿名的问题");
        Assert.Equal("/Default.aspx", anonymous.Url.AbsolutePath);
        Assert.Contains("提问问题前请先登录", page);
        Assert.Equal(before, (int)site.Query("SELECT COUNT(*) FROM t_Topics").Rows[0][0]);
    }

    [Fact]
    public void UnhandledErrorIsWrittenToTheLog()
    {
        Browser browser = site.Visitor("bob", "bob123");
        // No topic has id 9999, so this reply post must end in a 500 status and a module error
        // line in the log file.
        browser.Post("/TopicView.aspx?TopicId=9999", "Action", "AddReply", "Reply", "no such topic");

        Assert.Equal(500, browser.Status);
        Assert.Contains("HTTPModule错误", File.ReadAllText(site.LogFile));
    }
}
