/*
 * Analyzes an Allegro source file at most once. A reader reads the file, then parses it into a new
 * design, and the output file name and layer data come from that design. If either step fails,
 * AnalyzeStatus becomes false and nothing after it runs. Package geometry is read only when the
 * document kind is "PCBLIB".
 */
using System.IO;
using System.Linq;
using Melnotro.Importers.Allegro.Utils;

namespace Melnotro.Importers.Allegro.AllegroFile;


public abstract class AllegroPcbFileBase : Load.TAllegroFile
{
    private static readonly string[] PackageGeometryDocumentKinds = ["PCBLIB"];
    
    private readonly string documentKind;

    protected AllegroPcbFileBase(string filePath, string documentKind) : base(filePath)
    {
        this.documentKind = documentKind;
        DoPackageGeometry = PackageGeometryDocumentKinds.Contains(this.documentKind);
    }

    protected bool DoPackageGeometry { get; }

    public override void Analyze(RT_Importer.IHandler_Status aHandler)
    {
        if (HasAnalyzed)
        {
            return;
        }
        base.Analyze(aHandler);
        // The handler is stored before the reader is built because the reader is given
        // fStatusHandler.
        fStatusHandler = aHandler;
        AnalyzeStatus = true;

        using var reader = new AllegroReader.TAllegroReader(FilePath, fStatusHandler, null);
        if (!reader.ReadSourceFile(DoPackageGeometry, !fAlreadyASCII, fFileVersion, fExtractaVersion, InternalOptionsHelper.IsNoGUIMode()))
        {
            AnalyzeStatus = false;
            return;
        }

        // If parsing fails, this design stays assigned, but the output name, layers and AlgFormat
        // are not set.
        AllegroDesign = new AllegroFile.TAllegroDesign();
        if (!reader.ParseInputFile(AllegroDesign, false))
        {
            AnalyzeStatus = false;
            return;
        }

        AddOutputFileName(Path.ChangeExtension(Path.GetFileName(FilePath),
            "." + DXP.GlobalVars.Client?.GetDefaultExtensionForDocumentKind(documentKind)));

        FillLayersData(AllegroDesign);
        AlgFormat = reader.AlgFormat;
    }
}
