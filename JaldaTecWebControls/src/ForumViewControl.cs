using System;
using FAQFrameworks;
using DTOFrameworks;

namespace JaldaTec.Web.Controls
{
    /// <summary>
    /// Shows page PageIndex of the current forum's asked topics, 20 per page.
    /// </summary>
    public class ForumViewControl : DataElementControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            TopicManager m = new TopicManager();
            DataElement = m.ListTopicPage(FAQContext.Current.ForumId, TopicStatus.Asked, FAQContext.Current.PageIndex, 20);
        }
    }
}
