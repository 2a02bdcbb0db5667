/*
 * Work item of the scheduling module; it holds the add-to-group form name and the module's shared
 * logger.
 */
using log4net;
using Microsoft.Practices.CompositeUI;

namespace Qualerex.MassScheduling.Scheduling
{
    public class SchedulingWorkItem : WorkItem
    {
        public const string AddPatientToGroupViewFormName = "AddPatientToGroupView";

        public static readonly ILog Logger = LogManager.GetLogger(typeof(SchedulingWorkItem));
    }
}
