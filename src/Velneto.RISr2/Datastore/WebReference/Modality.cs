/*
 * Defines a typed data set with one table, MODALITY, that holds a single decimal column,
 * MODALITY_KEY.
 */
using System.Data;

namespace Velneto.RISr2.Datastore.WebReference
{
    public class Modality : DataSet
    {
        public Modality()
        {
            DataSetName = "Modality";
            // The MODALITY property finds this table by its name, so it relies on this line.
            Tables.Add(new MODALITYDataTable());
        }

        public MODALITYDataTable MODALITY
        {
            get { return (MODALITYDataTable)Tables["MODALITY"]; }
        }

        public class MODALITYDataTable : TypedTable<MODALITYRow>
        {
            public MODALITYDataTable()
                : base("MODALITY", "MODALITY_KEY", typeof(decimal))
            {
            }

            public DataColumn MODALITY_KEYColumn { get { return Columns["MODALITY_KEY"]; } }
        }

        public class MODALITYRow : DataRow
        {
            /// <summary>
            /// TypedTable creates rows through reflection by calling this internal constructor with
            /// the builder.
            /// </summary>
            internal MODALITYRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            /// <summary>
            /// Returns 0 when the cell is DBNull.
            /// </summary>
            public decimal MODALITY_KEY { get { return RowValue.Get<decimal>(this, "MODALITY_KEY"); } set { this["MODALITY_KEY"] = value; } }
        }
    }
}
