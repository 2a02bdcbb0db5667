using System.Collections.Generic;

namespace Qualerex.MassScheduling.Common.UI
{
    /// <summary>
    /// What the keys given to the distribution control and helper are: patients' person keys or SPS ids.
    /// </summary>
    public enum PatientEmailsLevel
    {
        Patient,
        SPS
    }

    public delegate void dlgDeselectPatients(List<decimal> lsPatientKeys);
}
