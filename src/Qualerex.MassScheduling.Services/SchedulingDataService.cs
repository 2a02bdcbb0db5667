/*
 * Implements the scheduling data calls against the shared in-memory RisDatabase, doing its row
 * selects and changes while holding SyncRoot. Group membership lives in MM_SCREEN_GROUP_MEMBER,
 * where a null SPS_ID marks a member not yet scheduled. Scheduling runs in two steps. First,
 * ScheduleSelected replaces a group's pending rows in MAMMO_MASS_SEARCH_RESULTS with the slots it
 * finds. Then SaveMammoMassSearchResults turns those rows into SPS appointments and links each
 * member to its new SPS id. Default timeslots and modality availability decide where patients can
 * be placed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Qualerex.MassScheduling.Services.Interface;
using RisServer;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;

namespace Qualerex.MassScheduling.Services
{
    /// <summary>
    /// The mass scheduling data calls of the RIS server.
    /// </summary>
    public class SchedulingDataService : ISchedulingData
    {
        /// <summary>
        /// Status key written on each SPS row created from search results.
        /// </summary>
        private const decimal dScheduledStatusKey = 10;

        #region Worklist

        /// <summary>
        /// Builds a fresh table for a worklist grid from whatever view is named: a Checked column
        /// defaulting to false, a 1-based row number, and eight columns typed as in the view. The
        /// group's rows come sorted by last name, then first name. VIP rows are left out and only
        /// counted in vipCount, so the numbers stay consecutive among the rows shown.
        /// </summary>
        public DataTable getUnscheduledPatientsByScreenGroup(decimal dMMScreenGroupKey, out int vipCount, string sViewName)
        {
            RisDatabase db = RisDatabase.Current;
            DataTable dtView = db.GetTable(sViewName);
            DataTable dtPatients = new DataTable("UNSCHEDULED_PATIENTS");
            dtPatients.Columns.Add("Checked", typeof(bool)).DefaultValue = false;
            dtPatients.Columns.Add("#", typeof(int));
            foreach (string sColumn in new[] { "PATIENT_PERSON_KEY", "SPS_CODE_KEY", "MODALITY_KEY", "PATIENT_ID", "LAST_NAME", "FIRST_NAME", "BIRTH_DATE", "EMAIL" })
            {
                // If the view lacks a listed column, Columns[name] is null and this line throws.
                dtPatients.Columns.Add(sColumn, dtView.Columns[sColumn].DataType);
            }
            // Set before the lock so the out parameter is assigned on every path.
            vipCount = 0;
            lock (db.SyncRoot)
            {
                foreach (DataRow drView in dtView.Select("MM_SCREEN_GROUP_KEY = " + dMMScreenGroupKey, "LAST_NAME, FIRST_NAME"))
                {
                    if (drView["VIP"].ToString() == "Y")
                    {
                        vipCount++;
                        continue;
                    }
                    DataRow drPatient = dtPatients.NewRow();
                    // The number is the row count before adding plus one, so the third non-VIP row
                    // gets 3 however many VIP rows came before it.
                    drPatient["#"] = dtPatients.Rows.Count + 1;
                    // Starts at 2 to skip Checked and #, which the view lacks; the remaining
                    // columns are copied by name.
                    for (int i = 2; i < dtPatients.Columns.Count; i++)
                    {
                        drPatient[i] = drView[dtPatients.Columns[i].ColumnName];
                    }
                    dtPatients.Rows.Add(drPatient);
                }
            }
            return dtPatients;
        }

        /// <summary>
        /// Removes only the patient's unscheduled membership rows in the group, leaving rows linked
        /// to an SPS; it saves even when nothing was removed.
        /// </summary>
        public void RemovePatientFromScreeningGroup(decimal dPersonKey, decimal dMMScreenGroupKey)
        {
            RisDatabase db = RisDatabase.Current;
            lock (db.SyncRoot)
            {
                foreach (DataRow drMember in GetUnscheduledMembers(db, dMMScreenGroupKey, dPersonKey))
                {
                    drMember.Table.Rows.Remove(drMember);
                }
                db.Save();
            }
        }

        /// <summary>
        /// Adds a row of group key, person key and null SPS_ID, by column position, unless the
        /// patient already has an unscheduled row in that group. Repeated calls therefore add one
        /// row, and an earlier scheduled membership does not block a new one.
        /// </summary>
        public void AddPatientToScreeningGroup(decimal dPersonKey, decimal dMMScreenGroupKey)
        {
            RisDatabase db = RisDatabase.Current;
            lock (db.SyncRoot)
            {
                if (GetUnscheduledMembers(db, dMMScreenGroupKey, dPersonKey).Length == 0)
                {
                    db.GetTable("MM_SCREEN_GROUP_MEMBER").Rows.Add(dMMScreenGroupKey, dPersonKey, DBNull.Value);
                    db.Save();
                }
            }
        }

        #endregion Worklist

        #region Screening Groups

        public MassScreeningType.MASS_SCREENING_GROUP_TYPERow getScreeningGroupType(decimal dScreeningGroupTypeKey)
        {
            MassScreeningType dsType = new MassScreeningType();
            RisDatabase db = RisDatabase.Current;
            lock (db.SyncRoot)
            {
                RISDataStore.Copy(db.GetTable("MASS_SCREENING_GROUP_TYPE").Select("SCREENING_GROUP_TYPE_KEY = " + dScreeningGroupTypeKey), dsType.MASS_SCREENING_GROUP_TYPE);
            }
            // Null when no type row matches the key.
            return dsType.MASS_SCREENING_GROUP_TYPE.Rows.Count == 0 ? null : dsType.MASS_SCREENING_GROUP_TYPE[0];
        }

        /// <summary>
        /// Lists the type's groups by name. PATIENTS_COUNT counts only the members still
        /// unscheduled (SPS_ID null), whichever persons they are.
        /// </summary>
        public DataTable getScreeningGroups(decimal dScreeningGroupTypeKey)
        {
            DataTable dtGroups = new DataTable("MM_SCREEN_GROUP");
            dtGroups.Columns.Add("MM_SCREEN_GROUP_KEY", typeof(decimal));
            dtGroups.Columns.Add("NAME", typeof(string));
            dtGroups.Columns.Add("ACTIVE", typeof(string));
            dtGroups.Columns.Add("PATIENTS_COUNT", typeof(decimal));
            RisDatabase db = RisDatabase.Current;
            lock (db.SyncRoot)
            {
                foreach (DataRow drGroup in db.GetTable("MM_SCREEN_GROUP").Select("SCREENING_GROUP_TYPE_KEY = " + dScreeningGroupTypeKey, "NAME"))
                {
                    int iCount = db.GetTable("MM_SCREEN_GROUP_MEMBER").Select("MM_SCREEN_GROUP_KEY = " + drGroup["MM_SCREEN_GROUP_KEY"] + " AND SPS_ID IS NULL").Length;
                    dtGroups.Rows.Add(drGroup["MM_SCREEN_GROUP_KEY"], drGroup["NAME"], drGroup["ACTIVE"], iCount);
                }
            }
            return dtGroups;
        }

        /// <summary>
        /// Gives one row per membership of the person in any group of the type, scheduled or not.
        /// For a scheduled membership it adds the SPS status and start time and the procedure
        /// description; these stay DBNull when the SPS id is null or no SPS or code row is found.
        /// </summary>
        public DataTable getPatientScheduling(decimal dPersonKey, decimal dScreeningGroupTypeKey)
        {
            DataTable dtScheduling = new DataTable("PATIENT_SCHEDULING");
            dtScheduling.Columns.Add("MM_SCREEN_GROUP_KEY", typeof(decimal));
            dtScheduling.Columns.Add("NAME", typeof(string));
            dtScheduling.Columns.Add("ACTIVE", typeof(string));
            dtScheduling.Columns.Add("SPS_ID", typeof(decimal));
            dtScheduling.Columns.Add("STATUS_KEY", typeof(decimal));
            dtScheduling.Columns.Add("START_TIME", typeof(DateTime));
            dtScheduling.Columns.Add("STUDY", typeof(string));
            RisDatabase db = RisDatabase.Current;
            lock (db.SyncRoot)
            {
                foreach (DataRow drGroup in db.GetTable("MM_SCREEN_GROUP").Select("SCREENING_GROUP_TYPE_KEY = " + dScreeningGroupTypeKey, "NAME"))
                {
                    foreach (DataRow drMember in db.GetTable("MM_SCREEN_GROUP_MEMBER").Select("MM_SCREEN_GROUP_KEY = " + drGroup["MM_SCREEN_GROUP_KEY"] + " AND PERSON_KEY = " + dPersonKey))
                    {
                        DataRow drSPS = drMember["SPS_ID"] == DBNull.Value ? null : db.GetTable("SPS").Select("SPS_ID = " + drMember["SPS_ID"]).FirstOrDefault();
                        DataRow drCode = drSPS == null ? null : db.GetTable("SPS_CODE").Select("SPS_CODE_KEY = " + drSPS["SPS_CODE_KEY"]).FirstOrDefault();
                        dtScheduling.Rows.Add(drGroup["MM_SCREEN_GROUP_KEY"], drGroup["NAME"], drGroup["ACTIVE"], drMember["SPS_ID"],
                            drSPS == null ? DBNull.Value : drSPS["STATUS_KEY"], drSPS == null ? DBNull.Value : drSPS["START_TIME"], drCode == null ? DBNull.Value : drCode["DESCRIPTION"]);
                    }
                }
            }
            return dtScheduling;
        }

        #endregion Screening Groups

        #region Procedures

        /// <summary>
        /// Parses a comma-separated list of SPS code keys; for example " 3, 7,,12" gives keys 3, 7
        /// and 12. Null or empty input gives an empty table, and a part that is not a number makes
        /// decimal.Parse throw.
        /// </summary>
        public DataTable getProceduresData(string sSPSCodeKeys)
        {
            SPSCodes dsCodes = new SPSCodes();
            RisDatabase db = RisDatabase.Current;
            lock (db.SyncRoot)
            {
                foreach (string sKey in (sSPSCodeKeys ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    RISDataStore.Copy(db.GetTable("SPS_CODE").Select("SPS_CODE_KEY = " + decimal.Parse(sKey.Trim())), dsCodes.SPS_CODE);
                }
            }
            return dsCodes.SPS_CODE;
        }

        /// <summary>
        /// Lists each modality linked to the code, unchecked, in the order of the link rows.
        /// </summary>
        public DataTable getModalitiesData(decimal dSPSCode)
        {
            DataTable dtModalities = new DataTable("MODALITY");
            dtModalities.Columns.Add("Checked", typeof(bool));
            dtModalities.Columns.Add("MODALITY_KEY", typeof(decimal));
            dtModalities.Columns.Add("NAME", typeof(string));
            RisDatabase db = RisDatabase.Current;
            lock (db.SyncRoot)
            {
                foreach (DataRow drLink in db.GetTable("SPS_CODE_MODALITY").Select("SPS_CODE_KEY = " + dSPSCode))
                {
                    foreach (DataRow drModality in db.GetTable("MODALITY").Select("MODALITY_KEY = " + drLink["MODALITY_KEY"]))
                    {
                        dtModalities.Rows.Add(false, drModality["MODALITY_KEY"], drModality["NAME"]);
                    }
                }
            }
            return dtModalities;
        }

        public decimal getDurationBySPS(decimal dSPSCode)
        {
            RisDatabase db = RisDatabase.Current;
            lock (db.SyncRoot)
            {
                DataRow drCode = db.GetTable("SPS_CODE").Select("SPS_CODE_KEY = " + dSPSCode).FirstOrDefault();
                // Returns 0 for an unknown code; ScheduleSelected places nothing in a slot whose
                // duration is not positive.
                return drCode == null ? 0 : (decimal)drCode["DURATION"];
            }
        }

        /// <summary>
        /// Returns the type's active timeslots, ordered by start time, in a new typed table.
        /// </summary>
        public MammoDefaultTimeslot.MAMMO_DEFAULT_TIMESLOTDataTable getDefaultTimeslotsData(decimal dScreeningGroupTypeKey)
        {
            MammoDefaultTimeslot dsTimeslots = new MammoDefaultTimeslot();
            RisDatabase db = RisDatabase.Current;
            lock (db.SyncRoot)
            {
                RISDataStore.Copy(GetActiveTimeslots(db, dScreeningGroupTypeKey), dsTimeslots.MAMMO_DEFAULT_TIMESLOT);
            }
            return dsTimeslots.MAMMO_DEFAULT_TIMESLOT;
        }

        #endregion Procedures

        #region MammoSchedule

        /// <summary>
        /// Walks the days from dtStart to dtEnd. Within each active timeslot period of the type, it
        /// steps through back-to-back slots whose length comes from GetSlotDuration. Each slot that
        /// lies inside the range is offered to every listed modality that is free, one patient per
        /// modality, in patientKeys order. It returns how many patients were placed. For example, a
        /// 09:00 to 10:00 period, a 20-minute duration and two free modalities give six places:
        /// 09:00, 09:20 and 09:40 on each modality.
        /// </summary>
        public decimal ScheduleSelected(MammoDefaultTimeslot timeslots, List<decimal> patientKeys, int[] availabilityIndicators, List<decimal> modalityKeys,
            decimal dSpsCodeKey, DateTime dtStart, DateTime dtEnd, decimal dDuration, decimal dMMScreenGroupKey, decimal dScreeningGroupTypeKey)
        {
            RisDatabase db = RisDatabase.Current;
            lock (db.SyncRoot)
            {
                DataTable dtResults = db.GetTable("MAMMO_MASS_SEARCH_RESULTS");
                // The group's old pending rows are removed first, so IsSlotFree no longer counts
                // them; pending rows of other groups still block slots.
                foreach (DataRow drOld in dtResults.Select("MM_SCREEN_GROUP_KEY = " + dMMScreenGroupKey))
                {
                    dtResults.Rows.Remove(drOld);
                }
                DataRow[] drPeriods = GetActiveTimeslots(db, dScreeningGroupTypeKey);
                int iPlaced = 0;
                // The loop includes dtEnd's date and stops once all patients are placed.
                for (DateTime dtDay = dtStart.Date; dtDay <= dtEnd.Date && iPlaced < patientKeys.Count; dtDay = dtDay.AddDays(1))
                {
                    foreach (DataRow drPeriod in drPeriods)
                    {
                        // Only the times of day of FROM_TIME and TO_TIME are used, set on the
                        // current day.
                        DateTime dtSlot = dtDay + ((DateTime)drPeriod["FROM_TIME"]).TimeOfDay;
                        DateTime dtPeriodEnd = dtDay + ((DateTime)drPeriod["TO_TIME"]).TimeOfDay;
                        while (iPlaced < patientKeys.Count)
                        {
                            // The length is looked up at each slot's start, so a timeslot row
                            // covering part of the period changes the step inside it.
                            decimal dSlotDuration = GetSlotDuration(timeslots, dtSlot.TimeOfDay, dDuration);
                            DateTime dtSlotEnd = dtSlot.AddMinutes((double)dSlotDuration);
                            // Ends the period when the next slot would run past its end, or when
                            // the duration is not positive; a zero step would never move dtSlot
                            // forward.
                            if (dSlotDuration <= 0 || dtSlotEnd > dtPeriodEnd)
                            {
                                break;
                            }
                            // Slots before dtStart's time on the first day, or after dtEnd on the
                            // last, are skipped but still advance the step.
                            if (dtSlot >= dtStart && dtSlotEnd <= dtEnd)
                            {
                                foreach (decimal dModalityKey in modalityKeys)
                                {
                                    if (iPlaced < patientKeys.Count && IsSlotFree(db, dModalityKey, dtSlot, dtSlotEnd, availabilityIndicators))
                                    {
                                        // The new row is in MAMMO_MASS_SEARCH_RESULTS, so later
                                        // IsSlotFree checks see that modality's slot as taken.
                                        dtResults.Rows.Add(dMMScreenGroupKey, patientKeys[iPlaced++], dSpsCodeKey, dModalityKey, dtSlot, dtSlotEnd);
                                    }
                                }
                            }
                            // The next slot starts where this one ends, whether or not anyone was
                            // placed.
                            dtSlot = dtSlotEnd;
                        }
                    }
                }
                return iPlaced;
            }
        }

        /// <summary>
        /// Turns the group's pending results, earliest first, into new SPS rows with the scheduled
        /// status. It links the patient's unscheduled memberships in the group to the new id,
        /// removes the pending row, and returns the new ids in order.
        /// </summary>
        public decimal[] SaveMammoMassSearchResults(decimal dMMScreenGroupKey, decimal dScreeningGroupTypeKey)
        {
            List<decimal> lstSPSIds = new List<decimal>();
            RisDatabase db = RisDatabase.Current;
            lock (db.SyncRoot)
            {
                DataTable dtSPS = db.GetTable("SPS");
                DataTable dtResults = db.GetTable("MAMMO_MASS_SEARCH_RESULTS");
                // New ids count up from the current highest: with 41 as the highest, the next rows
                // get 42, 43 and so on; an empty table starts at 1 through DefaultIfEmpty(0).
                decimal dSPSId = dtSPS.AsEnumerable().Select(dr => dr.Field<decimal>("SPS_ID")).DefaultIfEmpty(0).Max();
                foreach (DataRow drResult in dtResults.Select("MM_SCREEN_GROUP_KEY = " + dMMScreenGroupKey, "START_TIME"))
                {
                    dSPSId++;
                    dtSPS.Rows.Add(dSPSId, drResult["PATIENT_PERSON_KEY"], drResult["SPS_CODE_KEY"], drResult["MODALITY_KEY"], drResult["START_TIME"], drResult["END_TIME"], dScheduledStatusKey);
                    foreach (DataRow drMember in GetUnscheduledMembers(db, dMMScreenGroupKey, (decimal)drResult["PATIENT_PERSON_KEY"]))
                    {
                        drMember["SPS_ID"] = dSPSId;
                    }
                    // Select returned a separate array, so removing the row here does not disturb
                    // the loop.
                    dtResults.Rows.Remove(drResult);
                    lstSPSIds.Add(dSPSId);
                }
                db.Save();
            }
            return lstSPSIds.ToArray();
        }

        #endregion MammoSchedule

        #region Private

        /// <summary>
        /// The person's membership rows in the group that have no SPS yet.
        /// </summary>
        private static DataRow[] GetUnscheduledMembers(RisDatabase db, decimal dMMScreenGroupKey, decimal dPersonKey)
        {
            return db.GetTable("MM_SCREEN_GROUP_MEMBER").Select("MM_SCREEN_GROUP_KEY = " + dMMScreenGroupKey + " AND PERSON_KEY = " + dPersonKey + " AND SPS_ID IS NULL");
        }

        /// <summary>
        /// The type's active timeslots, ordered by FROM_TIME.
        /// </summary>
        private static DataRow[] GetActiveTimeslots(RisDatabase db, decimal dScreeningGroupTypeKey)
        {
            return db.GetTable("MAMMO_DEFAULT_TIMESLOT").Select("SCREENING_GROUP_TYPE_KEY = " + dScreeningGroupTypeKey + " AND ACTIVE = 'Y'", "FROM_TIME");
        }

        // The duration of the exception timeslot that covers the time, else the study's duration.
        private static decimal GetSlotDuration(MammoDefaultTimeslot timeslots, TimeSpan tsTime, decimal dDuration)
        {
            // The first matching row in table order wins. FROM_TIME is inclusive and TO_TIME
            // exclusive, so a 12:00 to 13:00 row covers 12:00 and 12:59 but not 13:00.
            foreach (MammoDefaultTimeslot.MAMMO_DEFAULT_TIMESLOTRow drTimeslot in timeslots.MAMMO_DEFAULT_TIMESLOT)
            {
                if (drTimeslot.FROM_TIME.TimeOfDay <= tsTime && tsTime < drTimeslot.TO_TIME.TimeOfDay)
                {
                    return drTimeslot.DURATION;
                }
            }
            return dDuration;
        }

        // Free: no appointment or pending search result of the modality overlaps, and (with indicators) inside an availability block of the modality.
        private static bool IsSlotFree(RisDatabase db, decimal dModalityKey, DateTime dtSlot, DateTime dtSlotEnd, int[] availabilityIndicators)
        {
            // The overlap test leaves the ends open: a 09:00 to 09:20 booking and a 09:20 to 09:40
            // slot do not clash.
            string sFilter = "MODALITY_KEY = " + dModalityKey;
            if (db.GetTable("SPS").Select(sFilter).Concat(db.GetTable("MAMMO_MASS_SEARCH_RESULTS").Select(sFilter))
                .Any(dr => (DateTime)dr["START_TIME"] < dtSlotEnd && dtSlot < (DateTime)dr["END_TIME"]))
            {
                return false;
            }
            // With no indicators, only the overlap check applies.
            if (availabilityIndicators == null || availabilityIndicators.Length == 0)
            {
                return true;
            }
            // DayOfWeek as a number, Sunday 0 to Saturday 6, matched against the comma-separated
            // WEEK_DAYS text; for example "1,2,3" covers Monday to Wednesday.
            string sWeekDay = ((int)dtSlot.DayOfWeek).ToString();
            // A block qualifies when its indicator is listed, its FROM_TIME is at or before the
            // slot's start, and its TO_TIME's time of day is not before the slot's end, measured
            // from midnight of the slot's day.
            return db.GetTable("MODALITY_AVAILABILITY").Select(sFilter).Any(dr =>
                availabilityIndicators.Contains(Convert.ToInt32(dr["AVAILABILITY_INDICATOR"]))
                && dr["WEEK_DAYS"].ToString().Split(',').Contains(sWeekDay)
                && ((DateTime)dr["FROM_TIME"]).TimeOfDay <= dtSlot.TimeOfDay
                && dtSlotEnd - dtSlot.Date <= ((DateTime)dr["TO_TIME"]).TimeOfDay);
        }

        #endregion Private
    }
}
