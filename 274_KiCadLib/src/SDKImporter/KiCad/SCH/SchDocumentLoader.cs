/*
 * Abstract base that gives schematic loaders typed access to their SchDocument by casting the base
 * document.
 */
using KiCadLib.SCH;

namespace SDKImporter.KiCad.SCH;

abstract class SchDocumentLoader : DocumentLoader
{
    public SchDocument Document => (SchDocument)(base.Document);

    protected SchDocumentLoader(SchDocument document) : base(document) { }
}
