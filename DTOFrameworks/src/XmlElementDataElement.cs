/*
 * Wraps an XmlElement so that reads and writes by key reach its attributes and descendants: a key
 * starting with @ names an attribute, and any other key is an XPath relative to the element. Reads
 * can change the document as well as writes, because a missing attribute or a missing plain path
 * is created and appended. Value maps to the element's text, and new nodes come from the owner
 * document through CreateElement and Document.
 */
using System;
using System.Xml;

namespace DTOFrameworks
{
    public class XmlElementDataElement : DataElement
    {
        internal XmlElement node;

        public XmlElementDataElement(XmlElement node)
        {
            this.node = node;
        }

        public override object Value
        {
            get
            {
                return node.InnerText;
            }
            set
            {
                // Setting replaces every child node with one text node, and a null value throws
                // NullReferenceException from ToString.
                node.InnerText = value.ToString();
            }
        }

        public override IDataElement this[string attrName]
        {
            get
            {
                // Only a leading @ selects an attribute; "@id" reads attribute id, while "a/@id"
                // goes to XPath.
                if (attrName.IndexOf("@") == 0)
                { //取属性
                    attrName = attrName.Substring(1);
                    XmlAttribute attr = node.Attributes[attrName];
                    if (attr != null)
                    {
                        return new XmlAttributeDataElement(attr);
                    }
                    else
                    { //没有此属性则创建
                        attr = Document.CreateAttribute(attrName);
                        node.Attributes.Append(attr);
                        return new XmlAttributeDataElement(attr);
                    }
                }

                XmlNodeList list = node.SelectNodes(attrName);

                if (list != null)
                {
                    if (list.Count == 1)
                    {
                        // A single match is cast to XmlElement, so a path that selects a text node
                        // or an attribute throws InvalidCastException.
                        return new XmlElementDataElement((XmlElement)list[0]);
                    }
                    else if (list.Count > 1)
                    {
                        return new XmlNodeListDataElement(list);
                    }
                }
                // With no match, a key without "[" is built as a slash-separated element path,
                // e.g. "a/b" appends a and b as needed. A key with a predicate, such as "item[2]",
                // cannot be built and yields an EmptyDataElement.
                if (attrName.IndexOf("[") < 0)
                {
                    XmlElement ele = CreateElement(attrName);
                    return new XmlElementDataElement(ele);
                }

                return new EmptyDataElement("没有" + attrName + "子节点");

            }

            set
            {
                if (attrName.IndexOf("@") == 0)
                { //设属性
                    attrName = attrName.Substring(1);
                    XmlAttribute attr = node.Attributes[attrName];
                    if (attr != null)
                    {
                        attr.Value = value.Value.ToString();
                        return;
                    }
                    else
                    { //没有此属性则创建
                        attr = Document.CreateAttribute(attrName);
                        attr.Value = value.Value.ToString();
                        node.Attributes.Append(attr);
                        return;
                    }
                }


                XmlNode nd = node.SelectSingleNode(attrName);
                if (nd == null)
                {
                    nd = CreateElement(attrName);
                }
                // The string is assigned as InnerXml, so it is parsed as markup: "<x/>" becomes a
                // child element, and malformed text throws XmlException.
                nd.InnerXml = value.Value.ToString();
            }
        }
  

        public override IDataElement Add(IDataElement de)
        {
            // The argument must be an XmlElementDataElement whose node belongs to this document,
            // otherwise the cast or AppendChild throws; a node already in the tree is moved, not
            // copied.
            XmlElementDataElement temp = (XmlElementDataElement)de;
            node.AppendChild(temp.node);
            return temp;
        }

        public override bool IsEmpty
        {
            get
            {
                // Any child node counts, including text, so an element holding only text is not
                // empty; attributes do not count.
                return !node.HasChildNodes;
            }
        }

        public override IDataElement Parent
        {
            get
            {
                // For the root element, ParentNode is the XmlDocument, so this cast throws
                // InvalidCastException; call this only below the root.
                XmlElement parentNode = (XmlElement)node.ParentNode;
                return new XmlElementDataElement(parentNode);
            }
        }

        /// <summary>
        /// Each segment reuses the first child element of that name and appends a new one only where
        /// none exists; e.g. "a/b" with a present adds b under that a, and returns b.
        /// </summary>
        private XmlElement CreateElement(string attrName)
        {
            string[] arr = attrName.Split("/".ToCharArray());

            XmlElement temp = node;
            XmlElement added;
            foreach (string str in arr)
            {
                added = temp[str];
                if (added == null)
                {
                    added = Document.CreateElement(str);
                    temp.AppendChild(added);
                }
                temp = added;
            }
            return temp;
        }

        
        public XmlDocument Document
        {
            get
            {
                return node.OwnerDocument;
            }
        }
    }
}
