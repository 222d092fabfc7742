/*
 * On initialization, binds this control to the forum element whose id comes from the current FAQ
 * context.
 */
using System;
using DTOFrameworks;
using FAQFrameworks;

namespace JaldaTec.Web.Controls
{
    public class CurrentForumControl : DataElementControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            ForumManager forumMgr = new ForumManager();

            this.DataElement = forumMgr.GetElement(FAQContext.Current.ForumId);
        }
    }
}
