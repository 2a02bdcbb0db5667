// Stand-in for Infragistics NetAdvantage for WinForms (Infragistics.Win.Misc), written from this module's callers:
// a group box, and an expandable group box whose header click collapses it to the header and back.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class UltraExpandableGroupBox : Panel, ISupportInitialize
    {
        private const int HeaderHeight = 19;
        private bool expanded = true;
        private DockStyle expandedDock;

        public UltraExpandableGroupBox()
        {
            Padding = new Padding(3, HeaderHeight, 3, 3);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public event CancelEventHandler ExpandedStateChanging;
        public event EventHandler ExpandedStateChanged;

        public Size ExpandedSize { get; set; }
        public string StyleSetName { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }

        // Collapsing shrinks the box to its header (a filling box docks to the top meanwhile); expanding restores it.
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (value == expanded)
                {
                    return;
                }
                CancelEventArgs args = new CancelEventArgs();
                ExpandedStateChanging?.Invoke(this, args);
                if (args.Cancel)
                {
                    return;
                }
                expanded = value;
                foreach (Control control in Controls)
                {
                    control.Visible = value;
                }
                if (value)
                {
                    Dock = expandedDock;
                    // ExpandedSize is never updated from the box's own size in this stub, so
                    // expanding while it is unset gives a height of 0. Infragistics instead keeps
                    // ExpandedSize in step with the size while the box is expanded.
                    Height = ExpandedSize.Height;
                }
                else
                {
                    expandedDock = Dock;
                    if (Dock == DockStyle.Fill)
                    {
                        Dock = DockStyle.Top;
                    }
                    Height = HeaderHeight;
                }
                Invalidate();
                ExpandedStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, HeaderHeight / 2, Width - 1, Math.Max(Height - HeaderHeight / 2 - 1, 1));
            string sHeader = (expanded ? "[-] " : "[+] ") + Text;
            Size size = TextRenderer.MeasureText(sHeader, Font);
            e.Graphics.FillRectangle(SystemBrushes.Control, 6, 0, size.Width + 4, HeaderHeight - 2);
            TextRenderer.DrawText(e.Graphics, sHeader, Font, new Point(8, 2), Enabled ? ForeColor : SystemColors.GrayText);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < HeaderHeight)
            {
                Expanded = !Expanded;
            }
        }
    }

    public class UltraExpandableGroupBoxPanel : Panel
    {
    }
}
