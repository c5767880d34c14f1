/*
 * CreateImporter builds an importer for the given client and returns it as object.
 */
namespace SDKImporter;

public interface IImporterEntry
{
	object CreateImporter(RT_ClientServerInterface.IClient client);
}
