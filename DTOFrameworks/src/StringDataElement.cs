/*
 * Wraps a string as an element, with an implicit conversion from string. Unlike IntDataElement, it
 * counts as empty when the string is null or "".
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace DTOFrameworks
{
    public class StringDataElement : DataElement
    {
        private string str;

       public static implicit operator StringDataElement(string str)
        {
            return new StringDataElement(str);
        }


        public StringDataElement(string str)
        {
            this.str = str;
        }

        public override object Value
        {
            get
            {
                return this.str;
            }
            set
            {
                // The cast accepts null but throws InvalidCastException for any value that is not
                // a string.
                this.str = (string)value;
            }
        }

        public override IDataElement this[string attrName]
        {
            get
            {
                return null;
            }
            set
            {
                throw new Exception("该存储位置无法保持数据");
            }
        }

        public override IDataElement Add(IDataElement de)
        {
            throw new Exception("该存储位置无法保持数据");
        }

        public override bool IsEmpty
        {
            get
            {
                // Because "" counts as empty, Equals returns false for an element holding "", even
                // when it is compared against "".
                return string.IsNullOrEmpty(str);
            }
        }

        public override IEnumerator GetEnumerator()
        {
            yield break;
        }

       
    }
}
