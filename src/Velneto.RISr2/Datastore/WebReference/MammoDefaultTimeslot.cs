/*
 * Defines a typed data set with one table, MAMMO_DEFAULT_TIMESLOT, of eight columns. Keys, counts
 * and DURATION are decimal, the times are DateTime and ACTIVE is a string. The table constructor
 * hands name and type pairs to TypedTable, which creates the columns in that order. The row class
 * exposes each column as a property, and a DBNull cell reads as the type's default value.
 */
using System;
using System.Data;

namespace Velneto.RISr2.Datastore.WebReference
{
    public class MammoDefaultTimeslot : DataSet
    {
        public MammoDefaultTimeslot()
        {
            DataSetName = "MammoDefaultTimeslot";
            // Adding the table here is what lets the MAMMO_DEFAULT_TIMESLOT property find it by
            // name.
            Tables.Add(new MAMMO_DEFAULT_TIMESLOTDataTable());
        }

        public MAMMO_DEFAULT_TIMESLOTDataTable MAMMO_DEFAULT_TIMESLOT
        {
            get { return (MAMMO_DEFAULT_TIMESLOTDataTable)Tables["MAMMO_DEFAULT_TIMESLOT"]; }
        }

        public class MAMMO_DEFAULT_TIMESLOTDataTable : TypedTable<MAMMO_DEFAULT_TIMESLOTRow>
        {
            /// <summary>
            /// The arguments alternate between a column name and its type, so the list must hold an
            /// even number of items, because TypedTable reads them two at a time.
            /// </summary>
            public MAMMO_DEFAULT_TIMESLOTDataTable()
                : base("MAMMO_DEFAULT_TIMESLOT", "MAMMO_DEFAULT_TIMESLOT_KEY", typeof(decimal), "SEQUENCE_ID", typeof(decimal), "FROM_TIME", typeof(DateTime), "TO_TIME", typeof(DateTime), "DURATION", typeof(decimal), "REC", typeof(decimal), "ACTIVE", typeof(string), "LAST_UPDATED", typeof(DateTime))
            {
            }

            /// <summary>
            /// Each accessor looks its column up by name on every call. If a name in the
            /// constructor list is renamed without changing the matching string here, the accessor
            /// returns null.
            /// </summary>
            public DataColumn MAMMO_DEFAULT_TIMESLOT_KEYColumn { get { return Columns["MAMMO_DEFAULT_TIMESLOT_KEY"]; } }
            public DataColumn SEQUENCE_IDColumn { get { return Columns["SEQUENCE_ID"]; } }
            public DataColumn FROM_TIMEColumn { get { return Columns["FROM_TIME"]; } }
            public DataColumn TO_TIMEColumn { get { return Columns["TO_TIME"]; } }
            public DataColumn DURATIONColumn { get { return Columns["DURATION"]; } }
            public DataColumn RECColumn { get { return Columns["REC"]; } }
            public DataColumn ACTIVEColumn { get { return Columns["ACTIVE"]; } }
            public DataColumn LAST_UPDATEDColumn { get { return Columns["LAST_UPDATED"]; } }
        }

        public class MAMMO_DEFAULT_TIMESLOTRow : DataRow
        {
            /// <summary>
            /// The constructor is internal, so TypedTable.NewRowFromBuilder creates rows through
            /// reflection with nonpublic binding. For that call to work, the single DataRowBuilder
            /// parameter must stay.
            /// </summary>
            internal MAMMO_DEFAULT_TIMESLOTRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            public decimal MAMMO_DEFAULT_TIMESLOT_KEY { get { return RowValue.Get<decimal>(this, "MAMMO_DEFAULT_TIMESLOT_KEY"); } set { this["MAMMO_DEFAULT_TIMESLOT_KEY"] = value; } }
            public decimal SEQUENCE_ID { get { return RowValue.Get<decimal>(this, "SEQUENCE_ID"); } set { this["SEQUENCE_ID"] = value; } }
            /// <summary>
            /// A DBNull FROM_TIME reads as DateTime.MinValue.
            /// </summary>
            public DateTime FROM_TIME { get { return RowValue.Get<DateTime>(this, "FROM_TIME"); } set { this["FROM_TIME"] = value; } }
            public DateTime TO_TIME { get { return RowValue.Get<DateTime>(this, "TO_TIME"); } set { this["TO_TIME"] = value; } }
            public decimal DURATION { get { return RowValue.Get<decimal>(this, "DURATION"); } set { this["DURATION"] = value; } }
            public decimal REC { get { return RowValue.Get<decimal>(this, "REC"); } set { this["REC"] = value; } }
            /// <summary>
            /// A DBNull ACTIVE reads as null.
            /// </summary>
            public string ACTIVE { get { return RowValue.Get<string>(this, "ACTIVE"); } set { this["ACTIVE"] = value; } }
            public DateTime LAST_UPDATED { get { return RowValue.Get<DateTime>(this, "LAST_UPDATED"); } set { this["LAST_UPDATED"] = value; } }
        }
    }
}
