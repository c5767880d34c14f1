/*
 * Defines byte-sized kinds of acquired node (item, revision, and a link kind for each), with First
 * and Last bounds.
 */
namespace RT_AcquisitionServer;

public enum TVaultAcquiredNodeKind : byte
{
    ttItem,
    ttRevision,
    ttItemLink,
    ttRevisionLink
}

public static class TVaultAcquiredNodeKindConsts
{
    public const TVaultAcquiredNodeKind First = TVaultAcquiredNodeKind.ttItem;
    public const TVaultAcquiredNodeKind Last = TVaultAcquiredNodeKind.ttRevisionLink;
}
