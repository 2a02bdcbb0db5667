/*
 * Shows a fixed-size dialog with a label and a progress bar. A timer moves the bar on by one item
 * per interval rather than by reported progress. The caller builds the form, calls ShowDialog, and
 * calls RunWorkerCompleted when the work ends, which may be before the dialog ever appears.
 * bCompleted ties these paths together, so the form closes either at once when it is shown or as
 * soon as completion is reported. ShowDialog then raises ProgressBarClosed with
 * ProgressBarClosedArgs and disposes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.r2Common
{
    /// <summary>
    /// A modal progress dialog shown while a background worker runs. It advances its count by the
    /// time estimate of one item; RunWorkerCompleted closes it, and ProgressBarClosed is raised once
    /// the dialog has closed (so that its handler may open another dialog).
    /// </summary>
    public class ProgressBarModal : Form
    {
        private ProgressBar progressBar = new ProgressBar();
        private Label lblProgress = new Label();
        private Timer timer = new Timer();
        private string sFormat;
        /// <summary>
        /// Never below 1, so the bar maximum and the total shown in the label are never 0.
        /// </summary>
        private int iCount;
        /// <summary>
        /// The zero-based step now shown; the label displays it plus one.
        /// </summary>
        private int iCurrent;
        /// <summary>
        /// Set by RunWorkerCompleted. It lets OnShown close a dialog whose work finished before it
        /// appeared, and it lifts the block on closing.
        /// </summary>
        private bool bCompleted;

        public event EventHandler<ProgressBarClosedEventArgs> ProgressBarClosed;

        /// <summary>
        /// The object handed to ProgressBarClosed handlers through
        /// ProgressBarClosedEventArgs.Argument.
        /// </summary>
        public object ProgressBarClosedArgs { get; set; }

        public ProgressBarModal(string sCaption, string sFormat, bool bTopMost, int iCount, int iItemMilliseconds)
        {
            this.sFormat = GUIIntercept.ApplyTranslation(sFormat);
            // A count of 0 or less is raised to 1, so iCount 0 shows a single step.
            this.iCount = Math.Max(iCount, 1);
            Text = GUIIntercept.ApplyTranslation(sCaption);
            TopMost = bTopMost;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 80);
            lblProgress.SetBounds(12, 12, 336, 20);
            progressBar.SetBounds(12, 40, 336, 23);
            progressBar.Maximum = this.iCount;
            Controls.Add(lblProgress);
            Controls.Add(progressBar);
            // Timer needs a positive interval, hence the floor of 1 ms. Each tick stands for one
            // item.
            timer.Interval = Math.Max(iItemMilliseconds, 1);
            timer.Tick += timer_Tick;
            // Fills in the label before the first tick, showing step 1 of iCount.
            ShowProgress();
        }

        /// <summary>
        /// This hides Form.ShowDialog, so a call made through a Form reference runs the base method
        /// and skips the event and the disposal.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            // If the work has already finished, no dialog is shown, but the event below still
            // fires.
            if (!bCompleted)
            {
                timer.Start();
                base.ShowDialog();
            }
            timer.Stop();
            if (ProgressBarClosed != null)
            {
                ProgressBarClosed(this, new ProgressBarClosedEventArgs(ProgressBarClosedArgs));
            }
            // The form is disposed here, so an instance can be shown only once.
            Dispose();
            return DialogResult;
        }

        /// <summary>
        /// Closes the dialog (at once when it shows, else as soon as it is shown).
        /// </summary>
        public void RunWorkerCompleted(bool bFailed)
        {
            bCompleted = true;
            timer.Stop();
            // Abort marks a failed run and OK a successful one. The caller gets this value back
            // from ShowDialog.
            DialogResult = bFailed ? DialogResult.Abort : DialogResult.OK;
            // When the form is not yet visible, OnShown performs the close once the dialog
            // appears.
            if (Visible)
            {
                Close();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (bCompleted)
            {
                Close();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A close reported as UserClosing is cancelled until bCompleted is set. That reason
            // also covers Alt+F4.
            if (!bCompleted && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Stops one step short of the end. With iCount 5 the bar stops at value 4 with the
            // label at 5 of 5, and it stays there until completion.
            if (iCurrent < iCount - 1)
            {
                iCurrent++;
                ShowProgress();
            }
        }

        private void ShowProgress()
        {
            // The value stays within Maximum because iCurrent is always below iCount.
            progressBar.Value = iCurrent;
            // sFormat gets the one-based step as {0} and the total as {1}.
            lblProgress.Text = string.Format(sFormat, iCurrent + 1, iCount);
        }
    }
}
