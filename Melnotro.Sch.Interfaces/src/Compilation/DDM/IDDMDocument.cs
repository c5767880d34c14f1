namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled (design data model) document of a project.
    /// </summary>
    public interface IDDMDocument
    {
        string PhysicalSheetNumber();
    }
}
