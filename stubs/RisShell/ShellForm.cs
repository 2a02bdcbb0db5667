// Stand-in for the RIS shell's main window: a composite element holding the primary tab workspace.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.WinForms;
using MassScheduling.Services.Interface;
using Qualerex.CompositeUI.Common;
using Qualerex.MassScheduling.Common;
using Qualerex.MassScheduling.Scheduling;
using Qualerex.MassScheduling.Services.Interface;

namespace RisShell
{
    public class ShellForm : Form, ICompositElement
    {
        private bool bClosing;

        public WorkItem RootWorkItem { get; private set; }
        public TabWorkspace Workspace { get; private set; }

        public ShellForm(string sUserID, decimal dScreeningGroupTypeKey)
        {
            Text = "RIS - Mass Scheduling (" + sUserID + ")";
            Size = new Size(1200, 760);
            Workspace = new TabWorkspace();
            Workspace.Dock = DockStyle.Fill;
            Controls.Add(Workspace);

            RootWorkItem = new WorkItem();
            RootWorkItem.State["UserID"] = sUserID;
            RootWorkItem.State["ScreeningGroupTypeKey"] = dScreeningGroupTypeKey;
            RootWorkItem.Workspaces.Add(Workspace, WorkspaceNames.PrimaryWorkspace);
            RootWorkItem.Items.AddNew<ShellCommands>();
            RootWorkItem.Items.AddNew<SchedulingModuleInit>().Load();
        }

        #region ICompositElement Members

        public bool IsElementClosing
        {
            get { return bClosing; }
        }

        public bool IsElementActivated
        {
            get { return !bClosing && Visible; }
        }

        public event Action ElementActivatedAction;

        #endregion

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (ElementActivatedAction != null)
                ElementActivatedAction();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            bClosing = true;
            base.OnFormClosing(e);
        }

        /// <summary>
        /// The screening admin worklist's "open group": lock it, then open its unscheduled worklist.
        /// </summary>
        public void OpenGroup(decimal dMMScreenGroupKey)
        {
            IAdminGroupsService adminService = RootWorkItem.Services.Get<IAdminGroupsService>();
            ISchedulingData dataService = RootWorkItem.Services.Get<ISchedulingData>();
            DataRow[] groups = dataService.getScreeningGroups((decimal)RootWorkItem.State["ScreeningGroupTypeKey"]).Select("MM_SCREEN_GROUP_KEY = " + dMMScreenGroupKey);
            if (groups.Length == 0 || !adminService.LockMassSchedulingGroup(dMMScreenGroupKey, adminService.UserID))
            {
                MessageBox.Show("The screening group " + dMMScreenGroupKey + " is locked by another user or does not exist.", "Mass Scheduling");
                return;
            }
            ScreeningGroupEventArgs args = new ScreeningGroupEventArgs();
            args.ScreeningGroupId = dMMScreenGroupKey;
            args.ScreeningGroupName = (string)groups[0]["NAME"];
            args.UserID = adminService.UserID;
            args.PatientsCount = Convert.ToDecimal(groups[0]["PATIENTS_COUNT"]);
            CustomCommandHelper.Execute(RootWorkItem.Commands["OpenUnscheduledViewCommand"], args);
        }

        /// <summary>
        /// The screening admin worklist's rename of a group: its open unscheduled worklist takes the new name.
        /// </summary>
        public void RenameGroup(decimal dMMScreenGroupKey, string sName)
        {
            ScreeningGroupEventArgs args = new ScreeningGroupEventArgs();
            args.ScreeningGroupId = dMMScreenGroupKey;
            args.ScreeningGroupName = sName;
            CustomCommandHelper.Execute(RootWorkItem.Commands["ChangeSGNameinUnscheduledViewCommand"], args);
        }

        /// <summary>
        /// The patient search's "screening list".
        /// </summary>
        public void OpenPatient(decimal dPersonKey)
        {
            FindPatientEventArgs args = new FindPatientEventArgs();
            args.PatientKey = dPersonKey;
            CustomCommandHelper.Execute(RootWorkItem.Commands["SinglePatientSchedulingCommand"], args);
        }
    }
}
