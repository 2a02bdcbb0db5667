/*
 * Checks the appointment search of SchedulingDataService and the group locks of AdminGroupsService
 * directly, without the shell. The constructor copies the data file to a temporary path and opens
 * it as the current database, and Dispose deletes the copy. xUnit builds a new instance for each
 * fact, so every test starts on unchanged data. Schedule runs one search for a single modality and
 * returns its count, and Results reads back the stored rows for screening group 1 in start-time
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Qualerex.MassScheduling.Services;
using RisServer;
using Velneto.RISr2.Datastore.WebReference;
using Xunit;

namespace MassScheduling.Scheduling.Tests
{
    /// <summary>
    /// The rules of the appointment search and the group locks, on a fresh copy of the data.
    /// </summary>
    public class SchedulingDataServiceTests : IDisposable
    {
        private readonly string sDataFile = Path.GetTempFileName();
        private readonly SchedulingDataService service = new SchedulingDataService();
        private static readonly DateTime dtMonday = new DateTime(2026, 12, 14);

        public SchedulingDataServiceTests()
        {
            // Runs before each fact and replaces the database the previous test had open.
            ShellHarness.OpenDataCopy(sDataFile);
        }

        public void Dispose()
        {
            File.Delete(sDataFile);
        }

        /// <summary>
        /// The patient keys become the list the search schedules, in the order given; the other
        /// fixed arguments are the same for every test here.
        /// </summary>
        private decimal Schedule(MammoDefaultTimeslot timeslots, int[] indicators, decimal dModalityKey, DateTime dtStart, DateTime dtEnd, params decimal[] patients)
        {
            return service.ScheduleSelected(timeslots, patients.ToList(), indicators, new List<decimal> { dModalityKey }, 101, dtStart, dtEnd, 20, 1, 1);
        }

        private static DataRow[] Results()
        {
            return RisDatabase.Current.GetTable("MAMMO_MASS_SEARCH_RESULTS").Select("MM_SCREEN_GROUP_KEY = 1", "START_TIME");
        }

        [Fact]
        public void SearchSkipsBookedSlotsAndReplacesEarlierResults()
        {
            // Room 1 is booked 08:00-08:50 on that Monday: 20 minute slots start at 09:00.
            Assert.Equal(2, Schedule(new MammoDefaultTimeslot(), new int[0], 1, dtMonday.AddHours(8), dtMonday.AddHours(12), 1001, 1002));
            // Only two patients are given, so only the first two free starts are used.
            Assert.Equal(new[] { dtMonday.AddHours(9), dtMonday.AddHours(9).AddMinutes(20) }, Results().Select(r => (DateTime)r["START_TIME"]));

            Assert.Equal(1, Schedule(new MammoDefaultTimeslot(), new int[0], 1, dtMonday.AddHours(8), dtMonday.AddHours(12), 1003));
            // The second search leaves a single row, so the rows of the earlier search for this
            // group were replaced rather than added to.
            Assert.Equal(1003m, (decimal)Results().Single()["PATIENT_PERSON_KEY"]);
        }

        [Fact]
        public void SearchUsesTheDurationExceptionOfThePeriodAndStopsAtTheRangeEnd()
        {
            MammoDefaultTimeslot timeslots = new MammoDefaultTimeslot();
            timeslots.MAMMO_DEFAULT_TIMESLOT.Rows.Add(2m, 2m, dtMonday.AddHours(13), dtMonday.AddHours(16), 60m, 3m, "Y", dtMonday);

            // Four patients get only three slots: 60 minute starts at 13:00, 14:00 and 15:00 fill
            // the period that ends at 16:00, though the range runs on to 18:00.
            Assert.Equal(3, Schedule(timeslots, new int[0], 1, dtMonday.AddHours(13), dtMonday.AddHours(18), 1001, 1002, 1003, 1004));
            Assert.Equal(new[] { 13, 14, 15 }, Results().Select(r => ((DateTime)r["START_TIME"]).Hour));
        }

        [Fact]
        public void SearchKeepsToAvailabilityBlocksWithTheGivenIndicators()
        {
            DateTime dtTuesday = dtMonday.AddDays(1);
            // Room 2 is open on Tuesdays under indicator 2 only.
            Assert.Equal(0, Schedule(new MammoDefaultTimeslot(), new[] { 1 }, 2, dtTuesday.AddHours(8), dtTuesday.AddHours(12), 1001));
            // The same search with indicator 2 finds the one slot that the first call could not.
            Assert.Equal(1, Schedule(new MammoDefaultTimeslot(), new[] { 2 }, 2, dtTuesday.AddHours(8), dtTuesday.AddHours(12), 1001));
        }

        [Fact]
        public void GroupLockBelongsToOneUserAtATime()
        {
            AdminGroupsService tester = new AdminGroupsService("tester");
            AdminGroupsService other = new AdminGroupsService("jsmith");

            // Group 2 is already held in the data, so even a first lock attempt on it fails.
            Assert.False(tester.LockMassSchedulingGroup(2, "tester"));
            Assert.True(tester.LockMassSchedulingGroup(1, "tester"));
            Assert.False(other.LockMassSchedulingGroup(1, "jsmith"));
            // An unlock by a user who does not hold the lock leaves it in place, as the next
            // assertion shows.
            other.UnLockMassSchedulingGroup(1, "jsmith");
            Assert.True(tester.CheckUserLockedMassSchedulingGroup(1, "tester"));
            tester.UnLockMassSchedulingGroup(1, "tester");
            Assert.True(other.LockMassSchedulingGroup(1, "jsmith"));
        }
    }
}
