/*
 * Wraps DateTimePicker so that the DateTime property reads and writes the inherited Value.
 */
using System;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.DataWindowBase.CustomControls
{
    public class VelnetoDateTimePicker : DateTimePicker
    {
        public DateTime DateTime
        {
            get { return Value; }
            set { Value = value; }
        }
    }
}
