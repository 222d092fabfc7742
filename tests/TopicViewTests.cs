/*
 * Checks how the topic page shows a question and its replies, and which reply, remark and
 * conclusion forms each visitor sees. It also checks that posting those forms changes both the
 * page and the stored topic. Fixed topic ids point at existing rows, and posts here stay in the
 * shared database for later tests. The last test asks its own question so that sealing it leaves
 * the fixed topics as they were.
 */
using System.Data;
using System.Linq;
using Xunit;

[Collection("site")]
public class TopicViewTests
{
    private readonly SiteFixture site;

    public TopicViewTests(SiteFixture site)
    {
        this.site = site;
    }

    [Fact]
    public void QuestionShowsTitleAskerTimeAndRemarksAndAMissingOneTheEmptyContent()
    {
        Browser browser = site.Visitor();
        string page = browser.Get("/TopicView.aspx?TopicId=1");

        Assert.Contains("如何读取配置文件中的连接字符串？ [已解决]</h1>", page);
        // The asker link and time are matched as exact markup, quote style included, so any
        // template change breaks this check.
        Assert.Contains("提问：<span class=\"event\"><a class=\"user\" href='/User/Default.aspx?UserId=1'>alice</a> <span class=\"time\">12/01/2026 09:00:00</span>", page);
        Assert.Contains("<li class=\"remark\">用的是 .NET Framework 4.8</li>", page);
        Assert.DoesNotContain("[已解决]", browser.Get("/TopicView.aspx?TopicId=2"));
        Assert.Contains("没有这个问题", browser.Get("/TopicView.aspx?TopicId=9999"));
    }

    [Fact]
    public void RepliesAreSplitIntoTheChosenAnswerTheVisitorsOwnAndTheOthers()
    {
        string page = site.Visitor("carol", "carol123").Get("/TopicView.aspx?TopicId=1");

        // The newline and four-space indent are part of the expected text, and Contains compares
        // exactly, so whitespace changes in the template break these checks.
        Assert.Contains("<div class=\"top-answer\">\n    <div class=\"reply\">用 ConfigurationManager.ConnectionStrings</div>", page);
        Assert.Contains("<div class=\"conclusion\">结论：ConnectionStrings 可行</div>", page);
        Assert.Contains("我的回复：\n    <div class=\"reply\">也可以读 appSettings</div>", page);
        // For this viewer the only other reply is their own, so it shows under the own-reply
        // heading and no answer block appears.
        Assert.DoesNotContain("class=\"answer\"", page);

        page = site.Visitor("bob", "bob123").Get("/TopicView.aspx?TopicId=1");
        Assert.DoesNotContain("我的回复", page);
        // For a different viewer the same reply moves into an answer block. Matches with \s* lets
        // any whitespace come before it.
        Assert.Matches("<div class=\"answer\">\\s*<div class=\"reply\">也可以读 appSettings</div>", page);
        Assert.Contains("还没有回复", site.Visitor().Get("/TopicView.aspx?TopicId=4"));
    }

    [Fact]
    public void ReplyFormShowsOnlyToALoggedInVisitorWhoIsNotTheAskerAndHasNotReplied()
    {
        // The form is found by its hidden Action field, not by any visible text.
        const string form = "name=\"Action\" value=\"AddReply\"";
        Assert.DoesNotContain(form, site.Visitor().Get("/TopicView.aspx?TopicId=5"));
        Assert.DoesNotContain(form, site.Visitor("bob", "bob123").Get("/TopicView.aspx?TopicId=5"));
        // This account is the asker of topic 1, as the asker link in the first test shows, so the
        // reply form is hidden here.
        Assert.DoesNotContain(form, site.Visitor("alice", "alice123").Get("/TopicView.aspx?TopicId=1"));

        Browser carol = site.Visitor("carol", "carol123");
        Assert.Contains(form, carol.Get("/TopicView.aspx?TopicId=5"));
        // The empty reply is rejected first, so the later post is the only reply this account
        // stores on topic 5.
        Assert.Contains("请输入回复内容", carol.Post("/TopicView.aspx?TopicId=5", "Action", "AddReply", "Reply", ""));
        string page = carol.Post("/TopicView.aspx?TopicId=5", "Action", "AddReply", "Reply", "看看 web.config");
        Assert.Contains("我的回复：\n    <div class=\"reply\">看看 web.config</div>", page);
        // The page returned after a reply no longer offers the form to the same visitor.
        Assert.DoesNotContain(form, page);
    }

    [Fact]
    public void RemarkFormShowsOnlyToTheAskerOfAnUnsealedQuestion()
    {
        const string form = "name=\"Action\" value=\"AddRemark\"";
        // On topic 2 this account is not the asker. On topic 1 it is the asker, but that question
        // shows as solved, so both pages hide the form.
        Assert.DoesNotContain(form, site.Visitor("alice", "alice123").Get("/TopicView.aspx?TopicId=2"));
        Assert.DoesNotContain(form, site.Visitor("alice", "alice123").Get("/TopicView.aspx?TopicId=1"));

        Browser bob = site.Visitor("bob", "bob123");
        Assert.Contains(form, bob.Get("/TopicView.aspx?TopicId=2"));
        string page = bob.Post("/TopicView.aspx?TopicId=2", "Action", "AddRemark", "Remark", "指 C# 里的");
        Assert.Contains("<li class=\"remark\">指 C# 里的</li>", page);
    }

    [Fact]
    public void ChoosingAnAnswerSealsTheQuestionAndPutsItOnTop()
    {
        Browser alice = site.Visitor("alice", "alice123");
        // A new topic is created so that sealing it changes none of the fixed topics. After the
        // redirect, Url holds that topic's path.
        alice.Post("/AskQuestion.aspx?ForumId=5", "Action", "AddTopic", "Title", "Java 的泛型擦除是什么？");
        string topic = alice.Url.PathAndQuery;
        site.Visitor("bob", "bob123").Post(topic, "Action", "AddReply", "Reply", "运行时没有类型参数");

        string page = alice.Get(topic);
        // The reply id is read from the hidden ReplyId field on the asker's page, whose value uses
        // single quotes.
        string replyId = System.Text.RegularExpressions.Regex.Match(page, "name=\"ReplyId\" value='(\\d+)'").Groups[1].Value;
        page = alice.Post(topic, "Action", "AddConclusion", "ReplyId", replyId, "Conclusion", "说得对");

        Assert.Contains("[已解决]", page);
        Assert.Contains("<div class=\"top-answer\">\n    <div class=\"reply\">运行时没有类型参数</div>\n    <div class=\"conclusion\">结论：说得对</div>", page);
        // Once the question is sealed, the page shows no form of any kind.
        Assert.DoesNotContain("<form", page);
        DataRow row = site.Query("SELECT * FROM t_Topics WHERE Title = 'Java 的泛型擦除是什么？'").Rows[0];
        Assert.Equal(2, (int)row["Status"]);
        // The closing quote keeps, for example, "TopicId=1" from matching inside "TopicId=12".
        string id = "TopicId=" + row["TopicId"] + "'";
        // After sealing, the topic no longer appears in the ForumView list and appears in
        // ForumView2 instead.
        Assert.DoesNotContain(id, alice.Get("/ForumView.aspx?ForumId=5"));
        Assert.Contains(id, alice.Get("/ForumView2.aspx?ForumId=5"));
    }
}
