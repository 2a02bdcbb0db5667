/*
 * Carries the choices for distributing call-in letters for a set of SPS ids, including recipient,
 * delivery method and copies. Distributed is a settable flag, so a handler can report its outcome
 * back through the same object.
 */
using System;

namespace Qualerex.MassScheduling.Common
{
    public class DistributeMassCallInLettersEventArgs : EventArgs
    {
        public decimal[] SPSIDs { get; set; }
        public decimal SGTypeKey { get; set; }
        public string SendTo { get; set; }
        public string DeliveryMethod { get; set; }
        public int Copies { get; set; }
        public bool isBatch { get; set; }
        public bool showForm { get; set; }
        public bool reGenerate { get; set; }
        public bool Distributed { get; set; }
    }
}
