/*
 * Parameter value types numbered from 1; Int is another name for Integer, so both are 3.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    public enum PartExtraDataParameterDataType
    {
        String = 1,
        Float = 2,
        Integer = 3,
        DateTime = 4,
        Int = Integer,
        Boolean = 5
    }
}
