/*
 * Defines a typed data set with one table, SPS, that holds only a decimal STATUS_KEY column.
 */
using System.Data;

namespace Velneto.RISr2.Datastore.WebReference
{
    public class SPSDetail : DataSet
    {
        public SPSDetail()
        {
            DataSetName = "SPSDetail";
            Tables.Add(new SPSDataTable());
        }

        public SPSDataTable SPS
        {
            get { return (SPSDataTable)Tables["SPS"]; }
        }

        public class SPSDataTable : TypedTable<SPSRow>
        {
            /// <summary>
            /// Because STATUS_KEY is the only column, RISDataStore.Copy takes just this field from
            /// the SPS row it finds.
            /// </summary>
            public SPSDataTable()
                : base("SPS", "STATUS_KEY", typeof(decimal))
            {
            }

            public DataColumn STATUS_KEYColumn { get { return Columns["STATUS_KEY"]; } }
        }

        public class SPSRow : DataRow
        {
            internal SPSRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            /// <summary>
            /// Returns 0 when the cell is DBNull, through RowValue.Get.
            /// </summary>
            public decimal STATUS_KEY { get { return RowValue.Get<decimal>(this, "STATUS_KEY"); } set { this["STATUS_KEY"] = value; } }
        }
    }
}
