/*
 * Loads a V5 schematic into its SchV5Document. A new KiCadSchematic parses the source file and is
 * stored on the document only after a successful load. A failed load clears the schematic and
 * throws a KiCadException.
 */
using KiCadLib.SCH;

using SDKImporter.Common;

namespace SDKImporter.KiCad.SCH;

class SchematicsV5Loader : DocumentLoader
{
    private SchV5Document Document => (SchV5Document)(base.Document);

    public SchematicsV5Loader(SchV5Document document)
            : base(document) { }

    public override bool LoadFromFile()
    {
        try
        {
            var sch = new KiCadSchematic();
            if (!sch.LoadFromFileV5(Document.SrcFileName, Document))
            {
                Document.Schematic = null;
                throw new KiCadException($"Document: '{Document.SrcFileName}' Loading Error");
            }
            Document.Schematic = sch;
        }
        catch (ImporterException ie)
        {
            // Only an ImporterException is logged and turned into a false result; other exceptions
            // reach the caller.
            LogError(string.Format("Document building critical error: {0}", ie.Message));
            return false;
        }

        return true;
    }
}
