/*
 * Turns the board's rooms, object classes, nets and differential pairs into scope data and records
 * how they nest in the shared ScopeHierarchyInfo and scopes maps. ImportClasses must run before
 * ImportObjects, which takes its result to place each net or pair under its classes. Within
 * ImportObjects, nets are read before pairs so that a pair can reuse the board's net scopes. Each
 * new class, net or pair scope is handed, with its board object, to the optional import callback
 * as soon as it is made.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Module.DataModels.Scopes;
using PCBInterfaces;
using RT_PCB;

namespace ConstraintsManager.Module.PcbIntegrations
{
    /// <summary>
    /// The board's scopes: its rooms (by their local id), its object classes of nets, pairs,
    /// x-nets and x-signals (a super class is the predefined "all" class of its kind), and its nets
    /// and differential pairs, each put under the classes that hold it.
    /// </summary>
    internal partial class PcbRuleImporterService
    {
        /// <summary>
        /// Rooms are the board's confinement-constraint rules. Each becomes a room scope with no
        /// members, filed in RoomInstanceIdToScope by local id. A room that is not an
        /// IPCB_Primitive3 is filed under id 0, and a later room with the same id replaces the
        /// earlier one in that map.
        /// </summary>
        private void ImportRooms(IPCB_Board4 board, ScopeHierarchyInfo hierarchyInfo)
        {
            var rooms = new Dictionary<IScopeData, IReadOnlyList<IScopeData>>();
            foreach (var room in ((IPCB_Board)board).GetPrimitives(new RT_PCB.TObjectSet(TObjectId.eRuleObject)).OfType<IPCB_ConfinementConstraint>())
            {
                var rule = (IPCB_Rule)room;
                var scope = new ScopeData(ScopeType.Room, rule.GetState_UniqueId(), rule.GetState_Name(), false) { DomainIdentity = rule.GetState_UniqueId() };
                rooms.Add(scope, new List<IScopeData>());
                hierarchyInfo.RoomInstanceIdToScope[(uint)((room as IPCB_Primitive3)?.GetLocalUniqueID() ?? 0)] = scope;
            }
            // The room entry of Scopes is replaced, not merged, so rooms from an earlier import
            // are discarded.
            hierarchyInfo.Scopes[ScopeType.Room] = rooms;
        }

        private Dictionary<ScopeType, Dictionary<IPCB_ObjectClass2, IScopeData>> ImportClasses(IPCB_Board4 board,
            Dictionary<ScopeType, IReadOnlyDictionary<IScopeData, IReadOnlyList<IScopeData>>> scopes,
            IReadOnlyDictionary<string, IScopeData> pinPairByName, Action<IScopeData, object> importCallback)
        {
            var classes = new Dictionary<ScopeType, Dictionary<IPCB_ObjectClass2, IScopeData>>();
            foreach (var objectClass in ((IPCB_Board)board).GetPrimitives(new RT_PCB.TObjectSet(TObjectId.eClassObject)).OfType<IPCB_ObjectClass2>())
            {
                // Member kinds are folded into scope types. Net classes become net scopes, x-net,
                // x-net class and primitive classes become x-net scopes, and signal and xSignal
                // classes become xSignal scopes; any other kind is skipped.
                var scopeType = objectClass.GetState_MemberKind() switch
                {
                    TClassMemberKind.eClassMemberKind_Net => ScopeType.Net,
                    TClassMemberKind.eClassMemberKind_DifferentialPair => ScopeType.DifferentialPair,
                    TClassMemberKind.eClassMemberKind_xNet or TClassMemberKind.eClassMemberKind_xNetClass or TClassMemberKind.eClassMember_Primitive => ScopeType.Xnet,
                    TClassMemberKind.eClassMemberKind_XSignal or TClassMemberKind.eClassMemberKind_Signal => ScopeType.xSignal,
                    _ => ScopeType.Unknown
                };
                if (scopeType == ScopeType.Unknown)
                {
                    continue;
                }

                var classScope = AddClassScope(scopes, scopeType, ((IPCB_Primitive)objectClass).GetState_UniqueId(),
                    objectClass.GetState_Name(), objectClass.GetState_SuperClass());
                // For xSignal classes, the member list stored for the new class is filled with pin
                // pairs found by name. The cast needs that list to be a List<IScopeData> and
                // throws otherwise.
                if (scopeType == ScopeType.xSignal)
                {
                    FillSignalClassToPinPairs(objectClass, (List<IScopeData>)scopes[scopeType][classScope], pinPairByName);
                }
                // The result groups class scopes by type and keys them by the board class object,
                // which AddToClasses later asks about membership.
                if (!classes.TryGetValue(scopeType, out var ofType))
                {
                    classes.Add(scopeType, ofType = new Dictionary<IPCB_ObjectClass2, IScopeData>());
                }
                ofType[objectClass] = classScope;
                importCallback?.Invoke(classScope, objectClass);
            }
            return classes;
        }

        private Dictionary<ScopeType, Dictionary<IPCB_Primitive, IScopeData>> ImportObjects(IPCB_Board4 board, ScopeHierarchyInfo hierarchyInfo,
            Dictionary<ScopeType, Dictionary<IPCB_ObjectClass2, IScopeData>> classes, Action<IScopeData, object> importCallback)
        {
            // Both types are seeded up front so the indexer writes below always find their inner
            // map, even on a board with no nets or pairs.
            var objects = new Dictionary<ScopeType, Dictionary<IPCB_Primitive, IScopeData>>
            {
                [ScopeType.Net] = new(),
                [ScopeType.DifferentialPair] = new()
            };
            // Net scopes are indexed by name in any case so that a pair's net names resolve to the
            // scopes made here; a later net with the same name replaces the earlier one.
            var netsByName = new Dictionary<string, IScopeData>(StringComparer.OrdinalIgnoreCase);
            foreach (var net in ((IPCB_Board)board).GetPrimitives(new RT_PCB.TObjectSet(TObjectId.eNetObject)).OfType<IPCB_Net>())
            {
                var scopeType = GetNetPrimitiveProperties(net, out _, out var name, out var identity);
                var scope = new ScopeData(scopeType, name, name, false) { DomainIdentity = identity };
                objects[ScopeType.Net][net] = scope;
                netsByName[name] = scope;
                AddToClasses(hierarchyInfo, classes, ScopeType.Net, net, scope);
                importCallback?.Invoke(scope, net);
            }

            foreach (var pair in ((IPCB_Board)board).GetPrimitives(new RT_PCB.TObjectSet(TObjectId.eDifferentialPairObject)).OfType<IPCB_DifferentialPair>())
            {
                var nets = new List<ScopeData>();
                var pairNets = new Dictionary<DiffPairNetType, IScopeData>();
                var scopeType = GetDiffPairPrimitiveProperties(pair, nets, pairNets, out _, out var name, out var identity);
                // The pair's nets are the board's net scopes of those names.
                foreach (var netType in pairNets.Keys.ToList())
                {
                    // A name with no board net keeps the scope the pair's properties produced. The
                    // keys are copied first so that values can be replaced while looping.
                    if (netsByName.TryGetValue(pairNets[netType].Name, out var netScope))
                    {
                        pairNets[netType] = netScope;
                    }
                }
                var scope = new ScopeData(scopeType, name, name, false) { DomainIdentity = identity };
                objects[ScopeType.DifferentialPair][pair] = scope;
                // The pair's net map, now holding the shared net scopes, is stored for the pair,
                // and each net is linked to the pair in NetsToScopes.
                hierarchyInfo.DiffPairToScopes[scope] = pairNets;
                foreach (var netScope in pairNets.Values)
                {
                    AddNetsToScope(hierarchyInfo.NetsToScopes, netScope, scope);
                }
                AddToClasses(hierarchyInfo, classes, ScopeType.DifferentialPair, pair, scope);
                importCallback?.Invoke(scope, pair);
            }
            return objects;
        }

        /// <summary>
        /// The object goes into each class of its kind that holds it (a super class holds all).
        /// </summary>
        private void AddToClasses(ScopeHierarchyInfo hierarchyInfo, Dictionary<ScopeType, Dictionary<IPCB_ObjectClass2, IScopeData>> classes,
            ScopeType scopeType, IPCB_Primitive primitive, IScopeData scope)
        {
            // A scope type with no classes has nothing to join, so the object stays outside any
            // class.
            if (!classes.TryGetValue(scopeType, out var ofType))
            {
                return;
            }
            foreach (var classPair in ofType)
            {
                // Example: with classes A, B and a super class present, a net that is a member of
                // A is added to A and to the super class, and NetsToScopes links it to both. Pairs
                // are added to their classes only.
                if (classPair.Key.GetState_SuperClass() || classPair.Key.IsMember_IPCB_ObjectClass2(primitive))
                {
                    AddScopeToClass(hierarchyInfo.Scopes, scope, classPair.Value);
                    if (scopeType == ScopeType.Net)
                    {
                        AddNetsToScope(hierarchyInfo.NetsToScopes, scope, classPair.Value);
                    }
                }
            }
        }
    }
}
