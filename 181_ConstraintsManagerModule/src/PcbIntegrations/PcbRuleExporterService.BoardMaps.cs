/*
 * Builds lookup tables of what the board holds. Each table is rebuilt by walking the board's
 * primitives of one object type on every call, and nothing is cached, so a caller that needs a
 * table repeatedly should keep it. Entries with an empty name or a zero id are left out, since
 * they could not be looked up. The board's enumeration order decides which of several duplicates
 * is kept. The from-to table alone keeps every primitive for a key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels.Scopes;
using PCBInterfaces;
using RT_PCB;

namespace ConstraintsManager.Module.PcbIntegrations
{
    /// <summary>
    /// What the board already holds, looked up by the keys the export steps use: rules by local
    /// unique id (the rule data's InstanceUniqueId), classes by member kind and name, nets, pairs
    /// and components by name (any case; the first of a duplicated name wins), from-tos by net.
    /// </summary>
    internal partial class PcbRuleExporterService
    {
        private static Dictionary<uint, IPCB_Rule> GetAllRulesFromBoard(IPCB_Board4 board)
        {
            var rules = new Dictionary<uint, IPCB_Rule>();
            foreach (var rule in ((IPCB_Board)board).GetPrimitives(new RT_PCB.TObjectSet(TObjectId.eRuleObject)).OfType<IPCB_Rule>())
            {
                // A rule that is not an IPCB_Primitive3 counts as id zero and is skipped along
                // with real zero ids. Example: rules with ids 7, 0 and 7 give one entry, key 7,
                // holding the first rule.
                var id = (uint)((rule as IPCB_Primitive3)?.GetLocalUniqueID() ?? 0);
                if (id != 0 && !rules.ContainsKey(id))
                {
                    rules.Add(id, rule);
                }
            }

            return rules;
        }

        private static IReadOnlyDictionary<(TClassMemberKind, string), IPCB_ObjectClass> GetClassMapWithNameAndType(IPCB_Board4 board)
        {
            // ClassKeyComparer ignores case in the name only. A net class "Power" and a
            // differential pair class "POWER" stay separate entries, while a second net class
            // "power" is dropped.
            var classes = new Dictionary<(TClassMemberKind, string), IPCB_ObjectClass>(ClassKeyComparer.Instance);
            foreach (var objectClass in ((IPCB_Board)board).GetPrimitives(new RT_PCB.TObjectSet(TObjectId.eClassObject)).OfType<IPCB_ObjectClass>())
            {
                var name = objectClass.GetState_Name();
                if (!string.IsNullOrEmpty(name))
                {
                    classes.TryAdd((objectClass.GetState_MemberKind(), name), objectClass);
                }
            }

            return classes;
        }

        /// <summary>The classes of the member kind that the scope type's classes have, by name.</summary>
        private Dictionary<string, IPCB_ObjectClass> GetDiffPairClassMap(IPCB_Board4 board, ScopeType scopeType)
        {
            // When the scope type maps to no member kind (null), differential pair classes are
            // used.
            var kind = GetClassMemberByScopeGroupType(scopeType) ?? TClassMemberKind.eClassMemberKind_DifferentialPair;
            // Within one kind the tuple keys are already unique by name, so each group holds one
            // class and First just takes it. The regrouping turns the tuple-keyed map into a
            // name-keyed one that ignores case.
            return GetClassMapWithNameAndType(board)
                .Where(entry => entry.Key.Item1 == kind)
                .GroupBy(entry => entry.Key.Item2, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(group => group.Key, group => group.First().Value, StringComparer.OrdinalIgnoreCase);
        }

        private static IReadOnlyDictionary<string, IPCB_Primitive> GetDiffPairMap(IPCB_Board4 board)
        {
            var pairs = new Dictionary<string, IPCB_Primitive>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in ((IPCB_Board)board).GetPrimitives(new RT_PCB.TObjectSet(TObjectId.eDifferentialPairObject)).OfType<IPCB_DifferentialPair>())
            {
                var name = pair.GetState_Name();
                if (!string.IsNullOrEmpty(name))
                {
                    pairs.TryAdd(name, pair);
                }
            }

            return pairs;
        }

        private static Dictionary<string, IPCB_Net> GetNetMap(IPCB_Board4 board)
        {
            var nets = new Dictionary<string, IPCB_Net>(StringComparer.OrdinalIgnoreCase);
            foreach (var net in ((IPCB_Board)board).GetPrimitives(new RT_PCB.TObjectSet(TObjectId.eNetObject)).OfType<IPCB_Net>())
            {
                var name = net.GetState_Name();
                if (!string.IsNullOrEmpty(name))
                {
                    nets.TryAdd(name, net);
                }
            }

            return nets;
        }

        /// <summary>Components by their source designator (U1, R5 ...), the first part of a pin name.</summary>
        private static Dictionary<string, IPCB_Component> GetComponentMap(IPCB_Board4 board)
        {
            var components = new Dictionary<string, IPCB_Component>(StringComparer.OrdinalIgnoreCase);
            foreach (var component in ((IPCB_Board)board).GetPrimitives(new RT_PCB.TObjectSet(TObjectId.eComponentObject)).OfType<IPCB_Component>())
            {
                // A component with an empty source designator cannot be matched from a pin name,
                // so it is skipped.
                var designator = component.GetState_SourceDesignator();
                if (!string.IsNullOrEmpty(designator))
                {
                    components.TryAdd(designator, component);
                }
            }

            return components;
        }

        /// <summary>The board's from-tos of each net, by net name.</summary>
        private static Dictionary<string, List<IPCB_Primitive>> GetFromToMap(IPCB_Board4 board)
        {
            // Each net keeps all its from-tos, in board order. A list is created only when its net
            // first appears, so no key ever maps to an empty list.
            var fromTos = new Dictionary<string, List<IPCB_Primitive>>(StringComparer.OrdinalIgnoreCase);
            foreach (var fromTo in ((IPCB_Board)board).GetPrimitives(new RT_PCB.TObjectSet(TObjectId.eFromToObject)).OfType<IPCB_FromTo>())
            {
                var netName = fromTo.GetState_NetName();
                if (string.IsNullOrEmpty(netName))
                {
                    continue;
                }

                if (!fromTos.TryGetValue(netName, out var list))
                {
                    fromTos.Add(netName, list = new List<IPCB_Primitive>());
                }

                list.Add(fromTo);
            }

            return fromTos;
        }

        /// <summary>The component's pad of the given name (any case), or null.</summary>
        private static IPCB_Pad GetPadFromComponent(string padName, IPCB_Component component) =>
            PcbGeneratorsUtils.GetPads(component)
                .FirstOrDefault(pad => string.Equals(pad.GetState_Name(), padName, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// Two keys are equal when they have the same member kind and the same name, ignoring case.
        /// The hash combines the kind's hash with the case-insensitive hash of the name, so equal
        /// keys hash alike, and a null name hashes as an empty one instead of throwing.
        /// </summary>
        private sealed class ClassKeyComparer : IEqualityComparer<(TClassMemberKind, string)>
        {
            /// <summary>
            /// One shared instance is enough, since the comparer holds no state.
            /// </summary>
            public static readonly ClassKeyComparer Instance = new();

            public bool Equals((TClassMemberKind, string) x, (TClassMemberKind, string) y) =>
                x.Item1 == y.Item1 && string.Equals(x.Item2, y.Item2, StringComparison.OrdinalIgnoreCase);

            public int GetHashCode((TClassMemberKind, string) obj) =>
                obj.Item1.GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Item2 ?? string.Empty);
        }
    }
}
