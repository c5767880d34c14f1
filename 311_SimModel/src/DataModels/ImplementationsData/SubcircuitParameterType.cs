/*
 * Enum of value types: string, boolean, integer and float.
 */
namespace SimModel.DataModels.ImplementationsData
{
    public enum SubcircuitParameterType
    {
        StringType,
        BooleanType,
        IntegerType,
        FloatType
    }
}
