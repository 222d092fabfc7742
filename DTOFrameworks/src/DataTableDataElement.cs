/*
 * Presents a DataTable as a sequence of row elements, reached by position or by enumeration. Each
 * row is wrapped in a new DataRowDataElement.
 */
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace DTOFrameworks
{
    public class DataTableDataElement : DataElement
    {
        private DataTable dt;

        public DataTableDataElement(DataTable dt)
        {
            this.dt = dt;
        }

        public override object Value
        {
            get
            {
                return this.dt;
            }
            set
            {
                this.dt = (DataTable)value;
            }
        }

        public override IDataElement this[int index]
        {
            get
            {
                // An index outside 0 to Rows.Count-1 throws IndexOutOfRangeException from the row
                // collection rather than returning an EmptyDataElement.
                return new DataRowDataElement(dt.Rows[index]);
            }
            set
            {
                // Rows cannot be replaced by index; the base setter throws DataElementException.
                base[index] = value;
            }
        }

        public override bool IsEmpty
        {
            get
            {
                return dt.Rows.Count == 0;
            }
        }

        public override IEnumerator GetEnumerator()
        {
            foreach (DataRow temp in dt.Rows)
            {
                yield return new DataRowDataElement(temp);
            }
        }
    }
}
