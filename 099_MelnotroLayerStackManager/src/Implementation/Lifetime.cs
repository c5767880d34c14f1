namespace Melnotro.LayerStackManager.Implementation
{
    /// <summary>
    /// How long an exported part lives (<see cref="ExportAttribute.Lifetime"/>).
    /// </summary>
    internal enum Lifetime
    {
        Transient,
        Hosted,
    }
}
