/*
 * Event data for the add-to-group dialog: the patient, and the screening group keys the dialog
 * leaves out.
 */
using System;

namespace Qualerex.MassScheduling.Common
{
    public class OpenAddPatientToGroupEventArgs : EventArgs
    {
        public decimal PatientKey { get; set; }
        public decimal[] ScreenGroupKeys { get; set; }
    }
}
