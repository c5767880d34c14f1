/*
 * Entry data types numbered 0 to 4, with First and Last as bounds; 0, the signed integer type, is
 * the default value.
 */
namespace Rt_Schematic;

/// <summary>
///     the data type
///     used by IHighLevelCodeEntry.
/// </summary>
public enum THighLevelCodeDataType : int
{
    eHighLevelCodeDataType_SignedInteger = 0,

    eHighLevelCodeDataType_UnsignedInteger = 1,

    eHighLevelCodeDataType_FloatingPoint = 2,

    eHighLevelCodeDataType_Boolean = 3,

    /// <summary>
    /// Void is 4 and is Last, so a range check treats it as a valid data type.
    /// </summary>
    eHighLevelCodeDataType_Void = 4

}

public static class THighLevelCodeDataTypeConsts
{
    public const THighLevelCodeDataType First = THighLevelCodeDataType.eHighLevelCodeDataType_SignedInteger;

    public const THighLevelCodeDataType Last = THighLevelCodeDataType.eHighLevelCodeDataType_Void;

}
