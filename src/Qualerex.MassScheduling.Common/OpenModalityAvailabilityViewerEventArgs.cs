/*
 * Event data for opening the modality availability viewer: the modalities, the study duration and
 * keys, an owner key held as a string, and the start date to show.
 */
using System;
using System.Collections.Generic;

namespace Qualerex.MassScheduling.Common
{
    public class OpenModalityAvailabilityViewerEventArgs : EventArgs
    {
        public List<string> lsModalities { get; set; }
        public decimal duration { get; set; }
        public decimal spsCodeKey { get; set; }
        public decimal screenGroupTypeKey { get; set; }
        public string SelectedOwnerKey { get; set; }
        public DateTime SelectedStartDate { get; set; }
    }
}
