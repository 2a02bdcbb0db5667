using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.r2Common.Utils
{
    public static class PatientIdListExtention
    {
        /// <summary>
        /// The patient's primary id row (PRIMARY_IND "Y"), else the first one, else null.
        /// </summary>
        public static PatientDetail.PATIENT_ID_LISTRow GetPrimaryOrFirstPatientId(this PatientDetail.PATIENT_ID_LISTDataTable dtPatientIdList)
        {
            foreach (PatientDetail.PATIENT_ID_LISTRow row in dtPatientIdList)
            {
                if (row.PRIMARY_IND == "Y")
                {
                    return row;
                }
            }
            return dtPatientIdList.Rows.Count > 0 ? dtPatientIdList[0] : null;
        }
    }
}
