using System.ComponentModel;

namespace Melnotro.BOM.Common.UI.Utils
{
    /// <summary>
    /// A bindable value that holds what its source gives: read when made, read again on Update,
    /// which tells the bindings of Value only when the value changed.
    /// </summary>
    public class SourcedValue<T> : INotifyPropertyChanged
    {
        private readonly Func<T> source;

        public SourcedValue(Func<T> source)
        {
            this.source = source;
            Value = source();
        }

        public T Value { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void Update()
        {
            var value = source();
            if (EqualityComparer<T>.Default.Equals(value, Value))
                return;
            Value = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
        }

        public static implicit operator T(SourcedValue<T> sourcedValue) => sourcedValue.Value;
    }
}
