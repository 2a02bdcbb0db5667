namespace Velneto.RISr2.r2Common.ControlIntercept
{
    public static class GUIIntercept
    {
        /// <summary>
        /// The UI text in the user's language. This installation has no translation catalogue, so the text itself.
        /// </summary>
        public static string ApplyTranslation(string sText)
        {
            return sText;
        }
    }
}
