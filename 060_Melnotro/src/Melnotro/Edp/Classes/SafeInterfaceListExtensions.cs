namespace Melnotro.Edp.Classes;

using RT_SafeInterfaceList;
using System;
using System.Collections.Generic;

/// <summary>
/// Set of convenient helper extension methods for <see cref="ISafeInterfaceList"/>:
///  - .Contains()
///  - .ContainsIgnoreCase()
///  - .ToList()
/// </summary>
public static class SafeInterfaceListExtensions
{
    /// <summary>
    /// Check if <see cref="ISafeInterfaceList"/> (like LocalFileFilterList)
    /// contains a speficied value.
    /// </summary>
    public static bool Contains(this ISafeInterfaceList list, string value, StringComparison comparisonType)
    {
        if (value == null)
        {
            // A null value is searched for by reference identity, since the loop below only
            // matches strings.
            return list.IndexOf_ISafeInterfaceList(null) >= 0;
        }

        for (int idx = 0, end = list.GetCount_ISafeInterfaceList(); idx < end; ++idx)
        {
            // Items that are not strings never match.
            if (list.Get_ISafeInterfaceList(idx) is string item 
                && value.Equals(item, comparisonType))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Check if <see cref="ISafeInterfaceList"/> (like LocalFileFilterList)
    /// contains a speficied value (case-insensitive]).
    /// </summary>
    public static bool ContainsIgnoreCase(this ISafeInterfaceList list, string value) =>
        list.Contains(value, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Converts <see cref="ISafeInterfaceList"/> (like AvailableChannels) 
    /// to the typed generic list.
    /// </summary>
    /// <remarks>
    /// <para>
    /// For instance, to convert AvailableChannels to List of <c>RT_Signal.IChannel</c> use:
    /// <code>
    /// List&lt;IChannel> IPin.AvailableChannelsAsList ()
    ///     => AvailableChannels.ToList&lt;IChannel>();
    /// </code> 
    /// </para>
    /// <para>
    /// <b>IMPORTANT: </b>silently skip all objects that are not 
    /// of type <typeparamref name="T"/>: no exceptions are thrown!
    /// </para>
    /// </remarks>
    public static List<T> ToList<T> (this ISafeInterfaceList list)
    {
        var count = list.GetCount_ISafeInterfaceList();
        var result = new List<T>(count);
        for (var i = 0; i < count; ++i)
        {
            var value = list.Get_ISafeInterfaceList(i);
            if (value is T typed)
            {
                result.Add(typed);
            }
        }
        return result;
    }
    /// <summary>
    /// Union in place (Delphi's Assign with laOr): appends the items of <paramref name="source"/>
    /// that the list does not hold yet, in the source's order. A null source changes nothing.
    /// </summary>
    public static void AssignOr(this ISafeInterfaceList list, ISafeInterfaceList source)
    {
        if (source == null)
        {
            return;
        }

        for (int i = 0, count = source.GetCount_ISafeInterfaceList(); i < count; ++i)
        {
            var item = source.Get_ISafeInterfaceList(i);
            if (list.IndexOf_ISafeInterfaceList(item) < 0)
            {
                list.Add_ISafeInterfaceList(item);
            }
        }
    }
}
