/*
 * Replaces any assigned data element with the user element that UserManager returns for it, so the
 * getter yields that looked-up result.
 */
using DTOFrameworks;
using FAQFrameworks;

namespace JaldaTec.Web.Controls
{
    public class UserElementControl : DataElementControl
    {
        public override IDataElement DataElement
        {
            get
            {
                return base.DataElement;
            }
            set
            {
                UserManager userMgr = new UserManager();
                base.DataElement = userMgr.GetElement(value);
            }
        }
    }
}
