/*
 * Entry contract: given a DXP client, CreateImporter returns an importer typed only as object.
 */
using DXP;

namespace SDKImporter
{
    public interface IImporterEntry
    {
        object CreateImporter(IClient client);
    }
}
