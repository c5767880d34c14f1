/*
 * Revision status relative to the latest version. UpToDate is the zero member, so an unassigned
 * value reads as UpToDate rather than Unknown.
 */
namespace Melnotro.Edp.Interfaces
{
    public enum VaultItemRevisionStatus
    {
        UpToDate,
        OutOfDate,
        Unapplicable,
        Unknown
    }
}
