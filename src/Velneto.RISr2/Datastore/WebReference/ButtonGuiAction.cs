/*
 * A data set named ButtonGuiAction that its constructor creates with no tables.
 */
using System.Data;

namespace Velneto.RISr2.Datastore.WebReference
{
    public class ButtonGuiAction : DataSet
    {
        public ButtonGuiAction()
        {
            DataSetName = "ButtonGuiAction";
        }
    }
}
