/*
 * Drives the screen for scheduling a screening group's unscheduled patients. It has a patient grid
 * whose Checked column marks who to schedule, a study combo that reloads the modality grid and
 * duration, editable default timeslot durations, a start and end date range, and a letter
 * distribution control. InitData stores the group arguments that FirstLoad, loading, locking and
 * closing all read. Every change to patient checks goes through AfterSelectedPatientsChanged,
 * which recounts, retitles, syncs the study combo and feeds the distribution control. Scheduling
 * runs as two background passes behind modal progress bars: a search that counts how many patients
 * fit, then a save whose returned ids drive letter distribution.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Linq;
using Qualerex.MassScheduling.Common;
using Qualerex.MassScheduling.Common.UI;
using Qualerex.CompositeUI.Common;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Practices.ObjectBuilder;
using System.Globalization;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Datastore.WebReference;

namespace Qualerex.MassScheduling.Scheduling
{
    [SmartPart]
    public partial class UnscheduledView : System.Windows.Forms.UserControl,
        ICustomView, ISmartPartInfoProvider, ISchedulingView
    {
        #region Overriden

       /// <summary>
       /// The composited style is added only once the control has a parent; before that the base
       /// parameters are returned unchanged. With the style set, Windows paints all child controls
       /// together, double-buffered, which limits flicker among the nested grids and docked panes.
       /// </summary>
       protected override CreateParams CreateParams
       {
        	get 
        	{
        		CreateParams cp = base.CreateParams;
                if (this.Parent != null)
                {
                	cp.ExStyle |= 0x02000000; // Turn on WS_EX_COMPOSITED
        		}
        		return cp;
        	}
       }

        /// <summary>
        /// Worker for whichever background pass is running. Each pass assigns a new instance here,
        /// so the field refers only to the most recently started worker.
        /// </summary>
        private BackgroundWorker backgroundWorker = null;
        /// <summary>
        /// Modal progress dialog for the current pass. The completion handlers attach the next step
        /// to its ProgressBarClosed event, so that step runs only after the dialog has closed.
        /// </summary>
        private Velneto.RISr2.r2Common.ProgressBarModal progressBar;

        /// <summary>
        /// Parent form found at Load if it implements ICompositElement. Its activation triggers
        /// RefreshData, and its closing and activation flags decide whether VisibleChanged
        /// refreshes.
        /// </summary>
        private ICompositElement parentElement;
        private UnscheduledPresenter m_Presenter;
        /// <summary>
        /// Group box height recorded just before a collapse, so that expanding again can put the
        /// splitter back where it was.
        /// </summary>
        private int expandableGbxSizeBeforeCollapse;
        /// <summary>
        /// Filled as an out value by GetPatientsData on each load. When above zero it is added to
        /// the group box title, and FirstLoad adds it to the grid row count before comparing that
        /// total with PatientsCount.
        /// </summary>
        private int iVIPCount = 0;
        /// <summary>
        /// Set only by InitData. It supplies the group id, user id, optional single person key and
        /// expected patient count used for loading, locking and refreshing.
        /// </summary>
        private ScreeningGroupEventArgs argScreeningGroupEventArgs;
        /// <summary>
        /// Wrapper over the designer's toolTipMgr, created in the constructor. The study combo uses
        /// it to show the full study text.
        /// </summary>
        private Velneto.RISr2.r2Common.Controls.UltraToolTipR2 toolTips;

        #endregion Overriden 

        #region Properties

        /// <summary>
        /// The CreateNew attribute makes the object builder inject a new presenter for this view.
        /// Every data table the grids bind to is taken from this presenter.
        /// </summary>
        [CreateNew]
        public UnscheduledPresenter Presenter
        {
            get { return m_Presenter; }
            set { m_Presenter = value;}
        }

        /// <summary>
        /// Injected by the object builder. Close uses its primary workspace to close this view, so
        /// closing fails if the property was never set.
        /// </summary>
        [Dependency]
        public WorkItem ParentWorkItem { get; set; }

        #endregion Properties

        /// <summary>
        /// Set by CloseForm so that the next VisibleChanged skips its refresh. The handler clears
        /// it again as it returns.
        /// </summary>
        bool isClosing = false;
        /// <summary>
        /// Becomes false when PopulatePatientList finds the group's database view missing. Load
        /// then closes the view, and FirstLoad skips the single-patient and patient-count checks.
        /// </summary>
        bool bDoViewExist = true;
        #region Methods

        /// <summary>
        /// Builds the controls and sets the start date and time to today at midnight. It passes
        /// every caption through GUIIntercept translation and builds the patient grid's context
        /// menu. The items are inserted at fixed positions 0 to 7, and
        /// ugPatientList_AfterSelectChange enables items 6 and 7 by index, so any change to this
        /// order must be matched there.
        /// </summary>
        public UnscheduledView()
        {
            InitializeComponent();
            toolTips = new Velneto.RISr2.r2Common.Controls.UltraToolTipR2(toolTipMgr);
            dtSchedStartDate.Value = DateTime.Now.Date;
            dtSchedStartTime.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);

            DoubleBuffered = true;

            this.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(this.Text);

            ugbModalities.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Study and Modality");
            // The title is a format string. It shows its raw placeholders until
            // AfterSelectedPatientsChanged fills {0} with the checked count and {1} with the
            // total.
            ugbPatientList.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Unscheduled Patients ({0} of {1} Selected for Scheduling)");
            ugbDetails.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Details");
            lblStudy.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Study");

            lblStartDate.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Start Date");
            lblEndDate.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("End Date");
            btnScheduleSelected.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Schedule Selected");
            btnScheduleSingle.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Search Single");
            btnClose.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Close");

            ckbPrint.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Distribute Letters");

            lblDuration.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Duration:");
            lblMinutes.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("minutes");
            lblDurationException.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Duration Exception");

            lblDateRange.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(lblDateRange.Text);

            ultraExpandableGroupBox1.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(ultraExpandableGroupBox1.Text);

            ugPatientList.ContextMenuStrip = new ContextMenuStrip();
            ToolStripMenuItem tsmiCheckAll = new ToolStripMenuItem(Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Check All"));
            tsmiCheckAll.ShortcutKeys = Keys.A | Keys.Control;
            tsmiCheckAll.Click += new EventHandler(tsmiCheckAll_Click);
            ugPatientList.ContextMenuStrip.Items.Insert(0, tsmiCheckAll);
            ToolStripMenuItem tsmiUncheckAll = new ToolStripMenuItem(Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Uncheck All"));
            tsmiUncheckAll.ShortcutKeys = Keys.U | Keys.Control;
            tsmiUncheckAll.Click += new EventHandler(tsmiUncheckAll_Click);
            ugPatientList.ContextMenuStrip.Items.Insert(1, tsmiUncheckAll);
            ugPatientList.ContextMenuStrip.Items.Insert(2, new System.Windows.Forms.ToolStripSeparator());
            ToolStripMenuItem tsmiCheckSelected = new ToolStripMenuItem(Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Check Selected"));
            tsmiCheckSelected.Click += new EventHandler(tsmiCheckSelected_Click);
            ugPatientList.ContextMenuStrip.Items.Insert(3, tsmiCheckSelected);
            ToolStripMenuItem tsmiUnCheckSelected = new ToolStripMenuItem(Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Uncheck Selected"));
            tsmiUnCheckSelected.Click += new EventHandler(tsmiUnCheckSelected_Click);
            ugPatientList.ContextMenuStrip.Items.Insert(4, tsmiUnCheckSelected);
            ugPatientList.ContextMenuStrip.Items.Insert(5, new System.Windows.Forms.ToolStripSeparator());
            ToolStripMenuItem tsmiEditPatient = new ToolStripMenuItem(Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Edit Patient"));
            tsmiEditPatient.ShortcutKeys = Keys.E | Keys.Control;
            tsmiEditPatient.Click += new EventHandler(tsmiEditPatient_Click);
            ugPatientList.ContextMenuStrip.Items.Insert(6, tsmiEditPatient);
            ToolStripMenuItem tsmiRemovePatientFromGroup = new ToolStripMenuItem(Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Remove Patient From Group"));
            tsmiRemovePatientFromGroup.Click += new EventHandler(tsmiRemovePatientFromGroup_Click);
            ugPatientList.ContextMenuStrip.Items.Insert(7, tsmiRemovePatientFromGroup);

            // A duration edit in the timeslot grid triggers a recount for that timeslot, and
            // pressing Enter commits the edit through the KeyUp handler.
            ugTimeSlots.AfterCellUpdate +=new Infragistics.Win.UltraWinGrid.CellEventHandler(ugTimeSlots_AfterCellUpdate);
            ugTimeSlots.KeyUp +=new KeyEventHandler(ugTimeSlots_KeyUp);

            // Owner drawing lets cboSPS_DrawItem show the highlighted study's full text as a
            // tooltip while the list is open. The DropDownClosed handler hides that tooltip again.
            cboSPS.DrawMode = DrawMode.OwnerDrawFixed;
            cboSPS.DrawItem += new DrawItemEventHandler(cboSPS_DrawItem);
            cboSPS.DropDownClosed += new EventHandler(cboSPS_DropDownClosed);
        }

        /// <summary>
        /// F12 cycles the docked Scheduling Details pane. A pinned pane is unpinned, an unpinned
        /// pane that is in view flies back in, and a hidden pane is activated and pinned again.
        /// Once F12 is pressed the method returns true, so the key never reaches the base handler;
        /// every other key does.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F12)
            {
                if (ultraDockManager1.ControlPanes[0] != null)
                {
                    if (ultraDockManager1.ControlPanes[0].Pinned)
                    {
                        ultraDockManager1.ControlPanes[0].Pinned = false;
                    }
                    else if (ultraDockManager1.ControlPanes[0].IsInView)
                    {
                        ultraDockManager1.FlyIn(false);
                    }
                    else
                    {
                        ultraDockManager1.ControlPanes[0].Activate();
                        ultraDockManager1.ControlPanes[0].Pin();
                    }
                }
                return true;
            }
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }

        private void cboSPS_DropDownClosed(object sender, EventArgs e)
        {
            toolTipMgr.HideToolTip();
        }

        /// <summary>
        /// The index is -1 when the combo has no item to draw, and nothing is painted then. Each
        /// item is drawn with the colours and font from the event. While the list is open, the
        /// highlighted item's text becomes the Study tooltip and is shown at once, so a long
        /// description can still be read in full.
        /// </summary>
        private void cboSPS_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;

            
            string s = cboSPS.GetItemText(cboSPS.Items[e.Index]);
            e.DrawBackground();
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(s, e.Font, brush, e.Bounds);
            }
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected && cboSPS.DroppedDown)
            {
                toolTips.AddToolTip(cboSPS, "Study", s, true, false);
                toolTipMgr.ShowToolTip(cboSPS);
            }
            
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Enter leaves edit mode, which commits the typed duration and raises AfterCellUpdate so
        /// that the recount runs.
        /// </summary>
        private void ugTimeSlots_KeyUp(object sender, KeyEventArgs e)
        {
            Infragistics.Win.UltraWinGrid.UltraGrid grid = (Infragistics.Win.UltraWinGrid.UltraGrid)sender;
            if (e.KeyCode == Keys.Return)
            {
                grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
            }
        }

        /// <summary>
        /// Schedule Selected needs at least one checked modality and at least one checked patient.
        /// The presenter's flags are refreshed by CheckIfAnyModalityChecked and
        /// CheckIfAnyPatientChecked, and every caller here runs one of them first.
        /// </summary>
        private void UpdateScheduleSelectedButton()
        {
            if (Presenter.IsAnyModalityChecked && Presenter.IsAnyPatientChecked)
            {
                btnScheduleSelected.Enabled = true;
            }
            else
            {
                btnScheduleSelected.Enabled = false;
            }
        }

        /// <summary>
        /// Search Single needs a checked modality and exactly one patient selected for scheduling.
        /// For example, two checked patients disable the button even when modalities are checked.
        /// </summary>
        private void UpdateScheduleSingleButton()
        {
            if (Presenter.IsAnyModalityChecked && Presenter.GetSelectedPatientsCount() == 1)
            {
                btnScheduleSingle.Enabled = true;
            }
            else
            {
                btnScheduleSingle.Enabled = false;
            }
        }

        #region Patients grid

        /// <summary>
        /// Leaving edit mode on every change commits a checkbox toggle immediately, so
        /// AfterCellUpdate fires on the click itself rather than when the row loses focus.
        /// Filter-row cells are left alone so that typing a filter is not interrupted.
        /// </summary>
        private void ugPatientList_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            if (e.Cell is Infragistics.Win.UltraWinGrid.UltraGridFilterCell == false)
                ugPatientList.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
            
        }

        /// <summary>
        /// Only the Checked column can change here, because PopulatePatientList sets every other
        /// column to NoEdit.
        /// </summary>
        private void ugPatientList_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            if (e.Cell.Column.Key == "Checked")
            {
                AfterSelectedPatientsChanged();
            }
        }

        /// <summary>
        /// Turns on the filter row for the first band. Rows that are filtered out are skipped by
        /// numberingGrid and by Check All and Uncheck All.
        /// </summary>
        private void ugPatientList_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            e.Layout.Bands[0].Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            e.Layout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
        }
        #endregion Patients grid

        #region Modalities grid
        /// <summary>
        /// Commits each modality checkbox click immediately so that AfterCellUpdate runs.
        /// </summary>
        private void ugModalities_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            ugModalities.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
        }

        /// <summary>
        /// The presenter's modality flag is refreshed before the buttons are updated, because both
        /// button rules read it.
        /// </summary>
        private void ugModalities_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            if (e.Cell.Column.Key == "Checked")
            {
                Presenter.CheckIfAnyModalityChecked();
                UpdateScheduleSelectedButton();
                UpdateScheduleSingleButton();
            }
        }
        #endregion Modalities grid

        private void ugTimeSlots_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            // Only a DURATION edit triggers the recount. The timeslot is identified by the row's
            // hidden MAMMO_DEFAULT_TIMESLOT_KEY cell.
            if (e.Cell.Column.Key == Presenter.DefaultTimeslots.DURATIONColumn.ColumnName)
            {
                // Recalc future studies if any
                Presenter.CalcStudiesAmountPerTimeslot((decimal)e.Cell.Row.Cells[Presenter.DefaultTimeslots.MAMMO_DEFAULT_TIMESLOT_KEYColumn.ColumnName].Value);
            }
        }

        /// <summary>
        /// Checks every highlighted row (the grid selection, not the Checked column) through the
        /// presenter. It then commits the grid and recomputes counts, buttons and distribution once
        /// for the whole batch.
        /// </summary>
        private void tsmiCheckSelected_Click(object sender, EventArgs e)
        {
            foreach (UltraGridRow rowPatient in ugPatientList.Selected.Rows)
            {
                Presenter.CheckSelectedPatient((decimal)rowPatient.Cells["PATIENT_PERSON_KEY"].Value);
            }
            ugPatientList.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
            AfterSelectedPatientsChanged();
        }

        /// <summary>
        /// Collects the keys of the highlighted rows and passes them to DeselectPatients. The
        /// distribution control calls the same routine back through its delegate.
        /// </summary>
        private void tsmiUnCheckSelected_Click(object sender, EventArgs e)
        {
            List<decimal> PatientPersonKeyList = new List<decimal>();
            foreach (UltraGridRow rowPatient in ugPatientList.Selected.Rows)
            {
                PatientPersonKeyList.Add((decimal)rowPatient.Cells["PATIENT_PERSON_KEY"].Value);
            }
            DeselectPatients(PatientPersonKeyList);
        }

        /// <summary>
        /// The active row takes priority over the selection, and with neither nothing happens. Only
        /// one patient is edited, even when several rows are highlighted.
        /// </summary>
        private void tsmiEditPatient_Click(object sender, EventArgs e)
        {
            if (ugPatientList.Selected.Rows.Count != 0 || ugPatientList.ActiveRow != null)
            {
                UltraGridRow rowPatient = ugPatientList.ActiveRow ?? ugPatientList.Selected.Rows.First();
                decimal PatientPersonKey = (decimal)rowPatient.Cells["PATIENT_PERSON_KEY"].Value;
                Presenter.EditPatient(PatientPersonKey);
            }
        }
        
        /// <summary>
        /// After the user confirms, the patient is removed through the presenter and the list is
        /// reloaded. The distribution control is then rebuilt from the new patient set before the
        /// current checks are sent to it again; without the rebuild, the removed patient would stay
        /// in that control.
        /// </summary>
        private void tsmiRemovePatientFromGroup_Click(object sender, EventArgs e)
        {
            if (ugPatientList.Selected.Rows.Count != 0 || ugPatientList.ActiveRow != null)
            {
                string strMsg = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Are you sure you want to remove the patient from the screening group?");
                DialogResult dlgresult = Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show(strMsg, Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Remove Patient"), MessageBoxButtons.YesNo, false);
                if (dlgresult == DialogResult.Yes)
                {
                    UltraGridRow rowPatient = ugPatientList.ActiveRow ?? ugPatientList.Selected.Rows.First();
                    decimal PatientPersonKey = (decimal)rowPatient.Cells["PATIENT_PERSON_KEY"].Value;
                    Presenter.RemovePatientFromGroup(PatientPersonKey);
                    RefreshData();
                    DistributeControlInit();
                    DistributeControlCheckChanged();
                }
            }
        }


        /// <summary>
        /// Every change to patient checks ends here. EndEdit pushes any pending grid edit into the
        /// bound table before the presenter counts checked rows, so the last click is included.
        /// Buttons and filters are then updated, and the title is rebuilt. The routine ends by
        /// syncing the study combo and sending the checked keys to the distribution control.
        /// </summary>
        public void AfterSelectedPatientsChanged() 
        {
            UnscheduledPatientsDataSource.EndEdit();
            Presenter.CheckIfAnyPatientChecked();
            UpdateScheduleSelectedButton();
            UpdateScheduleSingleButton();
            
            this.ugPatientList.DisplayLayout.RefreshFilters();

            if (iVIPCount > 0)
            {
                string strMessage;
                if (iVIPCount == 1)
                    strMessage = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Unscheduled Patients ({0} of {1} Selected for Scheduling) - There is {2} hidden VIP Patient.");
                else
                    strMessage = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Unscheduled Patients ({0} of {1} Selected for Scheduling) - There are {2} hidden VIP Patients.");
                // For example, 3 checked out of 40 rows with iVIPCount at 2 gives "(3 of 40
                // Selected for Scheduling) - There are 2 hidden VIP Patients."; a count of exactly
                // 1 selects the singular sentence.
                ugbPatientList.Text = string.Format(strMessage, Presenter.GetSelectedPatientsCount(), Presenter.UnscheduledPatients.Rows.Count, iVIPCount);
            }
            else
            {
                string strMessage = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Unscheduled Patients ({0} of {1} Selected for Scheduling)");
                ugbPatientList.Text = string.Format(strMessage, Presenter.GetSelectedPatientsCount(), Presenter.UnscheduledPatients.Rows.Count);
            }
            HandleSingleUserSelection();
            DistributeControlCheckChanged();
        }

        /// <summary>
        /// The presenter returns a key that is compared with the study combo's value, and
        /// decimal.MinusOne means nothing to do. If the combo shows a different value, it is
        /// switched and the change handler is called directly, which reloads modalities and
        /// duration. If it already matches, the first checked patient's MODALITY_KEY is looked up
        /// in the modality table and the first matching row is checked. No checked patients, or a
        /// null MODALITY_KEY, leaves the modalities unchanged.
        /// </summary>
        private void HandleSingleUserSelection()
        {
            decimal modalityKey = Presenter.HandleSingleUserSelection();
            if (modalityKey != decimal.MinusOne)
            {
                if ((decimal)cboSPS.SelectedValue != modalityKey)
                {
                    cboSPS.SelectedValue = modalityKey;
                    cboSPS_SelectedIndexChanged(null, null);
                }
                else
                {
                    DataRow[] drSelectedPatients = Presenter.GetSelectedPatients();
                    if (drSelectedPatients.Count() > 0 && drSelectedPatients[0]["MODALITY_KEY"] != DBNull.Value)
                    {
                        decimal patientModalityKey = (decimal)drSelectedPatients[0]["MODALITY_KEY"];
                        foreach (DataRow row in Presenter.Modalities.AsEnumerable())
                        {
                            Modality mod = new Modality();
                            if ((decimal)row[mod.MODALITY.MODALITY_KEYColumn.ColumnName] == patientModalityKey)
                            {
                                row["Checked"] = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void tsmiUncheckAll_Click(object sender, EventArgs e)
        {
            // Note: we iterate only through the visible values since we don'e want to uncheck un visible values
            // user could not know if they are visible'
            foreach (UltraGridRow rowTemp in ugPatientList.Rows.GetFilteredInNonGroupByRows())
            {
                // Keys are taken from the rows that pass the current filter, read from their
                // PATIENT_PERSON_KEY cells.
                Presenter.UnCheckSelectedPatient((decimal)rowTemp.Cells["PATIENT_PERSON_KEY"].Value);
            }

            // The checks were changed through the presenter rather than through grid cells, so the
            // grid is repainted before the recount.
            ugPatientList.Refresh();
            AfterSelectedPatientsChanged(); //enable Schedule Selected button
        }

        private void tsmiCheckAll_Click(object sender, EventArgs e)
        {
            // Note: we iterate only through the visible values since we don'e want to uncheck un visible values
            // user could not know if they are visible'
            foreach (UltraGridRow rowTemp in ugPatientList.Rows.GetFilteredInNonGroupByRows())
            {
                Presenter.CheckSelectedPatient((decimal)rowTemp.Cells["PATIENT_PERSON_KEY"].Value);
            }            

            ugPatientList.Refresh();
            AfterSelectedPatientsChanged(); //enable Schedule Selected button
        }

        /// <summary>
        /// If PopulatePatientList found the view missing, the view closes itself and then reports
        /// the view name from the group type row. Otherwise it subscribes RefreshData to parent
        /// activation and fills the distribution control with all unscheduled patients. It then
        /// runs the modality check and AfterSelectedPatientsChanged so that the buttons and title
        /// match the loaded data.
        /// </summary>
        private void UnscheduledView_Load(object sender, EventArgs e)
        {
            if (SchedulingWorkItem.Logger.IsDebugEnabled)
                SchedulingWorkItem.Logger.Debug("UnscheduledView_Load Started");
            if (!bDoViewExist)
            {
                Close();
                Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show(string.Format("Can't open group's patient list, please check the DB View '{0}'", Presenter.mScreeningGroupTypeRow.UNSCHEDULED_VIEW_NAME));
            }
            else
            {
                parentElement = CompositElementHelper.FindParentForm(this) as ICompositElement;
                if (parentElement != null)
                {
                    parentElement.ElementActivatedAction += RefreshData;
                }
                DistributeControlInit();
                Presenter.CheckIfAnyModalityChecked();
                AfterSelectedPatientsChanged();
            }
            if (SchedulingWorkItem.Logger.IsDebugEnabled)
                SchedulingWorkItem.Logger.Debug("UnscheduledView_Load Finished");
        }

        /// <summary>
        /// Loads the presenter and sets Distribute Letters from AUTO_PRINT_APPOINTMENT_LETTERS;
        /// only "Y" checks it. With zero days to the start date, the start is two hours ahead with
        /// minutes cut off: at 14:35 it becomes today at 16:00, and at 22:35 it rolls over to
        /// tomorrow at 00:00. Otherwise the start is today plus that many days, at midnight.
        /// Patients, timeslots and studies are then loaded, and with no studies the modality grid
        /// loads with key 0.
        /// </summary>
        public void FirstLoad()
        {
            if (SchedulingWorkItem.Logger.IsDebugEnabled)
                SchedulingWorkItem.Logger.Debug("UnscheduledViewFirstLoad Started");
            Presenter.LoadPresenter();  //load live system data
            if (Presenter.mScreeningGroupTypeRow.AUTO_PRINT_APPOINTMENT_LETTERS == "Y")
            {
                ckbPrint.Checked = true;
            }
            else
            {
                ckbPrint.Checked = false;
            }

            if (Presenter.getDaysToStartDate() == 0)
            {
                DateTime dtDefaultStart = DateTime.Now.AddHours(2);
                dtSchedStartDate.Value = dtDefaultStart.Date;
                dtSchedStartTime.Value = new DateTime(dtDefaultStart.Year, dtDefaultStart.Month, dtDefaultStart.Day, dtDefaultStart.Hour, 0, 0);
            }
            else
            {
                dtSchedStartDate.Value = DateTime.Now.AddDays((double)Presenter.getDaysToStartDate()).Date;
                // Scheduling reads only the hour, minute and second of this picker, so the date
                // part set here has no effect.
                dtSchedStartTime.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            }
            PopulatePatientList();
            PopulateTimeslotsGrid();
            PopulateProcedureDropDown();
            if (Presenter.Procedures.Rows.Count == 0)
            {
                PopulateModalityGrid(0);
            }

            // A non-zero PersonKey means the view opened for one patient, who is checked at once.
            // Otherwise the grid rows plus iVIPCount are compared with the PatientsCount passed
            // in, and a mismatch only shows a warning.
            if (bDoViewExist)
            {
                if (argScreeningGroupEventArgs.PersonKey != 0)
                {
                    Presenter.CheckSelectedPatient(argScreeningGroupEventArgs.PersonKey);
                }
                else
                {
                    if (Presenter.UnscheduledPatients.Rows.Count + iVIPCount != argScreeningGroupEventArgs.PatientsCount)
                    {
                        Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("There is a difference in unscheduled patients list due to the Screening Admin worklist not being refreshed");
                        // The UnscheduledPatientsCount is stale and less than the screening admin count - timesnaps issue
                    }
                }
            }
            if (SchedulingWorkItem.Logger.IsDebugEnabled)
                SchedulingWorkItem.Logger.Debug("UnscheduledViewFirstLoad Finished");
        }


        /// <summary>
        /// Refreshes on every visibility change while the parent form is active and not closing.
        /// With no parent element found at Load, nothing happens at all.
        /// </summary>
        private void UnscheduledView_VisibleChanged(object sender, EventArgs e)
        {
            if (parentElement != null)
            {
                // IsElementClosing - ParentForm that closes. PostScreeningView is Actvated while closing.
                if (parentElement.IsElementClosing || !parentElement.IsElementActivated || isClosing)
                {
                    isClosing = false; // initialize isClosing value if return becuase of isClosing (we want it to refresh anyway)
                    return;
                }
                if (SchedulingWorkItem.Logger.IsDebugEnabled)
                    SchedulingWorkItem.Logger.Debug("UnscheduledView_VisibleChanged");
                RefreshData(false);
            }
        }

        /// <summary>
        /// Gives the distribution control the keys of every row in the unscheduled table, at
        /// patient email level. It also passes DeselectPatients as the callback the control uses to
        /// uncheck patients.
        /// </summary>
        private void DistributeControlInit()
        {
            PatientDetail ptd = new PatientDetail();
            DataTable Unsched = Presenter.UnscheduledPatients;
            List<decimal> PatientPersonKeyList = new List<decimal>();
            foreach (DataRow rowPatient in Unsched.Rows)
            {
                PatientPersonKeyList.Add((decimal)rowPatient[ptd.PATIENT.PATIENT_PERSON_KEYColumn.ColumnName]);
            }
            distributeCtr.Init(PatientPersonKeyList, PatientEmailsLevel.Patient, new dlgDeselectPatients(DeselectPatients), false);
        }

        /// <summary>
        /// Sends only the checked patients' keys, so the control follows the current selection.
        /// Every caller here runs it after Init has received the full patient list.
        /// </summary>
        private void DistributeControlCheckChanged()
        {
            PatientDetail ptd = new PatientDetail();
            DataRow[] UnscheduledPatients = Presenter.GetSelectedPatients();
            List<decimal> PatientPersonKeyList = new List<decimal>();
            foreach (DataRow rowPatient in UnscheduledPatients)
            {
                PatientPersonKeyList.Add((decimal)rowPatient[ptd.PATIENT.PATIENT_PERSON_KEYColumn.ColumnName]);
            }
            distributeCtr.CheckedChanged(PatientPersonKeyList);
        }

        /// <summary>
        /// Unchecks each key through the presenter, commits any open grid edit, and then recomputes
        /// everything once. An empty list still refreshes counts, buttons and the title.
        /// </summary>
        private void DeselectPatients(List<decimal> PatientPersonKeyList)
        {
            foreach (decimal PatientKey in PatientPersonKeyList)
            {
                Presenter.UnCheckSelectedPatient(PatientKey);
            }
            ugPatientList.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
            AfterSelectedPatientsChanged();
        }

        // Populates all patients that did not have scheduled studies yet. (Admin excludes them)
        private bool PopulatePatientList()
        {
            // Grid and modality handlers are detached before the rebind and attached again at the
            // end, so binding and reformatting the grid run without those handlers firing.
            if (SchedulingWorkItem.Logger.IsDebugEnabled)
                SchedulingWorkItem.Logger.Debug("PopulatePatientList Started");
            Velneto.RISr2.Lib.util.EventHelper.UnRegisterEvent(ugPatientList, "AfterRowFilterChanged", new Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventHandler(ugPatientList_AfterRowFilterChanged));
            Velneto.RISr2.Lib.util.EventHelper.UnRegisterEvent(ugPatientList, "AfterCellUpdate", new Infragistics.Win.UltraWinGrid.CellEventHandler(ugPatientList_AfterCellUpdate ));
            Velneto.RISr2.Lib.util.EventHelper.UnRegisterEvent(ugPatientList, "CellChange", new Infragistics.Win.UltraWinGrid.CellEventHandler(ugPatientList_CellChange));
            Velneto.RISr2.Lib.util.EventHelper.UnRegisterEvent(ugPatientList, "AfterSelectChange", new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(ugPatientList_AfterSelectChange));
            Velneto.RISr2.Lib.util.EventHelper.UnRegisterEvent(ugModalities, "AfterCellUpdate", new Infragistics.Win.UltraWinGrid.CellEventHandler(ugModalities_AfterCellUpdate));
            Velneto.RISr2.Lib.util.EventHelper.UnRegisterEvent(ugModalities, "CellChange", new Infragistics.Win.UltraWinGrid.CellEventHandler(ugModalities_CellChange));
            try
            {
                Presenter.GetPatientsData(argScreeningGroupEventArgs.ScreeningGroupId, out iVIPCount);
            }
            catch (Exception e)
            {
                // An error whose message contains this database code marks the group's view as
                // missing. The method then returns false and leaves the grid unbound, while any
                // other error is rethrown.
                if (e.Message.Contains("ORA-00942"))
                {
                    bDoViewExist = false;
                    return bDoViewExist;
                }
                throw;
            }
            UnscheduledPatientsDataSource.DataSource = Presenter.UnscheduledPatients;
            ugPatientList.DataSource = UnscheduledPatientsDataSource;

            // Only the Checked column can be edited, and a single click toggles it; every other
            // column is read-only.
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn ugCol in ugPatientList.DisplayLayout.Bands[0].Columns)
            {
                if (ugCol.Key == "Checked")
                {
                    ugCol.CellActivation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
                    ugCol.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
                }
                else
                {
                    ugCol.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                }
            }
            // Issue: 18796 Localization of column headers of Screening Admin grid patient list 
            Velneto.RISr2.UI.Utils.UtilsLib.ModifyGridHeaders(ref ugPatientList, true);
            // Columns are sized after their headers have been replaced, so the widths fit the new
            // header text.
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn ugCol in ugPatientList.DisplayLayout.Bands[0].Columns)
            {
                ugCol.PerformAutoResize(); //20041 Width problem
            }

            ugPatientList.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            // The grid starts with no highlighted or active row, so Edit Patient and Remove act
            // only after the user picks a row.
            ugPatientList.Selected.Rows.Clear();
            ugPatientList.ActiveRow = null;


            // Provisional title showing only the raw row count. AfterSelectedPatientsChanged
            // replaces it with the selected-of-total text.
            ugbPatientList.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Patients") + 
                " (" + ((DataTable)((BindingSource)ugPatientList.DataSource).DataSource).Rows.Count.ToString() + ")";
            numberingGrid();
            Velneto.RISr2.Lib.util.EventHelper.RegisterEvent(ugPatientList, "AfterRowFilterChanged", new Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventHandler(ugPatientList_AfterRowFilterChanged));
            Velneto.RISr2.Lib.util.EventHelper.RegisterEvent(ugPatientList, "AfterSortChange", new Infragistics.Win.UltraWinGrid.BandEventHandler(ugPatientList_AfterSortChange));
            Velneto.RISr2.Lib.util.EventHelper.RegisterEvent(ugPatientList, "AfterCellUpdate", new Infragistics.Win.UltraWinGrid.CellEventHandler(ugPatientList_AfterCellUpdate));
            Velneto.RISr2.Lib.util.EventHelper.RegisterEvent(ugPatientList, "CellChange", new Infragistics.Win.UltraWinGrid.CellEventHandler(ugPatientList_CellChange));
            Velneto.RISr2.Lib.util.EventHelper.RegisterEvent(ugPatientList, "AfterSelectChange", new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(ugPatientList_AfterSelectChange));
            Velneto.RISr2.Lib.util.EventHelper.RegisterEvent(ugModalities, "AfterCellUpdate", new Infragistics.Win.UltraWinGrid.CellEventHandler(ugModalities_AfterCellUpdate));
            Velneto.RISr2.Lib.util.EventHelper.RegisterEvent(ugModalities, "CellChange", new Infragistics.Win.UltraWinGrid.CellEventHandler(ugModalities_CellChange));
            if (SchedulingWorkItem.Logger.IsDebugEnabled)
                SchedulingWorkItem.Logger.Debug("PopulatePatientList Finished");
            return true;
        }

        /// <summary>
        /// Edit Patient (index 6) and Remove Patient From Group (index 7) need exactly one
        /// highlighted row. The indexes follow the insert order in the constructor.
        /// </summary>
        private void ugPatientList_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            if (ugPatientList.Selected.Rows.Count == 1)
            {
                ugPatientList.ContextMenuStrip.Items[6].Enabled = true;
                ugPatientList.ContextMenuStrip.Items[7].Enabled = true;
            }
            else
            {
                ugPatientList.ContextMenuStrip.Items[6].Enabled = false;
                ugPatientList.ContextMenuStrip.Items[7].Enabled = false;
            }
        }

        /// <summary>
        /// Rebinds fresh data and updates iVIPCount, but does not reapply the column settings,
        /// title or handler wiring that PopulatePatientList sets.
        /// </summary>
        private void RefreshPatientList()
        {
            Presenter.GetPatientsData(argScreeningGroupEventArgs.ScreeningGroupId, out iVIPCount);
            UnscheduledPatientsDataSource.DataSource = Presenter.UnscheduledPatients;
            ugPatientList.DataSource = UnscheduledPatientsDataSource;
        }

        private void ugPatientList_AfterSortChange(object sender, Infragistics.Win.UltraWinGrid.BandEventArgs e)
        {
            // Row numbers follow display order, so they are rewritten after every sort.
            numberingGrid();
        }

        private void ugPatientList_AfterRowFilterChanged(object sender, Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventArgs e)
        {
            // A filter change alters which rows are visible, so the numbers are rewritten.
            numberingGrid();
        }

        /// <summary>
        /// Writes 1, 2, 3 and so on into the # column of rows that pass the filter, in display
        /// order. For example, with five rows and the second filtered out, rows 1, 3, 4 and 5 get 1
        /// to 4, and row 2 keeps its old value.
        /// </summary>
        private void numberingGrid()
        {
            int i = 1;
            foreach (UltraGridRow rowTemp in ugPatientList.Rows)
            {
                if (rowTemp.IsFilteredOut == false)
                {
                    rowTemp.Cells["#"].Value = i;
                    i++;
                }
            }
        }

        #region Mammo Procedures

        // Populates the procedures drop down
        private void PopulateProcedureDropDown()
        {
            // With at least one study, the combo binds to the table, becomes a fixed list and
            // selects the first item. It then calls the change handler directly so that modalities
            // and duration load for that study. The presenter is wrapped in a binding source so
            // that lblDurationValue shows its Duration property, and ResetBindings in the change
            // handler repaints it.
            if (SchedulingWorkItem.Logger.IsDebugEnabled)
                SchedulingWorkItem.Logger.Debug("PopulateProcedureDropDown Started");
            Presenter.GetProceduresData();
            ProceduresDataSource.DataSource = Presenter.Procedures;
            SPSCodes sc = new SPSCodes();
            if (((DataTable)ProceduresDataSource.DataSource).Rows.Count > 0)
            {
                cboSPS.DisplayMember = sc.SPS_CODE.DESCRIPTIONColumn.ColumnName;
                cboSPS.ValueMember = sc.SPS_CODE.SPS_CODE_KEYColumn.ColumnName;
                cboSPS.DataSource = ProceduresDataSource;
                cboSPS.DropDownStyle = ComboBoxStyle.DropDownList;
                cboSPS.SelectedIndex = 0;
                cboSPS_SelectedIndexChanged(null, null);
            }

            //Binding the proxy present to the total duration label
            UnscheduledPresenterSource.Add(Presenter);
            lblDurationValue.DataBindings.Add("Text", UnscheduledPresenterSource, "Duration");
            if (SchedulingWorkItem.Logger.IsDebugEnabled)
                SchedulingWorkItem.Logger.Debug("PopulateProcedureDropDown Finished");
        }

        /// <summary>
        /// Skipped while nothing is selected. Otherwise it loads the modality grid for the study
        /// key and asks the presenter for that study's duration. It then repaints the bound
        /// duration label, pushes the duration into the timeslots, and sets the hover tooltip to
        /// the full study text.
        /// </summary>
        private void cboSPS_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboSPS.SelectedValue != null)
            {
                PopulateModalityGrid((decimal)cboSPS.SelectedValue);
                Presenter.getDurationBySPS((decimal)cboSPS.SelectedValue);
                UnscheduledPresenterSource.ResetBindings(false);
                UpdateTimeslotsGridDuration();
                toolTips.AddToolTip(cboSPS, "Study", cboSPS.Text, true, false);
            }
        }
        
        private void UpdateTimeslotsGridDuration()
        {
            Presenter.UpdateTimeslotsGridDuration();
        }


        /// <summary>
        /// Binds the default timeslots and hides the key, sequence, last-updated and active
        /// columns. From and to times use the culture's short time pattern, and DURATION accepts
        /// only non-negative integers. DURATION is the only editable column and selects its text on
        /// click. Rows are sorted ascending by FROM_TIME.
        /// </summary>
        private void PopulateTimeslotsGrid()
        {
            if (SchedulingWorkItem.Logger.IsDebugEnabled)
                SchedulingWorkItem.Logger.Debug("PopulateTimeslotsGrid Started");

            Presenter.getDefaultTimeslotsData();
            DefaultTimeslotsDataSource.DataSource = Presenter.DefaultTimeslots;
            ugTimeSlots.DataSource = DefaultTimeslotsDataSource;

            MammoDefaultTimeslot mdt = new MammoDefaultTimeslot();
            ugTimeSlots.DisplayLayout.Bands[0].Columns[mdt.MAMMO_DEFAULT_TIMESLOT.MAMMO_DEFAULT_TIMESLOT_KEYColumn.ColumnName].Hidden = true;
            ugTimeSlots.DisplayLayout.Bands[0].Columns[mdt.MAMMO_DEFAULT_TIMESLOT.SEQUENCE_IDColumn.ColumnName].Hidden = true;
            ugTimeSlots.DisplayLayout.Bands[0].Columns[mdt.MAMMO_DEFAULT_TIMESLOT.FROM_TIMEColumn.ColumnName].Format = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            ugTimeSlots.DisplayLayout.Bands[0].Columns[mdt.MAMMO_DEFAULT_TIMESLOT.TO_TIMEColumn.ColumnName].Format = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            ugTimeSlots.DisplayLayout.Bands[0].Columns[mdt.MAMMO_DEFAULT_TIMESLOT.LAST_UPDATEDColumn.ColumnName].Hidden = true;
            ugTimeSlots.DisplayLayout.Bands[0].Columns[mdt.MAMMO_DEFAULT_TIMESLOT.ACTIVEColumn.ColumnName].Hidden = true;
            ugTimeSlots.DisplayLayout.Bands[0].Columns[mdt.MAMMO_DEFAULT_TIMESLOT.DURATIONColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.IntegerNonNegative;
            Velneto.RISr2.Lib.util.EventHelper.RegisterEvent(ugTimeSlots, "CellDataError", new Infragistics.Win.UltraWinGrid.CellDataErrorEventHandler(ugTimeSlots_CellDataError));

            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn ugCol in ugTimeSlots.DisplayLayout.Bands[0].Columns)
            {
                if (ugCol.Key == mdt.MAMMO_DEFAULT_TIMESLOT.DURATIONColumn.ColumnName)
                {
                    ugCol.CellActivation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
                    ugCol.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
                }
                else
                {
                    ugCol.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                }
            }
            Velneto.RISr2.UI.Utils.UtilsLib.ModifyGridHeaders(ref ugTimeSlots, true);
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn ugCol in ugTimeSlots.DisplayLayout.Bands[0].Columns)
            {
                ugCol.PerformAutoResize();
            }
            ugTimeSlots.DisplayLayout.Bands[0].SortedColumns.Add(Presenter.DefaultTimeslots.FROM_TIMEColumn.ColumnName, false);
            ugTimeSlots.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ugPatientList.Selected.Rows.Clear();
            ugPatientList.ActiveRow = null;
            if (SchedulingWorkItem.Logger.IsDebugEnabled)
                SchedulingWorkItem.Logger.Debug("PopulateTimeslotsGrid Finished");
        }

        /// <summary>
        /// When the active cell is DURATION and its entry cannot be stored, the grid's error is
        /// suppressed and the value becomes 1. Errors in other cells are raised as normal.
        /// </summary>
        private void ugTimeSlots_CellDataError(object sender, Infragistics.Win.UltraWinGrid.CellDataErrorEventArgs e)
        {
            Infragistics.Win.UltraWinGrid.UltraGrid ugTimeSlots = (Infragistics.Win.UltraWinGrid.UltraGrid)sender;
            Infragistics.Win.UltraWinGrid.UltraGridCell ugCell = ugTimeSlots.ActiveCell;
            if (ugCell != null && ugCell.Column.Key == new MammoDefaultTimeslot().MAMMO_DEFAULT_TIMESLOT.DURATIONColumn.ColumnName)
            {
                e.RaiseErrorEvent = false;
                ugCell.Value = 1;
            }
        }

        // Populates the modality grid
        private void PopulateModalityGrid(decimal SPSCode)
        {
            // Loads the modalities for a study key (0 when there are no studies) and binds the
            // table directly, without a binding source. Only Checked is editable. After the rebind
            // no row is active, and the modality flag and both buttons are recomputed because the
            // new table may carry different checks.
            if (SchedulingWorkItem.Logger.IsDebugEnabled)
                SchedulingWorkItem.Logger.Debug("PopulateModalityGrid Started");

            Presenter.GetModalitiesData(SPSCode);

            ugModalities.DataSource = Presenter.Modalities;

            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn ugCol in ugModalities.DisplayLayout.Bands[0].Columns)
            {
                if (ugCol.Key == "Checked")
                {
                    ugCol.CellActivation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
                } 
                else 
                {
                    ugCol.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                }
            }

            Velneto.RISr2.UI.Utils.UtilsLib.ModifyGridHeaders(ref ugModalities, true);
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn ugCol in ugModalities.DisplayLayout.Bands[0].Columns)
            {
                ugCol.PerformAutoResize();
            }
            Velneto.RISr2.UI.Utils.UtilsLib.ModifyGridHeaders(ref ugModalities, true);

            ugModalities.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ugModalities.Selected.Rows.Clear();
            ugModalities.ActiveRow = null;

            Presenter.CheckIfAnyModalityChecked();
            UpdateScheduleSelectedButton();
            UpdateScheduleSingleButton();
            if (SchedulingWorkItem.Logger.IsDebugEnabled)
                SchedulingWorkItem.Logger.Debug("PopulateModalityGrid Finished");
        }
        #endregion Mammo Procedures


        /// <summary>
        /// Stops if the group-lock check fails for this user. Invalid emails ask whether to
        /// continue; only when there are none does an enabled, printing distribution control
        /// require a printer name. Start and end combine each date picker's date with its time
        /// picker's time. For example, a start of 10:00 and an end of 09:00 on the same day adds
        /// the first message, and a start in the past adds the second, and both are shown together.
        /// </summary>
        private void btnScheduleSelected_Click(object sender, EventArgs e)
        {
            if (!Presenter.AdminGroupsService.CheckUserLockedMassSchedulingGroup(argScreeningGroupEventArgs.ScreeningGroupId, argScreeningGroupEventArgs.UserID))
            {
                Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Cannot schedule patients because the  screening group is locked by another user.");
                return;
            }
            if (distributeCtr.ContainInvalidMails)
            {
                DialogResult result = Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("The selected patients list contains patients with invalid emails. Would you like to continue?", "Invalid EMails", MessageBoxButtons.YesNo);
                if (result == DialogResult.No)
                {
                    return;
                }
            }
            else
            {
                if (distributeCtr.Enabled && distributeCtr.IsPrint && distributeCtr.PrinterName == "")
                {
                    Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Please select a printer or contact your administrator", "Invalid Printer", MessageBoxButtons.OK);
                    return;
                }
            }

            // check for errors
            DateTime dtSchedStart = new DateTime(dtSchedStartDate.DateTime.Date.Year, dtSchedStartDate.DateTime.Date.Month, dtSchedStartDate.DateTime.Date.Day, dtSchedStartTime.Value.Hour, dtSchedStartTime.Value.Minute, dtSchedStartTime.Value.Second);
            DateTime dtSchedEnd = new DateTime(dtSchedEndDate.DateTime.Date.Year, dtSchedEndDate.DateTime.Date.Month, dtSchedEndDate.DateTime.Date.Day, dtSchedEndTime.Value.Hour, dtSchedEndTime.Value.Minute, dtSchedEndTime.Value.Second);
            string strMessage = string.Empty;
            if (dtSchedStart >= dtSchedEnd)
            {
                strMessage = strMessage + Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("The start date should be earlier than the end date.") + "\n";
            }
            if (dtSchedStart < DateTime.Now)
            {
                strMessage = strMessage + Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("The start date should be later than the present.") + "\n";
            }

            // Get the Checked Modalities
            var checkedModalities = from myRow in Presenter.Modalities.AsEnumerable()
                         where myRow.Field<Boolean>("Checked")
                         select myRow;
            // Collects the keys of the checked modality rows. The patient keys come from the
            // presenter's GetSelectedPatientsFromView, not from the grid.
            List<decimal> wdModalityList = new List<decimal>();
            foreach (DataRow row in checkedModalities)
            {
                Modality mod = new Modality();
                wdModalityList.Add((decimal)row[mod.MODALITY.MODALITY_KEYColumn.ColumnName]);
            }
            List<decimal> wdPatientKeyList = Presenter.GetSelectedPatientsFromView();
            
            // The keys are gathered first, but nothing is scheduled while any validation message
            // is pending.
            if (strMessage != string.Empty)
            {
                Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show(strMessage, false);
                return;
            }

            decimal dSpsCodeKey = (decimal)cboSPS.SelectedValue; 

            // The arguments travel to the worker through RunWorkerAsync. ShowDialog blocks this
            // handler while the worker runs, and the completion handler closes the dialog. The
            // progress bar is sized by the number of chosen patients.
            ScheduleSelectedArguments sArgs = new ScheduleSelectedArguments(wdPatientKeyList, wdModalityList, dSpsCodeKey, dtSchedStart, dtSchedEnd, 0);
            
            progressBar = new Velneto.RISr2.r2Common.ProgressBarModal("Mass Scheduling", "Scheduling {0} out of {1}", true, wdPatientKeyList.Count, 30);
            backgroundWorker = new System.ComponentModel.BackgroundWorker();
            backgroundWorker.DoWork += ScheduledSelected_WorkerThread;
            backgroundWorker.RunWorkerCompleted += ScheduledSelected_RunWorkerCompleted;
            backgroundWorker.RunWorkerAsync(sArgs);
            progressBar.ShowDialog();
        }

        /// <summary>
        /// Runs on a thread-pool thread and only calls the presenter, touching no controls. Because
        /// the arguments are a struct, the copy with dScheduledCount filled in must be returned
        /// through e.Result.
        /// </summary>
        private void ScheduledSelected_WorkerThread(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ScheduleSelectedArguments sArgs = (ScheduleSelectedArguments)e.Argument;
            sArgs.dScheduledCount = Presenter.ScheduleSelected(sArgs.wdPatientKeyList, sArgs.wdModalityList, sArgs.dSpsCodeKey, sArgs.dtSchedStart, sArgs.dtSchedEnd);
            e.Result = sArgs;
        }
        /// <summary>
        /// Runs back on the thread that started the worker. The next step is attached to
        /// ProgressBarClosed so it runs after the dialog closes. A count of zero shows a notice,
        /// any other count passes the arguments to InitiateSaveMammoMassSearchResults, and an
        /// exception goes to ScheduledSelectedFailed. The flag passed to RunWorkerCompleted is true
        /// only on the error path.
        /// </summary>
        private void ScheduledSelected_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                ScheduleSelectedArguments sArgs = (ScheduleSelectedArguments)e.Result;
                if (sArgs.dScheduledCount == 0)
                    progressBar.ProgressBarClosed += NothingScheduled;
                else
                {
                    progressBar.ProgressBarClosedArgs = sArgs;
                    progressBar.ProgressBarClosed += InitiateSaveMammoMassSearchResults;
                }
                progressBar.RunWorkerCompleted(false);
            }
            else
            {
                progressBar.ProgressBarClosedArgs = e.Error;
                progressBar.ProgressBarClosed += ScheduledSelectedFailed;
                progressBar.RunWorkerCompleted(true);
            }
        }
        
        public void NothingScheduled(object sender, Velneto.RISr2.r2Common.ProgressBarClosedEventArgs e)
        {
            // Reached when the search counted zero patients, so nothing is saved.
            Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("The requested search yielded no results. Try to change your search criteria.", "Scheduling Search Results");
        }

        public void ScheduledSelectedFailed(object sender, Velneto.RISr2.r2Common.ProgressBarClosedEventArgs e)
        {
            // The exception arrives through ProgressBarClosedArgs; the cast gives null if the
            // argument is not an exception.
            Exception error = e.Argument as Exception;
            Velneto.RISr2.r2Common.Controls.MessageBoxCS.ShowException(null, error, "Mass Scheduling", "Scheduled Selected failed");
            SchedulingWorkItem.Logger.Error("ScheduleSelected failed", error);
        }

        /// <summary>
        /// When fewer patients fit than were chosen, for example 8 out of 10, the user is asked
        /// whether to save just those 8, and No stops with nothing saved. A second worker then
        /// saves the results, and a new progress bar sized by the scheduled count is shown.
        /// </summary>
        public void InitiateSaveMammoMassSearchResults(object sender, Velneto.RISr2.r2Common.ProgressBarClosedEventArgs e)
        {
            
            ScheduleSelectedArguments sArgs = (ScheduleSelectedArguments)e.Argument;
            if (sArgs.dScheduledCount < sArgs.wdPatientKeyList.Count)
            {
                string problemMessage = "The chosen parameters allow scheduling of {0} of the {1} chosen patients. Continue with scheduling the {0} patients?";
                problemMessage = string.Format(problemMessage, sArgs.dScheduledCount.ToString(), sArgs.wdPatientKeyList.Count.ToString());
                DialogResult result = Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show(problemMessage, "Scheduling Search Results", MessageBoxButtons.YesNo);
                if (result == DialogResult.No)
                {
                    return;
                }
            }
            backgroundWorker = new System.ComponentModel.BackgroundWorker();
            backgroundWorker.DoWork += SaveMammoMassSearchResults_WorkerThread;
            backgroundWorker.RunWorkerCompleted += SaveMammoMassSearchResults_RunWorkerCompleted;
            backgroundWorker.RunWorkerAsync(sArgs.dScheduledCount);
            progressBar = new Velneto.RISr2.r2Common.ProgressBarModal("Mass Scheduling", "Saving appointment {0} out of {1}", true, (int)sArgs.dScheduledCount, 170);
            Console.WriteLine("Creating a new progress bar with {0} items and {1} single item duration", sArgs.dScheduledCount, 170);
            progressBar.ShowDialog();
        }

        private void SaveMammoMassSearchResults_WorkerThread(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The presenter's save result travels through e.Result.
            // SaveMammoMassSearchResultsFinished reads it as a decimal array of ids.
            e.Result = Presenter.SaveMammoMassSearchResults();
        }
        private void SaveMammoMassSearchResults_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Same pattern as the search pass: the result or the exception becomes the dialog's
            // closing argument, and the matching handler runs after the dialog closes.
            if (e.Error == null)
            {
                progressBar.ProgressBarClosed += SaveMammoMassSearchResultsFinished;
                progressBar.ProgressBarClosedArgs = e.Result;
                progressBar.RunWorkerCompleted(false);
            }
            else
            {
                progressBar.ProgressBarClosedArgs = e.Error;
                progressBar.ProgressBarClosed += SaveMammoMassSearchFailed;
                progressBar.RunWorkerCompleted(true);
            }
        }

        /// <summary>
        /// Builds the success text and, when Distribute Letters is checked, sends letters. Print or
        /// single mode passes the saved ids unchanged; other modes pass ids filtered by a helper at
        /// SPS email level after selecting all. More than one id gives the numbered sentence, for
        /// example "5 invitation letters". Finally the list is reloaded and the distribution
        /// control rebuilt before the message is shown.
        /// </summary>
        public void SaveMammoMassSearchResultsFinished(object sender, Velneto.RISr2.r2Common.ProgressBarClosedEventArgs e)
        {
            string strMsg = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Scheduling was completed successfully.");
            if (ckbPrint.Checked)
            {
                DistributeMassCallInLettersEventArgs dArgs = new DistributeMassCallInLettersEventArgs();
                decimal[] SPSIDs = e.Argument as decimal[];
                if (distributeCtr.IsPrint || distributeCtr.IsSingle)
                {
                    dArgs.SPSIDs = SPSIDs;
                }
                else
                {
                    DistributeMassSchedulingCallInLettersHelper distrHelper = new DistributeMassSchedulingCallInLettersHelper(SPSIDs.ToList(), PatientEmailsLevel.SPS);
                    distrHelper.SelectAllPatients();
                    dArgs.SPSIDs = distrHelper.GetValidatedMailsSPSDistributionInfo();
                }
                
                dArgs.SGTypeKey = Presenter.mScreeningGroupTypeRow.SCREENING_GROUP_TYPE_KEY;
                dArgs.SendTo = distributeCtr.SendTo;
                dArgs.DeliveryMethod = distributeCtr.DeliveryMethod;
                dArgs.Copies = distributeCtr.Copies;
                dArgs.isBatch = true;
                dArgs.showForm= false;
                dArgs.reGenerate = false;

                Presenter.DistributeMassReports(dArgs);
                if (dArgs.Distributed)
                {
                    if(dArgs.SPSIDs.Length > 1)
                        strMsg = string.Format(Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Scheduling was completed successfully. {0} invitation letters were sent to the Distribution process."), dArgs.SPSIDs.Length.ToString());
                    else
                            strMsg = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Scheduling was completed successfully. 1 invitation letter was sent to the Distribution process."); 
                }

            }
            RefreshData();
            DistributeControlInit();
            DistributeControlCheckChanged();
            Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show(strMsg, false);

        }

        public void SaveMammoMassSearchFailed(object sender, Velneto.RISr2.r2Common.ProgressBarClosedEventArgs e)
        {
            // Shows and logs the exception passed through ProgressBarClosedArgs.
            Exception error = e.Argument as Exception;
            Velneto.RISr2.r2Common.Controls.MessageBoxCS.ShowException(null, error, "Mass Scheduling", "Save Results failed");
            SchedulingWorkItem.Logger.Error("SaveMammoMassSearchResultsFinished failed", error);
        }

        public void ProgressBarClosedDoSave(object sender, Velneto.RISr2.r2Common.ProgressBarClosedEventArgs e)
        {
            ScheduleSelectedArguments sArgs = (ScheduleSelectedArguments)e.Argument;
            backgroundWorker = new System.ComponentModel.BackgroundWorker();
            backgroundWorker.DoWork += SaveMammoMassSearchResults_WorkerThread;
            backgroundWorker.RunWorkerCompleted += SaveMammoMassSearchResults_RunWorkerCompleted;
            backgroundWorker.RunWorkerAsync(sArgs.dScheduledCount);
            progressBar = new Velneto.RISr2.r2Common.ProgressBarModal("Mass Scheduling", "Saving appointment {0} out of {1}", true, (int)sArgs.dScheduledCount, 30);
            Console.WriteLine("Creating a new progress bar with {0} items and {1} single item duration", (int)sArgs.dScheduledCount, 30);
            progressBar.ShowDialog();
        }


        /// <summary>
        /// Makes sure the start date is not greated than the end date
        /// </summary>
        private void dtSchedStartDate_ValueChanged(object sender, EventArgs e)
        {
            // When the end date is on or before the new start date, it moves to the day after the
            // start; for example, a start and end both on the 5th give an end on the 6th. A later
            // end date is kept, and the end time picker is not touched.
            if (dtSchedEndDate.DateTime.Date <= dtSchedStartDate.DateTime.Date)
                dtSchedEndDate.DateTime = dtSchedStartDate.DateTime.Date.AddDays(1);
        }

        public void RefreshData()
        {
            // Parameterless form used as the parent's activation handler and after removal or
            // saving; it never takes the single-patient path.
            RefreshData(false);
        }

        /// <summary>
        /// Records the checked keys before reloading, so those checks can be applied to the new
        /// rows. When the flag is set and the arguments carry a PersonKey, the distribution control
        /// is rebuilt and only that patient is checked instead. AfterSelectedPatientsChanged runs
        /// last so that counts, buttons and distribution match.
        /// </summary>
        public void RefreshData(bool bSinglePatientAddedToExistingView)
        {
            if (SchedulingWorkItem.Logger.IsDebugEnabled)
                SchedulingWorkItem.Logger.Debug("UnscheduledView_RefreshData");

            PatientDetail ptd = new PatientDetail();
            DataRow[] UnscheduledPatients = Presenter.GetSelectedPatients();
            List<decimal> PatientPersonKeyList = new List<decimal>();
            foreach (DataRow rowPatient in UnscheduledPatients)
            {
                PatientPersonKeyList.Add((decimal)rowPatient[ptd.PATIENT.PATIENT_PERSON_KEYColumn.ColumnName]);
            }
            RefreshPatientList();
            numberingGrid();

            if (bSinglePatientAddedToExistingView && argScreeningGroupEventArgs.PersonKey != 0)
            {
                DistributeControlInit();
                Presenter.CheckSelectedPatient(argScreeningGroupEventArgs.PersonKey);
            }
            else
            {
                foreach (decimal dPatientKey in PatientPersonKeyList)
                {
                    Presenter.CheckSelectedPatient(dPatientKey);
                }
            }
            ugPatientList.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode);
            AfterSelectedPatientsChanged();
        }

        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            // Delegates to the designer's provider, which holds the tab smart part info.
            return infoProvider.GetSmartPartInfo(smartPartInfoType);
        }




        public void CloseForm()
        {
            // Releases this user's lock on the group and sets isClosing, so the next
            // VisibleChanged skips its refresh.
            Presenter.AdminGroupsService.UnLockMassSchedulingGroup(argScreeningGroupEventArgs.ScreeningGroupId, argScreeningGroupEventArgs.UserID);
            isClosing = true;
        }

        #endregion Methods

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Close()
        {
            // Closes this view through the primary workspace of the injected parent work item.
            ParentWorkItem.Workspaces[WorkspaceNames.PrimaryWorkspace].Close(this);
        }

        public void InitData(ScreeningGroupEventArgs screeningGroupEventArgs)
        {
            // Must run before FirstLoad, because loading, locking, closing and refreshing all
            // dereference these arguments.
            argScreeningGroupEventArgs = screeningGroupEventArgs;
        }

        private void btnScheduleSingle_Click(object sender, EventArgs e)
        {
            // Collects the checked modality keys as strings and opens the availability viewer for
            // the current study. When the viewer returns true, the chosen start and end fill both
            // the date and the time pickers.
            DataRow[] CheckedModalities = Presenter.Modalities.Select("Checked = true");
            List<decimal> CheckedModalities_PK_temp = new List<decimal>();
            foreach (DataRow row in CheckedModalities)
            {
                Modality mod = new Modality();
                CheckedModalities_PK_temp.Add((decimal)row[mod.MODALITY.MODALITY_KEYColumn.ColumnName]);
            }
            List<string> CheckedModalities_PK = CheckedModalities_PK_temp.ConvertAll<string>(x => x.ToString());
            if (Presenter.OpenModalityAvailabilityViewer(CheckedModalities_PK, (decimal)cboSPS.SelectedValue))
            {
                dtSchedStartDate.Value = Presenter.SelectedStartDate;
                dtSchedStartTime.Value = Presenter.SelectedStartDate;
                // The end is assigned after the start, so it replaces any end-date change made by
                // the start date handler.
                dtSchedEndDate.Value = Presenter.SelectedEndDate;
                dtSchedEndTime.Value = Presenter.SelectedEndDate;
            }
        }

        private void ckbPrint_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox drives both the expansion and the enabled state of the distribution
            // box. It starts checked in the designer, and FirstLoad then sets it from the group
            // type.
            ultraExpandableGroupBox1.Expanded = ckbPrint.Checked;
            ultraExpandableGroupBox1.Enabled = ckbPrint.Checked;
        }

        private void cboSPS_MouseHover(object sender, EventArgs e)
        {
            toolTipMgr.ShowToolTip(cboSPS);
        }

        private void ugPatientList_MouseDown(object sender, MouseEventArgs e)
        {
            Point point = e.Location;
            Infragistics.Win.UIElement element = ((Infragistics.Win.UltraWinGrid.UltraGrid)sender).DisplayLayout.UIElement.ElementFromPoint(point);
            if (element == null) return;
            Infragistics.Win.UltraWinGrid.UltraGridRow row = element.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridRow)) as Infragistics.Win.UltraWinGrid.UltraGridRow;
            if (e.Button == MouseButtons.Right && !(element.Parent is Infragistics.Win.UltraWinGrid.HeaderUIElement)) //19965 Header is not selected when right mouse is clicked
            {
                // A right click on a row that is not highlighted makes it the only highlighted and
                // active row, so the context menu acts on the row under the pointer. A right click
                // on a row that is already highlighted leaves the selection as it is.
                if (row != null && row.Selected == false)
                {
                    ugPatientList.Selected.Rows.Clear();
                    
                    ugPatientList.ActiveRow = row;
                    row.Selected = true; 
                }
            }

        }

        /// <summary>
        /// Zero minimum sizes let the splitter move freely. Expanding sets the splitter to the
        /// checkbox height plus the height saved before the collapse; for example, 17 plus 225
        /// gives 242, the designer's splitter distance. Collapsing sets it to the checkbox height
        /// plus the collapsed box height plus 10. Nothing moves while the box height is 0.
        /// </summary>
        private void ultraExpandableGroupBox1_ExpandedStateChanged(object sender, EventArgs e)
        {
            this.SuspendLayout();
            splitContainer3.Panel1MinSize = 0;
            splitContainer3.Panel2MinSize = 0;
            if (ultraExpandableGroupBox1.Expanded)//restore back to original
            {
                if(ultraExpandableGroupBox1.Height > 0) //20856 if there is no patch when load restore to defult
                    splitContainer3.SplitterDistance = ckbPrint.Height + expandableGbxSizeBeforeCollapse;
            }
            else // hide all parts 
            {
                if (ultraExpandableGroupBox1.Height > 0) //20856 if there is no patch when load restore to defult
                    splitContainer3.SplitterDistance = ckbPrint.Height + ultraExpandableGroupBox1.Height + 10;// set to 10 because panel moving some pieces forword..
            }
            this.ResumeLayout();
        }

        private void ultraExpandableGroupBox1_ExpandedStateChanging(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs before the state flips, so Expanded still describes the old state, and only a
            // collapse records the height.
            if (ultraExpandableGroupBox1.Expanded)
                expandableGbxSizeBeforeCollapse = ultraExpandableGroupBox1.Height;
        }

        public List<decimal> GetSelectedPersonKeys()
        {
            List<decimal> patientKey = new List<decimal>();
            PatientDetail ptd = new PatientDetail();
            // Reads straight from the grid's rows whose Checked cell is true, skipping DBNull.
            // Rows is walked whole, so rows hidden by a filter are included.
            var selectedRows = ugPatientList.Rows.Where(row => row.Cells["Checked"].Value != DBNull.Value && (bool)row.Cells["Checked"].Value == true);
            foreach (UltraGridRow row in selectedRows)
            {
                patientKey.Add((decimal)row.Cells[ptd.PATIENT.PATIENT_PERSON_KEYColumn.ColumnName].Value);
            }
            return patientKey;
        }

        /// <summary>
        /// Carries one search request to the worker and back. dScheduledCount starts at 0 and the
        /// worker fills it in. Every assignment copies the struct, so later steps read the copy
        /// returned in the worker's result rather than the local variable in the click handler.
        /// </summary>
        private struct ScheduleSelectedArguments 
        {
            public List<Decimal> wdPatientKeyList;
            public List<Decimal> wdModalityList;
            public Decimal dSpsCodeKey;
            public DateTime dtSchedStart;
            public DateTime dtSchedEnd;
            public Decimal dScheduledCount;

            public ScheduleSelectedArguments(List<Decimal> wdPatientKeyList, List<Decimal> wdModalityList, Decimal dSpsCodeKey, DateTime dtSchedStart, DateTime dtSchedEnd, Decimal dScheduledCount)
            {
                this.wdPatientKeyList = wdPatientKeyList;
                this.wdModalityList = wdModalityList;
                this.dSpsCodeKey = dSpsCodeKey;
                this.dtSchedStart = dtSchedStart;
                this.dtSchedEnd = dtSchedEnd;
                this.dScheduledCount = dScheduledCount;
            }
        }
    }
   
}
