/*
 * Wraps an int as an element that is never empty, with an implicit conversion from int so an int
 * can be passed where an IntDataElement is expected.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace DTOFrameworks
{
    public class IntDataElement : DataElement
    {
        private int i;

        public static implicit operator IntDataElement(int i)
        {
            return new IntDataElement(i);
        }

        public IntDataElement(int i)
        {
            this.i = i;
        }

        public override object Value
        {
            get
            {
                return i;
            }
            set
            {
                // Unboxing needs a boxed int exactly: a boxed long or a string throws
                // InvalidCastException, and null throws NullReferenceException.
                this.i = (int) value;
            }
        }

        public override IDataElement this[string attrName]
        {
            get
            {
                // Key reads return null rather than an EmptyDataElement, so a chained lookup
                // through this element fails with NullReferenceException.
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
                return false;
            }
        }

        public override IEnumerator GetEnumerator()
        {
            // Yields nothing, whereas the base would yield this element once.
            yield break;
        }

       
    }
}
