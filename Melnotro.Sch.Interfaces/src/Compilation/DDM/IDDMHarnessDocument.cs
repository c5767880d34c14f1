namespace Melnotro.Sch.Interfaces.Compilation.DDM
{
    /// <summary>
    /// A compiled harness document (wiring diagram or layout drawing).
    /// </summary>
    public interface IDDMHarnessDocument : IDDMDocument, RT_Workspace.IDocument, RT_ClientServerInterface.IDXPDocument
    {
    }
}
