/*
 * Wraps a single XmlAttribute so that reads and writes of Value go straight to the attribute's
 * text in its owning document.
 */
using System.Xml;


namespace DTOFrameworks
{
    public class XmlAttributeDataElement : DataElement
    {
        private XmlAttribute attr;

        public override string ToString()
        {
            return Value.ToString();
        }

        public XmlAttributeDataElement(XmlAttribute attr)
        {
            this.attr = attr;
        }
        public override object Value
        {
            get
            {
                return attr.Value;
            }
            set
            {
                // Any object is stored through ToString(), and a null value throws.
                attr.Value = value.ToString();
            }
        }

        public override bool IsEmpty
        {
            // Both a missing value and an empty one count as empty.
            get { return string.IsNullOrEmpty(attr.Value); }
        }
    }
}
