namespace Melnotro.LayerStackManager.Implementation
{
    /// <summary>
    /// Marks the constructor an exported part is built through.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor, Inherited = false)]
    internal sealed class ImportingConstructorAttribute : Attribute
    {
    }
}
