/*
 * Contract for creating an importer from a DXP client, returned as object.
 */
using DXP;

namespace SDKImporter
{
    public interface IImporterEntry
    {
        object CreateImporter(IClient client);
    }
}
