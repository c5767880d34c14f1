/*
 * Reserved sub-part ids: -1 for the ignored sub-part and 0 for the common one.
 */
namespace Melnotro.Sch.Base;

public static class MultiPartSpecialSubPartsIds
{
    public const int IgnoredSubPartId = -1;
    public const int CommonSubPartId = 0;
}
