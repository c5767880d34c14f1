namespace Melnotro.Sch.Interfaces.Core
{
    /// <summary>
    /// Hands out the host's project that a compiled project was made from.
    /// </summary>
    public interface IOriginalProjectProvider
    {
        RT_Workspace.IProject OriginalProject { get; }
    }
}
