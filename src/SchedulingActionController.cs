/*
 * Routes scheduling commands to the views they open: screening-group unscheduled tabs,
 * single-patient screening lists and the modal add-to-group dialog. Each tabbed view is stored in
 * WorkItem.Items under a string key, so a later command for the same group or patient finds and
 * reinitialises the existing view instead of building a new one. Tabs are shown in the primary
 * workspace, whose SmartPartClosing event is hooked so that closing an unscheduled tab tears down
 * and unregisters that view.
 */
using Qualerex.MassScheduling.Common;
using Qualerex.MassScheduling.Scheduling.SinglePatientScheduling;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.r2Common.ControlIntercept;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.WinForms;
using System;
using System.Windows.Forms;

namespace Qualerex.MassScheduling.Scheduling
{
    public class SchedulingActionController : Controller
    {
        private const string unscheduledViewName = "Unscheduled";
        private const string singlePatientSchedulingViewName = "Unscheduled";

        public SchedulingActionController()
        {
        }

        [CommandHandler("OpenUnscheduledViewCommand")]
        public void Action_OpenGroup(object sender, EventArgs e)
        {
            ScreeningGroupEventArgs args = e as ScreeningGroupEventArgs;
            if (args == null)
                return;

            // The lookup key is the group id, a space and the translated view name, the same
            // format CreateUnscheduledView uses. For example, group 42 gives "42 Unscheduled" when
            // the translation is unchanged, so both places must build the key the same way.
            UnscheduledView view = WorkItem.Items.Get<UnscheduledView>(args.ScreeningGroupId + " " + GUIIntercept.ApplyTranslation(unscheduledViewName));
            if (view == null)
            {
                view = CreateUnscheduledView(args.ScreeningGroupId, args.ScreeningGroupName);
                // A new view gets its presenter wired back to it before InitData and FirstLoad
                // run. A reused view skips this and only reloads its data.
                view.Presenter.View = view;
                view.InitData(args);
                view.FirstLoad();
            }
            else
            {
                view.InitData(args);
                view.RefreshData(true);
            }

            // Hooked on every open so that closing an unscheduled tab reaches
            // SchedulingActionController_SmartPartClosing.
            EventHelper.RegisterEvent(WorkItem.Workspaces[WorkspaceNames.PrimaryWorkspace], "SmartPartClosing", new EventHandler<WorkspaceCancelEventArgs>(SchedulingActionController_SmartPartClosing));
            WorkItem.Workspaces[WorkspaceNames.PrimaryWorkspace].Show(view);
        }

        [CommandHandler("ChangeSGNameinUnscheduledViewCommand")]
        public void Action_ChangeSGNameinUnscheduledView(object sender, EventArgs e)
        {
            ScreeningGroupEventArgs args = e as ScreeningGroupEventArgs;
            if (args == null)
                return;

            UnscheduledView view = WorkItem.Items.Get<UnscheduledView>(args.ScreeningGroupId + " " + GUIIntercept.ApplyTranslation(unscheduledViewName));
            if (view != null)
            {
                ISmartPartInfo info = view.GetSmartPartInfo(typeof(TabSmartPartInfo));
                // Rebuilds the title as group name plus translated view name, the same format
                // CreateUnscheduledView uses.
                info.Title = args.ScreeningGroupName + " " + GUIIntercept.ApplyTranslation(unscheduledViewName);
                // If the view is already hosted in a tab page, the page caption is set as well so
                // the visible tab shows the new name.
                if (view.Parent is TabPage)
                {
                    view.Parent.Text = info.Title;
                }
            }
        }

        [CommandHandler("SinglePatientSchedulingCommand")]
        public void Action_OpenSinglePatientSchedulingCommand(object sender, EventArgs e)
        {
            FindPatientEventArgs args = e as FindPatientEventArgs;
            if (args == null)
                return;

            // Single-patient views are keyed by the patient key alone, so reopening the same
            // patient reuses the view still held in Items.
            SinglePatientSchedulingView view = WorkItem.Items.Get<SinglePatientSchedulingView>(args.PatientKey.ToString());
            if (view == null)
            {
                view = CreateSinglePatientSchedulingView(args.PatientKey);
            }
            view.InitData(args);

            EventHelper.RegisterEvent(WorkItem.Workspaces[WorkspaceNames.PrimaryWorkspace], "SmartPartClosing", new EventHandler<WorkspaceCancelEventArgs>(SchedulingActionController_SmartPartClosing));
            WorkItem.Workspaces[WorkspaceNames.PrimaryWorkspace].Show(view);
        }

        [CommandHandler("OpenAddPatientToGroupCommand")]
        public void Action_OpenAddPatientToGroupCommand(object sender, EventArgs e)
        {
            OpenAddPatientToGroupEventArgs args = e as OpenAddPatientToGroupEventArgs;

            AddPatientToGroupView view = WorkItem.Items.Get<AddPatientToGroupView>(SchedulingWorkItem.AddPatientToGroupViewFormName);
            if (view == null)
            {
                view = WorkItem.Items.AddNew<AddPatientToGroupView>(SchedulingWorkItem.AddPatientToGroupViewFormName);
            }
            else
            {
                // Any earlier dialog is removed and disposed, and a fresh one is added under the
                // same name, so each opening starts from new state.
                WorkItem.Items.Remove(view);
                view.Dispose();
                view = WorkItem.Items.AddNew<AddPatientToGroupView>(SchedulingWorkItem.AddPatientToGroupViewFormName);
            }

            view.Presenter.View = view;
            view.InitData(args);
            // Opens modally, so the command handler blocks until the dialog closes.
            view.ShowDialog();
        }

        private void SchedulingActionController_SmartPartClosing(object sender, WorkspaceCancelEventArgs e)
        {
            TabWorkspace workspace = sender as TabWorkspace;
            if (workspace != null)
            {
                // Only unscheduled views are cleaned up here. Removing one from Items means the
                // next open for that group creates it again through CreateUnscheduledView.
                UnscheduledView view = e.SmartPart as UnscheduledView;
                if (view != null)
                {
                    view.CloseForm();
                    WorkItem.Items.Remove(view);
                }
            }
        }

        public UnscheduledView CreateUnscheduledView(decimal sgKey, string sgName)
        {
            string viewId = sgKey + " " + GUIIntercept.ApplyTranslation(unscheduledViewName);
            string title = sgName + " " + GUIIntercept.ApplyTranslation(unscheduledViewName);

            UnscheduledView view = WorkItem.Items.AddNew<UnscheduledView>(viewId);
            ISmartPartInfo info = view.GetSmartPartInfo(typeof(TabSmartPartInfo));
            info.Title = title;
            return view;
        }

        public SinglePatientSchedulingView CreateSinglePatientSchedulingView(decimal dPatientKey)
        {
            DataSetContainer dsc = RISDataStore.getInstance().getPatientDetails(dPatientKey);
            // The title is the first PERSON row's first and last names followed by " Screening
            // List", so the patient details must contain at least one person row.
            string title = dsc.patientDetail.PERSON[0].FIRST_NAME + " " + dsc.patientDetail.PERSON[0].LAST_NAME + " Screening List";

            SinglePatientSchedulingView view = WorkItem.Items.AddNew<SinglePatientSchedulingView>(dPatientKey.ToString());
            ISmartPartInfo info = view.GetSmartPartInfo(typeof(TabSmartPartInfo));
            info.Title = title;
            return view;
        }
    }
}
