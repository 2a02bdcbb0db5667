using System.Globalization;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.UI.Utils
{
    public static class UtilsLib
    {
        /// <summary>
        /// Gives the columns of the grid's first band readable headers made of their keys
        /// (PATIENT_PERSON_KEY: "Patient Person Key"), translated when asked.
        /// </summary>
        public static void ModifyGridHeaders(ref UltraGrid grid, bool bTranslate)
        {
            TextInfo textInfo = CultureInfo.CurrentCulture.TextInfo;
            foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
            {
                string sCaption = textInfo.ToTitleCase(column.Key.Replace('_', ' ').ToLower());
                column.Header.Caption = bTranslate ? GUIIntercept.ApplyTranslation(sCaption) : sCaption;
            }
        }
    }
}
