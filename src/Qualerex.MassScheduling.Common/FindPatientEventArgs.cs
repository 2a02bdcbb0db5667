/*
 * Event data that carries only the key of the patient to find.
 */
using System;

namespace Qualerex.MassScheduling.Common
{
    public class FindPatientEventArgs : EventArgs
    {
        public decimal PatientKey { get; set; }
    }
}
