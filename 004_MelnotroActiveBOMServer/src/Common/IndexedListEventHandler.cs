namespace Melnotro.ActiveBOM.Server.Common
{
    /// <summary>
    /// Raised by an IndexedList for an added or a removed item.
    /// </summary>
    public delegate void IndexedListEventHandler<T>(object sender, IndexedListEventArgs<T> e);
}
