/*
 * How a purge is scoped: everything, a number of days, or a date.
 */
namespace Melnotro.VersionControl.Contracts.Models
{
    public enum PurgeType
    {
        All,
        ByDays,
        ByDate,
    }
}
