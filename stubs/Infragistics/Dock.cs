// Stand-in for Infragistics NetAdvantage for WinForms (UltraWinDock), written from this module's callers:
// a pane docked at the host's left or right unpins to a tab at that edge, flies out from it, flies in, and pins back.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Only DockedRight is defined here, unlike UltraWinDock, which also has the other edges and
    /// floating.
    /// </summary>
    public enum DockedLocation { DockedRight }

    public class DockablePaneBase
    {
        public string Text { get; set; }
        public Size Size { get; set; }
    }

    public class DockCollection<T> : Collection<T>
    {
        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }
    }

    public class DockAreaPane : DockablePaneBase
    {
        /// <summary>
        /// This stub ignores the location and id, unlike UltraWinDock, which docks the area at that
        /// location.
        /// </summary>
        public DockAreaPane(DockedLocation dockedLocation, Guid id)
        {
        }

        public DockCollection<DockablePaneBase> Panes { get; } = new DockCollection<DockablePaneBase>();
    }

    public class DockableControlPane : DockablePaneBase
    {
        internal bool pinned = true;
        internal bool flownOut;
        internal WindowDockingArea DockingArea;
        internal DockableWindow Window;

        /// <summary>
        /// This stub ignores the ids and indexes; UltraWinDock uses them to place the pane.
        /// </summary>
        public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex)
        {
        }

        internal UltraDockManager Manager { get; set; }
        public Control Control { get; set; }
        public Rectangle OriginalControlBounds { get; set; }

        public bool Pinned
        {
            get { return pinned; }
            set
            {
                if (value)
                {
                    Manager.Pin(this);
                }
                else
                {
                    Manager.Unpin(this);
                }
            }
        }

        public bool IsInView
        {
            get { return pinned || flownOut; }
        }

        // An unpinned pane flies out.
        public void Activate()
        {
            if (!pinned && !flownOut)
            {
                Manager.FlyOut(this);
            }
        }

        public void Pin()
        {
            Manager.Pin(this);
        }
    }

    public class UltraDockManager : Component, ISupportInitialize
    {
        public UltraDockManager(IContainer container)
        {
            container.Add(this);
        }

        public bool CompressUnpinnedTabs { get; set; }
        public Control HostControl { get; set; }
        public DockCollection<DockAreaPane> DockAreas { get; } = new DockCollection<DockAreaPane>();

        public IReadOnlyList<DockableControlPane> ControlPanes
        {
            get { return Panes; }
        }

        internal DockableControlPane[] Panes
        {
            get
            {
                DockableControlPane[] panes = DockAreas.SelectMany(a => a.Panes).OfType<DockableControlPane>().ToArray();
                foreach (DockableControlPane pane in panes)
                {
                    pane.Manager = this;
                }
                return panes;
            }
        }

        private AutoHideControl FlyOutControl
        {
            get { return HostControl.Controls.OfType<AutoHideControl>().First(c => c.Owner == this); }
        }

        private UnpinnedTabArea TabArea(DockableControlPane pane)
        {
            return HostControl.Controls.OfType<UnpinnedTabArea>().First(c => c.Owner == this && c.Dock == pane.DockingArea.Dock);
        }

        private static T Ancestor<T>(Control control) where T : Control
        {
            while (control != null && !(control is T))
            {
                control = control.Parent;
            }
            return (T)control;
        }

        /// <summary>
        /// This stub ignores the animate argument and always flies in at once, while UltraWinDock
        /// can animate.
        /// </summary>
        public void FlyIn(bool animate)
        {
            foreach (DockableControlPane pane in Panes.Where(p => p.flownOut))
            {
                pane.flownOut = false;
                FlyOutControl.Visible = false;
            }
        }

        internal void ToggleFlyOut(DockableControlPane pane)
        {
            if (pane.flownOut)
            {
                FlyIn(false);
            }
            else
            {
                FlyOut(pane);
            }
        }

        // Hides the docking area and shows the pane's tab instead.
        internal void Unpin(DockableControlPane pane)
        {
            if (!pane.pinned)
            {
                return;
            }
            pane.Window = Ancestor<DockableWindow>(pane.Control);
            pane.DockingArea = Ancestor<WindowDockingArea>(pane.Control);
            pane.pinned = false;
            pane.DockingArea.Visible = false;
            TabArea(pane).AddPane(pane);
        }

        // Shows the pane over the host beside its tab.
        internal void FlyOut(DockableControlPane pane)
        {
            AutoHideControl flyOut = FlyOutControl;
            UnpinnedTabArea tabs = TabArea(pane);
            Size size = pane.DockingArea.Size;
            pane.Window.Parent = flyOut;
            flyOut.Bounds = new Rectangle(tabs.Dock == DockStyle.Left ? tabs.Right : tabs.Left - size.Width, 0, size.Width, HostControl.ClientSize.Height);
            flyOut.Visible = true;
            flyOut.BringToFront();
            pane.flownOut = true;
        }

        // Docks the pane back in its docking area.
        internal void Pin(DockableControlPane pane)
        {
            if (pane.pinned)
            {
                return;
            }
            FlyIn(false);
            TabArea(pane).RemovePane(pane);
            pane.Window.Parent = pane.DockingArea;
            pane.DockingArea.Visible = true;
            pane.pinned = true;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    // Stands at the host's left or right edge: one tab per unpinned pane, titled with its text.
    public class UnpinnedTabArea : Control
    {
        private readonly Collection<DockableControlPane> panes = new Collection<DockableControlPane>();

        public UltraDockManager Owner { get; set; }

        internal void AddPane(DockableControlPane pane)
        {
            panes.Add(pane);
            Width = 22;
            Invalidate();
        }

        internal void RemovePane(DockableControlPane pane)
        {
            panes.Remove(pane);
            Width = panes.Count > 0 ? 22 : 0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int iOffset = 4;
            foreach (DockableControlPane pane in panes)
            {
                Rectangle tab = new Rectangle(1, iOffset, Width - 3, TextRenderer.MeasureText(pane.Text, Font).Width + 12);
                e.Graphics.FillRectangle(SystemBrushes.ControlLight, tab);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, tab);
                e.Graphics.TranslateTransform(tab.Right - 3, tab.Top + 6);
                e.Graphics.RotateTransform(90);
                e.Graphics.DrawString(pane.Text, Font, SystemBrushes.ControlText, 0, 0);
                e.Graphics.ResetTransform();
                iOffset = tab.Bottom + 4;
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (panes.Count > 0)
            {
                Owner.ToggleFlyOut(panes[0]);
            }
        }
    }

    public class AutoHideControl : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    public class WindowDockingArea : Panel
    {
        public UltraDockManager Owner { get; set; }

        // The area's windows fill it, leaving a splitter's width on the side facing the host's middle.
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Dock = DockStyle.Fill;
        }

        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
            Padding = new Padding(Dock == DockStyle.Right ? 5 : 0, 0, Dock == DockStyle.Left ? 5 : 0, 0);
        }
    }

    public class DockableWindow : Panel
    {
        private const int CaptionHeight = 18;

        public DockableWindow()
        {
            Padding = new Padding(0, CaptionHeight, 0, 0);
            Dock = DockStyle.Fill;
        }

        public UltraDockManager Owner { get; set; }

        private DockableControlPane Pane
        {
            get { return Owner?.Panes.FirstOrDefault(p => p.Control?.Parent == this); }
        }

        // The pane's caption.
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, 0, 0, Width, CaptionHeight);
            e.Graphics.DrawString(Pane?.Text ?? "", Font, SystemBrushes.ActiveCaptionText, 4, 3);
        }
    }
}
