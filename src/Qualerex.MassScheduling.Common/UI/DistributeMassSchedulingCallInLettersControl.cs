/*
 * Builds in code a panel for choosing how call-in letters go out: printed on a chosen printer with
 * 1 to 99 copies, or e-mailed to the patient. The owner calls Init with the keys, their level and
 * a deselect callback. After that it calls CheckedChanged whenever its checked patients change;
 * each call reselects patients in the helper and refills the list of those without a valid
 * address. The Deselect button hands a copy of those keys back through the callback, and
 * ContainInvalidMails reports whether any remain while e-mail is chosen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Qualerex.MassScheduling.Common.UI
{
    /// <summary>
    /// How the call-in letters of the scheduled patients are distributed: printed (printer, copies) or e-mailed;
    /// when e-mailed, lists the checked patients without a valid address and lets the user deselect them.
    /// </summary>
    public class DistributeMassSchedulingCallInLettersControl : UserControl
    {
        private RadioButton rbPrint = new RadioButton();
        private RadioButton rbEmail = new RadioButton();
        private ComboBox cboPrinter = new ComboBox();
        private NumericUpDown nudCopies = new NumericUpDown();
        private ComboBox cboSendTo = new ComboBox();
        private ListBox lstInvalidMails = new ListBox();
        private Button btnDeselect = new Button();
        private DistributeMassSchedulingCallInLettersHelper distributionHelper;
        private dlgDeselectPatients deselectPatients;
        /// <summary>
        /// Keys of checked patients whose address failed the check. The list is replaced rather
        /// than edited on each CheckedChanged, and it is empty before Init.
        /// </summary>
        private List<decimal> lsInvalidMailKeys = new List<decimal>();
        private bool bIsSingle;

        public DistributeMassSchedulingCallInLettersControl()
        {
            Size = new Size(479, 203);
            Place(rbPrint, "Print", 8, 8, 80);
            Place(rbEmail, "E-mail", 8, 34, 80);
            Place(new Label(), "Printer:", 96, 11, 60);
            Place(cboPrinter, null, 160, 8, 220);
            Place(new Label(), "Copies:", 96, 37, 60);
            Place(nudCopies, null, 160, 34, 60);
            Place(new Label(), "Send To:", 96, 63, 60);
            Place(cboSendTo, null, 160, 60, 140);
            Place(new Label(), "Checked patients without a valid e-mail:", 8, 90, 372);
            Place(lstInvalidMails, null, 8, 110, 372);
            Place(btnDeselect, "Deselect", 388, 110, 80);
            lstInvalidMails.Height = 80;
            lstInvalidMails.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            btnDeselect.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cboPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSendTo.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSendTo.Items.Add("Patient");
            cboSendTo.SelectedIndex = 0;
            nudCopies.Minimum = 1;
            nudCopies.Maximum = 99;
            try
            {
                foreach (string sPrinter in PrinterSettings.InstalledPrinters)
                {
                    cboPrinter.Items.Add(sPrinter);
                }
                // Selects the system default printer; if that name is not in the list, nothing is
                // selected and PrinterName returns an empty string.
                cboPrinter.SelectedItem = new PrinterSettings().PrinterName;
            }
            catch (Exception)
            {
                // no printing system: no printer to choose
            }
            rbPrint.Checked = true;
            // Only Print is watched. Both radio buttons share this container, so checking E-mail
            // unchecks Print, which raises this event too.
            rbPrint.CheckedChanged += delegate { UpdateControls(); };
            btnDeselect.Click += btnDeselect_Click;
            UpdateControls();
        }

        public bool IsPrint
        {
            get { return rbPrint.Checked; }
        }

        public bool IsSingle
        {
            get { return bIsSingle; }
        }

        public string PrinterName
        {
            // Returns an empty string, not null, when no printer is selected.
            get { return cboPrinter.SelectedItem as string ?? string.Empty; }
        }

        public string SendTo
        {
            get { return cboSendTo.Text; }
        }

        public string DeliveryMethod
        {
            get { return IsPrint ? "Print" : "Email"; }
        }

        public int Copies
        {
            // The up-down has no decimal places and stays within 1 to 99, so the cast keeps the
            // value.
            get { return (int)nudCopies.Value; }
        }

        /// <summary>
        /// E-mail is chosen and a checked patient has no valid address.
        /// </summary>
        public bool ContainInvalidMails
        {
            // False while the control is disabled or Print is chosen, whatever the list holds.
            get { return Enabled && !IsPrint && lsInvalidMailKeys.Count > 0; }
        }

        /// <summary>
        /// Loads each distinct key's person row through the helper, one data store call per key. It
        /// then runs CheckedChanged with an empty list, so the invalid list starts empty until the
        /// owner reports checked patients.
        /// </summary>
        public void Init(List<decimal> lsKeys, PatientEmailsLevel level, dlgDeselectPatients deselectPatients, bool bIsSingle)
        {
            distributionHelper = new DistributeMassSchedulingCallInLettersHelper(lsKeys, level);
            this.deselectPatients = deselectPatients;
            this.bIsSingle = bIsSingle;
            CheckedChanged(new List<decimal>());
        }

        /// <summary>
        /// Only checked keys that have a loaded person row count. For example, checked keys 5 and
        /// 9, where only 5 has a person row and its address is blank, give one entry for 5.
        /// </summary>
        public void CheckedChanged(List<decimal> lsCheckedKeys)
        {
            lsInvalidMailKeys = new List<decimal>();
            if (distributionHelper != null)
            {
                distributionHelper.SelectPatients(lsCheckedKeys);
                lsInvalidMailKeys = distributionHelper.GetInvalidMailsKeys();
            }
            lstInvalidMails.Items.Clear();
            // Before Init the key list is empty, so the lambda never runs and the null helper is
            // never touched.
            lstInvalidMails.Items.AddRange(lsInvalidMailKeys.Select(dKey => (object)distributionHelper.GetPatientDescription(dKey)).ToArray());
            UpdateControls();
        }

        /// <summary>
        /// Printer and copies matter only for printing, and the invalid-address list only for
        /// e-mail; Deselect also needs at least one entry.
        /// </summary>
        private void UpdateControls()
        {
            cboPrinter.Enabled = IsPrint;
            nudCopies.Enabled = IsPrint;
            lstInvalidMails.Enabled = !IsPrint;
            btnDeselect.Enabled = !IsPrint && lsInvalidMailKeys.Count > 0;
        }

        private void btnDeselect_Click(object sender, EventArgs e)
        {
            if (deselectPatients != null)
            {
                // Passes a new list, so the receiver's list is independent of lsInvalidMailKeys.
                deselectPatients(new List<decimal>(lsInvalidMailKeys));
            }
        }

        /// <summary>
        /// Sets a translated caption when text is given, keeps the control's own height, and adds
        /// the control to this panel at the given position and width.
        /// </summary>
        private void Place(Control control, string sText, int x, int y, int width)
        {
            if (sText != null)
            {
                control.Text = GUIIntercept.ApplyTranslation(sText);
            }
            control.SetBounds(x, y, width, control.Height);
            Controls.Add(control);
        }
    }
}
