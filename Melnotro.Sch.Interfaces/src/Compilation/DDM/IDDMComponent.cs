namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled component (the owner of a multi-part component's parts).
    /// </summary>
    public interface IDDMComponent : IDDMPart, RT_Workspace.IComponent
    {
    }
}
