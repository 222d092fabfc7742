/*
 * Exposes zero-based page numbers for the forum's sealed topics at 20 per page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FAQFrameworks;

namespace JaldaTec.Web.Controls
{
    public class SealedQuestionPage : DataElementControl
    {
        protected IEnumerable<int> ints;
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // 页数
            TopicManager m = new TopicManager();
            int count = m.CountForumTopic(FAQContext.Current.ForumId, DTOFrameworks.TopicStatus.Sealed);
            // Rounds up: 45 topics give 2 full pages plus 5, so ints is 0, 1, 2; zero topics give
            // an empty range.
            int i = count / 20;
            if (count % 20 != 0)
            {
                i++;
            }
            ints = Enumerable.Range(0, i);
        }
    }
}
