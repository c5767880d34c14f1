using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Melnotro.Designer.InteractiveProperties.DataModel
{
    /// <summary>
    /// Base of the items a data object lists (columns, constraint sets, validation results): the
    /// host object an item wraps, or, for the empty item of a list, the text it shows.
    /// </summary>
    public abstract class BaseWrapper : INotifyPropertyChanged
    {
        private readonly string emptyValue;

        protected BaseWrapper(object wrappedObject)
        {
            WrappedObject = wrappedObject;
        }

        protected BaseWrapper(string emptyValue)
        {
            this.emptyValue = emptyValue;
        }

        public object WrappedObject { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override string ToString() => WrappedObject?.ToString() ?? emptyValue;
    }
}
