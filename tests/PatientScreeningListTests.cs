/*
 * Tests the screening list of a single patient, opened through the shell as the patient search
 * opens it. Each test runs inside ShellHarness.Run, asks the shell for a patient, takes the opened
 * view from h.Open, and then drives its grid and buttons. Results are read from the selected tab's
 * text, the grid rows, the message boxes collected in h.Messages, and the lines the shell's
 * command handlers write to h.Output.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using MassScheduling.Services.Interface;
using Qualerex.MassScheduling.Scheduling;
using Xunit;
using static MassScheduling.Scheduling.Tests.GridActions;

namespace MassScheduling.Scheduling.Tests
{
    /// <summary>
    /// A patient's screening list, opened from the shell as the patient search opens it.
    /// </summary>
    public class PatientScreeningListTests
    {
        /// <summary>
        /// The grid is looked up by name on each call, so rows are read fresh after a removal.
        /// </summary>
        private static UltraGrid Grid(SinglePatientSchedulingView view)
        {
            return ShellHarness.Get<UltraGrid>(view, "ugPatientScreeningGroupList");
        }

        private static void Click(SinglePatientSchedulingView view, string sButton)
        {
            ShellHarness.Get<Button>(view, sButton).PerformClick();
        }

        [Fact]
        public void OpensThePatientsGroupsUnderItsName()
        {
            ShellHarness.Run(h =>
            {
                h.Shell.OpenPatient(1001);
                SinglePatientSchedulingView view = h.Open<SinglePatientSchedulingView>();

                Assert.Equal("Anna Berg Screening List", h.Shell.Workspace.SelectedTab.Text);
                Assert.Equal("Anna Berg P1001", ShellHarness.Get<Control>(view, "ugbPatientScreeningGroupList").Text);
                // The rows must come in exactly this order, not just hold these keys.
                Assert.Equal(new[] { 3m, 1m, 2m }, Grid(view).Rows.Select(r => (decimal)r.Cells["MM_SCREEN_GROUP_KEY"].Value));
            });
        }

        [Fact]
        public void DoubleClickOpensTheGroupsWorklistWithThePatientCheckedUnlessLockedByAnother()
        {
            ShellHarness.Run(h =>
            {
                h.Shell.OpenPatient(1001);
                SinglePatientSchedulingView view = h.Open<SinglePatientSchedulingView>();

                // Group 2 is locked by another user, so the double click gives exactly one message
                // and opens no worklist.
                DoubleClick(Grid(view), RowOf(Grid(view), "MM_SCREEN_GROUP_KEY", 2));
                Assert.Contains("locked by another user", h.Messages.Single());

                DoubleClick(Grid(view), RowOf(Grid(view), "MM_SCREEN_GROUP_KEY", 1));
                UnscheduledView worklist = h.Open<UnscheduledView>();
                Assert.Equal("North District 2026 Unscheduled", h.Shell.Workspace.SelectedTab.Text);
                // The worklist opens with only patient 1001 checked.
                Assert.Equal(new[] { 1001m }, worklist.GetSelectedPersonKeys());
            });
        }

        [Fact]
        public void RemovesThePatientFromAGroupOnlyUnderTheLock()
        {
            ShellHarness.Run(h =>
            {
                h.Shell.OpenPatient(1001);
                SinglePatientSchedulingView view = h.Open<SinglePatientSchedulingView>();
                IAdminGroupsService admin = h.Shell.RootWorkItem.Services.Get<IAdminGroupsService>();

                Activate(Grid(view), "MM_SCREEN_GROUP_KEY", 2);
                Click(view, "btnRemoveFromGroup");
                // A removal is refused while another user holds the lock, and the grid keeps all
                // three rows.
                Assert.Equal("The screening group is locked by another user", h.Messages.Single());
                Assert.Equal(3, Grid(view).Rows.Count());

                Activate(Grid(view), "MM_SCREEN_GROUP_KEY", 3);
                Click(view, "btnRemoveFromGroup");
                // Pump lets the work queued by the removal finish before the grid is read.
                h.Pump();
                Assert.Equal(new[] { 1m, 2m }, Grid(view).Rows.Select(r => (decimal)r.Cells["MM_SCREEN_GROUP_KEY"].Value).OrderBy(k => k));
                // After the removal the current user no longer holds the lock on group 3.
                Assert.False(admin.CheckUserLockedMassSchedulingGroup(3, admin.UserID));

                h.Shell.OpenPatient(1006);
                view = h.Open<SinglePatientSchedulingView>();
                Activate(Grid(view), "MM_SCREEN_GROUP_KEY", 1);
                Click(view, "btnRemoveFromGroup");
                h.Pump();
                // Patient 1006 was only in group 1, so the grid is now empty.
                Assert.Empty(Grid(view).Rows);
                Click(view, "btnPrintReport");
                Click(view, "btnRemoveFromGroup");
                // Three messages: the lock refusal above, then one each for printing a report and
                // for removing while the grid has no rows. The successful removals add none.
                Assert.Equal(3, h.Messages.Count);
            });
        }

        [Fact]
        public void PrintsCallInLettersAndReportsOfScheduledStudies()
        {
            ShellHarness.Run(h =>
            {
                h.Shell.OpenPatient(1008);
                SinglePatientSchedulingView view = h.Open<SinglePatientSchedulingView>();

                Activate(Grid(view), "SPS_ID", 5001);
                Click(view, "btnPrintCallInLetter");
                // A call-in letter goes to the PDF preview command, which the shell's handler logs
                // with the SPS id.
                Assert.Contains("OpenPdfPreviewCommand SPSId=5001", h.Output.ToString());

                Activate(Grid(view), "SPS_ID", 5004);
                Click(view, "btnPrintReport");
                // SPS 5004 has no report, so printing is refused with a message.
                Assert.Equal("Cannot print report since the study doesn't have one yet", h.Messages.Single());
            });
        }

        [Fact]
        public void PrintsTheReportOfAStudyThatHasOne()
        {
            ShellHarness.Run(h =>
            {
                h.Shell.OpenPatient(1010);
                SinglePatientSchedulingView view = h.Open<SinglePatientSchedulingView>();

                Activate(Grid(view), "SPS_ID", 5003);
                Click(view, "btnPrintReport");

                Assert.Empty(h.Messages);
                // The check is split in two because PatientFullName lies between PatientID and
                // SPSId in the logged line.
                Assert.Contains("PrintReportCommand PersonKey=1010 PatientID=P1010", h.Output.ToString());
                Assert.Contains("SPSId=5003 ReportKey=9001 StatusKey=30", h.Output.ToString());
            });
        }

        [Fact]
        public void EditPatientAsksThePatientModule()
        {
            ShellHarness.Run(h =>
            {
                h.Shell.OpenPatient(1003);
                Click(h.Open<SinglePatientSchedulingView>(), "btnEditPatient");

                // Edit patient only sends the command, with the person key as PatientKey.
                Assert.Contains("OpenEditPatientFormCommand PatientKey=1003", h.Output.ToString());
            });
        }

        [Fact]
        public void AddsThePatientToAnotherGroupOfTheType()
        {
            ShellHarness.Run(h =>
            {
                h.Shell.OpenPatient(1003);
                SinglePatientSchedulingView view = h.Open<SinglePatientSchedulingView>();
                string[] offered = null;
                // The handler stands in for the user at the modal dialog: it records the offered
                // group names, picks the first one and accepts.
                h.OnDialog = dialog =>
                {
                    ListBox groups = dialog.Controls.OfType<ListBox>().Single();
                    offered = groups.Items.Cast<object>().Select(groups.GetItemText).ToArray();
                    groups.SelectedIndex = 0;
                    dialog.AcceptButton.PerformClick();
                    return true;
                };

                Click(view, "btnAddToGroup");
                h.Pump();

                // One confirmation is asked before the dialog opens.
                Assert.Equal("Are you sure you want to add this patient to another screening group?", h.Messages.Single());
                Assert.Equal(new[] { "South District 2026" }, offered);
                // The chosen group, key 2, now shows in the patient's list.
                Assert.Contains(2m, Grid(view).Rows.Select(r => (decimal)r.Cells["MM_SCREEN_GROUP_KEY"].Value));
            });
        }
    }
}
