// Stand-in for Infragistics NetAdvantage for WinForms (Infragistics.Win), written from this module's callers:
// appearances and look-only settings are kept and not drawn; a UIElement answers what lies under a point.
using System;
using System.Drawing;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }

    public enum UIElementBorderStyle { Default, Solid, Dotted }

    public enum GradientStyle { Default, Vertical, Horizontal }

    public enum GradientAlignment { Default, Element }

    public enum TextTrimming { Default, EllipsisCharacter }

    public enum HeaderStyle { Default, WindowsXPCommand }

    public enum ToolTipDisplayStyle { Default, Office2007 }

    public class Appearance
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public string TextHAlignAsString { get; set; }
        public TextTrimming TextTrimming { get; set; }
    }

    public class UIElement
    {
        private readonly object context;

        internal UIElement(UIElement parent, object context)
        {
            Parent = parent;
            this.context = context;
        }

        public UIElement Parent { get; }

        // The nearest object of that type this element or one of its parents stands for, else null.
        public object GetContext(Type type)
        {
            for (UIElement element = this; element != null; element = element.Parent)
            {
                if (type.IsInstanceOfType(element.context))
                {
                    return element.context;
                }
            }
            return null;
        }
    }
}
