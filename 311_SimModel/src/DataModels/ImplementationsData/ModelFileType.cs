/*
 * Enum naming the two model file kinds: Model and Subckt.
 */
namespace SimModel.DataModels.ImplementationsData
{
    public enum ModelFileType
    {
        Model,
        Subckt
    }
}
