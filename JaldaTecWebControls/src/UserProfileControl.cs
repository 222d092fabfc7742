/*
 * Loads the user whose id FAQContext.Current.UserId gives and assigns that record during init,
 * after the base has shown Normal.
 */
using System;
using System.Web.UI;
using FAQFrameworks;
using DTOFrameworks;

namespace JaldaTec.Web.Controls
{
    public class UserProfileControl : DataElementControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            UserManager u = new UserManager();
            int userId = FAQContext.Current.UserId;
            IDataElement de = u.GetElement(userId);
            base.DataElement = de;
        }
    }
}
