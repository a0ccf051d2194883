using System.ComponentModel;

namespace BrareRo.Helper
{
    /// <summary>
    /// Base of the bindable models and view models: raises PropertyChanged for a named property.
    /// </summary>
    public abstract class PropertyChangeBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
