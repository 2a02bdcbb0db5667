/*
 * Supplies the data and actions behind a single patient's screening list. getPatientScheduling
 * loads the patient's screening-group rows into a table that OpenAddToGroupForm and
 * DoPatientInActiveGroup then read, so it must run before either of them. Other actions raise
 * root-level commands with event args to open the unscheduled tab, the add-to-group dialog, a PDF
 * preview, report printing or the patient editor. The data services and parent work item are
 * injected, and the parent work item's state must supply the screening group type key.
 */
using Qualerex.MassScheduling.Services.Interface;
using Qualerex.CompositeUI.Common;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common;
using Velneto.RISr2.r2Common.ControlIntercept;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using MassScheduling.Services.Interface;
using Qualerex.MassScheduling.Common;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Qualerex.MassScheduling.Scheduling
{
    public class SinglePatientSchedulingPresenter
    {
        [ServiceDependency]
        public ISchedulingData DataService
        {
            get;
            set;
        }

        [ServiceDependency]
        public IAdminGroupsService AdminGroupsService
        {
            get;
            set;
        }

        [Dependency]
        public WorkItem ParentWorkItem
        {
            get; set;
        }

        private DataTable dtPatientScheduling;
        public DataTable PatientScheduling
        {
            get { return dtPatientScheduling; }
        }

        public SinglePatientSchedulingPresenter()
        {
        }

        public void getPatientScheduling(decimal dPersonKey)
        {
            // The parent work item's "ScreeningGroupTypeKey" state must hold a decimal, otherwise
            // the unboxing cast throws. The result replaces any previously loaded table.
            dtPatientScheduling = DataService.getPatientScheduling(dPersonKey, (decimal)ParentWorkItem.State["ScreeningGroupTypeKey"]);

        }

        public PatientDetail getPatientDetails(decimal dPersonKey)
        {
            DataSetContainer dsc = RISDataStore.getInstance().getPatientDetails(dPersonKey);
            return dsc.patientDetail;
        }

        public void OpenAddToGroupForm(decimal dPersonKey)
        {
            OpenAddPatientToGroupEventArgs args = new OpenAddPatientToGroupEventArgs();
            args.PatientKey = dPersonKey;
            // Passes the key of every group the patient already belongs to, read from the loaded
            // table's MM_SCREEN_GROUP_KEY column.
            args.ScreenGroupKeys = PatientScheduling.AsEnumerable().Select(s => s.Field<decimal>("MM_SCREEN_GROUP_KEY")).ToArray();
            // The command is handled by
            // SchedulingActionController.Action_OpenAddPatientToGroupCommand, which opens the
            // add-to-group dialog modally.
            CustomCommandHelper.Execute(ParentWorkItem.RootWorkItem.Commands["OpenAddPatientToGroupCommand"], args);
        }

        public bool DoPatientInActiveGroup()
        {
            foreach (DataRow dr in PatientScheduling.Rows)
            {
                // This is an exact, case-sensitive match on "Y". The loop returns at the first
                // active row, and an empty table gives false.
                if (dr["ACTIVE"].ToString() == "Y")
                {
                    return true;
                }
            }
            return false;
        }

        public void RemovePatientFromScreeningGroup(decimal dPersonKey, decimal dScreeningGroupKey)
        {
            DataService.RemovePatientFromScreeningGroup(dPersonKey, dScreeningGroupKey);
        }

        public void PrintCallInLetter(decimal dSPSId)
        {
            OpenPdfPreviewEventArgs args = new OpenPdfPreviewEventArgs();
            args.SPSId = dSPSId;
        
            CustomCommandHelper.Execute(ParentWorkItem.RootWorkItem.Commands["OpenPdfPreviewCommand"], args);         

        }

		/// <summary>
		/// Returns an empty string once the print command has been raised, or a message for the
		/// caller when the study has no performed step yet.
		/// </summary>
		public string PrintReport(decimal dPersonKey, decimal dSPSId)
        {
            string sReturn = string.Empty;
			DataSetContainer dsPatient = RISDataStore.getInstance().getSPSDetails(dSPSId);

			// With no PPS row there is no report key to send, so no command is raised.
			if (dsPatient.ppsDetail.PPS.Rows.Count == 0)
			{
				sReturn = "Cannot print report since the study doesn't have one yet";
			}
			else
			{
				DistributeMassReportEventArgs distributeMassReportEventArgs = new DistributeMassReportEventArgs
				{
					PersonKey = dPersonKey,
					PatientID = dsPatient.patientDetail.PATIENT_ID_LIST[0].PATIENT_ID,
					PatientFullName = dsPatient.patientDetail.PERSON[0].FIRST_NAME + " " + dsPatient.patientDetail.PERSON[0].LAST_NAME,
					SPSId = dSPSId,
					ReportKey = dsPatient.ppsDetail.PPS[0].REPORT_KEY,
					StatusKey = dsPatient.spsDetail.SPS[0].STATUS_KEY
				};         

				CustomCommandHelper.Execute(ParentWorkItem.RootWorkItem.Commands["PrintReportCommand"], distributeMassReportEventArgs);
			}
            return sReturn;

        }


        public bool OpenUnscheduledTab(decimal dPersonKey, decimal dScreeningGroupKey, string sScreeningGroupName)
        {
            string userId = AdminGroupsService.UserID;
            // The group is locked for the current user before its tab opens. If the lock is
            // refused, nothing opens and false is returned.
            if(AdminGroupsService.LockMassSchedulingGroup(dScreeningGroupKey, userId))
            {
                ScreeningGroupEventArgs eventArgs = new ScreeningGroupEventArgs()
                {
                    ScreeningGroupId = dScreeningGroupKey,
                    ScreeningGroupName = sScreeningGroupName,
                    UserID = userId,
                    PatientsCount = 1,
                    PersonKey = dPersonKey
                };

                // The command is handled by SchedulingActionController.Action_OpenGroup, which
                // reuses or creates the group's unscheduled tab.
                CustomCommandHelper.Execute(ParentWorkItem.RootWorkItem.Commands["OpenUnscheduledViewCommand"], eventArgs);
                return true;
            }
            else
            {
                return false;
            }
        }

        public void EditPatient(decimal dPersonKey)
        {
              FindPatientEventArgs e = new FindPatientEventArgs();
              e.PatientKey = dPersonKey;
              CustomCommandHelper.Execute(ParentWorkItem.RootWorkItem.Commands["OpenEditPatientFormCommand"], e);
		}
    }
}
