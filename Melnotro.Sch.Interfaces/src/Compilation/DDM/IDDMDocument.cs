namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled (design data model) document of a project.
    /// </summary>
    public interface IDDMDocument : RT_Workspace.IDocument
    {
        string PhysicalSheetNumber();

        int PhysicalDocumentIndex();

        System.Collections.Generic.IEnumerable<IDDMNet> GetNetsByNetName(string netName);
    }
}
