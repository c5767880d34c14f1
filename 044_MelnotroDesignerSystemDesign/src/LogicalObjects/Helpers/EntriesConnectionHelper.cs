/*
 * Extensions on an entries connection, which links exactly two entries. They test membership, find
 * the opposite side, and set or clear each entry's back-reference so both entries point to the
 * link, or neither does.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;



namespace Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;

internal static class EntriesConnectionHelper
{
    internal static bool Contains(this EntriesConnection entriesConnection, BaseEntry entry) => entry == entriesConnection.Entry1 || entry == entriesConnection.Entry2;

    internal static BaseEntry GetOtherEntry(this EntriesConnection entriesConnection, BaseEntry entry)
        => entriesConnection.Entry1 == entry ? entriesConnection.Entry2 : entriesConnection.Entry1;

    /// <summary>
    /// Both entries are updated, so each one's back-reference stays in step with the other's.
    /// </summary>
    internal static void MateEntries(this EntriesConnection entriesConnection)
    {
        entriesConnection.Entry1.SetEntriesConnection(entriesConnection);
        entriesConnection.Entry2.SetEntriesConnection(entriesConnection);
    }

    internal static void UnmateEntries(this EntriesConnection entriesConnection)
    {
        entriesConnection.Entry1.SetEntriesConnection(null);
        entriesConnection.Entry2.SetEntriesConnection(null);
    }
}
