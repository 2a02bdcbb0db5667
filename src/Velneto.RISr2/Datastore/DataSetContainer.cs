/*
 * Holds one PatientDetail, one PPSDetail and one SPSDetail data set, each built with its empty
 * tables ready for RISDataStore to fill.
 */
using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.Datastore
{
    public class DataSetContainer
    {
        public PatientDetail patientDetail = new PatientDetail();
        public PPSDetail ppsDetail = new PPSDetail();
        public SPSDetail spsDetail = new SPSDetail();
    }
}
