/*
 * Converts stackup document data to and from a stream or a file path. Serialize takes an optional
 * format hint and optional master stackup data. Deserialize returns a concrete StackupDocumentData
 * and hands back a format through an out parameter.
 */
namespace Melnotro.LayerStackManager.Services;

public interface IStackupDocumentDataSerializer
{
    // Methods
    void Serialize(Stream stream, IStackupDocumentData document, StackupDocumentFormat formatHint = null, IStackupData masterStackupData = null);

    void Serialize(string filePath, IStackupDocumentData document, StackupDocumentFormat formatHint = null, IStackupData masterStackupData = null);

    StackupDocumentData Deserialize(Stream stream, out StackupDocumentFormat format, StackupDocumentFormat formatHint = null);

    StackupDocumentData Deserialize(string filePath, out StackupDocumentFormat format, StackupDocumentFormat formatHint = null);
}
