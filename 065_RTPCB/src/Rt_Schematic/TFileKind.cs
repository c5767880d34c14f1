/*
 * Numbers the physical file kinds as consecutive ints 0 to 30. TFileKindConsts bounds them with
 * First at 0 and Last at 30, so a First-to-Last check accepts exactly these 31 values, and an int
 * such as 31 cast to TFileKind matches no name.
 */
namespace Rt_Schematic;

/// <summary>
///     Provides the physical file kinds available in Melnotro Designer.
///     Some which are written to a Document.GetDocumentProperty()
/// </summary>
public enum TFileKind : int
{
    eCylelorDOSBinarySchematic = 0,

    eCylelorAsciiSchematicFile_v40 = 1,

    eCylelorAsciiSchematicFile_v50 = 2,

    eCylelorBinarySchematicFile_v40 = 3,

    eCylelorBinarySchematicFile_v50 = 4,

    eCylelorAsciiSchematicLibraryFile = 5,

    eCylelorBinarySchematicLibraryFile_v40 = 6,

    eCylelorBinarySchematicLibraryFile_v50 = 7,

    eCircuitStudioBinarySchematicFile_v50 = 8,

    eMelnotroJsonSchematicFile_v50 = 9,

    eMelnotroJsonSchematicLibraryFile_v50 = 10,

    eMelnotroBinaryHarnessWiringDiagramFile_v10 = 11,

    eMelnotroBinaryHarnessLayoutDrawingFile_v10 = 12,

    eMelnotroBinaryHarnessLibraryFile_v10 = 13,

    eMelnotroJsonElectronicsSystemDesignDocumentFile_v10 = 14,

    /// <summary>
    /// eUnknownFile is 15, not an end of the range: kinds 16 to 30 follow it and still fall between
    /// First and Last.
    /// </summary>
    eUnknownFile = 15,
    schLIB = 16,
    schLIB6 = 17,
    eLibFile = 18,
    eLibData = 19,
    eLibDataCD = 20,
    SchDoc_5 = 21,
    SchDoc_4 = 22,
    Sch_5 = 23,
    SchLib_4 = 24,
    SchLib_5 = 25,
    Sch_4 = 26,
    HarnessConnectorLibrary = 27,
    ElectronicsSystemDesignDocument_Json_1 = 28,
    eFileKind_SchLib_V4 = 29,
    eFileKind_SchLib_V5 = 30

}

public static class TFileKindConsts
{
    public const TFileKind First = TFileKind.eCylelorDOSBinarySchematic;

    public const TFileKind Last = TFileKind.eFileKind_SchLib_V5;

}
