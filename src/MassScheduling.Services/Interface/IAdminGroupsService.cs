using System.Data;

namespace MassScheduling.Services.Interface
{
    public interface IAdminGroupsService
    {
        string UserID { get; }
        /// <summary>
        /// Callers take false to mean another user holds the group's lock.
        /// </summary>
        bool LockMassSchedulingGroup(decimal dMMScreenGroupKey, string sUserID);
        void UnLockMassSchedulingGroup(decimal dMMScreenGroupKey, string sUserID);
        bool CheckUserLockedMassSchedulingGroup(decimal dMMScreenGroupKey, string sUserID);
        DataTable GetMMColumnMappings(decimal dScreeningGroupTypeKey);
    }
}
