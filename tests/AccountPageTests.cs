/*
 * Tests of the account and permission pages against the running site. Each test fetches a page as
 * an anonymous visitor and looks for exact HTML fragments produced from the seeded data.
 */
using Xunit;

/// <summary>
/// Shares the one SiteFixture, and so the one running server, with every class in the "site"
/// collection.
/// </summary>
[Collection("site")]
public class AccountPageTests
{
    private readonly SiteFixture site;

    public AccountPageTests(SiteFixture site)
    {
        this.site = site;
    }

    [Fact]
    public void AccountFrameShowsTheAccountListBesideThePermissionTable()
    {
        Browser browser = site.Visitor();
        string frame = browser.Get("/Account/AccountFrame.aspx");
        // The frame page loads the account list and the permission table, the table for forum 1.
        Assert.Contains("src=\"Account.aspx\"", frame);
        Assert.Contains("src=\"Default.aspx?ForumId=1\"", frame);

        string list = browser.Get("/Account/Account.aspx");
        // The "&" in the query string is HTML-encoded as "&amp;". Both the user 1 and the group
        // 100 are listed.
        Assert.Contains("href='Default.aspx?AccountId=1&amp;ForumId=1'>1:爱丽丝</a>", list);
        Assert.Contains("href='Default.aspx?AccountId=100&amp;ForumId=1'>100:会员组</a>", list);
    }

    [Fact]
    public void DefaultShowsTheEffectivePermissionOfEachForumBelowTheOne()
    {
        string page = site.Visitor().Get("/Account/Default.aspx?AccountId=3&ForumId=1");

        Assert.Contains("<td>板块\\权限</td><td>1:浏览</td><td>2:提问</td><td>3:回复</td>", page);
        // Carol (3) is denied asking in forum 4 although her group is granted it there, and the
        // denial wins.
        Assert.Contains("<td>4:C#</td><td>Granted</td><td>Denied</td><td>NotSet</td>", page);
        Assert.Contains("<td>5:Java</td><td>Granted</td><td>Granted</td><td>Granted</td>", page);
        // Only forums below the one named by ForumId are rows. Forum 1 itself is not one.
        Assert.DoesNotContain("<td>1:全部板块</td>", page);
    }

    [Fact]
    public void DaoQueryPageShowsTheRawSettings()
    {
        string page = site.Visitor().Get("/Account/DAOQuery.aspx?AccountId=3&ForumId=2");

        Assert.Contains("<td>权限\\板块</td><td>4:C#</td><td>7:ASP.NET</td><td>5:Java</td>", page);
        // These are carol's own settings: forum 4 holds her denial, and forums 7 and 5 have
        // nothing set directly.
        Assert.Contains("<td>2:提问</td><td>Denied</td><td>NotSet</td><td>NotSet</td>", page);
    }

    [Fact]
    public void ReversalTableShowsTheResultsAndTheRawTableUnderIt()
    {
        string page = site.Visitor().Get("/Account/ReversalTable.aspx?AccountId=2&ForumId=2");

        // The page holds two tables: the results, and the raw settings from a nested control whose
        // ids carry the "DAOQuery1_" prefix.
        Assert.Contains("<table id=\"aTable\" class=\"results\" border=\"1\"><tr><td>权限\\板块</td><td>4:C#</td><td>7:ASP.NET</td><td>5:Java</td>", page);
        Assert.Contains("<td>3:回复</td><td>NotSet</td><td>NotSet</td><td>Denied</td>", page);
        Assert.Contains("<table id=\"DAOQuery1_aTable\" class=\"settings\" border=\"1\">", page);
        Assert.Contains("<td>1:浏览</td><td>NotSet</td><td>NotSet</td><td>NotSet</td>", page);
    }

    [Fact]
    public void AccountTableShowsEveryForumAndStaysEmptyWithoutAnAccount()
    {
        Browser browser = site.Visitor();

        string page = browser.Get("/AccountTable.aspx?AccountId=1");
        Assert.Contains("<td>板块\\权限</td><td>1</td><td>2</td><td>3</td>", page);
        Assert.Contains("<td>1</td><td>Granted</td><td>NotSet</td><td>NotSet</td>", page);
        Assert.Contains("<td>6</td><td>Granted</td><td>NotSet</td><td>Granted</td>", page);
        // Without AccountId the page renders no table cell at all.
        Assert.DoesNotContain("<td>", browser.Get("/AccountTable.aspx"));
    }
}
