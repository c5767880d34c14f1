namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled pin.
    /// </summary>
    public interface IDDMPin : IDDMNetItem
    {
    }
}
