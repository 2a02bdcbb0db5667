// Stand-in for the RIS server and its Oracle database: the tables live in one DataSet read from the data file
// (DataSet XML with inline schema) and written back by Save(); the one worklist view the data names is computed here.
using System;
using System.Data;
using System.IO;
using System.Linq;

namespace RisServer
{
    public class RisDatabase
    {
        public const string UnscheduledPatientsViewName = "MM_UNSCHEDULED_PATIENTS_V";

        private static readonly object oCurrentLock = new object();
        private static RisDatabase current;

        private readonly DataSet dsData = new DataSet();
        private readonly string sFilePath;

        public object SyncRoot { get; } = new object();

        public static RisDatabase Current
        {
            get
            {
                lock (oCurrentLock)
                {
                    if (current == null)
                    {
                        current = new RisDatabase(Environment.GetEnvironmentVariable("RIS_DATA") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RisData.xml"));
                    }
                    return current;
                }
            }
        }

        private RisDatabase(string sPath)
        {
            sFilePath = sPath;
            dsData.ReadXml(sPath, XmlReadMode.ReadSchema);
        }

        public static RisDatabase Open(string sPath)
        {
            lock (oCurrentLock)
            {
                current = new RisDatabase(sPath);
                return current;
            }
        }

        public DataTable GetTable(string sName)
        {
            if (dsData.Tables.Contains(sName))
            {
                return dsData.Tables[sName];
            }
            if (string.Equals(sName, UnscheduledPatientsViewName, StringComparison.OrdinalIgnoreCase))
            {
                return GetUnscheduledPatientsView();
            }
            throw new Exception("ORA-00942: table or view does not exist (" + sName + ")");
        }

        public void Save()
        {
            lock (SyncRoot)
            {
                dsData.WriteXml(sFilePath, XmlWriteMode.WriteSchema);
            }
        }

        // The group members that have no SPS yet, with the patient's primary id, VIP flag and the study and modality of the latest SPS.
        private DataTable GetUnscheduledPatientsView()
        {
            DataTable dtView = new DataTable(UnscheduledPatientsViewName);
            dtView.Columns.Add("MM_SCREEN_GROUP_KEY", typeof(decimal));
            dtView.Columns.Add("PATIENT_PERSON_KEY", typeof(decimal));
            dtView.Columns.Add("PATIENT_ID", typeof(string));
            dtView.Columns.Add("LAST_NAME", typeof(string));
            dtView.Columns.Add("FIRST_NAME", typeof(string));
            dtView.Columns.Add("BIRTH_DATE", typeof(DateTime));
            dtView.Columns.Add("EMAIL", typeof(string));
            dtView.Columns.Add("VIP", typeof(string));
            dtView.Columns.Add("SPS_CODE_KEY", typeof(decimal));
            dtView.Columns.Add("MODALITY_KEY", typeof(decimal));
            lock (SyncRoot)
            {
                foreach (DataRow drMember in dsData.Tables["MM_SCREEN_GROUP_MEMBER"].Select("SPS_ID IS NULL"))
                {
                    string sPersonKey = drMember["PERSON_KEY"].ToString();
                    DataRow drPerson = dsData.Tables["PERSON"].Select("PERSON_KEY = " + sPersonKey).FirstOrDefault();
                    DataRow drPatient = dsData.Tables["PATIENT"].Select("PATIENT_PERSON_KEY = " + sPersonKey).FirstOrDefault();
                    if (drPerson == null || drPatient == null)
                    {
                        continue;
                    }
                    DataRow drId = dsData.Tables["PATIENT_ID_LIST"].Select("PATIENT_PERSON_KEY = " + sPersonKey, "PRIMARY_IND DESC").FirstOrDefault();
                    DataRow drLastSPS = dsData.Tables["SPS"].Select("PATIENT_PERSON_KEY = " + sPersonKey, "START_TIME DESC").FirstOrDefault();
                    dtView.Rows.Add(drMember["MM_SCREEN_GROUP_KEY"], drPatient["PATIENT_PERSON_KEY"], drId == null ? DBNull.Value : drId["PATIENT_ID"],
                        drPerson["LAST_NAME"], drPerson["FIRST_NAME"], drPerson["BIRTH_DATE"], drPerson["EMAIL"], drPatient["VIP"],
                        drLastSPS == null ? DBNull.Value : drLastSPS["SPS_CODE_KEY"], drLastSPS == null ? DBNull.Value : drLastSPS["MODALITY_KEY"]);
                }
            }
            return dtView;
        }
    }
}
