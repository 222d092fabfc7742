/*
 * Treats the assigned value as a reference to an event and stores the event record EventManager
 * returns for it in place of the value.
 */
using FAQFrameworks;
using DTOFrameworks;

namespace JaldaTec.Web.Controls
{
    public class EventElementControl : DataElementControl
    {
        public override IDataElement DataElement
        {
            get
            {
                return base.DataElement;
            }
            set
            {
                EventManager em = new EventManager();
                base.DataElement = em.GetElement(value);
            }
        }
    }
}
