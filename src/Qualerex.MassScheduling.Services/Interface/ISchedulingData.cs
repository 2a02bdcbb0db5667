/*
 * Declares the data calls of mass scheduling: a group's unscheduled worklist, procedures,
 * modalities, durations and default timeslots, proposing and then saving appointments for a group,
 * and reading or changing group membership. ScheduleSelected fills pending search results that
 * SaveMammoMassSearchResults later turns into SPS rows, so the two are called in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Velneto.RISr2.Datastore.WebReference;

namespace Qualerex.MassScheduling.Services.Interface
{
    public interface ISchedulingData
    {
        DataTable getUnscheduledPatientsByScreenGroup(decimal dMMScreenGroupKey, out int vipCount, string sViewName);
        DataTable getProceduresData(string sSPSCodeKeys);
        DataTable getModalitiesData(decimal dSPSCode);
        MammoDefaultTimeslot.MAMMO_DEFAULT_TIMESLOTDataTable getDefaultTimeslotsData(decimal dScreeningGroupTypeKey);
        decimal getDurationBySPS(decimal dSPSCode);
        decimal ScheduleSelected(MammoDefaultTimeslot timeslots, List<decimal> patientKeys, int[] availabilityIndicators, List<decimal> modalityKeys,
            decimal dSpsCodeKey, DateTime dtStart, DateTime dtEnd, decimal dDuration, decimal dMMScreenGroupKey, decimal dScreeningGroupTypeKey);
        decimal[] SaveMammoMassSearchResults(decimal dMMScreenGroupKey, decimal dScreeningGroupTypeKey);
        DataTable getPatientScheduling(decimal dPersonKey, decimal dScreeningGroupTypeKey);
        void RemovePatientFromScreeningGroup(decimal dPersonKey, decimal dMMScreenGroupKey);
        MassScreeningType.MASS_SCREENING_GROUP_TYPERow getScreeningGroupType(decimal dScreeningGroupTypeKey);
        DataTable getScreeningGroups(decimal dScreeningGroupTypeKey);
        void AddPatientToScreeningGroup(decimal dPersonKey, decimal dMMScreenGroupKey);
    }
}
