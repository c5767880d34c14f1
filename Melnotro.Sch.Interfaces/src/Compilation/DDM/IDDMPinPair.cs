namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled pin pair.
    /// </summary>
    public interface IDDMPinPair : IDDMObject, RT_Workspace.IPinPair
    {
    }
}
