namespace Melnotro.Edp.PartSearch.Views.Common.Infrastructure
{
    /// <summary>
    /// A dependency property's change callback of an owner, with the typed old and new values.
    /// </summary>
    public delegate void PropertyChangedCallback<T>(DependencyPropertyChangedEventArgs<T> e);
}
