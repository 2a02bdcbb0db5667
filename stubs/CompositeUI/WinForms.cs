// Stand-in for the Composite UI Application Block (CAB), written for this module: the tab workspace.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Microsoft.Practices.CompositeUI.WinForms
{
    public class TabSmartPartInfo : Component, ISmartPartInfo
    {
        public string Title { get; set; }
        public string Description { get; set; }
    }

    /// <summary>Shows each smart part (a Control) in its own tab, titled by its TabSmartPartInfo.</summary>
    public class TabWorkspace : TabControl, IWorkspace
    {
        public event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;

        public void Show(object smartPart)
        {
            Control control = (Control)smartPart;
            TabPage page = FindTabPage(control);
            if (page == null)
            {
                ISmartPartInfoProvider provider = smartPart as ISmartPartInfoProvider;
                ISmartPartInfo info = provider == null ? null : provider.GetSmartPartInfo(typeof(TabSmartPartInfo));
                page = new TabPage(info == null ? string.Empty : info.Title);
                TabPages.Add(page);
                SelectedTab = page;
                // the smart part loads here, and may close itself
                control.Dock = DockStyle.Fill;
                page.Controls.Add(control);
                return;
            }
            SelectedTab = page;
        }

        /// <summary>Raises SmartPartClosing and, unless cancelled, removes the tab (the smart part is not disposed).</summary>
        public void Close(object smartPart)
        {
            Control control = (Control)smartPart;
            if (FindTabPage(control) == null)
            {
                return;
            }
            WorkspaceCancelEventArgs e = new WorkspaceCancelEventArgs(smartPart);
            EventHandler<WorkspaceCancelEventArgs> handler = SmartPartClosing;
            if (handler != null)
            {
                handler(this, e);
            }
            TabPage page = FindTabPage(control);
            if (!e.Cancel && page != null)
            {
                page.Controls.Remove(control);
                TabPages.Remove(page);
                page.Dispose();
                if (SelectedTab != null)
                {
                    // Mono leaves the page that takes the removed one's place hidden
                    SelectedTab.Show();
                }
            }
        }

        private TabPage FindTabPage(Control control)
        {
            TabPage page = control.Parent as TabPage;
            return page != null && page.Parent == this ? page : null;
        }
    }
}
