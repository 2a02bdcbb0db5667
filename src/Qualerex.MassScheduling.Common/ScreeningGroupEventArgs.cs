/*
 * Event data describing one screening group and its patient count, along with the acting user and
 * a person key.
 */
using System;

namespace Qualerex.MassScheduling.Common
{
    public class ScreeningGroupEventArgs : EventArgs
    {
        public decimal ScreeningGroupId { get; set; }
        public string ScreeningGroupName { get; set; }
        public string UserID { get; set; }
        public decimal PatientsCount { get; set; }
        public decimal PersonKey { get; set; }
    }
}
