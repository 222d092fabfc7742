/*
 * Wraps one DataRow so its cells can be read and written by column name, with each cell read
 * wrapped in an ObjectDataElement.
 */
using System.Data;

namespace DTOFrameworks
{
    public class DataRowDataElement : DataElement
    {
        private DataRow row;

        public DataRowDataElement(DataRow row)
        {
            this.row = row;
        }

        public override object Value
        {
            get
            {
                return this.row;
            }
            set
            {
                this.row = (DataRow)value;
            }
        }

        public override IDataElement this[string attrName]
        {
            get
            {
                // A null cell comes back as DBNull.Value inside a non-empty ObjectDataElement, not
                // as an EmptyDataElement; an unknown column name throws ArgumentException from
                // DataRow.
                return new ObjectDataElement(row[attrName]);
            }
            set
            {
                // The wrapped Value is written into the cell, not the wrapper itself.
                row[attrName] = value.Value;
            }
        }

        public override bool IsEmpty
        {
            get
            {
                // The row is empty only when every column is null; a table with no columns counts
                // as empty.
                foreach (DataColumn column in row.Table.Columns)
                {
                    if (!row.IsNull(column))
                    {
                        return false;
                    }
                }
                return true;

            }
        }

    }
}
