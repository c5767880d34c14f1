/*
 * Names three day buckets, Today, Yesterday and Older; the default value zero is Today.
 */
namespace Melnotro.ProjectDialogs.Interfaces.Enums;

public enum RelativeDayName
{
    Today,
    Yesterday,
    Older
}
