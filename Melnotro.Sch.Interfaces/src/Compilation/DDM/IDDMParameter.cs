namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled parameter.
    /// </summary>
    public interface IDDMParameter : IDDMObject
    {
    }
}
