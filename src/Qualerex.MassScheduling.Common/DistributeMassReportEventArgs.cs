/*
 * Event data naming one patient and one SPS, together with the report and status keys, for
 * distributing a report; it only holds values.
 */
using System;

namespace Qualerex.MassScheduling.Common
{
    public class DistributeMassReportEventArgs : EventArgs
    {
        public decimal PersonKey { get; set; }
        public string PatientID { get; set; }
        public string PatientFullName { get; set; }
        public decimal SPSId { get; set; }
        public decimal ReportKey { get; set; }
        public decimal StatusKey { get; set; }
    }
}
