/*
 * Loader for a project document; LoadFromFile reads nothing and always reports success.
 */
using KiCadLib.SCH;

namespace SDKImporter.KiCad.SCH;

class ProjectLoader : DocumentLoader
{
    private ProDocument Document => (ProDocument)(base.Document);

    public ProjectLoader(ProDocument document)
            :base(document){}

    public override bool LoadFromFile()
    {
        return true;
    }
}
