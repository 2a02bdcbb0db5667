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

        /// <summary>
        /// The background colour of the RIS's views.
        /// </summary>
        public Color BackColour
        {
            get { return SystemColors.Control; }
        }
    }
}
