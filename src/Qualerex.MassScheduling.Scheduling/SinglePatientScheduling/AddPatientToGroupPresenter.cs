/*
 * Serves the add-to-group dialog. It reads the screening groups of the type stored in the parent
 * work item's state through the data service, keeps the active ones that are not excluded, and
 * adds a patient to a chosen group. ParentWorkItem must hold a decimal under
 * ScreeningGroupTypeKey.
 */
using System.Data;
using System.Linq;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Qualerex.MassScheduling.Services.Interface;

namespace Qualerex.MassScheduling.Scheduling.SinglePatientScheduling
{
    public class AddPatientToGroupPresenter
    {
        public AddPatientToGroupView View { get; set; }

        [ServiceDependency]
        public ISchedulingData DataService { get; set; }

        [Dependency]
        public WorkItem ParentWorkItem { get; set; }

        /// <summary>
        /// The active screening groups of the work item's screening group type, but those given.
        /// </summary>
        public DataTable getScreeningGroups(decimal[] dExcludedGroupKeys)
        {
            DataTable dtGroups = DataService.getScreeningGroups((decimal)ParentWorkItem.State["ScreeningGroupTypeKey"]);
            // Clone copies the columns but no rows, giving an empty table of the same shape for
            // the imported rows.
            DataTable dtActiveGroups = dtGroups.Clone();
            foreach (DataRow row in dtGroups.Rows)
            {
                // ACTIVE must be exactly "Y"; a null exclusion array excludes nothing.
                if (row["ACTIVE"].ToString() == "Y" && (dExcludedGroupKeys == null || !dExcludedGroupKeys.Contains((decimal)row["MM_SCREEN_GROUP_KEY"])))
                {
                    dtActiveGroups.ImportRow(row);
                }
            }
            return dtActiveGroups;
        }

        public void AddPatientToScreeningGroup(decimal dPersonKey, decimal dMMScreenGroupKey)
        {
            DataService.AddPatientToScreeningGroup(dPersonKey, dMMScreenGroupKey);
        }
    }
}
