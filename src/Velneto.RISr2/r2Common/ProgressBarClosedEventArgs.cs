/*
 * Event data that carries one caller-supplied object, which is set in the constructor and cannot
 * be replaced afterward.
 */
using System;

namespace Velneto.RISr2.r2Common
{
    public class ProgressBarClosedEventArgs : EventArgs
    {
        public ProgressBarClosedEventArgs(object argument)
        {
            Argument = argument;
        }

        public object Argument { get; private set; }
    }
}
