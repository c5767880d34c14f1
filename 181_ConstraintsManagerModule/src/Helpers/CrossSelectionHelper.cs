/*
 * Fills caller-owned output collections with the nets or primitive ids reached from a class scope.
 * GetMembers finds the class by scope type and name and yields its member scopes. Each public
 * method then maps those members to net names, either directly or through the document's x-net or
 * diff-pair tables, or to primitive ids through the pin-pair table. Nothing is cleared, so
 * repeated calls add to the same set. A missing scope type, class or table entry simply adds
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Module.Helpers;

/// <summary>
/// Finds the nets and primitive ids behind class scopes of a constraints document, for the cross
/// select of CrossSelectRepository. A class is looked up by name (any case) among the class scopes
/// of its scope type; a member filter, when not empty, keeps the one member of that name.
/// </summary>
public static class CrossSelectionHelper
{
    /// <summary>
    /// Members of a net class are nets themselves, so their own names go in; the empty member
    /// filter keeps every member.
    /// </summary>
    public static void GetNetsNamesFromNetClass(string className, IConstraintDocument document, ISet<string> netNames)
    {
        foreach (var net in GetMembers(document, ScopeType.NetClass, className, string.Empty))
        {
            netNames.Add(net.Name);
        }
    }

    /// <summary>
    /// Each member x-net is expanded to its nets through XNetToScopes; an x-net with no entry there
    /// is passed over.
    /// </summary>
    public static void GetNetsNamesFromXNetClass(string className, string member, IConstraintDocument document, ISet<string> netNames)
    {
        foreach (var xNet in GetMembers(document, ScopeType.XNetClass, className, member))
        {
            if (document.XNetToScopes.TryGetValue(xNet, out var nets))
            {
                foreach (var net in nets)
                {
                    netNames.Add(net.Name);
                }
            }
        }
    }

    /// <summary>
    /// A diff-pair member maps to a dictionary of its nets, and every value in it is added,
    /// whatever its key.
    /// </summary>
    public static void GetNetsNamesFromDiffPairClass(string className, string member, IConstraintDocument document, ISet<string> netNames)
    {
        foreach (var diffPair in GetMembers(document, ScopeType.DiffPair, className, member))
        {
            if (document.DiffPairToScopes.TryGetValue(diffPair, out var nets))
            {
                foreach (var net in nets.Values)
                {
                    netNames.Add(net.Name);
                }
            }
        }
    }

    public static void GetPrimitivesIdsFromXSignalClass(string className, IConstraintDocument document,
        IDictionary<string, ISet<string>> primitives)
    {
        foreach (var xSignal in GetMembers(document, ScopeType.XSignal, className, string.Empty))
        {
            AddPrimitives(xSignal, document, primitives);
        }
    }

    /// <summary>
    /// Unlike the class methods, this looks at plain xSignals (IsClass false) in ScopesByType and
    /// matches their name in any case. Each matching xSignal is added in turn.
    /// </summary>
    public static void GetPrimitivesIdsFromXSignal(string xSignalName, IConstraintDocument document,
        IDictionary<string, ISet<string>> primitives)
    {
        if (!document.ScopesByType.TryGetValue(ScopeType.XSignal, out var scopes))
        {
            return;
        }

        foreach (var xSignal in scopes.Where(s => !s.IsClass && NameEquals(s.Name, xSignalName)))
        {
            AddPrimitives(xSignal, document, primitives);
        }
    }

    /// <summary>The ids of an xSignal's primitives, filed under the xSignal's name.</summary>
    private static void AddPrimitives(IScopeData xSignal, IConstraintDocument document,
        IDictionary<string, ISet<string>> primitives)
    {
        // An xSignal with no entry in PinPairToPrimitives leaves the output untouched; not even an
        // empty set is added for it.
        if (!document.PinPairToPrimitives.TryGetValue(xSignal, out var items))
        {
            return;
        }

        // The id set for a name is made on first use and then reused, so several xSignals of that
        // name merge their ids. It ignores case, so ids that differ only in case count once.
        if (!primitives.TryGetValue(xSignal.Name, out var ids))
        {
            ids = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            primitives[xSignal.Name] = ids;
        }

        foreach (var item in items)
        {
            ids.Add(item.Identity);
        }
    }

    private static IEnumerable<IScopeData> GetMembers(IConstraintDocument document, ScopeType scopeType,
        string className, string member)
    {
        if (!document.Scopes.TryGetValue(scopeType, out var classes))
        {
            return [];
        }

        // Only class keys are matched. Example: className "ddr" matches a class named "DDR". With
        // member "DQ0", only its members named dq0 in any case are kept; with an empty member, all
        // members of every matching class come back. ToList runs the query once, so callers walk a
        // fixed list.
        return classes
            .Where(pair => pair.Key.IsClass && NameEquals(pair.Key.Name, className))
            .SelectMany(pair => pair.Value)
            .Where(scope => string.IsNullOrEmpty(member) || NameEquals(scope.Name, member))
            .ToList();
    }

    private static bool NameEquals(string left, string right) =>
        string.Equals(left, right, StringComparison.OrdinalIgnoreCase);
}
