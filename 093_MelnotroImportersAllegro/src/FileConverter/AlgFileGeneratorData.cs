using System.Collections.Generic;
using RT_Importer;

namespace Melnotro.Importers.Allegro.FileConverter;

/// <summary>
/// Fixed tables of text view names used for extraction, renaming and progress messages.
/// </summary>
internal static class AlgFileGeneratorData
{
    /// <summary>
    /// Retrieving the status message for the file with the given name at runtime
    /// </summary>
    public static string GetStatusMessageForFile(string fileName)
    {
        // Throws KeyNotFoundException for a name missing from StatusesForFiles. Every entry in
        // FilesToProcess has a key there.
        return string.Format(ResourceAllegro.Message_ExtractingFileData, StatusesForFiles[fileName]);
    }

    /// <summary>
    /// The mapping from the original file names to the names they have after being processed from the original file to new ones
    /// </summary>
    public static Dictionary<string, string> SpecialCaseFiles { get; } = new Dictionary<string, string>
    {
        { "AllegroGeometryView.txt", "AllegroPackageGeometryView.txt" }
    };

    /// <summary>
    /// The files from the original file which need processing to achieve the necessary results
    /// </summary>
    public static string[] FilesToProcess { get; } = new string[]
    {
        "AllegroBoardView.txt",
        "AllegroLayerView.txt",
        "AllegroConnectivityView.txt",
        "AllegroNetRulesView.txt",
        "AllegroPadStackView.txt",
        "AllegroGeometryView.txt",
        "AllegroSymbolDefinitionsView.txt",
        "AllegroSymbolInstancesView.txt",
        "AllegroMultiStackupView.txt",
        "AllegroFullGeometryView.txt",
        "AllegroCompositePadView.txt"
    };

    /// <summary>
    /// The names of the files with the messages shown on import
    /// </summary>
    public static Dictionary<string, string> StatusesForFiles { get; } = new Dictionary<string, string>
    {
        { "AllegroBoardView.txt", ResourceAllegro.FileTitle_AllegroBoardView },
        { "AllegroLayerView.txt", ResourceAllegro.FileTitle_AllegroLayerView },
        { "AllegroConnectivityView.txt", ResourceAllegro.FileTitle_AllegroConnectivityView },
        { "AllegroNetRulesView.txt", ResourceAllegro.FileTitle_AllegroNetRulesView },
        { "AllegroPadStackView.txt", ResourceAllegro.FileTitle_AllegroPadStackView },
        { "AllegroGeometryView.txt", ResourceAllegro.FileTitle_AllegroGeometryView },
        { "AllegroSymbolDefinitionsView.txt", ResourceAllegro.FileTitle_AllegroSymbolDefinitionsView },
        { "AllegroSymbolInstancesView.txt", ResourceAllegro.FileTitle_AllegroSymbolInstancesView },
        { "AllegroMultiStackupView.txt", ResourceAllegro.FileTitle_AllegroMultiStackupView },
        { "AllegroFullGeometryView.txt", ResourceAllegro.FileTitle_AllegroFullGeometryView },
        { "AllegroCompositePadView.txt", ResourceAllegro.FileTitle_AllegroCompositePadView },
    };

    /// <summary>
    /// Derive the output file name from the original file name
    /// </summary>
    public static string GetOutputFileName(string inputFileName)
    {
        // Drops any directory and inserts the marker before the extension. For example,
        // "AllegroBoardView.txt" becomes "AllegroBoardViewOut.txt".
        return System.IO.Path.GetFileNameWithoutExtension(inputFileName) + OutputFileIdentifier + System.IO.Path.GetExtension(inputFileName);
    }

    private static readonly string OutputFileIdentifier = "Out";
}
