namespace Melnotro.Infrastructure.Adapters
{
    /// <summary>
    /// The direction of an adapter: Export wraps a program object as the object an outside client
    /// (a COM interface) sees.
    /// </summary>
    public enum AdapterKind
    {
        Export
    }
}
