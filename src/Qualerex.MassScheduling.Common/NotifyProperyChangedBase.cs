/*
 * Base class that raises PropertyChanged for a named property; subclasses call FirePropertyChanged
 * after they change a value.
 */
using System.ComponentModel;

namespace Qualerex.MassScheduling.Common
{
    public class NotifyProperyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void FirePropertyChanged(string sPropertyName)
        {
            // The handler is copied to a local first, so a subscriber that leaves between the null
            // check and the call cannot make it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(sPropertyName));
            }
        }
    }
}
