/*
 * Defines a typed data set with one table, MASS_SCREENING_GROUP_TYPE, of six columns: the key and
 * the day count are decimal, and the other four are strings. TypedTable creates the columns from
 * the name and type pairs. The row properties read values through RowValue.Get and write them
 * straight into the cell.
 */
using System.Data;

namespace Velneto.RISr2.Datastore.WebReference
{
    public class MassScreeningType : DataSet
    {
        public MassScreeningType()
        {
            DataSetName = "MassScreeningType";
            // Needed so that the MASS_SCREENING_GROUP_TYPE property, which looks the table up by
            // name, does not return null.
            Tables.Add(new MASS_SCREENING_GROUP_TYPEDataTable());
        }

        public MASS_SCREENING_GROUP_TYPEDataTable MASS_SCREENING_GROUP_TYPE
        {
            get { return (MASS_SCREENING_GROUP_TYPEDataTable)Tables["MASS_SCREENING_GROUP_TYPE"]; }
        }

        public class MASS_SCREENING_GROUP_TYPEDataTable : TypedTable<MASS_SCREENING_GROUP_TYPERow>
        {
            /// <summary>
            /// The names and types come in pairs, and their order here is the order of the table's
            /// columns.
            /// </summary>
            public MASS_SCREENING_GROUP_TYPEDataTable()
                : base("MASS_SCREENING_GROUP_TYPE", "SCREENING_GROUP_TYPE_KEY", typeof(decimal), "UNSCHEDULED_VIEW_NAME", typeof(string), "SPS_CODE_KEYS", typeof(string), "MASS_SCHED_DAYS_TO_START_DATE", typeof(decimal), "AVAILABILITY_INDICATORS", typeof(string), "AUTO_PRINT_APPOINTMENT_LETTERS", typeof(string))
            {
            }

            /// <summary>
            /// Each accessor resolves its column by name, so these strings must match the
            /// constructor list.
            /// </summary>
            public DataColumn SCREENING_GROUP_TYPE_KEYColumn { get { return Columns["SCREENING_GROUP_TYPE_KEY"]; } }
            public DataColumn UNSCHEDULED_VIEW_NAMEColumn { get { return Columns["UNSCHEDULED_VIEW_NAME"]; } }
            public DataColumn SPS_CODE_KEYSColumn { get { return Columns["SPS_CODE_KEYS"]; } }
            public DataColumn MASS_SCHED_DAYS_TO_START_DATEColumn { get { return Columns["MASS_SCHED_DAYS_TO_START_DATE"]; } }
            public DataColumn AVAILABILITY_INDICATORSColumn { get { return Columns["AVAILABILITY_INDICATORS"]; } }
            public DataColumn AUTO_PRINT_APPOINTMENT_LETTERSColumn { get { return Columns["AUTO_PRINT_APPOINTMENT_LETTERS"]; } }
        }

        public class MASS_SCREENING_GROUP_TYPERow : DataRow
        {
            /// <summary>
            /// Must keep its single DataRowBuilder parameter, because TypedTable creates rows
            /// through reflection with that argument.
            /// </summary>
            internal MASS_SCREENING_GROUP_TYPERow(DataRowBuilder rb)
                : base(rb)
            {
            }

            /// <summary>
            /// Reads 0 when the cell is DBNull.
            /// </summary>
            public decimal SCREENING_GROUP_TYPE_KEY { get { return RowValue.Get<decimal>(this, "SCREENING_GROUP_TYPE_KEY"); } set { this["SCREENING_GROUP_TYPE_KEY"] = value; } }
            /// <summary>
            /// The string properties read null for a DBNull cell, so callers must handle null.
            /// </summary>
            public string UNSCHEDULED_VIEW_NAME { get { return RowValue.Get<string>(this, "UNSCHEDULED_VIEW_NAME"); } set { this["UNSCHEDULED_VIEW_NAME"] = value; } }
            public string SPS_CODE_KEYS { get { return RowValue.Get<string>(this, "SPS_CODE_KEYS"); } set { this["SPS_CODE_KEYS"] = value; } }
            /// <summary>
            /// The getter unboxes the stored value as decimal, so the cell must hold a decimal or
            /// DBNull.
            /// </summary>
            public decimal MASS_SCHED_DAYS_TO_START_DATE { get { return RowValue.Get<decimal>(this, "MASS_SCHED_DAYS_TO_START_DATE"); } set { this["MASS_SCHED_DAYS_TO_START_DATE"] = value; } }
            public string AVAILABILITY_INDICATORS { get { return RowValue.Get<string>(this, "AVAILABILITY_INDICATORS"); } set { this["AVAILABILITY_INDICATORS"] = value; } }
            public string AUTO_PRINT_APPOINTMENT_LETTERS { get { return RowValue.Get<string>(this, "AUTO_PRINT_APPOINTMENT_LETTERS"); } set { this["AUTO_PRINT_APPOINTMENT_LETTERS"] = value; } }
        }
    }
}
