/*
 * Defines a typed data set of three tables, PERSON, PATIENT and PATIENT_ID_LIST, that RISDataStore
 * fills for one person key. Each table class passes name and type pairs to TypedTable, and each
 * row class exposes the columns as properties that read DBNull as the default value. The column
 * lists set which fields RISDataStore.Copy takes from the source tables.
 */
using System.Data;

namespace Velneto.RISr2.Datastore.WebReference
{
    public class PatientDetail : DataSet
    {
        public PatientDetail()
        {
            DataSetName = "PatientDetail";
            // All three tables must be added, since the properties below find them by name and
            // return null for a missing one.
            Tables.Add(new PERSONDataTable());
            Tables.Add(new PATIENTDataTable());
            Tables.Add(new PATIENT_ID_LISTDataTable());
        }

        public PERSONDataTable PERSON
        {
            get { return (PERSONDataTable)Tables["PERSON"]; }
        }

        public PATIENTDataTable PATIENT
        {
            get { return (PATIENTDataTable)Tables["PATIENT"]; }
        }

        public PATIENT_ID_LISTDataTable PATIENT_ID_LIST
        {
            get { return (PATIENT_ID_LISTDataTable)Tables["PATIENT_ID_LIST"]; }
        }

        public class PERSONDataTable : TypedTable<PERSONRow>
        {
            /// <summary>
            /// PERSON keeps only the three name and email strings. Source columns that are not
            /// listed are not copied.
            /// </summary>
            public PERSONDataTable()
                : base("PERSON", "FIRST_NAME", typeof(string), "LAST_NAME", typeof(string), "EMAIL", typeof(string))
            {
            }

            public DataColumn FIRST_NAMEColumn { get { return Columns["FIRST_NAME"]; } }
            public DataColumn LAST_NAMEColumn { get { return Columns["LAST_NAME"]; } }
            public DataColumn EMAILColumn { get { return Columns["EMAIL"]; } }
        }

        public class PERSONRow : DataRow
        {
            internal PERSONRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            /// <summary>
            /// The string getters return null when the cell is DBNull.
            /// </summary>
            public string FIRST_NAME { get { return RowValue.Get<string>(this, "FIRST_NAME"); } set { this["FIRST_NAME"] = value; } }
            public string LAST_NAME { get { return RowValue.Get<string>(this, "LAST_NAME"); } set { this["LAST_NAME"] = value; } }
            public string EMAIL { get { return RowValue.Get<string>(this, "EMAIL"); } set { this["EMAIL"] = value; } }
        }

        public class PATIENTDataTable : TypedTable<PATIENTRow>
        {
            /// <summary>
            /// PATIENT holds just the person key that links a patient to its PERSON row.
            /// </summary>
            public PATIENTDataTable()
                : base("PATIENT", "PATIENT_PERSON_KEY", typeof(decimal))
            {
            }

            public DataColumn PATIENT_PERSON_KEYColumn { get { return Columns["PATIENT_PERSON_KEY"]; } }
        }

        public class PATIENTRow : DataRow
        {
            internal PATIENTRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            /// <summary>
            /// A DBNull key reads as 0.
            /// </summary>
            public decimal PATIENT_PERSON_KEY { get { return RowValue.Get<decimal>(this, "PATIENT_PERSON_KEY"); } set { this["PATIENT_PERSON_KEY"] = value; } }
        }

        public class PATIENT_ID_LISTDataTable : TypedTable<PATIENT_ID_LISTRow>
        {
            /// <summary>
            /// One patient can have several rows here, one for each ID. RISDataStore copies every
            /// row matching the person key.
            /// </summary>
            public PATIENT_ID_LISTDataTable()
                : base("PATIENT_ID_LIST", "PATIENT_ID", typeof(string), "PRIMARY_IND", typeof(string))
            {
            }

            public DataColumn PATIENT_IDColumn { get { return Columns["PATIENT_ID"]; } }
            public DataColumn PRIMARY_INDColumn { get { return Columns["PRIMARY_IND"]; } }
        }

        public class PATIENT_ID_LISTRow : DataRow
        {
            internal PATIENT_ID_LISTRow(DataRowBuilder rb)
                : base(rb)
            {
            }

            /// <summary>
            /// Returns null for a DBNull cell.
            /// </summary>
            public string PATIENT_ID { get { return RowValue.Get<string>(this, "PATIENT_ID"); } set { this["PATIENT_ID"] = value; } }
            /// <summary>
            /// Returns null when the cell is DBNull.
            /// </summary>
            public string PRIMARY_IND { get { return RowValue.Get<string>(this, "PRIMARY_IND"); } set { this["PRIMARY_IND"] = value; } }
        }
    }
}
