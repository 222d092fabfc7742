/*
 * Forwards the value, key indexer, emptiness, parent and enumeration to another element, so a
 * subclass can override single members while the rest act on the wrapped element. Members not
 * overridden here, such as the integer indexer and GetKeys, use DataElement's defaults instead.
 */
using System.Collections.Generic;
using System.Collections;

namespace DTOFrameworks
{
    public class CustomDataElement : DataElement
    {
        private IDataElement de;

        public CustomDataElement(IDataElement de)
        {
            this.de = de;
        }

        public override object Value
        {
            get
            {
                return this.de.Value;
            }
            set
            {
                this.de.Value = value;
            }
        }

        public override IDataElement this[string attrName]
        {
            get
            {
                return de[attrName];
            }
            set
            {
                de[attrName] = value;
            }
        }

        public override IDataElement Add(IDataElement de)
        {
            // The wrapped element must be an XmlElementDataElement; for any other type this cast
            // throws InvalidCastException.
            return ((XmlElementDataElement)this.de).Add(de);
        }

        public override bool IsEmpty
        {
            get { return de.IsEmpty; }
        }

        public override IDataElement Parent
        {
            get
            {
                return de.Parent;
            }
            set
            {
                de.Parent = value;
            }
        }

        public override System.Collections.IEnumerator GetEnumerator()
        {
            foreach (IDataElement temp in de)
            {
                yield return temp;
            }
         }

    }
}
