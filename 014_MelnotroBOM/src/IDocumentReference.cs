/*
 * A link to a document: its type, address, file type and whether it is primary.
 */
namespace Melnotro.BOM
{
    public interface IDocumentReference
    {
        string Type { get; }
        string Url { get; }
        string FileType { get; }
        bool Primary { get; }
    }
}
