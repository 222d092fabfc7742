/*
 * Tests of the public browsing pages through the running site. They cover the forum tree on the
 * home page, a forum's breadcrumb and paged topic list, the sealed-topic list, user profiles and
 * per-forum themes. The expected ids and counts come from the seeded database.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[Collection("site")]
public class BrowseTests
{
    private readonly SiteFixture site;

    public BrowseTests(SiteFixture site)
    {
        this.site = site;
    }

    [Fact]
    public void HomeShowsTheForumTreeNestedWithLinks()
    {
        string home = site.Visitor().Get("/Default.aspx");

        // ASP.NET (7) sits in a list inside C#'s (4) item, inside 编程语言's (2).
        Assert.Matches("ForumId=2'>编程语言</a><ul class=\"forums\"><li><a href='/ForumView.aspx\\?ForumId=4'>C#</a>"
            + "<ul class=\"forums\"><li><a href='/ForumView.aspx\\?ForumId=7'>ASP.NET</a>", home);
        Assert.Contains("<a href='/ForumView.aspx?ForumId=6'>Access</a>", home);
    }

    [Fact]
    public void ForumShowsItsPathNameAndAskedTopicsNewestFirstTwentyAPage()
    {
        Browser browser = site.Visitor();
        string first = browser.Get("/ForumView.aspx?ForumId=7");

        // The breadcrumb runs from the root forum down to forum 7, each level a link.
        Assert.Contains("全部板块</a>/ <a href='/ForumView.aspx?ForumId=2'>编程语言</a>/ <a href='/ForumView.aspx?ForumId=4'>C#</a>/ <a href='/ForumView.aspx?ForumId=7'>ASP.NET</a>", first);
        Assert.Contains("<h2 class=\"forum\">ASP.NET</h2>", first);
        MatchCollection topics = Regex.Matches(first, "TopicView.aspx\\?TopicId=(\\d+)'");
        // Forum 7 has 22 asked topics, ids 5 to 26. At twenty a page, the first page shows 26 down
        // to 7.
        Assert.Equal(20, topics.Count);
        Assert.Equal("26", topics[0].Groups[1].Value);
        // Two pages give two PageIndex links.
        Assert.Equal(2, Regex.Matches(first, "PageIndex=\\d").Count);

        string second = browser.Get("/ForumView.aspx?ForumId=7&PageIndex=1");
        // The second page holds the remaining two topics of the 22, newest first.
        Assert.Equal(new[] { "6", "5" }, Regex.Matches(second, "TopicView.aspx\\?TopicId=(\\d+)'")
            .Cast<Match>().Select(m => m.Groups[1].Value));
    }

    [Fact]
    public void SealedListShowsOnlySealedTopics()
    {
        string page = site.Visitor().Get("/ForumView2.aspx?ForumId=4");

        // Forum 4 has one sealed topic, 1. Topic 2 is still open, so it is left out.
        Assert.Contains("TopicView.aspx?TopicId=1'", page);
        Assert.DoesNotContain("TopicView.aspx?TopicId=2'", page);
        // The sealed list links back to the forum's list of open questions.
        Assert.Contains("ForumView.aspx?ForumId=4'>未解决的问题", page);
    }

    [Fact]
    public void UserProfileShowsTheUsersNamesAndAnUnknownUserTheEmptyContent()
    {
        Browser browser = site.Visitor();

        string profile = browser.Get("/User/Default.aspx?UserId=2");
        Assert.Contains("<dd>bob</dd>", profile);
        Assert.Contains("<dd>鲍勃</dd>", profile);
        // An unknown id still renders the page, with its empty-content text.
        Assert.Contains("没有这个用户", browser.Get("/User/Default.aspx?UserId=99"));
    }

    [Fact]
    public void ForumWithItsOwnThemeAndTheForumsBelowItShowThatThemesSkin()
    {
        Browser browser = site.Visitor();

        string themed = browser.Get("/ForumView.aspx?ForumId=3");
        Assert.Contains("【数据库】", themed);
        // The Blue theme has no ForumView skin: the default theme's stands in.
        Assert.Contains("没有未解决的问题", themed);
        // Forum 6 sits below forum 3 and shows forum 3's theme.
        Assert.Contains("【Access】", browser.Get("/ForumView.aspx?ForumId=6"));
        // Forum 4 has no theme of its own and renders the default heading.
        Assert.Contains("<h2 class=\"forum\">C#</h2>", browser.Get("/ForumView.aspx?ForumId=4"));
    }
}
