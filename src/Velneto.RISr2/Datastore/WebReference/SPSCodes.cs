/*
 * Defines a typed data set with one table, SPS_CODE, that pairs a decimal SPS_CODE_KEY with a
 * string DESCRIPTION.
 */
using System.Data;

namespace Velneto.RISr2.Datastore.WebReference
{
    public class SPSCodes : DataSet
    {
        public SPSCodes()
        {
            DataSetName = "SPSCodes";
            // The SPS_CODE property casts the table it finds by name, so the table must be added
            // here.
            Tables.Add(new SPS_CODEDataTable());
        }

        public SPS_CODEDataTable SPS_CODE
        {
            get { return (SPS_CODEDataTable)Tables["SPS_CODE"]; }
        }

        public class SPS_CODEDataTable : TypedTable<SPS_CODERow>
        {
            /// <summary>
            /// The columns are created in the listed order: SPS_CODE_KEY first, then DESCRIPTION.
            /// </summary>
            public SPS_CODEDataTable()
                : base("SPS_CODE", "SPS_CODE_KEY", typeof(decimal), "DESCRIPTION", typeof(string))
            {
            }

            public DataColumn SPS_CODE_KEYColumn { get { return Columns["SPS_CODE_KEY"]; } }
            public DataColumn DESCRIPTIONColumn { get { return Columns["DESCRIPTION"]; } }
        }

        public class SPS_CODERow : DataRow
        {
            /// <summary>
            /// TypedTable creates rows through reflection, passing the builder to this internal
            /// constructor.
            /// </summary>
            internal SPS_CODERow(DataRowBuilder rb)
                : base(rb)
            {
            }

            /// <summary>
            /// A DBNull key reads as 0.
            /// </summary>
            public decimal SPS_CODE_KEY { get { return RowValue.Get<decimal>(this, "SPS_CODE_KEY"); } set { this["SPS_CODE_KEY"] = value; } }
            /// <summary>
            /// A DBNull DESCRIPTION reads as null.
            /// </summary>
            public string DESCRIPTION { get { return RowValue.Get<string>(this, "DESCRIPTION"); } set { this["DESCRIPTION"] = value; } }
        }
    }
}
