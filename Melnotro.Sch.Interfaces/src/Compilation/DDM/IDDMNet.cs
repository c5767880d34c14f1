namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled net: the name that overrides its own, and the handle of a wire on it.
    /// </summary>
    public interface IDDMNet : IDDMObject, RT_Workspace.INet
    {
        string OverrideNetName { get; set; }

        string WireSchHandle();
    }
}
