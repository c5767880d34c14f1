using System.Collections.Generic;
using ExportProject.Sch.Dto.WiringObjects;

namespace ExportProject.Sch;

/// <summary>
/// How a sheet's wiring is exported: from the compiled nets (CompiledNetExporter) or from the
/// sheet's own wires when the project is not compiled (UncompiledNetExporter).
/// </summary>
public interface INetExportStrategy
{
    List<WiringObject> ExportWiringObjects(ISch_Document schDocument, IDocument document);
}
