/*
 * Hands out one shared instance whose BackColour always reads the system control colour,
 * SystemColors.Control.
 */
using System.Drawing;

namespace Velneto.RISr2.r2Common.Utils
{
    public class ColourManager
    {
        private static readonly ColourManager instance = new ColourManager();

        public static ColourManager getInstance()
        {
            return instance;
        }

        public Color BackColour
        {
            get { return SystemColors.Control; }
        }
    }
}
