/*
 * Wraps bound reply elements so that their Conclusion attribute resolves to the matching
 * conclusion content two levels up, keyed by the reply's eventId.
 */
using DTOFrameworks;
using FAQFrameworks;  

namespace JaldaTec.Web.Controls
{
    public class ReplyContentControl : DataElementControl
    {
        public override IDataElement DataElement
        {
            get
            {
                return base.DataElement;
            }
            set
            {                
                // Null or empty values are stored unwrapped, so only non-empty elements gain the
                // Conclusion lookup.
                if (value != null && !value.IsEmpty)
                {
                    IDataElement myReplyDataElement = new ReplyContentDataElement(value);
                    base.DataElement = myReplyDataElement;
                }
                else
                {
                    base.DataElement = value;
                }
            }
        }
    }

    public class ReplyContentDataElement : CustomDataElement
    {
        public ReplyContentDataElement(IDataElement de)
            : base(de)
        {

        }

        public override IDataElement this[string attrName]
        {
            get
            {
                if ("Conclusion" == attrName)
                {
                    // Builds a path such as Conclusion/Content[@ref=7] when @eventId renders as 7,
                    // and queries the grandparent element with it.
                    return this.Parent.Parent["Conclusion/Content[@ref=" + this["@eventId"] + "]"];
                }

                // Every other attribute name goes to the base lookup.
                return base[attrName];
            }
            set
            {
                base[attrName] = value;
            }
        }
    }
}
