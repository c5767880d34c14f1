using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Module.PcbIntegrations.Helpers;
using PCBInterfaces;
using RT_PCB;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations
{
    /// <summary>
    /// What the importer reads from the board itself: its rules, footprints, objects and classes, on
    /// import and on synchronization.
    /// </summary>
    public partial class PcbRulesImporter
    {
        /// <summary>
        /// The objects the board's objects and classes stand for: the scope kind of an object, the
        /// scope group kind it is grouped under, and the class member kind that classes of it have.
        /// </summary>
        private static readonly (TObjectId Id, ScopeType Scope, ScopeGroupType? Group, TClassMemberKind Member)[] BoardObjects =
        {
            (TObjectId.eNetObject, ScopeType.Net, ScopeGroupType.Net, TClassMemberKind.eClassMemberKind_Net),
            (TObjectId.eComponentObject, ScopeType.Component, null, TClassMemberKind.eClassMemberKind_Component),
            (TObjectId.ePadObject, ScopeType.Pad, ScopeGroupType.Pad, TClassMemberKind.eClassMemberKind_Pad),
            (TObjectId.eViaObject, ScopeType.Via, ScopeGroupType.Via, TClassMemberKind.eClassMemberKind_Pad),
            (TObjectId.ePolyObject, ScopeType.Polygon, null, TClassMemberKind.eClassMemberKind_Polygon),
        };

        /// <summary>The classes of the board by their member kind: the class scope kind and the group kind of its members.</summary>
        private static readonly Dictionary<TClassMemberKind, (ScopeType Scope, ScopeGroupType Group)> BoardClasses =
            new Dictionary<TClassMemberKind, (ScopeType, ScopeGroupType)>
            {
                [TClassMemberKind.eClassMemberKind_Net] = (ScopeType.NetClass, ScopeGroupType.Net),
                [TClassMemberKind.eClassMemberKind_Pad] = (ScopeType.PadClass, ScopeGroupType.Pad),
            };

        /// <summary>
        /// Reads the board's rules (of the given kinds, or all) into rule data: the first rule of a
        /// kind over all objects becomes the default, a rule the basic constraints cannot hold (or
        /// every rule in the advanced mode) becomes a custom constraint of its own, and any other is
        /// put under the scope groups its scopes name, once for each pair of its scopes.
        /// </summary>
        private void ImportRules(bool importToAdvanced, TRuleKind[] ruleKinds)
        {
            foreach (var rule in PcbRules.GetRules(board as IPCB_Board))
            {
                if (ruleKinds != null && !ruleKinds.Contains(rule.GetState_RuleKind()))
                {
                    continue;
                }

                var ruleData = CreateRuleData(rule);
                if (ruleData == null)
                {
                    continue;
                }

                ImportRooms(rule, ruleData.Name);
                ParseScopeExpressions(ruleData, out var scopeFromStr, out var scopeToStr, out var fromScopes, out var toScopes);

                if (IsDefault(ruleData, fromScopes, toScopes, out var requiredAddToDefault, out _) && requiredAddToDefault)
                {
                    AddToDefaults(ruleData, scopeFromStr, scopeToStr);
                    continue;
                }

                if (importToAdvanced || IsStoredAsCustomRule(ruleData) || IsCustomRuleExpression(ruleData, fromScopes, toScopes)
                    || fromScopes.All(x => x.ScopeGroup.Kind == ScopeType.Unknown))
                {
                    AddCustomConstraint(ruleData.Name, ruleData, scopeFromStr, scopeToStr);
                    continue;
                }

                foreach (var fromScope in fromScopes)
                {
                    foreach (var toScope in toScopes)
                    {
                        ImportObjectsIfNotExist(fromScope);
                        ImportObjectsIfNotExist(toScope);
                        if (RegisterScopeCombination(fromScope, toScope, out _, out _))
                        {
                            AddRuleToScopeGroup(CloneRuleData(ruleData, ruleData.Name), fromScope, toScope);
                        }
                    }
                }

                fromToCombinations.Clear();
                toFromCombinations.Clear();
            }

            AddConstraintsWithDefaultValues();
        }

        /// <summary>The footprints the board's components use, each once.</summary>
        private void ImportFootprints()
        {
            foreach (var name in GetFootprintNames())
            {
                destDocument.AddAvailableScope(new ScopeData(name, ScopeType.Footprint) { IsAliveOnPcb = true });
            }
        }

        /// <summary>The pad scopes every document has: all pads, the same pad and another pad.</summary>
        private void ImportPads()
        {
            AddDefaultScopeTypes(ScopeType.Pad);
        }

        /// <summary>The board's nets, components, pads, vias and polygons as scopes, and as scope groups where they are grouped.</summary>
        private void ImportScopeGroupObjects(Dictionary<ScopeGroupType, List<PcbObjectToScopeGroupRef>> objectsMap)
        {
            foreach (var kind in BoardObjects)
            {
                foreach (var primitive in GetBoardObjects(kind.Id))
                {
                    var name = GetObjectName(primitive);
                    AddObjectScope(primitive, name, kind.Scope, kind.Member);
                    if (kind.Group.HasValue && objectsMap.ContainsKey(kind.Group.Value))
                    {
                        AddObjectGroup(name, primitive, kind.Group.Value, objectsMap);
                    }
                }
            }
        }

        /// <summary>The board's net and pad classes as class scope groups over the objects they hold (a super class is predefined).</summary>
        private void ImportScopeGroupClasses(Dictionary<ScopeGroupType, List<PcbObjectToScopeGroupRef>> objectsMap)
        {
            var hierarchyManager = RuleModelService.GetScopeHierarchyManager();
            foreach (var objectClass in GetBoardObjects(TObjectId.eClassObject).OfType<IPCB_ObjectClass2>())
            {
                var pcbClass = (IPCB_ObjectClass)objectClass;
                if (!BoardClasses.TryGetValue(pcbClass.GetState_MemberKind(), out var kind) || !objectsMap.ContainsKey(kind.Group))
                {
                    continue;
                }

                AddClassScopeGroup(kind.Scope, kind.Group, objectsMap, hierarchyManager, objectClass, pcbClass.GetState_Name(),
                    pcbClass.GetState_SuperClass(), pcbClass.GetState_MemberKind());
            }
        }

        private Task SyncFootprintScopes(IReadOnlyList<IScopeData> footprints)
        {
            var newFootprints = new ConcurrentDictionary<string, IScopeData>();
            foreach (var name in GetFootprintNames())
            {
                AddNewObjectsForSync(newFootprints, name, ScopeType.Footprint);
            }

            return Task.Run(() => SyncScopeCollections(footprints, newFootprints));
        }

        /// <summary>
        /// Whether the document still holds the board's rules as they are: each board rule stands in
        /// the document under its unique id, and the document holds no rule the board lost.
        /// </summary>
        private bool AllRuleInActualState()
        {
            var boardIds = new HashSet<uint>(PcbRules.GetRules(board as IPCB_Board).Select(PcbRules.GetUniqueId).Where(x => x.HasValue).Select(x => x.Value));
            var documentIds = new HashSet<uint>(destDocument.AllRulesFlatList.Where(x => !x.IsMirrorCopy && x.ObjectUniqueId.HasValue).Select(x => x.ObjectUniqueId.Value));
            return boardIds.SetEquals(documentIds);
        }

        /// <summary>Collects the board's objects for synchronization: their scopes, their groups and the object each group stands for.</summary>
        private void LoadObjectDataFromPcb()
        {
            foreach (var kind in BoardObjects)
            {
                foreach (var primitive in GetBoardObjects(kind.Id))
                {
                    var name = GetObjectName(primitive);
                    AddNewObjectsForSync(GetScopeCollectionForObjectType(kind.Scope), name, kind.Scope);
                    if (kind.Group.HasValue)
                    {
                        var group = AddNewObjectGroupsForSync(GetScopeCollectionForObjectGroupType(kind.Group.Value), name, false, kind.Group.Value);
                        if (group != null)
                        {
                            scopeToPrimitiveMap[group] = primitive;
                        }
                    }
                }
            }
        }

        /// <summary>Collects the board's net and pad classes for synchronization, with the objects each class holds.</summary>
        private void LoadClassesFromPcb()
        {
            foreach (var objectClass in GetBoardObjects(TObjectId.eClassObject).OfType<IPCB_ObjectClass2>())
            {
                var pcbClass = (IPCB_ObjectClass)objectClass;
                if (!BoardClasses.TryGetValue(pcbClass.GetState_MemberKind(), out var kind))
                {
                    continue;
                }

                var name = pcbClass.GetState_Name();
                AddNewObjectsForSync(GetScopeCollectionForObjectType(kind.Scope), name, kind.Scope);
                var group = AddNewObjectGroupsForSync(GetScopeCollectionForObjectGroupType(kind.Group), name, true, kind.Group);
                if (group != null)
                {
                    AddHierarchyForClass(group, objectClass);
                }
            }
        }

        private IEnumerable<string> GetFootprintNames()
        {
            return GetBoardObjects(TObjectId.eComponentObject).OfType<IPCB_Component>()
                   .Select(x => x.GetState_Pattern())
                   .Where(x => !string.IsNullOrEmpty(x))
                   .Distinct(StringComparer.InvariantCulture)
                   .ToList();
        }

        /// <summary>A net or polygon by its name, a component by its designator, a pad or via by its identifier.</summary>
        private static string GetObjectName(IPCB_Primitive primitive)
        {
            switch (primitive)
            {
                case IPCB_Net net:
                    return net.GetState_Name();
                case IPCB_Component component:
                    return component.GetState_SourceDesignator();
                case IPCB_Polygon polygon:
                    return polygon.GetState_Name();
                default:
                    return primitive.GetState_Identifier();
            }
        }

        private List<IPCB_Primitive> GetBoardObjects(TObjectId objectId)
        {
            var objects = new List<IPCB_Primitive>();
            var pcbBoard = board as IPCB_Board;
            if (pcbBoard == null)
            {
                return objects;
            }

            var iterator = pcbBoard.BoardIterator_Create();
            try
            {
                iterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(objectId));
                iterator.AddFilter_Method(TIterationMethod.eProcessAll);
                for (var primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                {
                    objects.Add(primitive);
                }
            }
            finally
            {
                pcbBoard.BoardIterator_Destroy(ref iterator);
            }

            return objects;
        }
    }
}
