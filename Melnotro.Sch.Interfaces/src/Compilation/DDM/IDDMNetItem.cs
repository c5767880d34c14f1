namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled net item (pin, port, label ...) and its text id.
    /// </summary>
    public interface IDDMNetItem : IDDMObject
    {
        string TextId { get; set; }
    }
}
