/*
 * Defines a typed data set with one table, PPS, that holds only a decimal REPORT_KEY column.
 */
using System.Data;

namespace Velneto.RISr2.Datastore.WebReference
{
    public class PPSDetail : DataSet
    {
        public PPSDetail()
        {
            DataSetName = "PPSDetail";
            Tables.Add(new PPSDataTable());
        }

        public PPSDataTable PPS
        {
            get { return (PPSDataTable)Tables["PPS"]; }
        }

        public class PPSDataTable : TypedTable<PPSRow>
        {
            /// <summary>
            /// Because REPORT_KEY is the only column, RISDataStore.Copy takes just that column from
            /// each PPS row it copies into this table.
            /// </summary>
            public PPSDataTable()
                : base("PPS", "REPORT_KEY", typeof(decimal))
            {
            }

            public DataColumn REPORT_KEYColumn { get { return Columns["REPORT_KEY"]; } }
        }

        public class PPSRow : DataRow
        {
            internal PPSRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            /// <summary>
            /// Reads 0 for DBNull. RISDataStore copies only rows whose REPORT_KEY is not null.
            /// </summary>
            public decimal REPORT_KEY { get { return RowValue.Get<decimal>(this, "REPORT_KEY"); } set { this["REPORT_KEY"] = value; } }
        }
    }
}
