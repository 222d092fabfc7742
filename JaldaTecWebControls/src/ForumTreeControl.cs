/*
 * Binds this control, during initialization, to the forum element loaded for the current context's
 * forum id.
 */
using System;
using DTOFrameworks;
using FAQFrameworks;

namespace JaldaTec.Web.Controls
{
    public class ForumTreeControl : DataElementControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            FAQContext context = FAQContext.Current;
            int forumId = context.ForumId;
            // Ids of zero or below, such as 0 or -3, become 1 before the lookup.
            if (forumId <= 0)
            {
                forumId = 1;
            }

            ForumManager forumMgr = new ForumManager();

            IDataElement forumTree = forumMgr.GetElement(forumId);

            this.DataElement = forumTree;
        }
    }
}
