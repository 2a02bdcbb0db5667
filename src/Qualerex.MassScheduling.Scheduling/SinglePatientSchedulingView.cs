/*
 * A WinForms view lists one patient's screening-group entries in a filterable, multi-sort grid,
 * with a button panel and a grid context menu that both run the same click handlers. InitData
 * stores the patient arguments; Load then asks the presenter for the patient's scheduling table
 * and patient details, binds them and sets the group box title. Activating a row enables or
 * disables the print and remove actions depending on whether the row has an SPS_ID. The list is
 * rebound after add or remove, whenever the parent form element reports activation, and on
 * visibility changes while that element is active.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using System.Diagnostics;
using Qualerex.MassScheduling.Common;
using Microsoft.Practices.CompositeUI.SmartParts;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Velneto.RISr2.UI.Utils;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.ControlIntercept;
using Qualerex.CompositeUI.Common;
namespace Qualerex.MassScheduling.Scheduling

{
    public partial class SinglePatientSchedulingView : UserControl, ISmartPartInfoProvider , ICustomView
    {
        /// <summary>
        /// Found on Load from the hosting form. Its ElementActivatedAction is wired to RefreshData,
        /// and its closing and activated flags gate the VisibleChanged refresh; it stays null when
        /// the form is not an ICompositElement.
        /// </summary>
        private ICompositElement parentElement;
        private SinglePatientSchedulingPresenter m_Presenter;
        /// <summary>
        /// Assigned by InitializeComponent and added to infoProvider, so it is what
        /// GetSmartPartInfo hands back, with an empty title and description.
        /// </summary>
        TabSmartPartInfo tabSmartPartInfo1;
        /// <summary>
        /// ObjectBuilder builds a new presenter instance for this view and injects it through this
        /// setter, so Presenter is set only when the view is built through the CAB builder.
        /// </summary>
        [CreateNew]
        public SinglePatientSchedulingPresenter Presenter
        {
            get { return m_Presenter; }
            set { m_Presenter = value; }
        }
        /// <summary>
        /// Set only by InitData. Its PatientKey is read by loading, refreshing, add, remove, edit,
        /// report and double-click, so InitData must run before Load or those calls dereference
        /// null.
        /// </summary>
        FindPatientEventArgs argFindPatientEventArgs;
        


	    

        /// <summary>
        /// Injected by the CAB builder; its State supplies ScreeningGroupTypeKey for the
        /// double-click check and its Workspaces are used to close this view.
        /// </summary>
        [Dependency]
        public WorkItem ParentWorkItem { get; set; }
        public SinglePatientSchedulingView()
        {
            InitializeComponent();
            // Overwrites the designer texts with translated strings, so changing the labels in the
            // designer has no effect at run time.
            btnAddToGroup.Text = GUIIntercept.ApplyTranslation("Add To Group");
            btnEditPatient.Text = GUIIntercept.ApplyTranslation("Edit Patient");
            btnPrintCallInLetter.Text = GUIIntercept.ApplyTranslation("Print Call-in Letter");
            btnPrintReport.Text = GUIIntercept.ApplyTranslation("Print Report");
            btnRemoveFromGroup.Text = GUIIntercept.ApplyTranslation("Remove From Group");
            btnClose.Text = GUIIntercept.ApplyTranslation("Close");
            // These three depend on the active row and stay disabled until AfterRowActivate runs
            // for a data row.
            this.btnPrintCallInLetter.Enabled = false;
            this.btnPrintReport.Enabled = false;
            this.btnRemoveFromGroup.Enabled = false;
            // The menu is built in code. Items are inserted at fixed indexes 0 to 6, giving the
            // order call-in letter, report, separator, add, remove, separator, edit. Each item's
            // Name is an enum name, which lets AfterRowActivate find it by key.
            ugPatientScreeningGroupList.ContextMenuStrip = new ContextMenuStrip();
            // Grid and control events are attached here by event name through EventHelper, not in
            // the designer; only Click and MouseDown handlers are wired in InitializeComponent.
            EventHelper.RegisterEvent(this.ugPatientScreeningGroupList, "AfterRowActivate", new EventHandler(this.ugPatientScreeningGroupList_AfterRowActivate));
            EventHelper.RegisterEvent(this.ugPatientScreeningGroupList, "DoubleClickRow", new DoubleClickRowEventHandler(this.ugPatientScreeningGroupList_DoubleClickRow));
            EventHelper.RegisterEvent(this, "Load", new EventHandler(this.SinglePatientSchedulingView_Load));
            EventHelper.RegisterEvent(this, "VisibleChanged", new EventHandler(this.SinglePatientSchedulingView_VisibleChanged));

            ToolStripMenuItem PrintCallinLetterMenuItem = new ToolStripMenuItem(GUIIntercept.ApplyTranslation("Print Call-in Letter"));
            PrintCallinLetterMenuItem.ShortcutKeys = Keys.L | Keys.Control;
            PrintCallinLetterMenuItem.Name = ContexMenuItems.PrintCallinLetter.ToString();
            PrintCallinLetterMenuItem.Click += new System.EventHandler(this.btnPrintCallInLetter_Click);
            this.ugPatientScreeningGroupList.ContextMenuStrip.Items.Insert(0, PrintCallinLetterMenuItem);

            ToolStripMenuItem PrintReportMenuItem = new ToolStripMenuItem(GUIIntercept.ApplyTranslation("Print Report"));
            PrintReportMenuItem.ShortcutKeys = Keys.P | Keys.Control;
            PrintReportMenuItem.Name = ContexMenuItems.PrintReport.ToString();
            PrintReportMenuItem.Click += new System.EventHandler(this.btnPrintReport_Click);
            this.ugPatientScreeningGroupList.ContextMenuStrip.Items.Insert(1, PrintReportMenuItem);

            this.ugPatientScreeningGroupList.ContextMenuStrip.Items.Insert(2, new ToolStripSeparator());

            ToolStripMenuItem AddToGroupMenuItem = new ToolStripMenuItem(GUIIntercept.ApplyTranslation("Add To Group"));
            AddToGroupMenuItem.ShortcutKeys = Keys.A | Keys.Control;
            AddToGroupMenuItem.Name = ContexMenuItems.AddToGroup.ToString();
            AddToGroupMenuItem.Click += new System.EventHandler(this.btnAddToGroup_Click);
            this.ugPatientScreeningGroupList.ContextMenuStrip.Items.Insert(3, AddToGroupMenuItem);

            ToolStripMenuItem RemoveFromGroupMenuItem = new ToolStripMenuItem(GUIIntercept.ApplyTranslation("Remove From Group"));
            RemoveFromGroupMenuItem.ShortcutKeys = Keys.R | Keys.Control;
            RemoveFromGroupMenuItem.Name = ContexMenuItems.RemoveFromGroup.ToString();
            RemoveFromGroupMenuItem.Click += new System.EventHandler(this.btnRemoveFromGroup_Click);
            this.ugPatientScreeningGroupList.ContextMenuStrip.Items.Insert(4, RemoveFromGroupMenuItem);

            this.ugPatientScreeningGroupList.ContextMenuStrip.Items.Insert(5, new ToolStripSeparator());

            ToolStripMenuItem EditPatientMenuItem = new ToolStripMenuItem(GUIIntercept.ApplyTranslation("Edit Patient"));
            EditPatientMenuItem.ShortcutKeys = Keys.E | Keys.Control;
            // This item's name is a literal, not an enum name, and AfterRowActivate never looks it
            // up, so Edit Patient stays enabled like its button.
            EditPatientMenuItem.Name = "Edit Patient";
            EditPatientMenuItem.Click += new System.EventHandler(this.btnEditPatient_Click);
            this.ugPatientScreeningGroupList.ContextMenuStrip.Items.Insert(6, EditPatientMenuItem);

            
        }

        /// <summary>
        /// Names of context-menu items, looked up via ToString as keys into ContextMenuStrip.Items;
        /// EditPatient is not used as a key anywhere shown.
        /// </summary>
        private enum ContexMenuItems
        { 
            AddToGroup,
            EditPatient,
            PrintCallinLetter,
            PrintReport,
            RemoveFromGroup,
        }

        
        /// <summary>
        /// Double Click on row opens Unscheduled tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugPatientScreeningGroupList_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            // With FilterUIType.FilterRow the filter row can be the active row, and it has no
            // DataRowView behind it, so it is skipped before the cast below.
            if (!(ugPatientScreeningGroupList.ActiveRow is UltraGridFilterRow))
            {
                DataRow row = ((this.ugPatientScreeningGroupList.ActiveRow.ListObject as DataRowView).Row);
                Velneto.RISr2.Datastore.WebReference.MMStatusColumnMappings mmitemsColumnMappings = new Velneto.RISr2.Datastore.WebReference.MMStatusColumnMappings();
                // Status mappings are fetched for the screening-group type held in the parent work
                // item's state, then filtered by this row's status key.
                DataTable statusColumnMappings = Presenter.AdminGroupsService.GetMMColumnMappings((decimal)ParentWorkItem.State["ScreeningGroupTypeKey"]);

                decimal statusKey;
                // If status_key is DBNull its text is empty, TryParse fails and statusKey stays 0,
                // so the filter looks for mappings with key 0.
                decimal.TryParse(row["status_key"].ToString(), out statusKey);

               // Builds a DataTable.Select filter such as "<status key column> = 3" for a status
               // key of 3.
               DataRow[] statusMappings = statusColumnMappings.Select(mmitemsColumnMappings.MM_STATUS_COLUMN_MAPPINGS.STATUS_KEYColumn.ColumnName + " = " + statusKey);
               // The unscheduled tab opens for a row with no SPS_ID, or for a scheduled row whose
               // status has exactly one mapping; zero or two matching mappings do nothing.
               if (row["SPS_ID"]==DBNull.Value || statusMappings.Count() ==1)
               {
               // A false return is reported as the group being locked by another user; no other
               // failure message is shown here.
               if (!Presenter.OpenUnscheduledTab(argFindPatientEventArgs.PatientKey, (decimal)row["mm_screen_group_key"], (string)row["name"]))
               {
                     MessageBoxCS.Show("Cannot open the Unscheduled Worklist window because the screening group is locked by another user.",
                           "Cannot Open Unscheduled Worklist Window");
               }
            }
            }
        }
        #region ISmartPartInfoProvider Members

        public Microsoft.Practices.CompositeUI.SmartParts.ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            return infoProvider.GetSmartPartInfo(smartPartInfoType);
        }

        #endregion

        #region ISmartPartInfoProvider Members

        #region UI Events

        /// <summary>
        /// called when data from the service should initialize the various views
        /// </summary> 
        public void InitData(FindPatientEventArgs findPatientEventArgs)
        {
            // Only stores the arguments; nothing is fetched until Load or RefreshData.
            this.argFindPatientEventArgs = findPatientEventArgs;
        }
        #endregion

        #endregion

        private void ugPatientScreeningGroupList_AfterRowActivate(object sender, EventArgs e)
        {
            // For the filter row, call-in letter, report and remove are all disabled on both the
            // buttons and the menu. Add and Edit are never changed here.
            if (ugPatientScreeningGroupList.ActiveRow is UltraGridFilterRow)
            {
                btnPrintCallInLetter.Enabled = false;
                btnPrintReport.Enabled = false;
                btnRemoveFromGroup.Enabled = false;

                this.ugPatientScreeningGroupList.ContextMenuStrip.Items[ContexMenuItems.PrintCallinLetter.ToString()].Enabled = false;
                this.ugPatientScreeningGroupList.ContextMenuStrip.Items[ContexMenuItems.PrintReport.ToString()].Enabled = false;
                this.ugPatientScreeningGroupList.ContextMenuStrip.Items[ContexMenuItems.RemoveFromGroup.ToString()].Enabled = false;
                
            }
            else
            {
                DataRow row = ((this.ugPatientScreeningGroupList.ActiveRow.ListObject as DataRowView).Row);
                // A null SPS_ID means the patient is not yet scheduled in that group, so only
                // remove is allowed; a scheduled row allows the call-in letter but not removal.
                // Report is enabled in both cases.
                if (row["SPS_ID"]== DBNull.Value)
                {
                    btnRemoveFromGroup.Enabled = true;
                    this.btnPrintCallInLetter.Enabled = false;
                  
                    
                    this.ugPatientScreeningGroupList.ContextMenuStrip.Items[ContexMenuItems.RemoveFromGroup.ToString()].Enabled = true;
                    this.ugPatientScreeningGroupList.ContextMenuStrip.Items[ContexMenuItems.PrintCallinLetter.ToString()].Enabled = false;
                }
                else
                {
                    btnRemoveFromGroup.Enabled = false;
                    this.btnPrintCallInLetter.Enabled = true;
                    
                    this.ugPatientScreeningGroupList.ContextMenuStrip.Items[ContexMenuItems.RemoveFromGroup.ToString()].Enabled = false;
                    this.ugPatientScreeningGroupList.ContextMenuStrip.Items[ContexMenuItems.PrintCallinLetter.ToString()].Enabled = true;
                }
                btnPrintReport.Enabled = true;
                this.ugPatientScreeningGroupList.ContextMenuStrip.Items[ContexMenuItems.PrintReport.ToString()].Enabled = true;
            
            }
           
        }
        #region Events
        private void SinglePatientSchedulingView_Load(object sender, EventArgs e)
        {
            // Load applies the shared background colour, hooks the parent element's activation to
            // RefreshData, and then does the first full population.
            this.BackColor = Velneto.RISr2.r2Common.Utils.ColourManager.getInstance().BackColour;
            parentElement = CompositElementHelper.FindParentForm(this) as ICompositElement;
            if (parentElement != null)
            {
                parentElement.ElementActivatedAction += RefreshData;
            }
            
            PopulatePatientScheduling();

        }


        /// <summary>
        /// Full population for the first load. Unlike RefreshList it also adjusts the grid headers,
        /// sets the title and sizes the columns.
        /// </summary>
        private void PopulatePatientScheduling()
        {
            // getPatientScheduling fills Presenter.PatientScheduling, which must happen before it
            // is read on the next line.
            Presenter.getPatientScheduling(argFindPatientEventArgs.PatientKey);
            
            PatientSchedulingDataSource.DataSource = Presenter.PatientScheduling;
            this.ugPatientScreeningGroupList.DataSource = this.PatientSchedulingDataSource;
            UtilsLib.ModifyGridHeaders(ref ugPatientScreeningGroupList, true);
            Velneto.RISr2.Datastore.WebReference.PatientDetail patientDetails = Presenter.getPatientDetails(argFindPatientEventArgs.PatientKey); 
            // The title is first name, last name and the primary or first patient ID, separated by
            // single spaces, taken from PERSON[0]; the details therefore need at least one person
            // row.
            this.ugbPatientScreeningGroupList.Text = patientDetails.PERSON[0].FIRST_NAME + " " + patientDetails.PERSON[0].LAST_NAME + " " + Velneto.RISr2.r2Common.Utils.PatientIdListExtention.GetPrimaryOrFirstPatientId(patientDetails.PATIENT_ID_LIST).PATIENT_ID;
            // Each column of band 0 is first sized to its content, then ResizeAllColumns scales
            // all columns together to fill the grid width.
            foreach (UltraGridColumn column in this.ugPatientScreeningGroupList.DisplayLayout.Bands[0].Columns)
            {
                column.PerformAutoResize();
            }      
            this.ugPatientScreeningGroupList.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
        }

        #endregion

        

        private void btnPrintCallInLetter_Click(object sender, EventArgs e)
        {
            // Menu items call this handler too, so the null and filter-row checks guard against
            // calls with no usable row.
            if (this.ugPatientScreeningGroupList.ActiveRow == null || this.ugPatientScreeningGroupList.ActiveRow is UltraGridFilterRow)
                return;
            DataRow row = ((this.ugPatientScreeningGroupList.ActiveRow.ListObject as DataRowView).Row);
            if (row["SPS_ID"] != DBNull.Value)
            {
                decimal spsId = (decimal)row["SPS_ID"];
                Presenter.PrintCallInLetter(spsId);
            }
            else
            {
                MessageBoxCS.Show("Cannot print call-in letter since the patient isn't scheduled yet");
            }
        }
        private void btnPrintReport_Click(object sender, EventArgs e)
        {
            // PrintReport returns the text to display; an empty string means nothing is shown.
            string messageToShow;
            if (this.ugPatientScreeningGroupList.ActiveRow == null || this.ugPatientScreeningGroupList.ActiveRow is UltraGridFilterRow)
                return;
            DataRow row = ((this.ugPatientScreeningGroupList.ActiveRow.ListObject as DataRowView).Row);
            if (row["SPS_ID"] != DBNull.Value)
            {
                decimal spsId = (decimal)row["SPS_ID"];
                messageToShow = Presenter.PrintReport(argFindPatientEventArgs.PatientKey, spsId);
            }
            else
            {
                messageToShow = "Cannot print report since the patient isn't scheduled yet";
            }
            if (messageToShow != string.Empty)
            {
                MessageBoxCS.Show(messageToShow);
            }
        }
        private void btnAddToGroup_Click(object sender, EventArgs e)
        {
            // Asks for confirmation only when the presenter reports the patient is already in an
            // active group; a No answer stops before the form opens.
            if (Presenter.DoPatientInActiveGroup())
            {
                DialogResult result = MessageBoxCS.Show("Are you sure you want to add this patient to another screening group?", "Add to Group", MessageBoxButtons.YesNo);
                if (result == DialogResult.No)
                {
                    return;
                }
            }
            Presenter.OpenAddToGroupForm(argFindPatientEventArgs.PatientKey);
            // The list is refreshed after the form returns, whatever the user did in it.
            RefreshData();
           
        }

        private void btnRemoveFromGroup_Click(object sender, EventArgs e)
        {
            if (this.ugPatientScreeningGroupList.ActiveRow == null || this.ugPatientScreeningGroupList.ActiveRow is UltraGridFilterRow)
                return;
            DataRow row = ((this.ugPatientScreeningGroupList.ActiveRow.ListObject as DataRowView).Row);
            
            decimal mm_screen_group_key = (decimal)row["mm_screen_group_key"];

            // The group is locked before the user is asked. If the lock fails, the handler returns
            // before the try block, so it never unlocks a lock it does not hold.
            if (!Presenter.AdminGroupsService.LockMassSchedulingGroup(mm_screen_group_key, Presenter.AdminGroupsService.UserID))
            {
                MessageBoxCS.Show("The screening group is locked by another user");
                return;
            }

            try
            {
                String msg = "Are you sure you want to remove the patient from {0} screening group?";
                // The template is translated before formatting, so the translation is keyed on the
                // text that still contains the {0} placeholder.
                msg = string.Format(GUIIntercept.ApplyTranslation(msg), row["NAME"]);
                DialogResult result = MessageBoxCS.Show(msg, GUIIntercept.ApplyTranslation("Remove Patient"), MessageBoxButtons.YesNo,false);
                //if yes then remove patient from group
                if (result == DialogResult.Yes)
                {
                    // Removal and the refresh both run while the group is still locked.
                    Presenter.RemovePatientFromScreeningGroup(argFindPatientEventArgs.PatientKey, mm_screen_group_key);
                    RefreshData();
                }
            }
            finally
            {
                // Runs after Yes, No or an exception, so a successful lock is always released.
                Presenter.AdminGroupsService.UnLockMassSchedulingGroup(mm_screen_group_key, Presenter.AdminGroupsService.UserID);
            }
        }
        private void btnEditPatient_Click(object sender, EventArgs e)
        {
            Presenter.EditPatient(argFindPatientEventArgs.PatientKey);

        }

        private void SinglePatientSchedulingView_VisibleChanged(object sender, EventArgs e)
        {
            // The check avoids building the log call when debug logging is off.
            if (SchedulingWorkItem.Logger.IsDebugEnabled)
                SchedulingWorkItem.Logger.Debug("SinglePatientSchedulingView_VisibleChanged");

            //No need refresh on element deactivated nor closed
            if (parentElement == null || parentElement.IsElementClosing || !parentElement.IsElementActivated)
                return;

            RefreshData();
        }

        /// <summary>
        /// Public because it is also the handler for the parent element's ElementActivatedAction.
        /// </summary>
        public void RefreshData()
        {
            if (SchedulingWorkItem.Logger.IsDebugEnabled)
                SchedulingWorkItem.Logger.Debug("SinglePatientSchedulingView_RefreshData");

            RefreshList();
        }


        /// <summary>
        /// list the patient's screening groups
        /// </summary>
        private void RefreshList()
        {
            // Re-fetches and rebinds the data only; headers, title and column widths from the
            // first population are not redone.
            Presenter.getPatientScheduling(argFindPatientEventArgs.PatientKey);
            PatientSchedulingDataSource.DataSource = Presenter.PatientScheduling;
            this.ugPatientScreeningGroupList.DataSource = this.PatientSchedulingDataSource;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes this view from the primary workspace of the parent work item.
            ParentWorkItem.Workspaces[WorkspaceNames.PrimaryWorkspace].Close(this);
        }


        /// <summary>
        /// A right-click on an unselected data row makes it the active and selected row before the
        /// context menu opens. Activating the row also runs AfterRowActivate, so the menu's enabled
        /// items match the row under the cursor. Clicks on header elements are ignored, which
        /// leaves header sorting alone.
        /// </summary>
        private void ugPatientScreeningGroupList_MouseDown(object sender, MouseEventArgs e)
        {
            Point ptMousePos = e.Location;

            UIElement element = ((UltraGrid)sender).DisplayLayout.UIElement.ElementFromPoint(ptMousePos);

            if (element != null && !(element.Parent is HeaderUIElement))
            {
                UltraGridRow row = element.GetContext(typeof(UltraGridRow)) as UltraGridRow;

                if (e.Button == MouseButtons.Right)
                {
                    if (row != null && !row.Selected)
                    {
                        ugPatientScreeningGroupList.Selected.Rows.Clear();
                        ugPatientScreeningGroupList.ActiveRow = row;
                        row.Selected = true;
                    }
                }
            }
        }
    }
}
