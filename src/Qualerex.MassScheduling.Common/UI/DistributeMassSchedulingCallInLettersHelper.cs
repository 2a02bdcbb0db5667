/*
 * Loads, once per distinct key, the first person row for a patient key or an SPS id. It then sorts
 * a chosen subset of those keys by whether the person's e-mail passes a simple pattern check.
 * SelectPatients or SelectAllPatients must run before the valid and invalid lists mean anything.
 * Keys with no person row are dropped on selection, so the later lookups by key find an entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;

namespace Qualerex.MassScheduling.Common.UI
{
    /// <summary>
    /// Reads the e-mail addresses of the patients behind the keys (person keys or SPS ids) and tells the valid ones.
    /// </summary>
    public class DistributeMassSchedulingCallInLettersHelper
    {
        private static readonly Regex mailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        private Dictionary<decimal, PatientDetail.PERSONRow> dicPersons = new Dictionary<decimal, PatientDetail.PERSONRow>();
        private List<decimal> lsSelectedKeys = new List<decimal>();

        public DistributeMassSchedulingCallInLettersHelper(List<decimal> lsKeys, PatientEmailsLevel level)
        {
            foreach (decimal dKey in lsKeys.Distinct())
            {
                // The level decides whether the key is read as a person key or an SPS id; a key
                // with no person row is not stored.
                DataSetContainer dsc = level == PatientEmailsLevel.Patient ? RISDataStore.getInstance().getPatientDetails(dKey) : RISDataStore.getInstance().getSPSDetails(dKey);
                if (dsc.patientDetail.PERSON.Rows.Count > 0)
                {
                    dicPersons[dKey] = dsc.patientDetail.PERSON[0];
                }
            }
        }

        private static bool IsValidMail(string sMail)
        {
            // Null or empty fails; other addresses are trimmed before matching, so spaces at
            // either end do not fail them.
            return !string.IsNullOrEmpty(sMail) && mailRegex.IsMatch(sMail.Trim());
        }

        public void SelectAllPatients()
        {
            SelectPatients(dicPersons.Keys.ToList());
        }

        public void SelectPatients(List<decimal> lsKeys)
        {
            lsSelectedKeys = lsKeys.Where(dicPersons.ContainsKey).ToList();
        }

        /// <summary>
        /// The selected keys (SPS ids at SPS level) whose patient has a valid e-mail address.
        /// </summary>
        public decimal[] GetValidatedMailsSPSDistributionInfo()
        {
            return lsSelectedKeys.Where(dKey => IsValidMail(dicPersons[dKey].EMAIL)).ToArray();
        }

        public List<decimal> GetInvalidMailsKeys()
        {
            return lsSelectedKeys.Where(dKey => !IsValidMail(dicPersons[dKey].EMAIL)).ToList();
        }

        public string GetPatientDescription(decimal dKey)
        {
            PatientDetail.PERSONRow person = dicPersons[dKey];
            // A null e-mail shows as empty parentheses after the name.
            return person.FIRST_NAME + " " + person.LAST_NAME + " (" + (person.EMAIL ?? string.Empty) + ")";
        }
    }
}
