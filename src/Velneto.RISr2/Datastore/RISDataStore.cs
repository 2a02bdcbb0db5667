/*
 * Copies rows for one person or one SPS from the shared RisDatabase into a new DataSetContainer.
 * Every read runs while holding db.SyncRoot, so rows drawn from several tables come from one
 * locked state. getSPSDetails finds the SPS row and fills the patient tables through
 * getPatientDetails. It then adds the PPS rows that carry a report key, and finally the SPS row
 * itself. Copy moves only the columns that each typed target table defines.
 */
using System.Data;
using RisServer;

namespace Velneto.RISr2.Datastore
{
    /// <summary>
    /// Reads patient and study details from the RIS server.
    /// </summary>
    public class RISDataStore
    {
        private static readonly RISDataStore instance = new RISDataStore();

        /// <summary>
        /// Returns the one instance created by the static field initializer.
        /// </summary>
        public static RISDataStore getInstance()
        {
            return instance;
        }

        public DataSetContainer getPatientDetails(decimal dPersonKey)
        {
            DataSetContainer dsc = new DataSetContainer();
            RisDatabase db = RisDatabase.Current;
            lock (db.SyncRoot)
            {
                // The filter text is built from the key, so a key of 42 gives "PERSON_KEY = 42".
                Copy(db.GetTable("PERSON").Select("PERSON_KEY = " + dPersonKey), dsc.patientDetail.PERSON);
                Copy(db.GetTable("PATIENT").Select("PATIENT_PERSON_KEY = " + dPersonKey), dsc.patientDetail.PATIENT);
                Copy(db.GetTable("PATIENT_ID_LIST").Select("PATIENT_PERSON_KEY = " + dPersonKey), dsc.patientDetail.PATIENT_ID_LIST);
            }
            return dsc;
        }

        public DataSetContainer getSPSDetails(decimal dSPSId)
        {
            RisDatabase db = RisDatabase.Current;
            DataRow[] drSPS;
            DataSetContainer dsc;
            lock (db.SyncRoot)
            {
                drSPS = db.GetTable("SPS").Select("SPS_ID = " + dSPSId);
                // With no matching SPS row the container keeps empty patient tables.
                // getPatientDetails takes the same lock again on this thread, which Monitor
                // allows.
                dsc = drSPS.Length == 0 ? new DataSetContainer() : getPatientDetails((decimal)drSPS[0]["PATIENT_PERSON_KEY"]);
                // Only PPS rows that have a REPORT_KEY are copied.
                Copy(db.GetTable("PPS").Select("SPS_ID = " + dSPSId + " AND REPORT_KEY IS NOT NULL"), dsc.ppsDetail.PPS);
                Copy(drSPS, dsc.spsDetail.SPS);
            }
            return dsc;
        }

        internal static void Copy(DataRow[] drSource, DataTable dtTarget)
        {
            foreach (DataRow drSourceRow in drSource)
            {
                DataRow drNew = dtTarget.NewRow();
                foreach (DataColumn dcTarget in dtTarget.Columns)
                {
                    // Each value is read by the target column's name, so every column of the
                    // target must exist in the source table, or the indexer throws.
                    drNew[dcTarget] = drSourceRow[dcTarget.ColumnName];
                }
                dtTarget.Rows.Add(drNew);
            }
        }
    }
}
