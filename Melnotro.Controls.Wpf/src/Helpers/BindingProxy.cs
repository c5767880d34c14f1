using System.Windows;

namespace Melnotro.Controls.Wpf.Helpers
{
    /// <summary>
    /// Carries a data object into places of a view that are outside its visual tree (menus, column
    /// headers): the proxy is a resource whose Data is bound, and the others bind to the proxy.
    /// A subclass closes the generic type, declares its DataProperty with RegisterDataProperty and
    /// reads and writes Data through GetValue and SetValue.
    /// </summary>
    public abstract class BindingProxy<TData, TSelf> : Freezable
        where TSelf : BindingProxy<TData, TSelf>, new()
    {
        private static DependencyProperty dataProperty;

        public abstract TData Data { get; set; }

        protected static DependencyProperty RegisterDataProperty()
        {
            return dataProperty = DependencyProperty.Register(
                nameof(Data), typeof(TData), typeof(TSelf), new UIPropertyMetadata(default(TData)));
        }

        protected TData GetValue()
        {
            return (TData)GetValue(dataProperty);
        }

        protected void SetValue(TData value)
        {
            SetValue(dataProperty, value);
        }

        protected override Freezable CreateInstanceCore()
        {
            return new TSelf();
        }
    }
}
