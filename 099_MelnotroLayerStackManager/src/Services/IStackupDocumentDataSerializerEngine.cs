
namespace Melnotro.LayerStackManager.Services;

/// <summary>
/// Reads and writes stackup documents in one format.
/// </summary>
public interface IStackupDocumentDataSerializerEngine
{
    StackupDocumentFormat Format { get; }

    bool CanSerialize { get; }

    bool CanDeserialize { get; }

    bool CanDeserializeFrom(Stream stream);

    void Serialize(Stream stream, IStackupDocumentData document, IStackupData masterStackupData);

    StackupDocumentData Deserialize(Stream stream);
}
