/*
 * Defines a typed data set with one table, MM_STATUS_COLUMN_MAPPINGS, whose only column is the
 * decimal STATUS_KEY. The table and row classes give typed access to it.
 */
using System.Data;

namespace Velneto.RISr2.Datastore.WebReference
{
    public class MMStatusColumnMappings : DataSet
    {
        public MMStatusColumnMappings()
        {
            DataSetName = "MMStatusColumnMappings";
            // The property below looks this table up by name and casts it, so without this line it
            // returns null.
            Tables.Add(new MM_STATUS_COLUMN_MAPPINGSDataTable());
        }

        public MM_STATUS_COLUMN_MAPPINGSDataTable MM_STATUS_COLUMN_MAPPINGS
        {
            get { return (MM_STATUS_COLUMN_MAPPINGSDataTable)Tables["MM_STATUS_COLUMN_MAPPINGS"]; }
        }

        public class MM_STATUS_COLUMN_MAPPINGSDataTable : TypedTable<MM_STATUS_COLUMN_MAPPINGSRow>
        {
            public MM_STATUS_COLUMN_MAPPINGSDataTable()
                : base("MM_STATUS_COLUMN_MAPPINGS", "STATUS_KEY", typeof(decimal))
            {
            }

            public DataColumn STATUS_KEYColumn { get { return Columns["STATUS_KEY"]; } }
        }

        public class MM_STATUS_COLUMN_MAPPINGSRow : DataRow
        {
            internal MM_STATUS_COLUMN_MAPPINGSRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            /// <summary>
            /// The getter returns 0 for a DBNull cell through RowValue.Get, so a missing key cannot
            /// be told apart from a real 0.
            /// </summary>
            public decimal STATUS_KEY { get { return RowValue.Get<decimal>(this, "STATUS_KEY"); } set { this["STATUS_KEY"] = value; } }
        }
    }
}
