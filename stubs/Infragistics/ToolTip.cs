// Stand-in for Infragistics NetAdvantage for WinForms (UltraWinToolTip), written from this module's callers:
// each control's tip (title and text) is shown on demand through a WinForms ToolTip.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipManager : Component
    {
        private readonly Dictionary<Control, UltraToolTipInfo> toolTips = new Dictionary<Control, UltraToolTipInfo>();
        private readonly ToolTip toolTip;
        private Control shownOn;

        public UltraToolTipManager(IContainer container)
        {
            container.Add(this);
            toolTip = new ToolTip(container);
        }

        public Control ContainingControl { get; set; }
        public ToolTipDisplayStyle DisplayStyle { get; set; }

        public UltraToolTipInfo GetUltraToolTip(Control control)
        {
            UltraToolTipInfo info;
            if (!toolTips.TryGetValue(control, out info))
            {
                info = new UltraToolTipInfo();
                toolTips[control] = info;
            }
            return info;
        }

        // Shows the control's tip beside it, at its right edge, clear of a list that drops down below it.
        public void ShowToolTip(Control control)
        {
            UltraToolTipInfo info = GetUltraToolTip(control);
            if (!string.IsNullOrEmpty(info.ToolTipText))
            {
                HideToolTip();
                toolTip.ToolTipTitle = info.ToolTipTitle ?? "";
                toolTip.Show(info.ToolTipText, control, control.Width, 0, 5000);
                shownOn = control;
            }
        }

        public void HideToolTip()
        {
            if (shownOn != null)
            {
                toolTip.Hide(shownOn);
                shownOn = null;
            }
        }
    }

    public class UltraToolTipInfo
    {
        public string ToolTipTitle { get; set; }
        public string ToolTipText { get; set; }
    }
}
