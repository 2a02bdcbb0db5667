/*
 * Keeps a per-group lock as a user id in the LOCKED_BY column of MM_SCREEN_GROUP, and reads status
 * column mappings. All of this works on the shared RisDatabase while holding its SyncRoot. Locking
 * succeeds when the group is free or already held by the same user; unlocking clears the column
 * only for its holder; each change is saved at once. The lock calls need the group row to exist,
 * since GetGroup takes the first match by index.
 */
using System;
using System.Data;
using MassScheduling.Services.Interface;
using RisServer;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;

namespace Qualerex.MassScheduling.Services
{
    /// <summary>
    /// Locks of the screening groups (one user at a time) and the status column mappings.
    /// </summary>
    public class AdminGroupsService : IAdminGroupsService
    {
        private readonly string sCurrentUserID;

        public AdminGroupsService(string sUserID)
        {
            sCurrentUserID = sUserID;
        }

        public string UserID
        {
            get { return sCurrentUserID; }
        }

        public bool LockMassSchedulingGroup(decimal dMMScreenGroupKey, string sUserID)
        {
            RisDatabase db = RisDatabase.Current;
            lock (db.SyncRoot)
            {
                DataRow drGroup = GetGroup(db, dMMScreenGroupKey);
                string sLockedBy = drGroup["LOCKED_BY"] as string;
                // DBNull reads as null through the as cast, so an unset lock counts as free. A
                // holder who locks again succeeds and saves again.
                if (!string.IsNullOrEmpty(sLockedBy) && sLockedBy != sUserID)
                {
                    return false;
                }
                drGroup["LOCKED_BY"] = sUserID;
                db.Save();
                return true;
            }
        }

        public void UnLockMassSchedulingGroup(decimal dMMScreenGroupKey, string sUserID)
        {
            RisDatabase db = RisDatabase.Current;
            lock (db.SyncRoot)
            {
                DataRow drGroup = GetGroup(db, dMMScreenGroupKey);
                // A lock held by another user, or no lock at all, is left as it is and nothing is
                // saved.
                if (drGroup["LOCKED_BY"] as string == sUserID)
                {
                    drGroup["LOCKED_BY"] = DBNull.Value;
                    db.Save();
                }
            }
        }

        public bool CheckUserLockedMassSchedulingGroup(decimal dMMScreenGroupKey, string sUserID)
        {
            RisDatabase db = RisDatabase.Current;
            lock (db.SyncRoot)
            {
                return GetGroup(db, dMMScreenGroupKey)["LOCKED_BY"] as string == sUserID;
            }
        }

        public DataTable GetMMColumnMappings(decimal dScreeningGroupTypeKey)
        {
            MMStatusColumnMappings dsMappings = new MMStatusColumnMappings();
            RisDatabase db = RisDatabase.Current;
            lock (db.SyncRoot)
            {
                // Filters the mappings by type key inside the lock; the table returned belongs to
                // a new typed data set rather than the shared database.
                RISDataStore.Copy(db.GetTable("MM_STATUS_COLUMN_MAPPINGS").Select("SCREENING_GROUP_TYPE_KEY = " + dScreeningGroupTypeKey), dsMappings.MM_STATUS_COLUMN_MAPPINGS);
            }
            return dsMappings.MM_STATUS_COLUMN_MAPPINGS;
        }

        private static DataRow GetGroup(RisDatabase db, decimal dMMScreenGroupKey)
        {
            return db.GetTable("MM_SCREEN_GROUP").Select("MM_SCREEN_GROUP_KEY = " + dMMScreenGroupKey)[0];
        }
    }
}
