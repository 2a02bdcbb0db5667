using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using MassScheduling.Services.Interface;
using Qualerex.MassScheduling.Services;
using Qualerex.MassScheduling.Services.Interface;

namespace Qualerex.MassScheduling.Scheduling
{
    /// <summary>
    /// The module's start: the host adds it to its root work item, where it reads the host's settings
    /// ("ScreeningGroupTypeKey", "UserID"), and calls Load.
    /// </summary>
    public class SchedulingModuleInit : ModuleInit
    {
        [Dependency]
        public WorkItem RootWorkItem { get; set; }

        public override void Load()
        {
            ISchedulingData dataService = new SchedulingDataService();
            RootWorkItem.Services.Add<ISchedulingData>(dataService);
            RootWorkItem.Services.Add<IAdminGroupsService>(new AdminGroupsService((string)RootWorkItem.State["UserID"]));

            decimal dScreeningGroupTypeKey = (decimal)RootWorkItem.State["ScreeningGroupTypeKey"];
            SchedulingWorkItem workItem = RootWorkItem.WorkItems.AddNew<SchedulingWorkItem>();
            workItem.State["ScreeningGroupTypeKey"] = dScreeningGroupTypeKey;
            workItem.State["MassScreeningGroupTypeRow"] = dataService.getScreeningGroupType(dScreeningGroupTypeKey);
            workItem.Items.AddNew<SchedulingActionController>();
        }
    }
}
