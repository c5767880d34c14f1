/*
 * Supplies INotifyPropertyChanged to the data models: derived setters call RaisePropertyChanged,
 * which fires the event only when a handler is attached.
 */
namespace PDNAnalyzer.Data
{
    using System.ComponentModel;

    public class BaseNotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string caller = null)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(caller));
            }
        }
    }
}
