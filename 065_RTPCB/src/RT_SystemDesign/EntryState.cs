/*
 * Enumerates three entry states, implicitly numbered 0, 1 and 2 in order.
 */
namespace Rt_SystemDesign
{
    public enum EntryState
    {
        Normal,
        Splited,
        Merged
    }
}
