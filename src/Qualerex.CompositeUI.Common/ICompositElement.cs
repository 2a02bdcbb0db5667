using System;

namespace Qualerex.CompositeUI.Common
{
    /// <summary>
    /// The host element (main form) that holds the module's views.
    /// </summary>
    public interface ICompositElement
    {
        bool IsElementClosing { get; }

        bool IsElementActivated { get; }

        /// <summary>
        /// Views subscribe to this to reload their data each time the host element is activated.
        /// </summary>
        event Action ElementActivatedAction;
    }
}
