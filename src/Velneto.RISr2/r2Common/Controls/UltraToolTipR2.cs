/*
 * Sets the title and text of a control's tool tip through an UltraToolTipManager passed in by the
 * caller. Each part can be translated or left as given.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolTip;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.r2Common.Controls
{
    /// <summary>
    /// Sets the tool tips of controls through an UltraToolTipManager.
    /// </summary>
    public class UltraToolTipR2
    {
        /// <summary>
        /// Supplied at construction and used by every call to AddToolTip.
        /// </summary>
        private UltraToolTipManager toolTipManager;

        public UltraToolTipR2(UltraToolTipManager toolTipManager)
        {
            this.toolTipManager = toolTipManager;
        }

        public void AddToolTip(Control control, string sTitle, string sText, bool bTranslateTitle, bool bTranslateText)
        {
            // Gets the tool-tip settings that the manager holds for this control, then sets both
            // fields on them.
            UltraToolTipInfo toolTipInfo = toolTipManager.GetUltraToolTip(control);
            // Title and text have separate translate flags, so one can be translated while the
            // other stays literal.
            toolTipInfo.ToolTipTitle = bTranslateTitle ? GUIIntercept.ApplyTranslation(sTitle) : sTitle;
            toolTipInfo.ToolTipText = bTranslateText ? GUIIntercept.ApplyTranslation(sText) : sText;
        }
    }
}
