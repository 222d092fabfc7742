/*
 * Loads the current forum's element by the forum id in FAQContext and assigns it during init.
 */
using FAQFrameworks;

namespace JaldaTec.Web.Controls
{
    public class ForumLevelPath : DataElementControl
    {
        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);

            ForumManager f = new ForumManager();
            base.DataElement = f.GetElement(FAQContext.Current.ForumId);
        }
    }
}
