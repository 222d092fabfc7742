/*
 * Binds a data element and, when its parent topic's @status equals sealed, shows the Sealed named
 * content.
 */
using System;
using DTOFrameworks;

namespace JaldaTec.Web.Controls
{
    public class TopicTitleControl : DataElementControl
    {
        public override IDataElement DataElement
        {
            get
            {
                return base.DataElement;
            }
            set
            {
                base.DataElement = value;
                // Status is read from the parent topic, not from the bound element itself.
                IDataElement topic = base.DataElement.Parent;
                IDataElement status = topic["@status"];
                if (status.Equals("sealed"))
                {
                    this.ShowContent("Sealed");
                }
            }
        }
    }
}
