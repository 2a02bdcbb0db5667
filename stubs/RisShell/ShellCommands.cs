// Stand-in for the RIS modules that own these commands (patient edit, PDF preview, report printing,
// distribution, modality availability viewer): each writes a line naming the command and its arguments.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Commands;
using Qualerex.MassScheduling.Common;

namespace RisShell
{
    public class ShellCommands
    {
        [CommandHandler("OpenEditPatientFormCommand")]
        public void OnEditPatient(object sender, EventArgs e)
        {
            Console.WriteLine("OpenEditPatientFormCommand PatientKey=" + ((FindPatientEventArgs)e).PatientKey);
        }

        [CommandHandler("OpenPdfPreviewCommand")]
        public void OnPdfPreview(object sender, EventArgs e)
        {
            Console.WriteLine("OpenPdfPreviewCommand SPSId=" + ((OpenPdfPreviewEventArgs)e).SPSId);
        }

        [CommandHandler("PrintReportCommand")]
        public void OnPrintReport(object sender, EventArgs e)
        {
            DistributeMassReportEventArgs args = (DistributeMassReportEventArgs)e;
            Console.WriteLine("PrintReportCommand PersonKey={0} PatientID={1} PatientFullName={2} SPSId={3} ReportKey={4} StatusKey={5}",
                args.PersonKey, args.PatientID, args.PatientFullName, args.SPSId, args.ReportKey, args.StatusKey);
        }

        [CommandHandler("DistributeMassReportsCommand")]
        public void OnDistribute(object sender, EventArgs e)
        {
            DistributeMassCallInLettersEventArgs args = (DistributeMassCallInLettersEventArgs)e;
            Console.WriteLine("DistributeMassReportsCommand SPSIDs={0} SGTypeKey={1} SendTo={2} DeliveryMethod={3} Copies={4} isBatch={5} showForm={6} reGenerate={7}",
                string.Join(",", args.SPSIDs), args.SGTypeKey, args.SendTo, args.DeliveryMethod, args.Copies, args.isBatch, args.showForm, args.reGenerate);
            args.Distributed = args.SPSIDs.Length > 0;
        }

        [CommandHandler("OpenModalityAvailabilityViewerCommand")]
        public void OnModalityAvailability(object sender, EventArgs e)
        {
            OpenModalityAvailabilityViewerEventArgs args = (OpenModalityAvailabilityViewerEventArgs)e;
            Console.WriteLine("OpenModalityAvailabilityViewerCommand lsModalities={0} duration={1} spsCodeKey={2} screenGroupTypeKey={3}",
                string.Join(",", args.lsModalities), args.duration, args.spsCodeKey, args.screenGroupTypeKey);

            using (Form dialog = new Form())
            {
                dialog.Text = "Modality Availability";
                dialog.Size = new Size(320, 150);
                dialog.StartPosition = FormStartPosition.CenterScreen;
                ComboBox cboModality = new ComboBox();
                cboModality.DropDownStyle = ComboBoxStyle.DropDownList;
                cboModality.Items.AddRange(args.lsModalities.ToArray<object>());
                cboModality.SelectedIndex = cboModality.Items.Count > 0 ? 0 : -1;
                cboModality.SetBounds(10, 10, 280, 21);
                DateTimePicker dtpStart = new DateTimePicker();
                dtpStart.Format = DateTimePickerFormat.Custom;
                dtpStart.CustomFormat = "yyyy-MM-dd HH:mm";
                dtpStart.Value = DateTime.Today.AddDays(1).AddHours(9);
                dtpStart.SetBounds(10, 40, 280, 21);
                Button btnOk = new Button();
                btnOk.Text = "OK";
                btnOk.DialogResult = DialogResult.OK;
                btnOk.SetBounds(130, 75, 75, 23);
                Button btnCancel = new Button();
                btnCancel.Text = "Cancel";
                btnCancel.DialogResult = DialogResult.Cancel;
                btnCancel.SetBounds(215, 75, 75, 23);
                dialog.Controls.AddRange(new Control[] { cboModality, dtpStart, btnOk, btnCancel });
                dialog.AcceptButton = btnOk;
                dialog.CancelButton = btnCancel;
                if (dialog.ShowDialog() == DialogResult.OK && cboModality.SelectedItem != null)
                {
                    args.SelectedOwnerKey = (string)cboModality.SelectedItem;
                    args.SelectedStartDate = dtpStart.Value;
                    Console.WriteLine("OpenModalityAvailabilityViewerCommand SelectedOwnerKey={0} SelectedStartDate={1:yyyy-MM-dd HH:mm}", args.SelectedOwnerKey, args.SelectedStartDate);
                }
            }
        }
    }
}
