using System.Windows.Forms;

namespace Qualerex.CompositeUI.Common
{
    public static class CompositElementHelper
    {
        /// <summary>
        /// The form the control sits on, or null.
        /// </summary>
        public static Form FindParentForm(Control control)
        {
            return control == null ? null : control.FindForm();
        }
    }
}
