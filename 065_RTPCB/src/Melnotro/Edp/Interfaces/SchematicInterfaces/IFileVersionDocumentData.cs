namespace Melnotro.Edp.Interfaces.SchematicInterfaces
{
    /// <summary>
    /// Numeric values are positional, so the deprecated harness entry is kept to hold the values of
    /// the entries after it.
    /// </summary>
    public enum FileVersionDocumentType
    {
      Schematic,
      Harness_DEPRECATED,
      ConstraintManager,
      HarnessWiringDiagram,
      HarnessLayoutDrawing,
      FileVersionDocumentType_Any,
      eDocument_Harness,
      // The document kinds the file version notes of 144 name: its manager's application
      // versions per sheet, symbol and library, and the schematic library.
      Sheet,
      Symbol,
      Library,
      SchLib,
      SchDoc = Schematic,
      PcbDoc = ConstraintManager,
      ProjDoc = HarnessLayoutDrawing
    }

    /// <summary>
    /// Version details of a document file; IsNewDocument marks a document that has not been loaded
    /// from an existing file.
    /// </summary>
    public interface IFileVersionDocumentData
    {
        string DocumentId { get; }
        string FilePath { get; }
        bool IsNewDocument { get; }
        int MinorVersion { get; }
        string FileVersionInfo { get; }
        FileVersionDocumentType FileVersionDocumentType { get; }
    }
}
