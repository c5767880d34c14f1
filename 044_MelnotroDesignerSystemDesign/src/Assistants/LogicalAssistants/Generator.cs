/*
 * Produces the first unused designator for a prefix by appending 1, 2, 3 and so on, stopping at
 * the first value that no existing item carries. The methods differ only in which existing
 * designators count as taken.
 */
using System;
using System.Linq;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;

namespace Melnotro.Designer.SystemDesign.Assistants.LogicalAssistants
{
internal static class Generator
{
    /// <summary>
    /// Modules and virtual modules share one numbering, because a value taken by either one counts
    /// as used.
    /// </summary>
    internal static string GenModuleDesignator(IContainer<Module> moduleContainer, IContainer<VirtualModule> virtualModuleContainer, string prefix)
    {
        return GenItemValue(0, s => moduleContainer.Items.Any(m => string.Equals(m.Designator, s)) || virtualModuleContainer.Items.Any(m => string.Equals(m.Designator, s)), prefix);
    }

    internal static string GenLogicalConnectionDesignator(IContainer<LogicalConnection> container, string prefix)
    {
        return GenItemValue(0, s => container.Items.Any(c => string.Equals(c.Designator, s)), prefix);
    }

    /// <summary>
    /// Physical connections are flattened from all entries connections once, before the search, so
    /// each candidate is checked against the same array.
    /// </summary>
    internal static string GenPhysicalConnectionDesignator(IContainer<EntriesConnection> logicalConnection, string prefix)
    {
        PhysicalConnection[] connectionConnections = logicalConnection.Items.SelectMany(entriesConnection => entriesConnection.PhysicalConnections).ToArray();
        return GenItemValue(0, s => connectionConnections.Any(c => s.SameText(c.Designator)), prefix);
    }

    /// <summary>
    /// With startIndex 0 and prefix "M", the first candidate is "M1"; if "M1" and "M2" are taken,
    /// the result is "M3". Gaps are filled, since the search stops at the lowest free number.
    /// </summary>
    private static string GenItemValue(int startIndex, Func<string, bool> existsFunc, string prefix)
    {
        int index = startIndex;
        string result = $"{prefix}{++index}";
        while (existsFunc(result))
        {
            result = $"{prefix}{++index}";
        }

        return result;
    }
}
}
