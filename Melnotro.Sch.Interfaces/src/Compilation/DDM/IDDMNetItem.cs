namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled net item (pin, port, label ...) and its text id.
    /// </summary>
    public interface IDDMNetItem : IDDMObject, RT_Workspace.INetItem
    {
        string TextId { get; set; }
    }
}
