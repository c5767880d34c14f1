/*
 * Records which encoding SerializationHelper used, so the matching decoder runs.
 */
namespace Melnotro.ExtensibleLibraries.Service
{
    public enum PropertyValueSerializationMethod
    {
        Conversion = 0,
        Xml = 1,
        DataContract = 2,
        Binary = 3,
    }
}
