namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled xNet (a net through a part's pin pairs).
    /// </summary>
    public interface IDDMxNet : IDDMObject, RT_Workspace.IxNet
    {
    }
}
