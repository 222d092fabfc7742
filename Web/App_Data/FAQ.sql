-- The FAQ site's database (SQLite, read through the Access stand-in in stubs/):
--   sqlite3 Web/App_Data/FAQ.db < Web/App_Data/FAQ.sql
-- Seed users (login / password): alice / alice123, bob / bob123, carol / carol123;
-- all three are members of the group account 100.

CREATE TABLE t_Forums (ForumId INT PRIMARY KEY, ParentId INT NOT NULL, ForumName TEXT NOT NULL, Theme TEXT);
CREATE TABLE t_Topics (TopicId INTEGER PRIMARY KEY AUTOINCREMENT, Title TEXT, Content TEXT NOT NULL,
    ForumId INT NOT NULL, Status INT NOT NULL DEFAULT 1);
CREATE TABLE t_Events (EventId INTEGER PRIMARY KEY AUTOINCREMENT, UserId INT, [Time] TEXT, IP TEXT,
    [Action] INT, Description TEXT);
CREATE TABLE t_Users (UserId INT PRIMARY KEY, LoginName TEXT NOT NULL UNIQUE, Password TEXT NOT NULL,
    EncryptCode TEXT NOT NULL);
CREATE TABLE t_Accounts (AccountId INT PRIMARY KEY, AccountName TEXT NOT NULL);
CREATE TABLE t_Groups (ChildId INT NOT NULL, ParentId INT NOT NULL);
CREATE TABLE t_Permissions (PermissionId INT PRIMARY KEY, Permission TEXT NOT NULL);
CREATE TABLE t_PermissionSets (ForumId INT NOT NULL, AccountId INT NOT NULL, PermissionId INT NOT NULL,
    PermissionSet BIT NOT NULL);

-- Forum 1 is the top; forum 3 and all below it use the theme folder Web/Themes/Blue.
INSERT INTO t_Forums VALUES (1, 0, '全部板块', NULL);
INSERT INTO t_Forums VALUES (2, 1, '编程语言', NULL);
INSERT INTO t_Forums VALUES (3, 1, '数据库', 'Blue');
INSERT INTO t_Forums VALUES (4, 2, 'C#', NULL);
INSERT INTO t_Forums VALUES (5, 2, 'Java', NULL);
INSERT INTO t_Forums VALUES (6, 3, 'Access', NULL);
INSERT INTO t_Forums VALUES (7, 4, 'ASP.NET', NULL);

-- Password = AuthenticationUtil.MakeMD5Hash(new Guid(EncryptCode), password).ToString()
INSERT INTO t_Users VALUES (1, 'alice', '94d6453f-2459-cdd3-a820-da298f5cc789', '0f8fad5b-d9cb-469f-a165-70867728950e');
INSERT INTO t_Users VALUES (2, 'bob', 'b4069c69-e667-e367-c784-aa9aaa163d7f', '7c9e6679-7425-40de-944b-e07fc1f90ae7');
INSERT INTO t_Users VALUES (3, 'carol', '3dbe6ed0-aeb2-ba71-46c9-b7e3f699663f', '1b4e28ba-2fa1-11d2-883f-0016d3cca427');
INSERT INTO t_Accounts VALUES (1, '爱丽丝');
INSERT INTO t_Accounts VALUES (2, '鲍勃');
INSERT INTO t_Accounts VALUES (3, '卡罗尔');
INSERT INTO t_Accounts VALUES (100, '会员组');
INSERT INTO t_Groups VALUES (1, 100);
INSERT INTO t_Groups VALUES (2, 100);
INSERT INTO t_Groups VALUES (3, 100);

INSERT INTO t_Permissions VALUES (1, '浏览');
INSERT INTO t_Permissions VALUES (2, '提问');
INSERT INTO t_Permissions VALUES (3, '回复');
-- The group may browse everywhere below forum 1 (inherited) and ask in forum 2 and below;
-- carol is denied asking in forum 4, bob replying in forum 5, though the group is granted it there.
INSERT INTO t_PermissionSets VALUES (1, 100, 1, 1);
INSERT INTO t_PermissionSets VALUES (2, 100, 2, 1);
INSERT INTO t_PermissionSets VALUES (4, 3, 2, 0);
INSERT INTO t_PermissionSets VALUES (5, 100, 3, 1);
INSERT INTO t_PermissionSets VALUES (5, 2, 3, 0);
INSERT INTO t_PermissionSets VALUES (3, 1, 3, 1);

-- Action codes: 10001 question, 10002 reply or remark, 10004 conclusion.
INSERT INTO t_Events VALUES (1, 1, '12/01/2026 09:00:00', '127.0.0.1', 10001, '插入问题');
INSERT INTO t_Events VALUES (2, 1, '12/01/2026 09:05:00', '127.0.0.1', 10002, '插入回帖');
INSERT INTO t_Events VALUES (3, 2, '12/01/2026 10:00:00', '127.0.0.1', 10002, '插入回帖');
INSERT INTO t_Events VALUES (4, 3, '12/01/2026 11:00:00', '127.0.0.1', 10002, '插入回帖');
INSERT INTO t_Events VALUES (5, 1, '12/01/2026 12:00:00', '127.0.0.1', 10004, '插入结论');
INSERT INTO t_Events VALUES (6, 2, '12/02/2026 09:00:00', '127.0.0.1', 10001, '插入问题');
INSERT INTO t_Events VALUES (7, 1, '12/03/2026 09:00:00', '127.0.0.1', 10001, '插入问题');
INSERT INTO t_Events VALUES (8, 3, '12/03/2026 10:00:00', '127.0.0.1', 10002, '插入回帖');
INSERT INTO t_Events VALUES (9, 3, '12/04/2026 09:00:00', '127.0.0.1', 10001, '插入问题');

-- The Content column holds the topic's XML as TopicManager writes it.
INSERT INTO t_Topics VALUES (1, '如何读取配置文件中的连接字符串？',
 '<Topic ForumId="4" eventId="1" status="sealed" Id="1"><Title eventId="1"><Content>如何读取配置文件中的连接字符串？</Content></Title><Remarks><Content eventId="2">用的是 .NET Framework 4.8</Content></Remarks><Replys top="3"><Content eventId="3">用 ConfigurationManager.ConnectionStrings</Content><Content eventId="4">也可以读 appSettings</Content></Replys><Conclusion><Content eventId="5" ref="3">ConnectionStrings 可行</Content></Conclusion></Topic>',
 4, 2);
INSERT INTO t_Topics VALUES (2, 'List 和数组有什么区别？',
 '<Topic ForumId="4" eventId="6" status="" Id="2"><Title eventId="6"><Content>List 和数组有什么区别？</Content></Title></Topic>',
 4, 1);
INSERT INTO t_Topics VALUES (3, '怎样把字符串转成整数？',
 '<Topic ForumId="4" eventId="7" status="" Id="3"><Title eventId="7"><Content>怎样把字符串转成整数？</Content></Title><Replys><Content eventId="8">用 int.TryParse</Content></Replys></Topic>',
 4, 1);
INSERT INTO t_Topics VALUES (4, 'Access 的自动编号怎么取？',
 '<Topic ForumId="6" eventId="9" status="" Id="4"><Title eventId="9"><Content>Access 的自动编号怎么取？</Content></Title></Topic>',
 6, 1);

-- Twenty-two asked questions in forum 7 (topics 5 to 26, events 10 to 31), for paging.
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 22)
INSERT INTO t_Events SELECT 9 + i, 1 + i % 3, '12/05/2026 09:00:00', '127.0.0.1', 10001, '插入问题' FROM n;
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 22)
INSERT INTO t_Topics SELECT 4 + i, 'ASP.NET 问题 ' || i,
 '<Topic ForumId="7" eventId="' || (9 + i) || '" status="" Id="' || (4 + i) || '"><Title eventId="' || (9 + i)
 || '"><Content>ASP.NET 问题 ' || i || '</Content></Title></Topic>', 7, 1 FROM n;
