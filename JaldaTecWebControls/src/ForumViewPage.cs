/*
 * Counts the current forum's asked topics when the control initializes and stores their zero-based
 * page numbers for later use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DTOFrameworks;
using FAQFrameworks;

namespace JaldaTec.Web.Controls
{
    public class ForumViewPage : DataElementControl
    {
        /// <summary>
        /// Set only in OnInit, so it stays null until initialization runs.
        /// </summary>
        protected IEnumerable<int> ints;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            TopicManager topicMgr = new TopicManager();
            FAQContext context = FAQContext.Current;
            int topicCount = topicMgr.CountForumTopic(context.ForumId, TopicStatus.Asked);
            // Ceiling division at 20 topics per page, e.g. 45 topics give 2 plus 1 = 3 pages,
            // numbered 0 to 2.
            int pages = topicCount / 20;
            if (topicCount % 20 != 0) pages++;
            // Zero topics give zero pages and an empty range.
            ints = Enumerable.Range(0, pages);

        }
    }
}
