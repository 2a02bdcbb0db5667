/*
 * Holds the unscheduled patients, procedures, modalities and default timeslots of one mass
 * screening group, loading each table through the injected scheduling data service and keeping a
 * "Checked" flag on patient and modality rows. LoadPresenter has to run first, because it reads
 * the screening group type key and row from the parent work item's state, and most later calls
 * read that row. The duration fetched for an SPS code feeds the timeslot grid, the single-modality
 * schedule window, the modality viewer and the mass scheduling call. That call also gets merged
 * non-standard timeslots and parsed availability indicator ids. Report distribution, the modality
 * viewer and patient editing are handed to commands of the root work item.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Qualerex.CompositeUI.Common;
using Qualerex.MassScheduling.Common;
using Qualerex.MassScheduling.Common.UI;
using Qualerex.MassScheduling.Services.Interface;
using Velneto.RISr2.Datastore.WebReference;
using MAMMO_DEFAULT_TIMESLOTDataTable = Velneto.RISr2.Datastore.WebReference.MammoDefaultTimeslot.MAMMO_DEFAULT_TIMESLOTDataTable;
using MAMMO_DEFAULT_TIMESLOTRow = Velneto.RISr2.Datastore.WebReference.MammoDefaultTimeslot.MAMMO_DEFAULT_TIMESLOTRow;
using MASS_SCREENING_GROUP_TYPERow = Velneto.RISr2.Datastore.WebReference.MassScreeningType.MASS_SCREENING_GROUP_TYPERow;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using System;
using MassScheduling.Services.Interface;


namespace Qualerex.MassScheduling.Scheduling
{
    public class UnscheduledPresenter : NotifyProperyChangedBase
    {
        #region Inner Fields

        /// <summary>
        /// Both flags start true and change only when CheckIfAnyPatientChecked or
        /// CheckIfAnyModalityChecked rescans the rows; the check and uncheck methods leave them
        /// alone, so callers rescan before reading them.
        /// </summary>
        private bool bIsAnyPatientChecked = true;
        private bool bIsAnyModalityChecked = true;
        private DataTable dtUnscheduledPatients;
        private DataTable dtProcedures;
        private DataTable dtModalities;
        private MAMMO_DEFAULT_TIMESLOTDataTable dtDefaultTimeslots;
        private decimal dDuration;//hold the total calculated duration of the selected SPS Code
        private decimal dSPSCode;
        /// <summary>
        /// Set by GetPatientsData and read by RemovePatientFromGroup, ScheduleSelected and
        /// SaveMammoMassSearchResults, so it stays 0 until patients are loaded.
        /// </summary>
        private decimal dMMScreenGroupKey;
        /// <summary>
        /// Start and end are written only by ScheduleSingle; before that they hold DateTime's
        /// default value.
        /// </summary>
        private DateTime dtSelectedStartDate;
        private DateTime dtSelectedEndDate;

        /// <summary>
        /// Stays -1 and null until LoadPresenter copies them from the parent work item's state.
        /// </summary>
        public decimal mScreeningGroupTypeKey = -1;
        public MASS_SCREENING_GROUP_TYPERow mScreeningGroupTypeRow = null;

        #endregion Inner Fields

        public ISchedulingView View { get; set; }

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



        #region Public Fields

        [Dependency]
        public WorkItem ParentWorkItem { get; set; }

        public DataTable UnscheduledPatients
        {
            get { return dtUnscheduledPatients; }//read and write
            set { dtUnscheduledPatients = value; }
        }

        public DataTable Procedures
        {
            get { return dtProcedures; }
            set { dtProcedures = value; }
        }

        public DataTable Modalities
        {
            get { return dtModalities; }
            set { dtModalities = value; }
        }

        public MAMMO_DEFAULT_TIMESLOTDataTable DefaultTimeslots
        {
            get { return dtDefaultTimeslots; }
            set { dtDefaultTimeslots = value; }
        }

        public decimal Duration
        {
            get { return dDuration; }//read-only
            // Notifies only on a real change, so reloading the same duration raises no Duration
            // event.
            private set
            {
                if (value != dDuration)
                {
                    dDuration = value;
                    FirePropertyChanged("Duration");
                }
            }
        }

        public DateTime SelectedStartDate
        {
            get { return dtSelectedStartDate; }
        }

        public DateTime SelectedEndDate
        {
            get { return dtSelectedEndDate; }
        }

        public decimal MMScreenGroupKey
        {
            get { return dMMScreenGroupKey; }
        }

        public bool IsAnyPatientChecked
        {
            get { return bIsAnyPatientChecked; }
        }

        public bool IsAnyModalityChecked
        {
            get { return bIsAnyModalityChecked; }
        }

        #region PropertyChanged Event

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        #endregion Public Fields


        public UnscheduledPresenter()
        {
            dtUnscheduledPatients = new DataTable();
        }

        /// <summary>
        /// Call before any data method: GetPatientsData, GetProceduresData, getDaysToStartDate,
        /// ScheduleSelected and GetAvailabilityIndicator all read the screening group type row or
        /// key.
        /// </summary>
        public void LoadPresenter()
        {
            // Unboxing throws if the state entry is missing or is not a boxed decimal.
            mScreeningGroupTypeKey = (decimal)ParentWorkItem.State["ScreeningGroupTypeKey"];
            mScreeningGroupTypeRow = ParentWorkItem.State["MassScreeningGroupTypeRow"] as MASS_SCREENING_GROUP_TYPERow;

            // A missing row is only logged, so the presenter carries on, and later members that
            // read the row fail with a NullReferenceException.
            if (mScreeningGroupTypeRow == null)
            {
                SchedulingWorkItem.Logger.Error("UnscheduledPresenter(): mScreeningGroupTypeRow is null");
            }
        }

        internal List<decimal> GetSelectedPatientsFromView()
        {
            return View.GetSelectedPersonKeys();
        }

        #region Get Data

        public void GetPatientsData(decimal dMMScreenGroupKey, out int vipCount)
        {

            this.dMMScreenGroupKey = dMMScreenGroupKey;

            // Replaces the whole table, so earlier Checked values are dropped; the view name
            // stored on the group type row chooses which view the service reads, and the service
            // fills vipCount.
            dtUnscheduledPatients = DataService.getUnscheduledPatientsByScreenGroup(dMMScreenGroupKey, out vipCount, mScreeningGroupTypeRow.UNSCHEDULED_VIEW_NAME);

        }

        /// <summary>
        /// These methods assume the service's table has a writable "Checked" column.
        /// </summary>
        public void CheckAllPatients()
        {
            foreach (DataRow patientRow in this.UnscheduledPatients.Rows)
            {
                patientRow["Checked"] = true;
            }
        }

        public void UnCheckAllPatients()
        {
            foreach (DataRow patientRow in this.UnscheduledPatients.Rows)
            {
                patientRow["Checked"] = false;
            }
        }

        public void CheckSelectedPatient(decimal dPatientPersonKey)
        {
            foreach (DataRow patientRow in this.UnscheduledPatients.Rows)
            {
                // The unboxing cast needs PATIENT_PERSON_KEY stored as decimal; the loop stops at
                // the first match, so with duplicate keys only the first row changes.
                if ((decimal)patientRow["PATIENT_PERSON_KEY"] == dPatientPersonKey)
                {
                    patientRow["Checked"] = true;
                    break;
                }
            }
        }

        public void UnCheckSelectedPatient(decimal dPatientPersonKey)
        {
            foreach (DataRow patientRow in this.UnscheduledPatients.Rows)
            {
                if ((decimal)patientRow["PATIENT_PERSON_KEY"] == dPatientPersonKey)
                {
                    patientRow["Checked"] = false;
                    break;
                }
            }
        }

        public int GetSelectedPatientsCount()
        {
            return GetSelectedPatients().Count();
        }

        public DataRow[] GetSelectedPatients()
        {

            // Field<bool> throws if a Checked cell holds DBNull, so every row needs a true or
            // false value.
            var QuerySelectedPatients = UnscheduledPatients.AsEnumerable().Where(myRow => myRow.Field<bool>("Checked"));
            return QuerySelectedPatients.ToArray();

        }

        public void CheckIfAnyPatientChecked()
        {
            // Starts false and sets true on the first checked row; an empty table leaves it false.
            bIsAnyPatientChecked = false;
            foreach (DataRow patientRow in this.UnscheduledPatients.Rows)
            {
                if ((bool)patientRow["Checked"])
                {
                    bIsAnyPatientChecked = true;
                    break;
                }
            }
        }

        public void CheckIfAnyModalityChecked()
        {
            bIsAnyModalityChecked = false;
            foreach (DataRow modalityRow in Modalities.Rows)
            {

                if ((bool)modalityRow["Checked"])
                {
                    bIsAnyModalityChecked = true;
                    break;
                }
            }
        }

        public void GetProceduresData()
        {
            // The procedure list is limited to the SPS code keys stored on the group type row,
            // passed to the service unchanged.
            dtProcedures = DataService.getProceduresData(mScreeningGroupTypeRow.SPS_CODE_KEYS);
        }

        public void GetModalitiesData(decimal SPSCode)
        {
            dtModalities = DataService.getModalitiesData(SPSCode);
        }
        #endregion Get Data

        #region MammoSchedule

        public void getDefaultTimeslotsData()
        {
            dtDefaultTimeslots = DataService.getDefaultTimeslotsData(mScreeningGroupTypeKey);
        }

        public decimal getDaysToStartDate()
        {
            return mScreeningGroupTypeRow.MASS_SCHED_DAYS_TO_START_DATE;
        }

        public void getDurationBySPS(decimal SPSCode)
        {
            // Goes through the property setter so listeners get Duration change notification.
            Duration = DataService.getDurationBySPS(SPSCode);
        }

        /// <summary>
        /// Call after getDurationBySPS: every default timeslot row takes the current Duration, and
        /// its REC count is then recomputed from that value.
        /// </summary>
        public void UpdateTimeslotsGridDuration()
        {
            foreach (MAMMO_DEFAULT_TIMESLOTRow DefTimeslotRow in dtDefaultTimeslots.Rows)
            {
                DefTimeslotRow.DURATION = Duration;
                //Recalc Studies Amount Per Timeslot:
                CalcStudiesAmountPerTimeslot(DefTimeslotRow.MAMMO_DEFAULT_TIMESLOT_KEY);
            }
        }

        public void CalcStudiesAmountPerTimeslot(decimal dMammoDefaultTimeslotKey)
        {

            // The filter is built from the key's decimal text, e.g. "MAMMO_DEFAULT_TIMESLOT_KEY =
            // 12".
            MAMMO_DEFAULT_TIMESLOTRow[] timeslotRows = (MAMMO_DEFAULT_TIMESLOTRow[])dtDefaultTimeslots.Select(dtDefaultTimeslots.MAMMO_DEFAULT_TIMESLOT_KEYColumn.ColumnName + " = " + dMammoDefaultTimeslotKey.ToString());
            if (timeslotRows != null)
            {
                TimeSpan ts = timeslotRows[0].TO_TIME.Subtract(timeslotRows[0].FROM_TIME);
                // TotalMinutes is a double, turned into text and parsed back as decimal under the
                // current culture.
                decimal timeSlotDurationInMinutes = decimal.Parse(ts.TotalMinutes.ToString());
                // Example: 08:00 to 10:00 gives 120 minutes; with DURATION 15 that is 8, so REC is
                // 8; with DURATION 50 it is 2.4, floored to 2; with DURATION 130 it is about 0.92,
                // so REC is 0. A DURATION of 0 throws DivideByZeroException.
                decimal timeSlotDurationPeriodCount = timeSlotDurationInMinutes / timeslotRows[0].DURATION;

                if (timeSlotDurationPeriodCount < 1)
                {
                    timeslotRows[0].REC = 0;
                }
                else
                {
                    timeslotRows[0].REC = Math.Floor(timeSlotDurationPeriodCount);
                }
            }
        }

        public decimal ScheduleSelected(List<decimal> wdPatientKeyList, List<decimal> wdModalityList, decimal dSpsCodeKey, DateTime dtSchedStart, DateTime dtSchedEnd)
        {
            SchedulingWorkItem.Logger.Debug("UnscheduledPresenter.ScheduleSelected finished started");

            decimal number;

            MammoDefaultTimeslot timeslots = new MammoDefaultTimeslot();

            // With a single patient the timeslot table sent to the service stays empty.
            if (wdPatientKeyList.Count > 1) //if wdPatientKeyList.Count == 1 there is no reason to calculate timeslots.
            {
                decimal dLastDuration;
                dLastDuration = default(decimal);

                // An empty filter keeps every row; the sort column name is taken from a fresh
                // MammoDefaultTimeslot dataset, and rows come back ordered by FROM_TIME.
                MAMMO_DEFAULT_TIMESLOTRow[] _sortedTimeslots = (MAMMO_DEFAULT_TIMESLOTRow[])DefaultTimeslots.Select("", timeslots.MAMMO_DEFAULT_TIMESLOT.FROM_TIMEColumn.ColumnName);
                foreach (MAMMO_DEFAULT_TIMESLOTRow dtRow in _sortedTimeslots)
                {
                    // Only rows whose duration differs from the selected Duration are sent.
                    // Back-to-back rows of the same differing duration merge by stretching the
                    // last added row's TO_TIME. Example with Duration 15: 08–09 at 20 and 09–10 at
                    // 20 become one 08–10 row at 20, and 10–11 at 15 is skipped. dLastDuration is
                    // not updated for skipped rows, so 08–09 at 20, 09–10 at 15 and 10–11 at 20
                    // yield a single 08–11 row.
                    if (dtRow.DURATION != Duration)
                    {
                        if (dLastDuration == dtRow.DURATION)
                        {
                            timeslots.MAMMO_DEFAULT_TIMESLOT[timeslots.MAMMO_DEFAULT_TIMESLOT.Rows.Count - 1].TO_TIME = dtRow.TO_TIME;
                        }
                        else
                        {
                            // ItemArray copies the values into a new row of the local dataset, so
                            // the grid's row is never moved or changed.
                            timeslots.MAMMO_DEFAULT_TIMESLOT.Rows.Add(dtRow.ItemArray);
                        }

                        dLastDuration = dtRow.DURATION;
                    }
                }
            }

            // The availability ids come from the group type row, and the screening group key must
            // already be set by GetPatientsData; the service's decimal result is returned as is.
            number = DataService.ScheduleSelected(timeslots, wdPatientKeyList, this.GetAvailabilityIndicator(),
                                        wdModalityList, dSpsCodeKey, dtSchedStart, dtSchedEnd, Duration, MMScreenGroupKey, mScreeningGroupTypeKey);
            SchedulingWorkItem.Logger.Debug("UnscheduledPresenter.ScheduleSelected finished successfully");

            return number;
        }

        public decimal[] SaveMammoMassSearchResults()
        {
            SchedulingWorkItem.Logger.Debug("UnscheduledPresenter.SaveMammoMassSearchResults Started");

            decimal[] results = DataService.SaveMammoMassSearchResults(MMScreenGroupKey, mScreeningGroupTypeKey);
            SchedulingWorkItem.Logger.Debug("UnscheduledPresenter.SaveMammoMassSearchResults finished successfully");

            return results;
        }

        public void DistributeMassReports(DistributeMassCallInLettersEventArgs args)
        {
            // The command is looked up by name in the root work item's Commands collection and
            // gets the caller's arguments unchanged.
            CustomCommandHelper.Execute(ParentWorkItem.RootWorkItem.Commands["DistributeMassReportsCommand"], args);
        }

        public bool OpenModalityAvailabilityViewer(List<string> lsModalitiesList, decimal spsCodeKey)
        {
            OpenModalityAvailabilityViewerEventArgs args = new OpenModalityAvailabilityViewerEventArgs();
            args.lsModalities = lsModalitiesList;
            args.duration = Duration;
            args.spsCodeKey = spsCodeKey;
            args.screenGroupTypeKey = mScreeningGroupTypeKey;

            CustomCommandHelper.Execute(ParentWorkItem.RootWorkItem.Commands["OpenModalityAvailabilityViewerCommand"], args);

            // The command handler fills SelectedOwnerKey only when a slot is picked; the key is
            // parsed as decimal and used as a MODALITY_KEY, and true tells the caller a single
            // schedule was set up.
            if (args.SelectedOwnerKey != null)
            {
                ScheduleSingle(decimal.Parse(args.SelectedOwnerKey), args.SelectedStartDate);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Leaves exactly the matching modality rows checked and all others unchecked, then sets
        /// the window from the current Duration: a 09:00 start with Duration 20 gives an end of
        /// 09:20.
        /// </summary>
        public void ScheduleSingle(decimal dModalityKey, DateTime dtSelectedStartDate)
        {
            foreach (DataRow modalityRow in Modalities.Rows)
            {
                if ((decimal)modalityRow["MODALITY_KEY"] == dModalityKey)
                {
                    modalityRow["Checked"] = true;
                }
                else
                {
                    modalityRow["Checked"] = false;
                }
            }
            //Update Selected Start Date:
            this.dtSelectedStartDate = dtSelectedStartDate;
            this.dtSelectedEndDate = dtSelectedStartDate.AddMinutes((double)dDuration);
        }

        #endregion MammoSchedule

        #region Patient Edit

        /// <summary>
        /// Opens the patient edit form through the root work item's command, passing the person key
        /// as PatientKey.
        /// </summary>
        public void EditPatient(decimal dPersonKey)
        {
            //Call to Patient Edit VIEW here
            FindPatientEventArgs args = new FindPatientEventArgs();
            args.PatientKey = dPersonKey;

            CustomCommandHelper.Execute(ParentWorkItem.RootWorkItem.Commands["OpenEditPatientFormCommand"], args);
        }

        #endregion Patient Edit

        #region Remove Patient

        public void RemovePatientFromGroup(decimal dPersonKey)
        {
            // Uses the group key stored by the last GetPatientsData call.
            DataService.RemovePatientFromScreeningGroup(dPersonKey, this.dMMScreenGroupKey);
        }

        #endregion Remove Patient

        /// <summary>
        /// Returns the SPS code only when exactly one patient is checked, that patient has an SPS
        /// code, and the code is in the loaded Procedures table; every other case returns -1.
        /// </summary>
        public decimal HandleSingleUserSelection()
        {
            //count selected users
            DataRow[] SelectedPatients = this.GetSelectedPatients();

            if (SelectedPatients.Count() == 1 && SelectedPatients[0]["SPS_CODE_KEY"] != DBNull.Value)
            {
                decimal selectedSPSCode = (decimal)SelectedPatients[0]["SPS_CODE_KEY"];
                DataTable dt = this.Procedures;

                if (dt != null)
                {
                    SPSCodes key = new SPSCodes();
                    DataRow[] foundRows = dt.Select(key.SPS_CODE.SPS_CODE_KEYColumn.ColumnName + " = " + selectedSPSCode.ToString());
                    if (foundRows.Count() > 0)
                    {
                        return selectedSPSCode;
                    }
                }
            }
            return -1;
        }

        #region Private

        /// <summary>
        /// Example: "3, 7,x,3" splits into "3", " 7", "x", "3", which become "3", "7", "X", "3"
        /// after upper-casing and trimming. Parsing drops "X" and the repeated 3, giving [3, 7] in
        /// order of first appearance. A null or empty value gives an empty array.
        /// </summary>
        private int[] GetAvailabilityIndicator()
        {
            string availIndicators = mScreeningGroupTypeRow.AVAILABILITY_INDICATORS;
            List<string> lstAvailIndicators = new List<string>();
            if (!String.IsNullOrEmpty(availIndicators))
            {
                string[] listAvailIndicators = availIndicators.Split(new char[] { ',' });
                if (availIndicators.Length > 0)
                {
                    lstAvailIndicators.AddRange(listAvailIndicators);
                }



                for (int i = 0; i < lstAvailIndicators.Count; i++)
                {
                    lstAvailIndicators[i] = lstAvailIndicators[i].ToUpper().Trim();
                }
            }



            List<int> availabilityIndicatorIds = new List<int>();



            foreach (string indicator in lstAvailIndicators)
            {



                int id = 0;



                if (int.TryParse(indicator, out id))
                {



                    if (!availabilityIndicatorIds.Contains(id))
                    {
                        availabilityIndicatorIds.Add(id);
                    }
                }
            }

            return availabilityIndicatorIds.ToArray();



        }

        #endregion Private
    }
}
