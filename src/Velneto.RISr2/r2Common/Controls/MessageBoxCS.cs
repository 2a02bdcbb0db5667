/*
 * Shows message boxes whose text and caption go through GUIIntercept.ApplyTranslation first. The
 * shorter Show overloads supply an empty caption, the OK button and translation turned on, and all
 * of them end in the five-argument Show. ShowException builds an error box from translated text
 * and caption plus the exception message.
 */
using System;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.r2Common.Controls
{
    public static class MessageBoxCS
    {
        public static DialogResult Show(string sText)
        {
            // Uses no caption, only an OK button, and turns translation on.
            return Show(sText, string.Empty, MessageBoxButtons.OK, true);
        }

        public static DialogResult Show(string sText, bool bTranslate)
        {
            // Pass false to show text that is already in the user's language, such as data values,
            // without translating it.
            return Show(sText, string.Empty, MessageBoxButtons.OK, bTranslate);
        }

        public static DialogResult Show(string sText, string sCaption)
        {
            return Show(sText, sCaption, MessageBoxButtons.OK, true);
        }

        public static DialogResult Show(string sText, string sCaption, MessageBoxButtons buttons)
        {
            return Show(sText, sCaption, buttons, true);
        }

        /// <summary>
        /// The text and the caption are translated together; neither can be translated alone.
        /// </summary>
        public static DialogResult Show(string sText, string sCaption, MessageBoxButtons buttons, bool bTranslate)
        {
            if (bTranslate)
            {
                sText = GUIIntercept.ApplyTranslation(sText);
                sCaption = GUIIntercept.ApplyTranslation(sCaption);
            }
            return MessageBox.Show(sText, sCaption, buttons);
        }

        public static void ShowException(IWin32Window owner, Exception exception, string sCaption, string sText)
        {
            // Only the caller's text and caption are translated.
            string sMessage = GUIIntercept.ApplyTranslation(sText);
            if (exception != null)
            {
                // The exception message is appended as is, on a new line. A null exception leaves
                // only the translated text.
                sMessage += Environment.NewLine + exception.Message;
            }
            // Owner makes the box modal to that window, and the error icon marks it as a failure.
            MessageBox.Show(owner, sMessage, GUIIntercept.ApplyTranslation(sCaption), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
