/*
 * Server capability flags stored in a ulong, allowing up to 64 bits.
 */
namespace Melnotro.Designer.Mechatronic.Contracts.Server;

[Flags]
public enum CollaborationCapabilities : ulong
{
    RestAPI = 1,
    CreateModelsFolder = 1,
    GoodRevisions = 2
}
