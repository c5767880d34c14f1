using System.Collections.Generic;
using ExportProject.Sch.Dto;

namespace ExportProject.Sch.ComponentExport
{
    /// <summary>
    /// How a sheet's parts are exported: from the compiled project or from the sheet alone
    /// (UncompiledComponentExporter).
    /// </summary>
    public interface IComponentExportStrategy
    {
        List<Part> ExportParts(ISch_Document schDocument, IDocument document);
    }
}
