using System.Collections.Generic;
using System.Data;
using System.Linq;
using AccessGrant;
using DTOFrameworks;
using FAQFrameworks;
using JaldaTec.GrantFrameworks;
using Xunit;

public class DatabaseTests
{
    public DatabaseTests()
    {
        TestDatabase.Use();
    }

    [Fact]
    public void PermissionQueryInheritsFromParentsReachesGroupMembersAndLetsDeniedWin()
    {
        PermissionQuery query = new PermissionQuery();

        // Forum 1 grants browsing to the group 100: forum 7, three levels down, inherits it for bob.
        Assert.Equal(PermissionSet.Granted, query[7, 2, 1]);
        // Forum 2 grants asking to the group; carol is denied it in forum 4, and the denial wins.
        Assert.Equal(PermissionSet.Granted, query[4, 1, 2]);
        Assert.Equal(PermissionSet.Denied, query[4, 3, 2]);
        // In forum 5 the group is granted replying and bob denied it, on the same forum.
        Assert.Equal(PermissionSet.Granted, query[5, 1, 3]);
        Assert.Equal(PermissionSet.Denied, query[5, 2, 3]);
        // Nothing sets replying in forum 2 or above it.
        Assert.Equal(PermissionSet.NotSet, query[2, 2, 3]);
    }

    [Fact]
    public void DaoPermissionQueryGivesTheRawSettings()
    {
        DaoPermissionQuery query = DaoPermissionQuery.Init();

        Assert.Equal(PermissionSet.Denied, query[4, 3, 2]);
        Assert.Equal(PermissionSet.Granted, query[1, 100, 1]);
        Assert.Equal(PermissionSet.NotSet, query[7, 2, 1]);
        Assert.Equal(new[] { "1:浏览", "2:提问", "3:回复" },
            query.ListPermissions().Select(p => p.PermissionId + ":" + p.PermissionName));
    }

    [Fact]
    public void ValidateUserChecksTheHashedPassword()
    {
        UserManager users = new UserManager();
        LoginUser user;

        Assert.True(users.ValidateUser("bob", "bob123", out user));
        Assert.Equal(2, user.UserId);
        Assert.False(users.ValidateUser("bob", "alice123", out user));
        Assert.False(users.ValidateUser("nobody", "bob123", out user));
    }

    [Fact]
    public void ListTopicPageGivesNewestFirstPagesAndCountForumTopicCountsThem()
    {
        TopicManager topics = new TopicManager();

        List<int> first = Ids(topics.ListTopicPage(7, TopicStatus.Asked, 0, 20));
        List<int> second = Ids(topics.ListTopicPage(7, TopicStatus.Asked, 1, 20));

        Assert.Equal(Enumerable.Range(7, 20).Reverse(), first);
        Assert.Equal(new[] { 6, 5 }, second);
        Assert.Equal(22, topics.CountForumTopic(7, TopicStatus.Asked));
        Assert.Equal(1, topics.CountForumTopic(4, TopicStatus.Sealed));
    }

    private static List<int> Ids(IDataElement page)
    {
        return ((DataTable)page.Value).Rows.Cast<DataRow>().Select(r => (int)r["TopicId"]).ToList();
    }
}
