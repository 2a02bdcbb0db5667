/*
 * Drives the unscheduled worklist through the shell harness. Each fact queues a scenario that
 * opens a screening group from the shell, which locks the group and adds a tab holding an
 * UnscheduledView. Private controls are reached by field name through ShellHarness.Get and worked
 * with the GridActions helpers. Results are read from the view's title, grid rows and presenter
 * state, from the message box texts the harness collected, and from the command lines written to
 * its Output. Message boxes are answered Yes or OK unless a test queues another answer.
 */
using System;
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
    /// A group's unscheduled worklist, opened from the shell as the screening admin worklist opens it.
    /// </summary>
    public class UnscheduledWorklistTests
    {
        /// <summary>
        /// Open pumps the message loop before it reads the tab, so the view built by OpenGroup is
        /// in place.
        /// </summary>
        private static UnscheduledView OpenGroup(ShellHarness h, decimal dGroupKey)
        {
            h.Shell.OpenGroup(dGroupKey);
            return h.Open<UnscheduledView>();
        }

        private static UltraGrid Grid(UnscheduledView view, string sName)
        {
            return ShellHarness.Get<UltraGrid>(view, sName);
        }

        private static string Title(UnscheduledView view)
        {
            // The patient list's group box title carries the checked and total counts and the
            // count of hidden VIPs.
            return ShellHarness.Get<Control>(view, "ugbPatientList").Text;
        }

        private static void Menu(UnscheduledView view, string sItem)
        {
            // Single throws when no menu item has that text, or when more than one does, and the
            // test fails at the lookup.
            Grid(view, "ugPatientList").ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == sItem).PerformClick();
        }

        // Types a duration into the first timeslot and presses Enter.
        private static void EditDuration(UltraGrid timeslots, string sDuration)
        {
            // Row 0 is the first timeslot; the column is found by its bound DURATION field, not by
            // its position.
            timeslots.CurrentCell = timeslots[timeslots.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == "DURATION").Index, 0];
            timeslots.BeginEdit(true);
            timeslots.EditingControl.Text = sDuration;
            // Leaving edit mode commits the typed text to the bound timeslot row.
            timeslots.PerformAction(UltraGridAction.ExitEditMode);
        }

        private static void Click(UnscheduledView view, string sButton)
        {
            ShellHarness.Get<Button>(view, sButton).PerformClick();
        }

        [Fact]
        public void OpensTheGroupsUnscheduledPatientsWithVipsHidden()
        {
            ShellHarness.Run(h =>
            {
                UnscheduledView view = OpenGroup(h, 1);

                Assert.Equal("North District 2026 Unscheduled", h.Shell.Workspace.SelectedTab.Text);
                // Five rows are shown; the hidden VIP is counted only in the title, not in the
                // rows.
                Assert.Equal("Unscheduled Patients (0 of 5 Selected for Scheduling) - There is 1 hidden VIP Patient.", Title(view));
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Grid(view, "ugPatientList").Rows.Select(r => (int)r.Cells["#"].Value));
                // Opening the group raises no message box.
                Assert.Empty(h.Messages);
            });
        }

        [Fact]
        public void AGroupLockedByAnotherUserDoesNotOpen()
        {
            ShellHarness.Run(h =>
            {
                // Group 2 is held by another user in the data, so the shell refuses it.
                h.Shell.OpenGroup(2);
                h.Pump();

                // No tab is added for a refused group.
                Assert.Equal(0, h.Shell.Workspace.TabCount);
                Assert.Contains("locked by another user", h.Messages.Single());
            });
        }

        [Fact]
        public void AWorklistWhoseViewIsMissingSaysSoAndClosesUnlocked()
        {
            // This case runs the shell under screening group type key 2 instead of the default 1.
            ShellHarness.Run(2, h =>
            {
                h.Shell.OpenGroup(5);
                h.Pump();

                Assert.Equal(0, h.Shell.Workspace.TabCount);
                Assert.Equal("Can't open group's patient list, please check the DB View 'BD_UNSCHEDULED_PATIENTS_V'", h.Messages.Single());
                // The view failed to open, yet the lock taken while opening it is released.
                Assert.False(h.Shell.RootWorkItem.Services.Get<IAdminGroupsService>().CheckUserLockedMassSchedulingGroup(5, "tester"));
            });
        }

        [Fact]
        public void CheckingPatientsCountsThemAndOneCheckedPatientSelectsItsStudy()
        {
            ShellHarness.Run(h =>
            {
                UnscheduledView view = OpenGroup(h, 1);
                UltraGrid patients = Grid(view, "ugPatientList");

                Tick(patients, RowOf(patients, "PATIENT_PERSON_KEY", 1001), "Checked");
                Assert.StartsWith("Unscheduled Patients (1 of 5 Selected", Title(view));
                // With exactly one patient checked, the study combo follows that patient's study.
                Assert.Equal(102m, ShellHarness.Get<ComboBox>(view, "cboSPS").SelectedValue);

                Menu(view, "Check All");
                Assert.StartsWith("Unscheduled Patients (5 of 5 Selected", Title(view));
                // Right-clicking makes 1003 the selected row, so Uncheck Selected clears only that
                // one of the five.
                RightClick(patients, RowOf(patients, "PATIENT_PERSON_KEY", 1003));
                Menu(view, "Uncheck Selected");
                Assert.Equal(4, view.GetSelectedPersonKeys().Count);
                Assert.DoesNotContain(1003m, view.GetSelectedPersonKeys());
                Menu(view, "Uncheck All");
                Assert.StartsWith("Unscheduled Patients (0 of 5 Selected", Title(view));
            });
        }

        [Fact]
        public void FilteringByALastNameNumbersAndChecksOnlyTheMatchingPatients()
        {
            ShellHarness.Run(h =>
            {
                UnscheduledView view = OpenGroup(h, 1);
                UltraGrid patients = Grid(view, "ugPatientList");
                TextBox filter = patients.Controls.OfType<TextBox>().Single(t => t.Name == "LAST_NAME");

                // The filter ignores case: lower-case lu keeps Lund, and the # column numbers Lund
                // 1 among the filtered rows.
                filter.Text = "lu";
                Assert.Equal(new[] { "1 Lund" }, patients.Rows.GetFilteredInNonGroupByRows().Select(r => r.Cells["#"].Value + " " + r.Cells["LAST_NAME"].Value));
                // The filtered-out rows are hidden in the underlying grid as well.
                Assert.Equal(1, ((DataGridView)patients).Rows.GetRowCount(DataGridViewElementStates.Visible));
                // Check All checks only the rows the filter left, so the title shows 1 of 5.
                Menu(view, "Check All");
                Assert.StartsWith("Unscheduled Patients (1 of 5 Selected", Title(view));

                filter.Text = "";
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, patients.Rows.GetFilteredInNonGroupByRows().Select(r => (int)r.Cells["#"].Value));
                Assert.Equal(5, ((DataGridView)patients).Rows.GetRowCount(DataGridViewElementStates.Visible));
                // Clearing the filter shows all five rows again, but only Lund, key 1002, stays
                // checked.
                Assert.Equal(new[] { 1002m }, view.GetSelectedPersonKeys());
            });
        }

        [Fact]
        public void AShortcutActsOnTheWorklistThatHasTheFocus()
        {
            ShellHarness.Run(h =>
            {
                UnscheduledView first = OpenGroup(h, 1);
                UnscheduledView second = OpenGroup(h, 3);
                UltraGrid patients = Grid(second, "ugPatientList");
                // The second worklist, for group 3, has the focus, with patient 1010 as its active
                // row.
                Activate(patients, "PATIENT_PERSON_KEY", 1010);

                // Ctrl+A and Ctrl+E go to the focused grid; the assertions below show that they
                // check all its rows and open the edit form for the active patient.
                GridActions.Raise(patients, "ProcessCmdKey", new Message(), Keys.Control | Keys.A);
                GridActions.Raise(patients, "ProcessCmdKey", new Message(), Keys.Control | Keys.E);

                Assert.StartsWith("Unscheduled Patients (3 of 3 Selected", Title(second));
                // The first worklist, opened earlier, is left untouched.
                Assert.StartsWith("Unscheduled Patients (0 of 5 Selected", Title(first));
                Assert.Contains("OpenEditPatientFormCommand PatientKey=1010", h.Output.ToString());
                Assert.DoesNotContain("PatientKey=1001", h.Output.ToString());
            });
        }

        [Fact]
        public void AStudysModalitiesAndDurationFollowItAndASlotsDurationRecountsIt()
        {
            ShellHarness.Run(h =>
            {
                UnscheduledView view = OpenGroup(h, 1);
                // Choosing study 102 loads its modalities, its duration and its default timeslots.
                ShellHarness.Get<ComboBox>(view, "cboSPS").SelectedValue = 102m;
                UltraGrid timeslots = Grid(view, "ugTimeSlots");

                Assert.Equal(new[] { "MAMMO ROOM 1", "MAMMO MOBILE UNIT" }, Grid(view, "ugModalities").Rows.Select(r => (string)r.Cells["NAME"].Value));
                Assert.Equal(30m, view.Presenter.Duration);
                Assert.Equal("30", ShellHarness.Get<Label>(view, "lblDurationValue").Text);
                // The first timeslot's REC works out as 240 minutes divided by the duration: 240 /
                // 30 = 8.
                Assert.Equal(new[] { 8m, 6m }, view.Presenter.DefaultTimeslots.Select(r => r.REC));

                EditDuration(timeslots, "60");
                Assert.Equal(60m, view.Presenter.DefaultTimeslots[0].DURATION);
                // At 60 minutes the same span gives 240 / 60 = 4.
                Assert.Equal(4m, view.Presenter.DefaultTimeslots[0].REC);
                EditDuration(timeslots, "-5");
                // A negative duration is raised to 1, and 240 / 1 gives 240.
                Assert.Equal(1m, view.Presenter.DefaultTimeslots[0].DURATION);
                Assert.Equal(240m, view.Presenter.DefaultTimeslots[0].REC);
            });
        }

        [Fact]
        public void SchedulesTheCheckedPatientsAndSendsTheirLettersToDistribution()
        {
            ShellHarness.Run(h =>
            {
                UnscheduledView view = OpenGroup(h, 1);
                Menu(view, "Check All");
                Tick(Grid(view, "ugModalities"), 0, "Checked");
                Tick(Grid(view, "ugModalities"), 1, "Checked");
                // With E-mail distribution chosen, the view checks the checked patients' addresses
                // before it schedules.
                ShellHarness.Get<Control>(view, "distributeCtr").Controls.OfType<RadioButton>().Single(r => r.Text == "E-mail").Checked = true;
                // A range from two to nine days ahead keeps the search in the future whenever the
                // test runs.
                ShellHarness.Get<DateTimePicker>(view, "dtSchedStartDate").Value = DateTime.Today.AddDays(2);
                ShellHarness.Get<DateTimePicker>(view, "dtSchedEndDate").Value = DateTime.Today.AddDays(9);

                Click(view, "btnScheduleSelected");
                h.Pump();

                // The invalid-email question comes first and is answered Yes by default, so
                // scheduling goes on.
                Assert.Equal("The selected patients list contains patients with invalid emails. Would you like to continue?", h.Messages[0]);
                Assert.Equal("Scheduling was completed successfully. 2 invitation letters were sent to the Distribution process.", h.Messages.Last());
                Assert.Contains("DistributeMassReportsCommand SPSIDs=", h.Output.ToString());
                // Scheduled patients leave the unscheduled list.
                Assert.Empty(Grid(view, "ugPatientList").Rows);
                // The stored scheduling row of patient 1001 in group 1 now carries status key 10.
                Assert.Equal(10m, (decimal)h.Shell.RootWorkItem.Services.Get<Qualerex.MassScheduling.Services.Interface.ISchedulingData>().getPatientScheduling(1001, 1).Select("MM_SCREEN_GROUP_KEY = 1")[0]["STATUS_KEY"]);
            });
        }

        [Fact]
        public void CheckedPatientsWithoutAValidMailCanBeDeselectedForEmailLetters()
        {
            ShellHarness.Run(h =>
            {
                UnscheduledView view = OpenGroup(h, 1);
                Control distribution = ShellHarness.Get<Control>(view, "distributeCtr");
                Menu(view, "Check All");
                distribution.Controls.OfType<RadioButton>().Single(r => r.Text == "E-mail").Checked = true;

                // Deselect unchecks the patients without a valid mail address, leaving 1001 and
                // 1004 checked.
                distribution.Controls.OfType<Button>().Single(b => b.Text == "Deselect").PerformClick();

                Assert.Equal(new[] { 1001m, 1004m }, view.GetSelectedPersonKeys().OrderBy(k => k));
            });
        }

        [Fact]
        public void APartialResultIsSavedOnlyWhenTheClerkAgrees()
        {
            ShellHarness.Run(h =>
            {
                UnscheduledView view = OpenGroup(h, 1);
                Menu(view, "Check All");
                Tick(Grid(view, "ugModalities"), 0, "Checked");
                ShellHarness.Get<CheckBox>(view, "ckbPrint").Checked = false;
                // A day past the data's booked appointments, not a Sunday (room 1 is open Monday to Saturday).
                DateTime dtDay = new DateTime(Math.Max(DateTime.Today.AddDays(1).Ticks, new DateTime(2027, 1, 5).Ticks));
                while (dtDay.DayOfWeek == DayOfWeek.Sunday)
                    dtDay = dtDay.AddDays(1);
                ShellHarness.Get<DateTimePicker>(view, "dtSchedStartDate").Value = dtDay;
                ShellHarness.Get<DateTimePicker>(view, "dtSchedStartTime").Value = dtDay.AddHours(8);
                ShellHarness.Get<DateTimePicker>(view, "dtSchedEndDate").Value = dtDay;
                // The window is 40 minutes long, and the search reports room for 2 of the 5
                // patients in it.
                ShellHarness.Get<DateTimePicker>(view, "dtSchedEndTime").Value = dtDay.AddHours(8).AddMinutes(40);
                // No answers the partial-result question, so nothing is saved and all five
                // patients stay in the list.
                h.Answers.Enqueue(DialogResult.No);

                Click(view, "btnScheduleSelected");
                h.Pump();

                Assert.Equal("The chosen parameters allow scheduling of 2 of the 5 chosen patients. Continue with scheduling the 2 patients?", h.Messages.Single());
                Assert.Equal(5, Grid(view, "ugPatientList").Rows.Count());
            });
        }

        [Fact]
        public void SearchSingleTakesTheAvailabilityViewersSlotAndModality()
        {
            ShellHarness.Run(h =>
            {
                UnscheduledView view = OpenGroup(h, 1);
                UltraGrid patients = Grid(view, "ugPatientList");
                Tick(patients, RowOf(patients, "PATIENT_PERSON_KEY", 1002), "Checked");
                // Checking patient 1002 leaves only the second modality checked.
                Assert.Equal(new[] { false, true }, view.Presenter.Modalities.AsEnumerable().Select(r => (bool)r["Checked"]));
                // Checking the first modality as well gives the viewer both, listed as 1,2 below.
                Tick(Grid(view, "ugModalities"), 0, "Checked");
                Assert.True(ShellHarness.Get<Button>(view, "btnScheduleSingle").Enabled);
                DateTime dtSlot = DateTime.Today.AddDays(3).AddHours(10);
                // The availability viewer opens as a modal dialog. This handler picks modality 2
                // and the slot, then accepts the dialog; returning true removes the handler.
                h.OnDialog = dialog =>
                {
                    dialog.Controls.OfType<ComboBox>().Single().SelectedItem = "2";
                    dialog.Controls.OfType<DateTimePicker>().Single().Value = dtSlot;
                    dialog.AcceptButton.PerformClick();
                    return true;
                };

                Click(view, "btnScheduleSingle");

                // The viewer is opened with the checked modalities and a 20 minute duration.
                Assert.Contains("OpenModalityAvailabilityViewerCommand lsModalities=1,2 duration=20 spsCodeKey=101", h.Output.ToString());
                // The accepted slot becomes the search start, and the end time is set 20 minutes
                // later.
                Assert.Equal(dtSlot, ShellHarness.Get<DateTimePicker>(view, "dtSchedStartDate").Value.Date + ShellHarness.Get<DateTimePicker>(view, "dtSchedStartTime").Value.TimeOfDay);
                Assert.Equal(dtSlot.AddMinutes(20).TimeOfDay, ShellHarness.Get<DateTimePicker>(view, "dtSchedEndTime").Value.TimeOfDay);
                // Only the modality chosen in the viewer stays checked.
                Assert.Equal(new[] { false, true }, view.Presenter.Modalities.AsEnumerable().Select(r => (bool)r["Checked"]));
            });
        }

        [Fact]
        public void RemovesAndEditsThePatientUnderTheMouse()
        {
            ShellHarness.Run(h =>
            {
                UnscheduledView view = OpenGroup(h, 1);
                UltraGrid patients = Grid(view, "ugPatientList");

                // The right-clicked row is the one the menu items act on.
                RightClick(patients, RowOf(patients, "PATIENT_PERSON_KEY", 1004));
                Menu(view, "Edit Patient");
                Assert.Contains("OpenEditPatientFormCommand PatientKey=1004", h.Output.ToString());

                Menu(view, "Remove Patient From Group");
                // Removal asks for confirmation, which is answered Yes by default.
                Assert.Equal("Are you sure you want to remove the patient from the screening group?", h.Messages.Single());
                // RowOf gives -1 because no row has key 1004 any more.
                Assert.Equal(-1, RowOf(patients, "PATIENT_PERSON_KEY", 1004));
                Assert.Equal(4, patients.Rows.Count());
            });
        }

        [Fact]
        public void ClosingTheWorklistUnlocksTheGroup()
        {
            ShellHarness.Run(h =>
            {
                UnscheduledView view = OpenGroup(h, 1);
                IAdminGroupsService admin = h.Shell.RootWorkItem.Services.Get<IAdminGroupsService>();
                // Opening the worklist took the group lock for the user.
                Assert.True(admin.CheckUserLockedMassSchedulingGroup(1, "tester"));

                Click(view, "btnClose");

                Assert.Equal(0, h.Shell.Workspace.TabCount);
                // Closing the worklist removed its tab and released the lock.
                Assert.False(admin.CheckUserLockedMassSchedulingGroup(1, "tester"));
            });
        }

        [Fact]
        public void RenamingTheGroupRenamesItsTab()
        {
            ShellHarness.Run(h =>
            {
                OpenGroup(h, 1);

                // The rename reaches the open tab, which keeps its Unscheduled suffix.
                h.Shell.RenameGroup(1, "North 2027");

                Assert.Equal("North 2027 Unscheduled", h.Shell.Workspace.SelectedTab.Text);
            });
        }

        [Fact]
        public void F12HidesAndShowsTheSchedulingDetails()
        {
            ShellHarness.Run(h =>
            {
                UnscheduledView view = OpenGroup(h, 1);
                Control details = ShellHarness.Get<Control>(view, "splitContainer1");
                Message msg = new Message();

                // F12 toggles the scheduling details; pumping processes any posted work before the
                // check.
                GridActions.Raise(view, "ProcessCmdKey", msg, Keys.F12);
                h.Pump();
                Assert.False(details.Visible);
                // A second F12 shows the details again.
                GridActions.Raise(view, "ProcessCmdKey", msg, Keys.F12);
                h.Pump();
                Assert.True(details.Visible);
            });
        }
    }
}
