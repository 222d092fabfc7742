/*
 * On initialization, binds the message from MessageUtil as a string element, or an empty element
 * when there is no message.
 */
using System;
using DTOFrameworks;
using FAQFrameworks;

namespace JaldaTec.Web.Controls
{
    public class MessageSpanControl : DataElementControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            string msg = MessageUtil.GetMessage();
            // Null and empty messages both yield an EmptyDataElement.
            if (!string.IsNullOrEmpty(msg))
            {
                this.DataElement = new StringDataElement (msg);
            }
            else
            {
                this.DataElement = new EmptyDataElement();
            }

        }
    }
}
