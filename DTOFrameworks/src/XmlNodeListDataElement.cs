/*
 * Presents an XmlNodeList as a data element. Value is the inner XML of each node, the string
 * indexer reaches into named children, and enumeration wraps each node as an element data element.
 * Adding and selecting go through the parent of the list's first node, so the list must be
 * non-empty.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;


namespace DTOFrameworks
{
    public class XmlNodeListDataElement : DataElement
    {
        private XmlNodeList list;

        public override string ToString()
        {
            return Value.ToString();
        }

        public XmlNodeListDataElement(XmlNodeList list)
        {
            this.list = list;
        }

        public override object Value
        {
            get
            {
                // Value is a fresh array, so writing to it does not change the XML.
                string[] str = new string[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    str[i] = list[i].InnerXml;
                }
                return str;
            }
            set
            {
                base.Value = value;
            }
        }


        public override IDataElement this[string attrName]
        {
            get
            {
                // On an empty list, list[0] is null, and the next line throws.
                XmlNode firstElement = list[0];

                // For example, with item nodes under root, ["price"] selects root/item/price: the
                // price children of every item under that parent, including items not in this
                // list.
                XmlNodeList nodes = firstElement.ParentNode.SelectNodes(firstElement.Name + "/" + attrName);
                return new XmlNodeListDataElement(nodes);
            }
            set
            {
                foreach (XmlNode element in list)
                {
                    // The setter matches nodes in the list by their own name, not by their
                    // children.
                    if (element.Name == attrName)
                    {
                        element.InnerXml = value.Value.ToString();
                    }
                }
            }
        }

        public override IDataElement Add(IDataElement de)
        {
            XmlElementDataElement xmlde = (XmlElementDataElement)de;
            // The new node becomes a sibling of the listed nodes, and anything other than
            // XmlElementDataElement throws InvalidCastException.
            list[0].ParentNode.AppendChild(xmlde.node);
            return xmlde;
        }

        public override bool IsEmpty
        {
            get { return list.Count == 0; }
        }

        #region IEnumerable Members

        public override IEnumerator GetEnumerator()
        {
            // foreach casts each node to XmlElement, so a text or comment node in the list throws
            // InvalidCastException.
            foreach (XmlElement element in list)
            {
                yield return new XmlElementDataElement(element);
            }
        }

        #endregion
    }
}
