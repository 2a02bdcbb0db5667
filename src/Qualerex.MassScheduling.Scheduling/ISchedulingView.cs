using System.Collections.Generic;

namespace Qualerex.MassScheduling.Scheduling
{
    public interface ISchedulingView
    {
        List<decimal> GetSelectedPersonKeys();
    }
}
