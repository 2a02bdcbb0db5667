/*
 * Returns the form that holds a control, or null when the control itself is null.
 */
using System.Windows.Forms;

namespace Qualerex.CompositeUI.Common
{
    public static class CompositElementHelper
    {
        public static Form FindParentForm(Control control)
        {
            return control == null ? null : control.FindForm();
        }
    }
}
