using System;

namespace Qualerex.MassScheduling.Common
{
    public class OpenPdfPreviewEventArgs : EventArgs
    {
        public decimal SPSId { get; set; }
    }
}
