/*
 * Lists graph change events, each stored as one byte, with constants naming the first and last
 * members.
 */
namespace ConnectivityGraphDefs
{
    public enum TEvent : byte
    {
        eGraphRebuild,
        eGraphCleaned,
        eGraphLinkCreate,
        eGraphLinkRelease,
    }

    public static class TEventConsts
    {
        public const TEvent First = TEvent.eGraphRebuild;
        public const TEvent Last = TEvent.eGraphLinkRelease;
    }
}
