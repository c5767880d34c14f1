namespace Melnotro.Designer.SystemDesign.UI.Models.ConnectionManager
{
    /// <summary>
    /// An action that resolves the conflict of one end (Target) of a connection.
    /// </summary>
    public interface IAtomicAction : IUserAction
    {
        ModuleNetModel Target { get; }
    }
}
