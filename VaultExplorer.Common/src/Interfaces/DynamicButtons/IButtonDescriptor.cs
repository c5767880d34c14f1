namespace VaultExplorer.Common.Interfaces.DynamicButtons
{
    /// <summary>
    /// A button a view (a plug-in's virtual folder ...) adds to the explorer's folder details header.
    /// Its members grow with the explorer parts that call them.
    /// </summary>
    public interface IButtonDescriptor
    {
    }
}
