/*
 * Builds a constraint document from a PCB board's layer stack, drill pairs, objects, classes and
 * design rules, keeps that document in step with the board, and moves its rules between per-rule
 * custom constraints and constraints grouped by scope. A full import clears the destination and
 * reads any constraint data saved on the board. It then registers scopes and scope groups, files
 * each rule under the default "All" group, a custom constraint or a scope group, and finally turns
 * the collected group-to-rules map into constraints plus a default constraint set. Synchronization
 * compares the document's scopes and groups with the current board, marks absent ones as no longer
 * alive, and adds new ones through the WPF dispatcher. It also reports whether rules, via
 * templates, stackups or impedances differ. The instance keeps caches and lists in fields between
 * calls, so the shared state ties the helpers to the call order each public entry point follows.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;
using Melnotro.ConstraintsManager.Comparison.Implementation;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Module.PcbIntegrations.Helpers;
using Melnotro.ConstraintsManager.Implementation.Constraints;
using Melnotro.ConstraintsManager.Implementation.Document;
using Melnotro.ConstraintsManager.Implementation.Parsers;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.ConstraintsManager.ScopeHierarchy;
using Melnotro.ConstraintsManager.Serialization;
using Melnotro.ConstraintsManager.UI.Messages;
using Melnotro.ConstraintsManager.UI.Services;
using Melnotro.Edp.Classes;
using Autofac;
using Infrastructure.Messaging.Interfaces;
using PCB;
using PCBInterfaces;
using RT_PCB;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations
{
    public partial class PcbRulesImporter
    {
        /// <summary>
        /// Name given to expression scopes that GetScopeExpressionOrCreateNew creates for scope
        /// text matching no predefined expression, stored group expression or named expression.
        /// </summary>
        private const string UnNamedExpression = "Expression";
        /// <summary>
        /// Matches runs of two or more spaces, so "InNet('A')   and  IsPad" becomes "InNet('A') and
        /// IsPad" before the text is parsed or compared with another expression.
        /// </summary>
        private static readonly Regex EmptyCharacterRegexp = new Regex("[ ]{2,}");

        /// <summary>
        /// The board read for layers, drill pairs, saved constraint data and class membership
        /// during both import and synchronization.
        /// </summary>
        private readonly IPCB_Board4 board;
        private readonly Autofac.IContainer container;
        /// <summary>
        /// Passed to the model bridge when a board rule is turned into rule data, and queried for
        /// impedance counts, stackups and object templates when synchronization decides its result.
        /// </summary>
        private readonly PcbDataProvider dataProvider;
        /// <summary>
        /// The predefined "All", "Same" and "Not Same" expressions keyed by lower-case text;
        /// GetScopeExpressionOrCreateNew trims and lower-cases its input and checks this map before
        /// any other lookup.
        /// </summary>
        private readonly Dictionary<string, ExpressionScopeData> predefinedExpressions;
        /// <summary>
        /// Every group that AddScopeGroup stores first gets an empty list here, so rules can be
        /// appended through the indexer; GenerateConstraints later turns each non-set group with at
        /// least one rule into a constraint.
        /// </summary>
        private readonly Dictionary<IScopeGroupData, List<IRuleData>> scopeToRulesMap;
        /// <summary>
        /// Constraints from the board's saved document, grouped by their scope group type;
        /// AddRuleToScopeGroup searches them to carry a saved rule template over to the matching
        /// imported rule.
        /// </summary>
        private readonly Dictionary<ScopeGroupType, IList<IConstraintData>> storedGroupToScopesMap;
        /// <summary>
        /// Collects every scope group passed to AddScopeGroup, duplicates by key included, and
        /// hands them to the document in one call in GenerateConstraints.
        /// </summary>
        private readonly HashSet<IScopeGroupData> availableScopeGroups;
        /// <summary>
        /// Rule types that already have a rule in the default group; IsDefault sets
        /// requiredAddToDefault only for types not yet in this set.
        /// </summary>
        private readonly HashSet<RuleType> defaultRules;
        /// <summary>
        /// Scope kinds that IsCustomRuleExpression accepts as a plain list of members when a Length
        /// rule has several from or to scopes.
        /// </summary>
        private readonly ScopeType[] matchedLengthsScopeTypes;
        /// <summary>
        /// From-to pairs keyed by (name, kind, special-function flag); RegisterScopeCombination
        /// checks this map and its reverse below so a pair and its mirror are counted once. Both
        /// maps are cleared after each analysed rule.
        /// </summary>
        private readonly Dictionary<Tuple<string, ScopeType, bool>, HashSet<Tuple<string, ScopeType, bool>>> fromToCombinations;
        private readonly Dictionary<Tuple<string, ScopeType, bool>, HashSet<Tuple<string, ScopeType, bool>>> toFromCombinations;
        /// <summary>
        /// Deduplicates scope groups by name, class flag, default flag, set flag, predefined flag
        /// and group type; the first instance stored under a key is the one rules are attached to.
        /// </summary>
        private readonly Dictionary<Tuple<string, bool, bool, bool, bool, ScopeGroupType>, IScopeGroupData> scopeCache;
        /// <summary>
        /// PCB classes for each member kind, each with its class group and class scope;
        /// AddClassScopeGroup fills it and AddObjectScope reads it to add each new object scope to
        /// the classes that contain its primitive.
        /// </summary>
        private readonly Dictionary<TClassMemberKind, List<PcbClassToScopeRef>> pcbClassToScopesMap;
        /// <summary>
        /// Set by every public entry point before any helper runs; all helpers read and write this
        /// document.
        /// </summary>
        private IConstraintDocument destDocument;
        /// <summary>
        /// The deserialized saved document; it is never null during ImportTo, and EndImport sets it
        /// back to null, so helpers used later check for null.
        /// </summary>
        private IConstraintDocument storedDocumentData;
        private IMessenger messenger;
        private ScopeGroupExpressionParser scopeParser;
        private IRuleModelBridge modelBridge;
        private IComparisonService comparisonService;
        private IRuleModelService ruleModelService;
        /// <summary>
        /// Scopes that AnalyzeForBasicMigration finds missing from the document; the list is never
        /// cleared in this class, so every migration result carries all parts gathered on this
        /// instance so far.
        /// </summary>
        private readonly List<IScopeData> scopePartList;
        /// <summary>
        /// Scope groups created by GetOrCreateConstraintData for constraints the document did not
        /// have; like the list above it accumulates across calls.
        /// </summary>
        private readonly List<IScopeGroupData> scopeGroupPartList;
        /// <summary>
        /// Lookup from a scope group key to its constraint, built from the document on the first
        /// AnalyzeForBasicMigration call and extended with every new constraint; later calls reuse
        /// it rather than rebuilding it.
        /// </summary>
        private Dictionary<Tuple<string, bool, bool, bool, bool, ScopeGroupType>, IConstraintData> constraintToScopeGroupMap;
        /// <summary>
        /// Scopes found on the board during one synchronization pass, per scope type and keyed by
        /// name; FillAvailableScopes creates the empty inner maps and ExecuteSyncCollections clears
        /// them after the pass.
        /// </summary>
        private readonly ConcurrentDictionary<ScopeType, ConcurrentDictionary<string, IScopeData>> scopeTypeToCollection;
        /// <summary>
        /// Scope groups found on the board during one synchronization pass, per group type and
        /// keyed by name, with the same lifetime as the map above.
        /// </summary>
        private readonly ConcurrentDictionary<ScopeGroupType, ConcurrentDictionary<string, IScopeGroupData>> scopeGroupTypeToCollection;
        /// <summary>
        /// Document scopes that a synchronization pass did not find on the board, per type;
        /// RemoveMissingItemsIfPossible drops those still used by rules and removes the rest from
        /// the document.
        /// </summary>
        private readonly ConcurrentDictionary<ScopeType, List<IScopeData>> missingItems;

        /// <summary>
        /// Maps each scope group built from the board to the document group with the same name, or
        /// to itself when it is new; SyncScopeGroupsHierarchy translates board-side parent links
        /// through it.
        /// </summary>
        private readonly ConcurrentDictionary<IScopeGroupData, IScopeGroupData> syncScopeToDocumentScopeMap;

        /// <summary>
        /// Links scope groups to the board primitive they came from, so AddHierarchyForClass can
        /// ask a PCB class whether it contains that primitive.
        /// </summary>
        private readonly Dictionary<IScopeGroupData, IPCB_Primitive> scopeToPrimitiveMap;
        /// <summary>
        /// For each group type, maps a child group to the class group that contains it, as found on
        /// the board during synchronization.
        /// </summary>
        private readonly Dictionary<ScopeGroupType, Dictionary<IScopeGroupData, IScopeGroupData>> scopeHierarchyMap;

        /// <summary>
        /// True when the board returns a non-empty saved string; like GetSavedData it throws
        /// NullReferenceException for a board that does not implement IPCB_BoardEx.
        /// </summary>
        public static bool HasSavedData(IPCB_Board4 board)
        {
            return !string.IsNullOrEmpty(GetSavedData(board));
        }

        /// <summary>
        /// Reads the constraint document text stored on the board, which is only reachable through
        /// the IPCB_BoardEx interface.
        /// </summary>
        private static string GetSavedData(IPCB_Board4 boardModel)
        {
            if (!(boardModel is IPCB_BoardEx boardEx))
            {
                throw new NullReferenceException("IPCB_BoardEx interface is not supported");
            }

            return boardEx.GetState_ConstraintManagerData();
        }

        /// <summary>
        /// Services are resolved from the container on first access and then cached in their
        /// fields; the parser below is created once in the same way.
        /// </summary>
        protected IMessenger Messenger => messenger ?? (messenger = container.Resolve<IMessenger>());

        protected ScopeGroupExpressionParser ScopeParser => scopeParser ?? (scopeParser = new ScopeGroupExpressionParser());

        protected IRuleModelBridge ModelBridge => modelBridge ?? (modelBridge = container.Resolve<IRuleModelBridge>());

        protected IComparisonService ComparisonService => comparisonService ?? (comparisonService = container.Resolve<IComparisonService>());

        protected IRuleModelService RuleModelService => ruleModelService ?? (ruleModelService = container.Resolve<IRuleModelService>());

        /// <summary>
        /// Imports the scopes, scope groups and rules of the board into the document.
        /// </summary>
        public void ImportTo(IConstraintDocument document, bool importToAdvanced)
        {
            // Every helper writes into destDocument, so it is assigned before anything else runs.
            destDocument = document;

            // Clearing first means the import rebuilds the whole document from the board and saved
            // data rather than merging with earlier content.
            BeginImport();

            try
            {
                // Saved data must load first: ImportCustomScopes copies its non-default custom
                // scopes, and rule handling reads it for templates and stored custom-scope
                // expressions.
                ImportStoredDocumentData();

                // Layer scopes must exist before rules are processed, because
                // GetScopeDataForSpecialFunc looks up the predefined layers with First and Last,
                // which throw when the scope is missing.
                ImportScopes();

                ImportScopeGroups();

                ImportRules(importToAdvanced, null);
            }
            finally
            {
                // Runs even if a step throws, so constraints and the default set are built from
                // whatever was collected and the saved data is released.
                EndImport();
            }
        }

        #region standard data

        private void BeginImport()
        {
            destDocument.ClearData();
        }

        private void ImportStoredDocumentData()
        {
            // Starting from an empty document means later readers never see null during import,
            // even when the board has no saved text.
            string savedData = GetSavedData(board);
            storedDocumentData = new ConstraintDocument();
            if (!string.IsNullOrEmpty(savedData))
            {
                // Any exception is caught and ignored: a failed Deserialize leaves the empty
                // document in place, so the import goes on without saved templates or custom
                // scopes.
                try
                {
                    ConstraintDocumentXmlSerializer serializer = new ConstraintDocumentXmlSerializer();

                    // Drops anything before the first '<' so the XML serializer receives text that
                    // starts at the root element.
                    var data = RemoveUtf8Bom(savedData);

                    using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(data)))
                    {
                        storedDocumentData = serializer.Deserialize(ms);
                    }
                    // Indexes saved constraints by group type so AddRuleToScopeGroup only scans
                    // constraints of the same type when it looks for a saved template.
                    foreach (var constraint in storedDocumentData.Constraints)
                    {
                        if (!storedGroupToScopesMap.ContainsKey(constraint.ScopeGroup.GroupType))
                        {
                            storedGroupToScopesMap.Add(constraint.ScopeGroup.GroupType, new List<IConstraintData>());
                        }
                        storedGroupToScopesMap[constraint.ScopeGroup.GroupType].Add(constraint);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private string RemoveUtf8Bom(string inputData)
        {
            var firstBracketIndex = inputData.IndexOf('<');

            // Index 0 means the text already starts with '<', and -1 means there is no bracket at
            // all; both return the input unchanged.
            if (firstBracketIndex <= 0)
            {
                return inputData;
            }

            return inputData.Substring(firstBracketIndex);
        }

        /// <summary>
        /// Layers come first because later steps and rule handling expect the predefined layer
        /// scopes to be in the document.
        /// </summary>
        private void ImportScopes()
        {
            ImportLayers();
            ImportRooms();
            ImportDrillPairs();
            ImportFootprints();
            ImportPads();
            ImportCustomScopes();
        }

        /// <summary>
        /// Adds five predefined pseudo-layers with ids int.MinValue to int.MinValue + 4; real
        /// layers get ids equal to their stack position, which is zero or more, so the two ranges
        /// never collide.
        /// </summary>
        private void ImportLayers()
        {
            var layerID = int.MinValue;
            destDocument.AddAvailableScope(new ScopeData(layerID.ToString(), "Outside", ScopeType.Layer, true));
            layerID = int.MinValue + 1;
            destDocument.AddAvailableScope(new ScopeData(layerID.ToString(), "Mid", ScopeType.Layer, true));
            layerID = int.MinValue + 2;
            destDocument.AddAvailableScope(new ScopeData(layerID.ToString(), "OnTopLayer", ScopeType.Layer, true));
            layerID = int.MinValue + 3;
            destDocument.AddAvailableScope(new ScopeData(layerID.ToString(), "OnMid", ScopeType.Layer, true));
            layerID = int.MinValue + 4;
            destDocument.AddAvailableScope(new ScopeData(layerID.ToString(), "OnBottomLayer", ScopeType.Layer, true));

            // The stack is read once into an array so the position counts below all refer to the
            // same snapshot.
            IPCB_LayerObject[] layers = GetStackLayers().ToArray();
            var indexedLayers = new List<Tuple<int, IPCB_LayerObject>>();

            foreach (IPCB_LayerObject buildLayerObject in layers)
            {
                V7_Layer layer = new V7_Layer(buildLayerObject.V7_LayerID());
                // Only signal and internal plane layers become scopes; other stack layers are
                // skipped, but they still count toward the positions of the layers after them.
                if (layer.IsSignalLayer() ||
                    layer.IsInternalPlaneLayer())
                {
                    // Counts the stack entries before the first one with this layer's id; for a
                    // stack [Top, Dielectric1, Mid1, Bottom] the signal layers get 0, 2 and 3.
                    var count = layers.TakeWhile(layerObj => layerObj.V7_LayerID().ID != layer.ID).Count();
                    indexedLayers.Add(new Tuple<int, IPCB_LayerObject>(count, buildLayerObject));
                }
            }

            // Scopes are added in stack order, from top to bottom.
            foreach (Tuple<int, IPCB_LayerObject> indexedLayer in indexedLayers.OrderBy(x => x.Item1))
            {
                layerID = indexedLayer.Item1;
                var scopeData = new ScopeData(layerID.ToString(), indexedLayer.Item2.GetState_LayerName(), ScopeType.Layer, false, indexedLayer.Item2.V7_LayerID().LayerColor())
                {
                    IsAliveOnPcb = true
                };
                destDocument.AddAvailableScope(scopeData);
            }
        }

        private void ImportRooms()
        {
            // Only the default room scope is added here; ImportRooms(rule, name) adds a room for
            // each confinement rule while rules are processed.
            destDocument.AddAvailableScope(ScopeData.GetDefaultScopeData(ScopeType.Room));
        }

        private void ImportDrillPairs()
        {
            // Each named drill pair becomes a Drills scope named after the pair, with the pair's
            // description passed as the fourth constructor argument; pairs with an empty name are
            // skipped.
            int numPairs = board.GetState_DrillLayerPairsCount();

            for (int i = 0; i < numPairs; i++)
            {
                IPCB_DrillLayerPair pair = board.GetState_LayerPair(i);

                string name = pair.GetState_Name();

                if (!string.IsNullOrEmpty(name))
                {
                    destDocument.AddAvailableScope(new ScopeData(
                        name,
                        ScopeType.Drills,
                        false,
                        pair.GetState_Description())
                    {
                        IsAliveOnPcb = true
                    });
                }
            }
        }

        /// <summary>
        /// Registers "All", "Same" and "Not Same" as named, predefined expressions, the last two
        /// flagged context-dependent, then copies the saved non-default custom scopes into the
        /// document.
        /// </summary>
        private void ImportCustomScopes()
        {
            RegisterCustomExpression("All");
            RegisterCustomExpression("Same", true);
            RegisterCustomExpression("Not Same", true);

            if (storedDocumentData != null)
            {
                destDocument.AddCustomScopes(storedDocumentData.CustomScopes.Where(x => !x.IsDefault));
            }
        }

        /// <summary>
        /// Yields the master stack's layers lazily; each enumeration asks the board for a new
        /// iterator and positions it before the first layer.
        /// </summary>
        private IEnumerable<IPCB_LayerObject> GetStackLayers()
        {
            var masterStack = board.GetState_MasterStack();

            IPCB_LayerObjectIterator iterator = masterStack.Iterator();
            iterator.SetBeforeFirst();
            while (iterator.Next())
            {
                IPCB_LayerObject buildLayerObject = iterator.LayerObject();
                yield return buildLayerObject;
            }
        }

        /// <summary>
        /// Object groups are imported before classes because AddClassScopeGroup checks class
        /// membership against the object groups already recorded in the shared map.
        /// </summary>
        private void ImportScopeGroups()
        {
            var objectMaps = GetImportedObjectsMap();
            ImportScopeGroupObjects(objectMaps);
            ImportScopeGroupClasses(objectMaps);
        }

        #endregion standard data

        #region helper methods

        /// <summary>
        /// Creates an empty list for each group type that can hold object groups; AddObjectGroup
        /// and AddClassScopeGroup use the indexer, so any other group type would throw
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<ScopeGroupType, List<PcbObjectToScopeGroupRef>> GetImportedObjectsMap()
        {
            return new Dictionary<ScopeGroupType, List<PcbObjectToScopeGroupRef>>
                   {
                       { ScopeGroupType.NetClass, new List<PcbObjectToScopeGroupRef>() },
                       { ScopeGroupType.Pad, new List<PcbObjectToScopeGroupRef>() },
                       { ScopeGroupType.Net, new List<PcbObjectToScopeGroupRef>() },
                       { ScopeGroupType.Via, new List<PcbObjectToScopeGroupRef>() },
                       { ScopeGroupType.Design, new List<PcbObjectToScopeGroupRef>() }
                   };
        }

        /// <summary>
        /// Registers a named board object as an alive scope group and records its primitive, so
        /// that classes imported later can test membership. Empty names are ignored.
        /// </summary>
        private void AddObjectGroup(string name, IPCB_Primitive primitive, ScopeGroupType scopeGroupType, Dictionary<ScopeGroupType, List<PcbObjectToScopeGroupRef>> objectsMap)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            var scopeGroupData = new ScopeGroupData(name, scopeGroupType)
            {
                IsAliveOnPcb = true
            };

            objectsMap[scopeGroupType].Add(new PcbObjectToScopeGroupRef(primitive, scopeGroupData));

            AddScopeGroup(scopeGroupData);
        }

        /// <summary>
        /// Adds a named board object as an alive scope and adds it as a member of every class of
        /// the same member kind that contains the primitive. Classes must already be registered
        /// through AddClassScopeGroup, or the membership is not recorded.
        /// </summary>
        private void AddObjectScope(IPCB_Primitive pcbPrimitive, string name, ScopeType scopeType, TClassMemberKind memberKind)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            var scopeData = new ScopeData(name, scopeType)
            {
                IsAliveOnPcb = true
            };

            destDocument.AddAvailableScope(scopeData);

            if (pcbClassToScopesMap.TryGetValue(memberKind, out List<PcbClassToScopeRef> references))
            {
                foreach (PcbClassToScopeRef classToScopeRef in references)
                {
                    if (classToScopeRef.PcbClass.IsMember_IPCB_ObjectClass2(pcbPrimitive))
                    {
                        classToScopeRef.ScopeGroupData.AddMember(scopeData);
                        classToScopeRef.ScopeData.AddMember(scopeData);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the predefined "All", "Not Same" and "Same" scopes for one scope type.
        /// </summary>
        private void AddDefaultScopeTypes(ScopeType scopeType)
        {
            destDocument.AddAvailableScope(new ScopeData("All", scopeType, isPredefined: true));
            destDocument.AddAvailableScope(new ScopeData("Not Same", scopeType, isPredefined: true));
            destDocument.AddAvailableScope(new ScopeData("Same", scopeType, isPredefined: true));
        }

        /// <summary>
        /// Returns the instance already cached under the same six-part key, or stores the given
        /// group with an empty rule list and returns it. The given instance is added to
        /// availableScopeGroups in both cases.
        /// </summary>
        private IScopeGroupData AddScopeGroup(IScopeGroupData scopeGroup)
        {
            var key = new Tuple<string, bool, bool, bool, bool, ScopeGroupType>(
                scopeGroup.Name,
                scopeGroup.IsClass,
                scopeGroup.IsDefault,
                scopeGroup.IsSet,
                scopeGroup.IsPredefined,
                scopeGroup.GroupType);

            scopeCache.TryGetValue(key, out IScopeGroupData existingGroup);

            if (existingGroup == null)
            {
                scopeToRulesMap.Add(scopeGroup, new List<IRuleData>());

                scopeCache.Add(key, scopeGroup);
            }

            availableScopeGroups.Add(scopeGroup);

            return existingGroup ?? scopeGroup;
        }

        /// <summary>
        /// Creates the list for a member kind on first use, so AddObjectScope only finds kinds for
        /// which at least one class was registered.
        /// </summary>
        private void AddPcbClassToScopeMap(TClassMemberKind memberKind, PcbClassToScopeRef scopeRef)
        {
            if (!pcbClassToScopesMap.TryGetValue(memberKind, out List<PcbClassToScopeRef> references))
            {
                references = new List<PcbClassToScopeRef>();
                pcbClassToScopesMap.Add(memberKind, references);
            }

            references.Add(scopeRef);
        }

        /// <summary>
        /// Returns null when the model bridge cannot map the board rule; otherwise copies the rule
        /// name, its local unique id when the rule implements IPCB_Primitive3, and both raw scope
        /// expressions.
        /// </summary>
        private IRuleData CreateRuleData(IPCB_Rule rule)
        {
            IRuleData ruleData = ModelBridge.GetDomainModel(rule, dataProvider);
            if (ruleData == null)
            {
                return null;
            }

            ruleData.Name = rule.GetState_Name();
            ruleData.ObjectUniqueId = (rule as IPCB_Primitive3)?.GetLocalUniqueID();
            ruleData.OriginalScopeExpression1 = rule.GetState_Scope1Expression();
            ruleData.OriginalScopeExpression2 = rule.GetState_Scope2Expression();
            return ruleData;
        }

        /// <summary>
        /// A confinement constraint defines a room, so the rule name is registered as an alive Room
        /// scope when none with that name exists.
        /// </summary>
        private void ImportRooms(IPCB_Rule rule, string ruleName)
        {
            if (rule.GetState_RuleKind() == TRuleKind.eRule_ConfinementConstraint)
            {
                ImportObjectsIfNotExistImpl(new ScopeParsingPart(ruleName, ScopeType.Room)
                {
                    IsAliveOnPcb = true
                });
            }
        }

        /// <summary>
        /// Normalizes both expressions by turning Environment.NewLine into spaces and collapsing
        /// repeated spaces, then parses them. Unary rules always get the single "All" to-scope. For
        /// binary rules with one from-scope of known kind, a to-expression that negates the
        /// from-expression becomes "Not Same", and one equal to it ignoring case becomes "Same".
        /// </summary>
        private void ParseScopeExpressions(IRuleData ruleData,
                                           out string scopeFromStr,
                                           out string scopeToStr,
                                           out ScopeParsingResult[] fromScopes,
                                           out ScopeParsingResult[] toScopes)
        {
            scopeFromStr = EmptyCharacterRegexp.Replace(ruleData.OriginalScopeExpression1?.Replace(Environment.NewLine, " ") ?? string.Empty, " ");
            scopeToStr = "All";
            fromScopes = ScopeParser.ParseScopeExpression(scopeFromStr);
            if (ruleData.IsBinaryRule)
            {
                scopeToStr = EmptyCharacterRegexp.Replace(ruleData.OriginalScopeExpression2?.Replace(Environment.NewLine, " ") ?? string.Empty, " ");
                // The Same and Not Same shortcuts only apply when the from-expression parses to
                // exactly one result with a known kind; every other case parses the to-expression
                // as written.
                if (fromScopes.Length == 1 && fromScopes[0].ScopeGroup.Kind != ScopeType.Unknown)
                {
                    string fromScopePart = ScopeParser.GetExpressionByScopeParsingPart(ruleData, fromScopes[0].ScopeGroup);
                    if (ScopeParser.IsNegativeExpression(scopeToStr) &&
                        ScopeParser.IsScopeToEqualsToNotSamePattern(scopeFromStr, scopeToStr, fromScopePart))
                    {
                        var scope = new ScopeParsingPart("Not Same", fromScopes[0].ScopeGroup.Kind)
                        {
                            IsNotSelfFunc = true
                        };
                        toScopes = new[] { new ScopeParsingResult(scope) };
                        return;
                    }

                    // For example, "InNet('A')" against "innet('a')" compares equal ignoring case,
                    // so the to-side becomes the "Same" function of the from kind instead of a
                    // second copy of the net.
                    if (string.Equals(scopeFromStr, scopeToStr, StringComparison.OrdinalIgnoreCase))
                    {
                        var scope = new ScopeParsingPart("Same", fromScopes[0].ScopeGroup.Kind)
                        {
                            IsSelfFunc = true
                        };
                        toScopes = new[] { new ScopeParsingResult(scope) };
                        return;
                    }

                    toScopes = ScopeParser.ParseScopeExpression(scopeToStr);
                    return;
                }

                // Several from-results, or one with an unknown kind, leave the to-expression to
                // the parser as written.
                toScopes = ScopeParser.ParseScopeExpression(scopeToStr);
            }
            else
            {
                toScopes = new[] { ScopeParsingResult.ScopeParsingResultAll };
            }
        }

        /// <summary>
        /// A parsed drill part whose name equals the Data of an existing Drills scope is renamed to
        /// that scope's Name; parts with no match keep their parsed name.
        /// </summary>
        private void ReplaceDrillPairData(ScopeParsingResult[] parsingResults)
        {
            foreach (ScopeParsingPart drillPair in parsingResults.SelectMany(x => x.ScopeParts).Where(x => x.Kind == ScopeType.Drills))
            {
                IScopeData data = destDocument.AvailableScopes[ScopeType.Drills].FirstOrDefault(x => (x.Data?.Equals(drillPair.Name)) ?? false);

                if (data != null)
                {
                    drillPair.Name = data.Name;
                }
            }
        }

        /// <summary>
        /// Looks up, in order: a predefined expression by trimmed lower-case text; a custom scope
        /// matching the stored group's from- or to-scope by identity or exact expression; a named
        /// custom scope with the same expression ignoring case. If none matches, it adds a new
        /// unnamed expression scope.
        /// </summary>
        private IExpressionScopeData GetScopeExpressionOrCreateNew(IScopeGroupData scopeData, string expression, bool toExpression = false)
        {
            string nextExpression = expression?.Trim().ToLower() ?? string.Empty;
            if (predefinedExpressions.ContainsKey(nextExpression))
            {
                return predefinedExpressions[nextExpression];
            }

            if (scopeData != null)
            {
                IExpressionScopeData data = toExpression
                    ? destDocument.CustomScopes.FirstOrDefault(x => x.Identity == scopeData.ScopeDataTo.Identity || string.Equals(x.Expression, scopeData.ScopeDataTo.Expression, StringComparison.InvariantCulture))
                    : destDocument.CustomScopes.FirstOrDefault(x => x.Identity == scopeData.ScopeDataFrom.Identity || string.Equals(x.Expression, scopeData.ScopeDataFrom.Expression, StringComparison.InvariantCulture));

                if (data != null)
                {
                    return data;
                }
            }

            var expressionScopeData = destDocument.CustomScopes.FirstOrDefault(x => x.IsNamedExpression && string.Equals(expression, x.Expression, StringComparison.InvariantCultureIgnoreCase));

            if (expressionScopeData == null)
            {
                destDocument.AddCustomScope(expressionScopeData = new ExpressionScopeData(UnNamedExpression, expression, true, false, false));
            }

            return expressionScopeData;
        }

        /// <summary>
        /// Ensures the document holds scopes for the group part of a parse result and for each of
        /// its member parts.
        /// </summary>
        private void ImportObjectsIfNotExist(ScopeParsingResult scope)
        {
            ImportObjectsIfNotExistImpl(scope.ScopeGroup);
            foreach (var scopePart in scope.ScopeParts)
            {
                ImportObjectsIfNotExistImpl(scopePart);
            }
        }

        private ScopeData CreateScopeData(ScopeParsingPart scopePart)
        {
            return new ScopeData(scopePart.Name, scopePart.Kind)
            {
                IsAliveOnPcb = scopePart.IsAliveOnPcb
            };
        }

        /// <summary>
        /// When the document has no collection for the kind yet, the part is added even if it is a
        /// special function; after that, only a name not already present, and not a special
        /// function, is added.
        /// </summary>
        private void ImportObjectsIfNotExistImpl(ScopeParsingPart scopePart)
        {
            if (!destDocument.AvailableScopes.ContainsKey(scopePart.Kind))
            {
                destDocument.AddAvailableScope(CreateScopeData(scopePart));
            }

            if (destDocument.AvailableScopes[scopePart.Kind].All(x => x.Name != scopePart.Name) && !scopePart.IsSpecialFunc)
            {
                destDocument.AddAvailableScope(CreateScopeData(scopePart));
            }
        }

        /// <summary>
        /// Adds one parsed part to the rule's scope parts for its kind, creating the kind bucket
        /// first. Special functions resolve to predefined layer scopes; other parts reuse the
        /// document scope with the same name or get a new scope that is not added to the document.
        /// Duplicates are skipped.
        /// </summary>
        private void AddScopePart(IRuleData ruleData, ScopeParsingPart parsingPart)
        {

            if (!ruleData.ScopeParts.ContainsKey(parsingPart.Kind))
            {
                ruleData.AddScopePart(parsingPart.Kind);

            }
            if (parsingPart.IsSpecialFunc)
            {
                IScopeData scopeData = GetScopeDataForSpecialFunc(destDocument, parsingPart);
                if (scopeData == null ||
                    ruleData.ScopeParts[parsingPart.Kind].Contains(scopeData))
                {
                    return;
                }
                ruleData.ScopeParts[parsingPart.Kind].Add(scopeData);
            }
            else
            {
                // A part whose name already appears under the same kind is skipped, which also
                // skips AddDefaultRoom for it.
                if (ruleData.ScopeParts.Any(x => x.Key == parsingPart.Kind && x.Value.Any(z => string.Equals(z.Name, parsingPart.Name, StringComparison.InvariantCulture))))
                {
                    return;
                }

                if (!destDocument.TryFindAvailableScope(parsingPart.Name, parsingPart.Kind, out IScopeData scopeData))
                {
                    scopeData = new ScopeData(parsingPart.Name, parsingPart.Kind);
                }

                ruleData.ScopeParts[parsingPart.Kind].Add(scopeData);
            }
            // Only reached for parts that were added, special functions included.
            ruleData.AddDefaultRoom();
        }

        private IScopeData GetScopeDataForSpecialFunc(IConstraintDocument document, ScopeParsingPart parsingPart)
        {
            switch (parsingPart.Name.Replace("@", string.Empty))
            {
                case "OnTopLayer":
                    return document.AvailableScopes[ScopeType.Layer].First(x => x.Name == "OnTopLayer");
                case "OnBottomLayer":
                    return document.AvailableScopes[ScopeType.Layer].Last(x => x.Name == "OnBottomLayer");
                case "OnMid":
                    return document.AvailableScopes[ScopeType.Layer].First(x => x.Name == "OnMid");
                case "OnOutside":
                    return document.AvailableScopes[ScopeType.Layer].First(x => x.IsPredefined && x.Name == "Outside");
            }

            return null;
        }

        /// <summary>
        /// Returns false when this pair, or its reverse, is already registered. After A→B is
        /// recorded, B→A is rejected because toFromCombinations[B] already contains A, so each
        /// unordered pair yields one constraint.
        /// </summary>
        private bool RegisterScopeCombination(
            ScopeParsingResult fromScope,
            ScopeParsingResult toScope,
            out Tuple<string, ScopeType, bool> fromScopeKey,
            out Tuple<string, ScopeType, bool> toScopeKey)
        {
            fromScopeKey = new Tuple<string, ScopeType, bool>(fromScope.ScopeGroup.Name, fromScope.ScopeGroup.Kind,fromScope.ScopeGroup.IsSpecialFunc);
            toScopeKey = new Tuple<string, ScopeType, bool>(toScope.ScopeGroup.Name, toScope.ScopeGroup.Kind, toScope.ScopeGroup.IsSpecialFunc);
            if ((fromToCombinations.ContainsKey(fromScopeKey) && fromToCombinations[fromScopeKey].Contains(toScopeKey)) ||
                (toFromCombinations.ContainsKey(fromScopeKey) && toFromCombinations[fromScopeKey].Contains(toScopeKey)))
            {
                return false;
            }

            if (!fromToCombinations.ContainsKey(fromScopeKey))
            {
                fromToCombinations.Add(fromScopeKey, new HashSet<Tuple<string, ScopeType, bool>>());
            }

            fromToCombinations[fromScopeKey].Add(toScopeKey);

            if (!toFromCombinations.ContainsKey(toScopeKey))
            {
                toFromCombinations.Add(toScopeKey, new HashSet<Tuple<string, ScopeType, bool>>());
            }

            toFromCombinations[toScopeKey].Add(fromScopeKey);

            return true;
        }

        /// <summary>
        /// True when the saved document has a custom rule with the same rule type and exact name,
        /// which keeps such a rule out of the default group.
        /// </summary>
        private bool IsStoredAsCustomRule(IRuleData ruleData)
        {
            if (storedDocumentData == null)
            {
                return false;
            }

            return storedDocumentData.CustomRules.ContainsKey(ruleData.RuleType) &&
                   storedDocumentData.CustomRules[ruleData.RuleType].Any(r => string.Equals(r.Name, ruleData.Name,
                           StringComparison.InvariantCulture));
        }

        /// <summary>
        /// True means the rule's scopes cannot be expressed as one scope group with members and
        /// must stay a custom expression constraint; false means they fit the scope-group form.
        /// </summary>
        private bool IsCustomRuleExpression(IRuleData ruleData, ScopeParsingResult[] fromScopes, ScopeParsingResult[] toScopes)
        {
            // A Length rule with several from or to scopes is custom when every result on one side
            // is a matched-lengths kind with no member parts.
            if (ruleData.RuleType == RuleType.Length)
            {
                if (fromScopes.Length > 1 || toScopes.Length > 1)
                {
                    return fromScopes.All(x => matchedLengthsScopeTypes.Contains(x.ScopeGroup.Kind) && x.ScopeParts.Count == 0) ||
                           toScopes.All(x => matchedLengthsScopeTypes.Contains(x.ScopeGroup.Kind) && x.ScopeParts.Count == 0);
                }
            }

            // Polygon-name functions force a custom constraint: IsNamedPolygon for rules other
            // than PolygonPour, InNamedPolygon for PolygonPour rules.
            if (ruleData.RuleType != RuleType.PolygonPour)
            {
                if ((ruleData.OriginalScopeExpression1?.Contains("IsNamedPolygon") ?? false) ||
                    (ruleData.OriginalScopeExpression2?.Contains("IsNamedPolygon") ?? false))
                {
                    return true;
                }
            }


            if (ruleData.RuleType == RuleType.PolygonPour)
            {
                if ((ruleData.OriginalScopeExpression1?.Contains("InNamedPolygon") ?? false) ||
                    (ruleData.OriginalScopeExpression2?.Contains("InNamedPolygon") ?? false))
                {
                    return true;
                }
            }

            // Collects the kinds of all member parts and of all group parts across both sides, so
            // the support checks below see every kind used in the expression.
            IEnumerable<ScopeType> parsedScopeTypes = fromScopes.SelectMany(x => x.ScopeParts.Select(z => z.Kind)).Union(toScopes.SelectMany(x => x.ScopeParts.Select(z => z.Kind)));
            ScopeType[] definedScopesInExpression = fromScopes.Select(x => x.ScopeGroup.Kind).Union(toScopes.Select(x => x.ScopeGroup.Kind)).ToArray();
            //in case scopes were defined but not same to the rule or another scope group kind scopes are defined in the rule expression
            if (!ruleData.IsScopesSupported(parsedScopeTypes) ||
                !IsInDesignScopes(definedScopesInExpression, ruleData))
            {
                return true;
            }

            //not self
            //A!= A
            if (ruleData.IsBinaryRule)
            {
                // Not Same and Same to-scopes, and a to-side of unknown kind, always fit the
                // scope-group form.
                if (toScopes.Any(x => x.ScopeGroup.IsNotSelfFunc))
                {
                    return false;
                }

                //self
                //A==A
                if (toScopes.Any(x => x.ScopeGroup.IsSelfFunc))
                {
                    return false;
                }

                if (toScopes.Any(x => x.ScopeGroup.Kind == ScopeType.Unknown))
                {
                    return false;
                }

                // Unknown kinds on the whole from-side with a known kind anywhere on the to-side
                // cannot be placed under a scope group, so the rule is custom.
                if (fromScopes.All(x => x.ScopeGroup.Kind == ScopeType.Unknown))
                {
                    if (toScopes.Any(x => x.ScopeGroup.Kind != ScopeType.Unknown))
                    {
                        return true;
                    }
                }

                // Member counts must match: a from-side whose largest result has 2 parts against a
                // to-side whose largest has 1 is custom.
                var itemsCount = fromScopes.Max(x => x.ScopeParts.Count);
                var maxItemsCount = toScopes.Max(x => x.ScopeParts.Count);

                if (itemsCount != maxItemsCount)
                {
                    return true;
                }

                // Every member of the first from-result must appear with the same name and kind in
                // the first to-result; one missing member makes the rule custom.
                foreach (var fromScopesScopePart in fromScopes[0].ScopeParts)
                {
                    if (!toScopes[0].ScopeParts.Any(x => string.Equals(x.Name, fromScopesScopePart.Name, StringComparison.InvariantCulture) && x.Kind == fromScopesScopePart.Kind))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Only unknown kinds are accepted when the rule type is in the design at all. Any kind
        /// with the numeric value -1 fails. Otherwise every known kind must be allowed for this
        /// rule type by the rule model service.
        /// </summary>
        private bool IsInDesignScopes(ScopeType[] mainScopes, IRuleData ruleData)
        {
            if (mainScopes.All(x => x == ScopeType.Unknown) && !RuleModelService.IsInDesign(ruleData.RuleType))
            {
                return false;
            }

            if (mainScopes.All(x => x == ScopeType.Unknown))
            {
                return true;
            }

            if (mainScopes.Any(x => (int)x == -1))
            {
                return false;
            }

            //check if all defined scopes allowed by the manager
            foreach (var scope in mainScopes.Where(x => x != ScopeType.Unknown))
            {
                if (!RuleModelService.IsInDesignScope(ruleData.RuleType, scope))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Adds from-members, then either a "Same" part when both sides name the same group of the
        /// same kind or the to-group itself, then to-members. The rule is then filed under a group
        /// built from the from-side, with the predefined flag taken from IsSuperClassName.
        /// </summary>
        private void AddRuleToScopeGroup(IRuleData ruleData, ScopeParsingResult fromResult, ScopeParsingResult toResult)
        {
            foreach (var scopePart in fromResult.ScopeParts)
            {
                AddScopePart(ruleData, scopePart);
            }

            if (toResult.ScopeGroup.Kind == fromResult.ScopeGroup.Kind &&
                string.Equals(toResult.ScopeGroup.Name, fromResult.ScopeGroup.Name, StringComparison.InvariantCulture))
            {
                AddScopePart(ruleData, new ScopeParsingPart("Same", fromResult.ScopeGroup.Kind));
            }
            else
            {
                AddScopePart(ruleData, toResult.ScopeGroup);
            }

            foreach (var scopePart in toResult.ScopeParts)
            {
                AddScopePart(ruleData, scopePart);
            }

            var scopeGroupType = fromResult.ScopeGroup.Kind.ToScopeGroupType(out var isClass);
            var isPredefined = fromResult.ScopeGroup.Name.IsSuperClassName();
            var groupData = new ScopeGroupData(fromResult.ScopeGroup.Name, scopeGroupType, isClass, isPredefined: isPredefined);
            // When the saved document has a constraint for the same group name and class flag
            // holding a rule of the same type and exact name, that rule's template replaces the
            // imported one.
            if (storedGroupToScopesMap.ContainsKey(groupData.GroupType))
            {
                var constraint = storedGroupToScopesMap[groupData.GroupType].FirstOrDefault(x =>
                    string.Equals(x.ScopeGroup.Name, groupData.Name,StringComparison.InvariantCulture) &&
                    x.ScopeGroup.IsClass == groupData.IsClass);
                var matchedRule = constraint?.Rules.FirstOrDefault(x => x.RuleType == ruleData.RuleType && string.Equals(x.Name, ruleData.Name, StringComparison.InvariantCulture));
                if (matchedRule?.Template != null)
                {
                    ruleData.Template = matchedRule.Template;
                }
            }
            AddRuleToScopeGroup(groupData, ruleData);
        }

        /// <summary>
        /// Files the rule under the cached group with the same key, so rules from different
        /// expressions naming the same group end up in one list; a null rule only registers the
        /// group.
        /// </summary>
        private void AddRuleToScopeGroup(IScopeGroupData scopeGroup, IRuleData ruleData)
        {
            var cachedGroup = AddScopeGroup(scopeGroup);
            if (ruleData != null)
            {
                scopeToRulesMap[cachedGroup].Add(ruleData);
            }
        }

        /// <summary>
        /// Registers a named predefined expression; Dictionary.Add throws if the same lower-case
        /// text is registered twice on one instance.
        /// </summary>
        private void RegisterCustomExpression(string expression, bool contextDependent = false)
        {
            var customScopeData = new ExpressionScopeData(expression, expression, false, true, contextDependent)
            {
                IsNamedExpression = true
            };

            destDocument.AddCustomScope(customScopeData);
            predefinedExpressions.Add(expression.ToLower(), customScopeData);
        }

        /// <summary>
        /// True when the rule belongs in the default "All" group: both sides must be of unknown
        /// kind, and the rule must not be stored as a saved custom rule. MatchedLengthsTuningGap
        /// rules qualify only for the exact pair "IsPad" and "All", with isAllScope set to false.
        /// </summary>
        private bool IsDefault(IRuleData ruleData, ScopeParsingResult[] fromScopes, ScopeParsingResult[] toScopes, out bool requiredAddToDefault, out bool isAllScope)
        {
            isAllScope = true; // Default scope is considered an 'All' scope unless proven otherwise.
            requiredAddToDefault = false; // Don't add to default by default. Add only if necessary.
            if (IsStoredAsCustomRule(ruleData))
            {
                return false;
            }

            // Set before the type checks, so a caller may read requiredAddToDefault even when this
            // method returns false.
            requiredAddToDefault = !defaultRules.Contains(ruleData.RuleType);

            if (ruleData.RuleType == RuleType.MatchedLengthsTuningGap)
            {
                isAllScope = false;
                // If rule type is MatchedLengthsTuningGap, it can't ever be in the default scope
                // Exception: If from === "IsPad" && to === "All", then it should have been in the default scope and allowed to be migrated.
                return string.Equals(ruleData.OriginalScopeExpression1, "IsPad") && string.Equals(ruleData.OriginalScopeExpression2, "All");
            }

            // For example, from "All" and to "All" both parse to unknown kinds and return true,
            // while from "InNet('A')" has a known kind and returns false.
            if (fromScopes.All(x => x.ScopeGroup.Kind == ScopeType.Unknown))
            {
                return toScopes.All(x => x.ScopeGroup.Kind == ScopeType.Unknown);
            }

            return false;
        }

        /// <summary>
        /// Restores saved constraints that have no rules but whose group is neither among the
        /// document's constraints nor a non-set group that has rules in scopeToRulesMap. Matching
        /// uses group type, exact name and class flag.
        /// </summary>
        private void AddConstraintsWithDefaultValues()
        {
            if (storedDocumentData == null)
            {
                return;
            }

            foreach (var constraint in storedDocumentData.Constraints.Where(x => x.Rules.Count == 0))
            {
                var scopeGroup = constraint.ScopeGroup;

                // The board's own constraints are made later from scopeToRulesMap, so its groups
                // with rules count as present too.
                if (destDocument.Constraints.Select(x => x.ScopeGroup)
                        .Concat(scopeToRulesMap.Where(x => !x.Key.IsSet && x.Value.Count > 0).Select(x => x.Key))
                        .FirstOrDefault(x =>
                        x != null
                        && x.GroupType == scopeGroup.GroupType
                        && string.Equals(x.Name, scopeGroup.Name, StringComparison.InvariantCulture)
                        && x.IsClass == scopeGroup.IsClass) == null)
                {
                    destDocument.AddConstraint(constraint);
                }
            }
        }

        /// <summary>
        /// Files the rule under a fresh default "All" group without expressions; AddScopeGroup
        /// merges it with any default group already cached.
        /// </summary>
        private void AddToDefaults(IRuleData ruleData)
        {
            // All-All scope

            // Set value to rule indicating that it's default value
            ruleData.IsDefault = true;

            AddRuleToScopeGroup(new ScopeGroupData("All") { IsDefault = true }, ruleData);
            defaultRules.Add(ruleData.RuleType);
        }

        /// <summary>
        /// Like the overload above but attaches from and, for binary rules, to expression scopes,
        /// reusing the saved custom constraint's scopes for a rule with the same type and name.
        /// </summary>
        private void AddToDefaults(IRuleData ruleData, string scopeFromStr, string scopeToStr)
        {
            // All-All scope
            var scopeGroup = new ScopeGroupData("All") { IsDefault = true };
            scopeGroup.ScopeDataFrom = GetScopeExpressionOrCreateNew(GetStoredRule(ruleData), scopeFromStr);
            if (ruleData.IsBinaryRule)
            {
                scopeGroup.ScopeDataTo = GetScopeExpressionOrCreateNew(GetStoredRule(ruleData), scopeToStr, true);
            }

            // set data to rule that represents default value
            ruleData.IsDefault = true;

            AddRuleToScopeGroup(scopeGroup, ruleData);
            defaultRules.Add(ruleData.RuleType);
        }

        /// <summary>
        /// Each custom rule gets its own Custom-type constraint named after the rule, with its from
        /// and, for binary rules, to expression scopes.
        /// </summary>
        private void AddCustomConstraint(string ruleName, IRuleData ruleData, string scopeFromStr, string scopeToStr)
        {
            var scopeGroupData = new ScopeGroupData(ruleName, ScopeGroupType.Custom);
            scopeGroupData.ScopeDataFrom = GetScopeExpressionOrCreateNew(GetStoredRule(ruleData), scopeFromStr);
            if (ruleData.IsBinaryRule)
            {
                scopeGroupData.ScopeDataTo = GetScopeExpressionOrCreateNew(GetStoredRule(ruleData), scopeToStr, true);
            }

            destDocument.AddConstraint(new ConstraintData(scopeGroupData, new[] { ruleData }));
        }

        /// <summary>
        /// Returns the scope group of the first saved Custom constraint holding a rule of the same
        /// type and name, or null when there is no saved data or no match.
        /// </summary>
        private IScopeGroupData GetStoredRule(IRuleData ruleData)
        {
            return storedDocumentData?.Constraints
                                           .Where(x => x.ScopeGroup.GroupType == ScopeGroupType.Custom)
                                           .FirstOrDefault(c => c.Rules.Any(r => r.RuleType == ruleData.RuleType && r.Name == ruleData.Name))?.ScopeGroup;
        }

        /// <summary>
        /// Constraints must be built before the default set, which reads the default group from
        /// scopeToRulesMap; saved data is dropped afterwards.
        /// </summary>
        private void EndImport()
        {
            GenerateConstraints();

            GenerateDefaultConstraintSet();

            storedDocumentData = null;
        }

        private void GenerateConstraints()
        {
            destDocument.AddAvailableScopeGroups(availableScopeGroups);

            // Set groups are skipped and groups without rules produce no constraint.
            foreach (KeyValuePair<IScopeGroupData, List<IRuleData>> kvp in scopeToRulesMap?.Where(x => !x.Key.IsSet)
                                                            ?? Enumerable.Empty<KeyValuePair<IScopeGroupData, List<IRuleData>>>())
            {
                if (kvp.Value.Count > 0)
                {
                    destDocument.AddConstraint(new ConstraintData(kvp.Key, kvp.Value));
                }
            }
        }

        private void GenerateDefaultConstraintSet()
        {
            IScopeGroupData defaultScopeGroup;
            IList<IRuleData> defaultRules;
            // FirstOrDefault on the map yields a pair with a null key when no default group
            // exists, so the check falls back to a new empty "All" group.
            var defaultScopeGroupKvp = scopeToRulesMap?.FirstOrDefault(x => x.Key.IsDefault);
            if (defaultScopeGroupKvp?.Key != null)
            {
                defaultScopeGroup = defaultScopeGroupKvp.Value.Key;
                defaultRules = defaultScopeGroupKvp.Value.Value;
            }
            else
            {
                defaultScopeGroup = new ScopeGroupData("All") { IsDefault = true };
                defaultRules = new List<IRuleData>();
            }
            // The default set is stamped with the document's creation time rather than the current
            // time.
            var defaultConstraintSet = new ConstraintSetData(defaultScopeGroup, defaultRules)
            {
                Name = "All",
                IntroducedBy = "PCB",
                Description = "Default Rules from PCB Document",
                Date = destDocument.CreationDateTime
            };
            destDocument.AddConstraintSet(defaultConstraintSet);
        }

        #endregion

        /// <summary>
        /// Imports the board rules of the given kinds into the document.
        /// </summary>
        public void ImportRulesTo(IConstraintDocument document, TRuleKind[] ruleKinds, bool importToAdvanced)
        {
            destDocument = document;

            ImportRules(importToAdvanced, ruleKinds);

            GenerateConstraints();

            GenerateDefaultConstraintSet();
        }

        /// <summary>
        /// Try to analyze the rule to migrate to basic mode.
        /// </summary>
        public RuleMigrationResult AnalyzeForBasicMigration(IConstraintDocument document, IRuleData ruleData)
        {
            if (ruleData == null)
            {
                return RuleMigrationResult.FailResult;
            }

            destDocument = document;

            ParseScopeExpressions(ruleData, out var scopeFromStr, out var scopeToStr, out var fromScopes, out var toScopes);

            // On the first call the default set's rule types seed defaultRules, so IsDefault
            // treats those types as already having a default.
            if (constraintToScopeGroupMap == null)
            {
                foreach (var type in ((IConstraintData)destDocument.DefaultSet).Rules.Select(x => x.RuleType))
                {
                    defaultRules.Add(type);
                }
            }

            if (IsDefault(ruleData, fromScopes, toScopes, out var requiredAddToDefault, out var isAllScope) ||
                IsCustomRuleExpression(ruleData, fromScopes, toScopes))
            {
                return RuleMigrationResult.FailResult;
            }

            // Built once from the non-custom document constraints, keeping the first constraint
            // per key, and reused by later calls on this instance.
            if (constraintToScopeGroupMap == null)
            {
                constraintToScopeGroupMap = new Dictionary<Tuple<string, bool, bool, bool, bool, ScopeGroupType>, IConstraintData>();
                foreach (var constraintData in destDocument.Constraints.Where(x => x.ScopeGroup != null && !x.ScopeGroup.IsCustom))
                {
                    var key = new Tuple<string, bool, bool, bool, bool, ScopeGroupType>(
                        constraintData.ScopeGroup.Name,
                        constraintData.ScopeGroup.IsClass,
                        constraintData.ScopeGroup.IsDefault,
                        constraintData.ScopeGroup.IsSet,
                        constraintData.ScopeGroup.IsPredefined,
                        constraintData.ScopeGroup.GroupType);

                    if (!constraintToScopeGroupMap.ContainsKey(key))
                    {
                        constraintToScopeGroupMap.Add(key, constraintData);
                    }
                }
            }

            var ruleDatas = new List<IRuleData>();
            var constraintToRulesMap = new Dictionary<IConstraintData, List<IRuleData>>();
            var mirroredRules = new List<Tuple<IRuleData, ScopeParsingResult, ScopeParsingResult>>();

            foreach (var fromScope in fromScopes)
            {
                foreach (var toScope in toScopes)
                {
                    // The clone keeps the source rule's name and original expressions; missing
                    // scopes and groups are gathered into the shared lists so the caller can add
                    // them to the document.
                    if (RegisterScopeCombination(fromScope, toScope, out var fromScopeKey, out var toScopeKey))
                    {
                        var clone = CloneRuleData(ruleData, ruleData.Name);
                        ruleDatas.Add(clone);

                        FillAvailableScopeParts(fromScope, scopePartList);
                        FillAvailableScopeParts(toScope, scopePartList);

                        FillRuleScopePartData(clone, fromScope, toScope);
                        var constraint = GetOrCreateConstraintData(fromScope);
                        if (!constraintToRulesMap.ContainsKey(constraint))
                        {
                            constraintToRulesMap.Add(constraint, new List<IRuleData>());
                        }

                        constraintToRulesMap[constraint].Add(clone);

                        // Mirroring is skipped for unary rules, for a pair whose two keys are
                        // equal, for unknown to-kinds and for Same or Not Same targets, since
                        // those describe the from-group itself.
                        if (clone.IsBinaryRule &&
                            !Equals(fromScopeKey, toScopeKey) &&
                            toScope.ScopeGroup.Kind != ScopeType.Unknown &&
                            !toScope.ScopeGroup.IsNotSelfFunc &&
                            !toScope.ScopeGroup.IsSelfFunc)
                        {
                            mirroredRules.Add(new Tuple<IRuleData, ScopeParsingResult, ScopeParsingResult>(clone, fromScope, toScope));
                        }
                    }
                }
            }

            // The mirrored copy is filed under the to-group's constraint, with from and to swapped
            // when its scope parts are filled, and linked from the original copy through
            // MirroredRule.
            foreach (var mirroredRule in mirroredRules)
            {
                BinaryRuleData binaryMirroredRuleData = (BinaryRuleData)mirroredRule.Item1;
                var cloneMirrored = CloneRuleData(ruleData, ruleData.Name);
                cloneMirrored.Name = mirroredRule.Item1.Name;
                if (binaryMirroredRuleData != null)
                {
                    binaryMirroredRuleData.MirroredRule = cloneMirrored as BinaryRuleData;
                }

                var constraintDataMirrored = GetOrCreateConstraintData(mirroredRule.Item3);
                if (!constraintToRulesMap.ContainsKey(constraintDataMirrored))
                {
                    constraintToRulesMap.Add(constraintDataMirrored, new List<IRuleData>());
                }

                constraintToRulesMap[constraintDataMirrored].Add(cloneMirrored);

                FillRuleScopePartData(cloneMirrored, mirroredRule.Item3, mirroredRule.Item2);
            }

            // Clearing the combination maps lets the next analysed rule register the same pairs
            // again.
            mirroredRules.Clear();
            fromToCombinations.Clear();
            toFromCombinations.Clear();

            if (ruleDatas.Count > 0)
            {
                return new RuleMigrationResult(
                    MigrationResultType.Success,
                    new[] { ruleData },
                    constraintToRulesMap,
                    scopePartList.ToArray(),
                    scopeGroupPartList.ToArray());
            }

            return RuleMigrationResult.FailResult;
        }

        /// <summary>
        /// Keys on the from-group name, class flag, predefined flag and group type, with the
        /// default and set flags false. Missing constraints are created with a new group whose
        /// alive flag comes from a document scope of the same name, then cached.
        /// </summary>
        private IConstraintData GetOrCreateConstraintData(ScopeParsingResult fromScope)
        {
            IConstraintData constraintData;

            var groupType = fromScope.ScopeGroup.Kind.ToScopeGroupType(out var isClass);
            var isPredefined = fromScope.ScopeGroup.Name.IsSuperClassName();
            var constraintKey = new Tuple<string, bool, bool, bool, bool, ScopeGroupType>(
                fromScope.ScopeGroup.Name,
                isClass,
                false,
                false,
                isPredefined,
                groupType);
            if (constraintToScopeGroupMap.ContainsKey(constraintKey))
            {
                constraintData = constraintToScopeGroupMap[constraintKey];
            }
            else
            {
                var scopeGroup = new ScopeGroupData(fromScope.ScopeGroup.Name, groupType, isClass, isPredefined: isPredefined);
                var scopeType = groupType.ToScopeType(isClass);
                if (scopeType != null && destDocument.TryFindAvailableScope(scopeGroup.Name, scopeType.Value, out var foundData))
                {
                    scopeGroup.IsAliveOnPcb = foundData.IsAliveOnPcb;
                }

                scopeGroupPartList.Add(scopeGroup);
                constraintData = new ConstraintData(scopeGroup, new List<IRuleData>());

                constraintToScopeGroupMap.Add(constraintKey, constraintData);
            }

            return constraintData;
        }

        /// <summary>
        /// Adds the rule's scope parts in the same order as AddRuleToScopeGroup: from-members, then
        /// "Same" or the to-group, then to-members.
        /// </summary>
        private void FillRuleScopePartData(IRuleData ruleData, ScopeParsingResult from, ScopeParsingResult to)
        {
            foreach (var scopePart in from.ScopeParts)
            {
                AddScopePartToRule(destDocument, ruleData, scopePart);
            }

            if (to.ScopeGroup.Kind == from.ScopeGroup.Kind &&
                string.Equals(to.ScopeGroup.Name, from.ScopeGroup.Name, StringComparison.InvariantCulture))
            {
                AddScopePartToRule(destDocument, ruleData, new ScopeParsingPart("Same", from.ScopeGroup.Kind));
            }
            else
            {
                AddScopePartToRule(destDocument, ruleData, to.ScopeGroup);
            }

            foreach (var scopePart in to.ScopeParts)
            {
                AddScopePartToRule(destDocument, ruleData, scopePart);
            }
        }

        /// <summary>
        /// Variant of AddScopePart that, when the document has no scope with the name and kind,
        /// also searches the scopes gathered in scopePartList before creating a new one.
        /// </summary>
        private void AddScopePartToRule(IConstraintDocument document, IRuleData ruleData, ScopeParsingPart parsingPart)
        {
            if (!ruleData.ScopeParts.ContainsKey(parsingPart.Kind))
            {
                ruleData.AddScopePart(parsingPart.Kind);
            }

            if (parsingPart.IsSpecialFunc)
            {
                var scopeData = GetScopeDataForSpecialFunc(document, parsingPart);

                if (scopeData == null || ruleData.ScopeParts[parsingPart.Kind].Contains(scopeData))
                {
                    return;
                }

                ruleData.ScopeParts[parsingPart.Kind].Add(scopeData);
                return;
            }
            else if (ruleData.ScopeParts.Any(x => x.Key == parsingPart.Kind && x.Value.Any(z => string.Equals(z.Name, parsingPart.Name, StringComparison.InvariantCulture))))
            {
                return;
            }

            var foundScopePart = document.AvailableScopes.Where(x => x.Key == parsingPart.Kind).SelectMany(x => x.Value).FirstOrDefault(x => string.Equals(x.Name, parsingPart.Name, StringComparison.InvariantCulture));

            if (foundScopePart == null)
            {
                // This fallback matches by name only, so a gathered scope of another kind with the
                // same name is reused.
                foundScopePart = scopePartList.FirstOrDefault(x => string.Equals(x.Name, parsingPart.Name, StringComparison.InvariantCulture));
                if (foundScopePart == null)
                {
                    foundScopePart = new ScopeData(parsingPart.Name, parsingPart.Kind);
                }
            }

            ruleData.ScopeParts[parsingPart.Kind].Add(foundScopePart);

            ruleData.AddDefaultRoom();
        }

        /// <summary>
        /// Collects scopes the document lacks for the group part and each member part of one parse
        /// result.
        /// </summary>
        private void FillAvailableScopeParts(ScopeParsingResult scope, List<IScopeData> scopeData)
        {
            FillAvailableScopePartsImpl(destDocument, scope.ScopeGroup, scopeData);
            foreach (var scopePart in scope.ScopeParts)
            {
                FillAvailableScopePartsImpl(destDocument, scopePart, scopeData);
            }
        }

        /// <summary>
        /// Unknown kinds and kinds with the numeric value -1 are skipped. A kind the document has
        /// no collection for is always added; otherwise a part is added only when neither the
        /// document nor the result list holds its name, and it is not a special function.
        /// </summary>
        private void FillAvailableScopePartsImpl(IConstraintDocument document, ScopeParsingPart scopePart, List<IScopeData> result)
        {
            if (scopePart.Kind == ScopeType.Unknown || (int)scopePart.Kind == -1)
            {
                return;
            }
            if (!document.AvailableScopes.ContainsKey(scopePart.Kind))
            {
                result.Add(CreateScopeData(scopePart));
                return;
            }

            if (document.AvailableScopes[scopePart.Kind].All(x => x.Name != scopePart.Name) && !result.Any(x => string.Equals(x.Name, scopePart.Name) && x.Type == scopePart.Kind) &&
                !scopePart.IsSpecialFunc)
            {
                result.Add(CreateScopeData(scopePart));
            }
        }

        /// <summary>
        /// Analyze of the ConstraintDocument to migrate to basic mode.
        /// </summary>
        public DocumentMigrationResult AnalyzeForMigration(IConstraintDocument document)
        {
            var allRules = document.AllRulesFlatList
                                   .Where(x => !x.IsMirrorCopy)
                                   .Except(((IConstraintData)document.DefaultSet).Rules)
                                   .ToArray();

            var matchedRulesCount = 0;
            var newConstraintsCount = 0;

            foreach (var ruleData in allRules)
            {
                ParseScopeExpressions(ruleData, out _, out _, out var fromScopes, out var toScopes);

                if (!IsDefault(ruleData, fromScopes, toScopes, out _, out _) && !IsCustomRuleExpression(ruleData, fromScopes, toScopes))
                {
                    matchedRulesCount++;
                }
                else
                {
                    continue;
                }

                foreach (var fromScope in fromScopes)
                {
                    foreach (var toScope in toScopes)
                    {
                        if (RegisterScopeCombination(fromScope, toScope, out _, out _))
                        {
                            newConstraintsCount++;
                        }
                    }
                }

                fromToCombinations.Clear();
                toFromCombinations.Clear();
            }

            return new DocumentMigrationResult(allRules.Length, matchedRulesCount, newConstraintsCount);
        }

        /// <summary>
        /// Copies the rule, then sets the name and both original expressions on the copy
        /// explicitly.
        /// </summary>
        private IRuleData CloneRuleData(IRuleData ruleData, string existingRuleName)
        {
            var result = ruleData.Copy(true);
            result.Name = existingRuleName;
            result.OriginalScopeExpression1 = ruleData.OriginalScopeExpression1;
            result.OriginalScopeExpression2 = ruleData.OriginalScopeExpression2;
            return result;
        }

        /// <summary>
        /// Migrates the ConstraintDocument to basic or advanced mode.
        /// </summary>
        public void MigrateTo(IConstraintDocument document, bool isImportToAdvanced)
        {
            if (isImportToAdvanced)
            {
                MigrateToAdvancedConstraints(document);
                return;
            }

            MigrateToBasicConstraints(document);
        }

        /// <summary>
        /// Only custom constraints are analysed; those that migrate are removed inside
        /// AnalyzeDocumentRules, and their results are merged back afterwards.
        /// </summary>
        private void MigrateToBasicConstraints(IConstraintDocument document)
        {
            var complexConstraints = document.Constraints.Where(x => x.ScopeGroup.IsCustom)
                .ToList();

            var map = AnalyzeDocumentRules(document, complexConstraints);

            AddCustomRulesAndConstraintsToDocument(document, complexConstraints, map);

        }

        /// <summary>
        /// Adds the gathered scopes and groups, then merges each resulting constraint into an
        /// existing non-custom constraint with the same name, class flag and group type. Each rule
        /// is added to that constraint, and the constraint is added to the document if new.
        /// </summary>
        private void AddCustomRulesAndConstraintsToDocument(
            IConstraintDocument document,
            List<IConstraintData> constraints,
            Dictionary<IConstraintData, RuleMigrationResult> modelToMigrationResult)
        {
            // Names of rules in the constraints being migrated are left out of the taken-name set,
            // so migrated copies may keep those names.
            var excludedNames = constraints.SelectMany(x => x.Rules ?? new IRuleData[] { }).Select(x => x.Name).ToArray();
            var ruleNamesMap = new HashSet<string>(document.AllRulesFlatList.Select(x => x.Name).Where(x => !excludedNames.Contains(x)));
            var constraintsMap = GetRuleMapFromExistingConstraints(document);
            foreach (var kvp in modelToMigrationResult)
            {
                var data = kvp.Value;
                foreach (var scope in data.ScopePartsData)
                {
                    document.AddAvailableScope(scope);
                }

                document.AddAvailableScopeGroups(data.ScopeGroupData);

                foreach (var kvpModel in data.ResultData)
                {
                    var constraint = kvpModel.Key;
                    var scopeGroup = constraint.ScopeGroup;
                    if (scopeGroup != null)
                    {
                        var key = new Tuple<string, bool, ScopeGroupType>(scopeGroup.Name, scopeGroup.IsClass, constraint.ScopeGroup.GroupType);
                        if (constraintsMap.ContainsKey(key))
                        {
                            constraint = constraintsMap[key];
                        }
                        else
                        {
                            constraintsMap.Add(key, constraint);
                        }
                    }

                    foreach (var ruleData in kvpModel.Value)
                    {
                        // A non-mirror copy whose name is taken is renamed by
                        // GenerateUniqueRuleName; mirror copies keep their name, and every final
                        // name is added to the set so later rules avoid it.
                        if (ruleNamesMap.Contains(ruleData.Name) && !ruleData.IsMirrorCopy)
                        {
                            ruleData.Name = DocumentDefaultsService.GenerateUniqueRuleName(ruleData.Name, ruleNamesMap);
                        }
                        ruleNamesMap.Add(ruleData.Name);
                        constraint.AddRule(ruleData);
                    }

                    if (!document.Constraints.Contains(constraint))
                    {
                        document.AddConstraint(constraint);
                    }
                }
            }
        }

        /// <summary>
        /// Indexes non-custom constraints by name, class flag and group type; Dictionary.Add throws
        /// when two such constraints share a key.
        /// </summary>
        private Dictionary<Tuple<string, bool, ScopeGroupType>, IConstraintData> GetRuleMapFromExistingConstraints(IConstraintDocument document)
        {
            var constraintsMap = new Dictionary<Tuple<string, bool, ScopeGroupType>, IConstraintData>();
            foreach (IConstraintData constraint in document.Constraints)
            {
                IScopeGroupData scopeGroup = constraint.ScopeGroup;
                if (scopeGroup != null && !scopeGroup.IsCustom)
                {
                    var key = new Tuple<string, bool, ScopeGroupType>(scopeGroup.Name, scopeGroup.IsClass, scopeGroup.GroupType);
                    constraintsMap.Add(key, constraint);
                }
            }

            return constraintsMap;
        }

        /// <summary>
        /// For each constraint with a rule, rebuilds the expressions of a copy of its first rule
        /// from the constraint's scopes and runs AnalyzeForBasicMigration. Successful constraints
        /// are recorded and removed from the document at once.
        /// </summary>
        private Dictionary<IConstraintData, RuleMigrationResult> AnalyzeDocumentRules(
            IConstraintDocument document,
            List<IConstraintData> constraints)
        {
            var results = new Dictionary<IConstraintData, RuleMigrationResult>();
            var parser = new ScopeGroupExpressionParser();
            foreach (IConstraintData constraint in constraints)
            {
                IRuleData rule = constraint.Rules.FirstOrDefault();
                if (rule == null)
                {
                    continue;
                }

                IRuleData ruleData = rule.Copy(true);
                ruleData.Name = rule.Name;

                var fromScopeExpression = parser.ParseFirstScopeData(constraint, ruleData);
                ruleData.OriginalScopeExpression1 = fromScopeExpression;
                if (ruleData is BinaryRuleData)
                {
                    var toScopeExpression = parser.ParseSecondScopeData(constraint, ruleData);
                    ruleData.OriginalScopeExpression2 = toScopeExpression;
                }

                var result = AnalyzeForBasicMigration(document, ruleData);
                if (result != RuleMigrationResult.FailResult)
                {
                    results.Add(constraint, result);
                    document.RemoveConstraint(constraint);
                }
            }

            return results;
        }

        /// <summary>
        /// Removes each non-custom, non-default constraint and adds one Custom constraint per
        /// non-mirror rule, named after the rule and holding from and, for binary rules, to
        /// expressions rebuilt by the parser.
        /// </summary>
        private void MigrateToAdvancedConstraints(IConstraintDocument document)
        {
            var constraints = document.Constraints.Where(x => !x.ScopeGroup.IsCustom && !x.ScopeGroup.IsDefault).ToList();
            var parser = new ScopeGroupExpressionParser();

            // Default custom scopes keyed by expression text are reused instead of creating
            // duplicates; ToDictionary throws when two of them share an expression.
            Dictionary<string, IExpressionScopeData> extra = document.CustomScopes
                                                                     .Where(x => x.IsDefault)
                                                                     .ToDictionary(x => x.Expression, x => x);

            foreach (var constraint in constraints)
            {
                document.RemoveConstraint(constraint);
                foreach (IRuleData rule in constraint.Rules.Where(x => !x.IsMirrorCopy))
                {
                    ScopeGroupData from = new ScopeGroupData(rule.Name, ScopeGroupType.Custom);

                    var fromScopeExpression = parser.ParseFirstScopeData(constraint, rule);

                    from.ScopeDataFrom = extra.ContainsKey(fromScopeExpression) ? extra[fromScopeExpression] : new ExpressionScopeData(fromScopeExpression);
                    if (rule.IsBinaryRule)
                    {
                        string toScopeExpression = parser.ParseSecondScopeData(constraint, rule);
                        // A to-expression that negates the from-expression becomes "Not Same", and
                        // one equal to it ignoring case becomes "Same", matching how imported
                        // rules are parsed.
                        if (ScopeParser.IsNegativeExpression(toScopeExpression) &&
                            ScopeParser.IsScopeToEqualsToNotSamePattern(fromScopeExpression, toScopeExpression, null))
                        {
                            toScopeExpression = "Not Same";
                        }
                        else if (string.Equals(fromScopeExpression, toScopeExpression, StringComparison.OrdinalIgnoreCase))
                        {
                            toScopeExpression = "Same";
                        }

                        from.ScopeDataTo = extra.ContainsKey(toScopeExpression) ? extra[toScopeExpression] : new ExpressionScopeData(toScopeExpression);
                    }

                    document.AddConstraint(new ConstraintData(from, new[] { rule }));
                }
            }
        }

        /// <summary>
        /// Returns false when rules, via templates, stackups or impedances differ from the board;
        /// with classesOnly only groups and hierarchy are synced, so the result stays true.
        /// </summary>
        public async Task<bool> Synchronize(IConstraintDocument constraintDocument, bool classesOnly = false)
        {
            destDocument = constraintDocument;
            var result = true;

            try
            {
                var scopeGroups = GetAvailableScopeGroups();
                if (classesOnly)
                {
                    await ExecuteSyncCollections(() => SyncScopeGroupObjects(scopeGroups));
                    await ExecuteSyncCollections(() => SyncScopeGroupClasses(scopeGroups));
                    SyncScopeGroupsHierarchy();
                }
                else
                {
                    // Drills, footprints and layers are synchronized in parallel, each against its
                    // own scope type.
                    var syncDrillsTask = SyncDrillPairScope(GetScopeCollectionByType(ScopeType.Drills));
                    var syncPackagesTask = SyncFootprintScopes(GetScopeCollectionByType(ScopeType.Footprint));
                    var syncLayersTask = SyncLayerScopes(GetScopeCollectionByType(ScopeType.Layer));
                    await Task.WhenAll(syncDrillsTask, syncPackagesTask, syncLayersTask);
                    // Object groups run before classes, each in its own pass with fresh
                    // collections; the hierarchy step then reads the group mappings both passes
                    // produced.
                    await ExecuteSyncCollections(() => SyncScopeGroupObjects(scopeGroups));
                    await ExecuteSyncCollections(() => SyncScopeGroupClasses(scopeGroups));
                    SyncScopeGroupsHierarchy();
                    if (!AllRuleInActualState() ||
                        !AllViaTemplatesInActualState() ||
                        IsStackupsChanged() ||
                        IsImpedancesChanged())
                    {
                        result = false;
                    }
                }

                // Runs after every pass so missing-item lists are complete before deciding what to
                // remove.
                await Task.Run(() => RemoveMissingItemsIfPossible(scopeGroups));
            }
            finally
            {
                // Per-call sync state is cleared even on failure, so the next call starts empty.
                syncScopeToDocumentScopeMap.Clear();
                scopeToPrimitiveMap.Clear();
                scopeHierarchyMap.Clear();
                missingItems.Clear();
            }

            return result;
        }

        /// <summary>
        /// For each child-parent pair found on the board, translates both through
        /// syncScopeToDocumentScopeMap and re-registers the child under the new parent when the
        /// hierarchy manager reports a different one. One message lists all changes by group type.
        /// </summary>
        private void SyncScopeGroupsHierarchy()
        {
            var hierarchyManager = RuleModelService.GetScopeHierarchyManager();
            var resultMap = new Dictionary<ScopeGroupType, Dictionary<IScopeGroupData, IScopeGroupData>>();
            bool hasChanges = false;
            foreach (var groupTypeHierarchy in scopeHierarchyMap)
            {
                foreach (var childToParent in groupTypeHierarchy.Value)
                {
                    if (syncScopeToDocumentScopeMap.ContainsKey(childToParent.Key) && syncScopeToDocumentScopeMap.ContainsKey(childToParent.Value))
                    {
                        var parentObj = syncScopeToDocumentScopeMap[childToParent.Value];
                        var childObj = syncScopeToDocumentScopeMap[childToParent.Key];
                        if (!Equals(hierarchyManager.GetParentObject(childObj), parentObj))
                        {
                            hasChanges = true;
                            if (!resultMap.ContainsKey(groupTypeHierarchy.Key))
                            {
                                resultMap.Add(groupTypeHierarchy.Key, new Dictionary<IScopeGroupData, IScopeGroupData>());
                            }

                            resultMap[groupTypeHierarchy.Key].Add(childObj, parentObj);

                            hierarchyManager.RemoveMapRecord(childObj);
                            hierarchyManager.RegisterObjectInClass(parentObj, childObj);
                        }
                    }
                }
            }

            if (hasChanges)
            {
                Messenger.Send(new HierarchyChangedMessage(this, resultMap));
            }
        }

        /// <summary>
        /// Compares the impedance count for false and true arguments to GetImpedanceCount; any
        /// difference means the impedances changed.
        /// </summary>
        private bool IsImpedancesChanged()
        {
            var docImpedances = dataProvider.GetImpedanceCount(false);
            var boardImpedances = dataProvider.GetImpedanceCount(true);
            return docImpedances != boardImpedances;
        }

        /// <summary>
        /// True when any stackup id or layer key differs between the two sides. A board stackup
        /// with layers {1, 2} against a stored one with {1, 2, 3} fails on key 3; a stored stackup
        /// with no board match is left in the list and makes the last check true.
        /// </summary>
        private bool IsStackupsChanged()
        {
            var docLayerStackups = dataProvider.GetLayerStakups(false).ToList();
            var boardLayerStackups = dataProvider.GetLayerStakups(true);
            foreach (LayerStackData stackup in boardLayerStackups)
            {
                LayerStackData item = docLayerStackups.FirstOrDefault(x => x.Id == stackup.Id);
                if (item == null)
                {
                    return true;
                }

                var baseLayers = stackup.AvailableLayers.ToDictionary(x => x.Key, x => x.Value);
                foreach (var kvp in item.AvailableLayers)
                {
                    if (!baseLayers.ContainsKey(kvp.Key))
                    {
                        return true;
                    }

                    baseLayers.Remove(kvp.Key);
                }

                if (baseLayers.Count > 0)
                {
                    return true;
                }

                docLayerStackups.Remove(item);
            }

            return docLayerStackups.Count > 0;
        }

        /// <summary>
        /// True only when every template id in the second list is found in the first and no
        /// templates of the first list are left over.
        /// </summary>
        private bool AllViaTemplatesInActualState()
        {
            var docTemplates = dataProvider.GetObjectTemplates(false).ToList();
            var infoTemplates = dataProvider.GetObjectTemplates(true);
            foreach (var template in infoTemplates)
            {
                ObjectTemplateData docTemplate = docTemplates.FirstOrDefault(x => x.Id == template.Id);
                if (docTemplate == null)
                {
                    return false;
                }

                docTemplates.Remove(docTemplate);
            }

            return docTemplates.Count <= 0;
        }

        /// <summary>
        /// Prepares empty per-type collections before the pass and clears them afterwards, so each
        /// pass compares the document with a fresh view of the board.
        /// </summary>
        private async Task ExecuteSyncCollections(Func<Task> func)
        {
            FillAvailableScopes();

            await func();

            scopeTypeToCollection.Clear();
            scopeGroupTypeToCollection.Clear();
        }

        /// <summary>
        /// Ensures every non-Unknown scope and group type has an empty concurrent map, so
        /// GetScopeCollectionForObjectType and GetScopeCollectionForObjectGroupType return non-null
        /// maps during the pass.
        /// </summary>
        private void FillAvailableScopes()
        {
            foreach (ScopeType scope in EnumHelper<ScopeType>.GetValues(ScopeType.Unknown))
            {
                if (scope != ScopeType.Unknown)
                {
                    if (!scopeTypeToCollection.ContainsKey(scope))
                    {
                        scopeTypeToCollection.TryAdd(scope, new ConcurrentDictionary<string, IScopeData>());
                    }
                }
            }

            foreach (ScopeGroupType scopeGroup in EnumHelper<ScopeGroupType>.GetValues(ScopeGroupType.Unknown))
            {
                if (scopeGroup != ScopeGroupType.Unknown)
                {
                    if (!scopeGroupTypeToCollection.ContainsKey(scopeGroup))
                    {
                        scopeGroupTypeToCollection.TryAdd(scopeGroup, new ConcurrentDictionary<string, IScopeGroupData>());
                    }
                }
            }
        }

        /// <summary>
        /// Keys the document's groups by name, class flag and group type; the first group per key
        /// wins.
        /// </summary>
        private Dictionary<Tuple<string, bool, ScopeGroupType>, IScopeGroupData> GetAvailableScopeGroups()
        {
            var scopeGroups = new Dictionary<Tuple<string, bool, ScopeGroupType>, IScopeGroupData>();
            foreach (var scopeGroup in destDocument.AvailableScopeGroups)
            {
                var key = new Tuple<string, bool, ScopeGroupType>(
                    scopeGroup.Name,
                    scopeGroup.IsClass,
                    scopeGroup.GroupType);
                if (!scopeGroups.ContainsKey(key))
                {
                    scopeGroups.Add(key, scopeGroup);
                }
            }

            return scopeGroups;
        }

        /// <summary>
        /// A missing scope still used by any managed rule of a type that supports its scope kind is
        /// kept in the document; only the remaining missing scopes are removed.
        /// </summary>
        private void RemoveMissingItemsIfPossible(Dictionary<Tuple<string, bool, ScopeGroupType>, IScopeGroupData> scopeGroups)
        {
            //check for previously missing items that might now be restored because they are used in other rules
            foreach (KeyValuePair<RuleType, IReadOnlyList<IRuleData>> allRule in destDocument.ManagedRules)
            {
                if (allRule.Value != null && allRule.Value.Count != 0)
                {
                    IRuleData interpreterRule = allRule.Value[0];
                    foreach (KeyValuePair<ScopeType, List<IScopeData>> missingItem in missingItems)
                    {
                        if (interpreterRule.IsScopesSupported(new[] { missingItem.Key }))
                        {
                            foreach (IRuleData ruleData in allRule.Value)
                            {
                                if (ruleData.ScopeParts.ContainsKey(missingItem.Key))
                                {
                                    foreach (IScopeData scopeData in missingItem.Value.ToList())
                                    {
                                        if (ruleData.ScopeParts[missingItem.Key].Contains(scopeData))
                                        {
                                            missingItems[missingItem.Key].Remove(scopeData);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Removal runs on the dispatcher thread together with the scope group of the same
            // name, class flag and group type; without a current application the call is skipped
            // and nothing is removed.
            Application.Current?.Dispatcher?.Invoke(() =>
            {
                foreach (KeyValuePair<ScopeType, List<IScopeData>> missingItem in missingItems)
                {
                    foreach (var scopeData in missingItem.Value)
                    {
                        destDocument.RemoveAvailableScope(scopeData);
                        var groupType = scopeData.Type.ToScopeGroupType(out var isClass);
                        var key = new Tuple<string, bool, ScopeGroupType>(scopeData.Name, isClass, groupType);
                        if (scopeGroups.ContainsKey(key))
                        {
                            destDocument.RemoveAvailableScopeGroup(scopeGroups[key]);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Loads class data first, then syncs the class scope types and the class groups of each
        /// group type in parallel, one task per collection.
        /// </summary>
        private Task SyncScopeGroupClasses(Dictionary<Tuple<string, bool, ScopeGroupType>, IScopeGroupData> scopeGroups)
        {
            LoadClassesFromPcb();
            return Task.WhenAll(new List<Task>
                                   {
                                       Task.Run(() => SyncScopeCollections(
                                                    GetScopeCollectionByType(ScopeType.NetClass),
                                                    GetScopeCollectionForObjectType(ScopeType.NetClass))),
                                       Task.Run(() => SyncScopeCollections(
                                                    GetScopeCollectionByType(ScopeType.RoutingLayer),
                                                    GetScopeCollectionForObjectType(ScopeType.RoutingLayer))),
                                       Task.Run(() => SyncScopeCollections(
                                                    GetScopeCollectionByType(ScopeType.RoutingTopLayer),
                                                    GetScopeCollectionForObjectType(ScopeType.RoutingTopLayer))),
                                       Task.Run(() => SyncScopeCollections(
                                                    GetScopeCollectionByType(ScopeType.RoutingMidLayer),
                                                    GetScopeCollectionForObjectType(ScopeType.RoutingMidLayer))),
                                       Task.Run(() => SyncScopeCollections(
                                                    GetScopeCollectionByType(ScopeType.RoutingBottomLayer),
                                                    GetScopeCollectionForObjectType(ScopeType.RoutingBottomLayer))),
                                       Task.Run(() => SyncScopeCollections(
                                                    GetScopeCollectionByType(ScopeType.UnionDesign),
                                                    GetScopeCollectionForObjectType(ScopeType.UnionDesign))),
                                       Task.Run(() => SyncScopeGroupsCollections(
                                                    GetScopeCollectionForObjectGroupType(ScopeGroupType.NetClass),
                                                    groupType: ScopeGroupType.NetClass,
                                                    isClass: true,
                                                    scopeGroups: scopeGroups)),
                                       Task.Run(() => SyncScopeGroupsCollections(
                                                    GetScopeCollectionForObjectGroupType(ScopeGroupType.Pad),
                                                    groupType: ScopeGroupType.Pad,
                                                    isClass: true,
                                                    scopeGroups: scopeGroups)),
                                       Task.Run(() => SyncScopeGroupsCollections(
                                                    GetScopeCollectionForObjectGroupType(ScopeGroupType.Via),
                                                    groupType: ScopeGroupType.Via,
                                                    isClass: true,
                                                    scopeGroups: scopeGroups)),
                                       Task.Run(() => SyncScopeGroupsCollections(
                                                    GetScopeCollectionForObjectGroupType(ScopeGroupType.Net),
                                                    groupType: ScopeGroupType.Net,
                                                    isClass: true,
                                                    scopeGroups: scopeGroups)),
                                       Task.Run(() => SyncScopeGroupsCollections(
                                                    GetScopeCollectionForObjectGroupType(ScopeGroupType.Design),
                                                    groupType: ScopeGroupType.Design,
                                                    isClass: true,
                                                    scopeGroups: scopeGroups))
                                   });
        }

        /// <summary>
        /// Records this class as the parent of each primitive-backed group of the same type that it
        /// contains; a group keeps the first class found for it.
        /// </summary>
        private void AddHierarchyForClass(IScopeGroupData scopeGroup, IPCB_ObjectClass2 objectClass)
        {
            if (!scopeHierarchyMap.ContainsKey(scopeGroup.GroupType))
            {
                scopeHierarchyMap.Add(scopeGroup.GroupType, new Dictionary<IScopeGroupData, IScopeGroupData>());
            }

            var groupHierarchy = scopeHierarchyMap[scopeGroup.GroupType];

            foreach (var scopeToPrimitive in scopeToPrimitiveMap.Where(x => x.Key.GroupType == scopeGroup.GroupType))
            {
                if (!groupHierarchy.ContainsKey(scopeToPrimitive.Key) && objectClass.IsMember_IPCB_ObjectClass2(scopeToPrimitive.Value))
                {
                    groupHierarchy.Add(scopeToPrimitive.Key, scopeGroup);
                }
            }
        }

        /// <summary>
        /// Loads object data first, then syncs object scope types and the non-class groups of each
        /// group type in parallel, one task per collection.
        /// </summary>
        private Task SyncScopeGroupObjects(Dictionary<Tuple<string, bool, ScopeGroupType>, IScopeGroupData> scopeGroups)
        {
            LoadObjectDataFromPcb();

            return Task.WhenAll(new List<Task>
                                   {
                                       Task.Run(() => SyncScopeCollections(
                                                    GetScopeCollectionByType(ScopeType.Component),
                                                    GetScopeCollectionForObjectType(ScopeType.Component))),
                                       Task.Run(() => SyncScopeCollections(
                                                    GetScopeCollectionByType(ScopeType.Net),
                                                    GetScopeCollectionForObjectType(ScopeType.Net))),
                                       Task.Run(() => SyncScopeCollections(
                                                    GetScopeCollectionByType(ScopeType.Pad),
                                                    GetScopeCollectionForObjectType(ScopeType.Pad))),
                                       Task.Run(() => SyncScopeCollections(
                                                    GetScopeCollectionByType(ScopeType.Via),
                                                    GetScopeCollectionForObjectType(ScopeType.Via))),
                                       Task.Run(() => SyncScopeCollections(
                                                    GetScopeCollectionByType(ScopeType.Polygon),
                                                    GetScopeCollectionForObjectType(ScopeType.Polygon))),
                                       Task.Run(() => SyncScopeCollections(
                                                    GetScopeCollectionByType(ScopeType.FromTo),
                                                    GetScopeCollectionForObjectType(ScopeType.FromTo))),
                                       Task.Run(() => SyncScopeGroupsCollections(
                                                    GetScopeCollectionForObjectGroupType(ScopeGroupType.NetClass),
                                                    groupType: ScopeGroupType.NetClass,
                                                    isClass: false,
                                                    scopeGroups: scopeGroups)),
                                       Task.Run(() => SyncScopeGroupsCollections(
                                                    GetScopeCollectionForObjectGroupType(ScopeGroupType.Pad),
                                                    groupType: ScopeGroupType.Pad,
                                                    isClass: false,
                                                    scopeGroups: scopeGroups)),
                                       Task.Run(() => SyncScopeGroupsCollections(
                                                    GetScopeCollectionForObjectGroupType(ScopeGroupType.Via),
                                                    groupType: ScopeGroupType.Via,
                                                    isClass: false,
                                                    scopeGroups: scopeGroups)),
                                       Task.Run(() => SyncScopeGroupsCollections(
                                                    GetScopeCollectionForObjectGroupType(ScopeGroupType.Net),
                                                    groupType: ScopeGroupType.Net,
                                                    isClass: false,
                                                    scopeGroups: scopeGroups)),
                                       Task.Run(() => SyncScopeGroupsCollections(
                                                    GetScopeCollectionForObjectGroupType(ScopeGroupType.Design),
                                                    groupType: ScopeGroupType.Design,
                                                    isClass: false,
                                                    scopeGroups: scopeGroups))
                                   });
        }

        private ConcurrentDictionary<string, IScopeData> GetScopeCollectionForObjectType(ScopeType scopeType)
        {
            scopeTypeToCollection.TryGetValue(scopeType, out ConcurrentDictionary<string, IScopeData> newDataCollection);
            return newDataCollection;
        }

        private ConcurrentDictionary<string, IScopeGroupData> GetScopeCollectionForObjectGroupType(ScopeGroupType scopeType)
        {
            scopeGroupTypeToCollection.TryGetValue(scopeType, out ConcurrentDictionary<string, IScopeGroupData> newDataCollection);
            return newDataCollection;
        }

        /// <summary>
        /// Adds an alive scope under its name unless the name is empty or already present; the
        /// first object with a name wins.
        /// </summary>
        private void AddNewObjectsForSync(ConcurrentDictionary<string, IScopeData> newObjectCollection, string name, ScopeType scopeType)
        {
            if (!string.IsNullOrEmpty(name) && !newObjectCollection.ContainsKey(name))
            {
                ScopeData newObject = new ScopeData(name, scopeType)
                {
                    IsAliveOnPcb = true
                };
                newObjectCollection.TryAdd(newObject.Name, newObject);
            }
        }

        /// <summary>
        /// Returns the new group, or null when the name is empty or already present.
        /// </summary>
        private IScopeGroupData AddNewObjectGroupsForSync(ConcurrentDictionary<string, IScopeGroupData> newComponentCollection, string name, bool isClass, ScopeGroupType scopeType)
        {
            if (!string.IsNullOrEmpty(name) && !newComponentCollection.ContainsKey(name))
            {
                var newObject = new ScopeGroupData(name, scopeType, isClass)
                    { IsAliveOnPcb = true };
                newComponentCollection.TryAdd(newObject.Name, newObject);
                return newObject;
            }

            return null;
        }

        /// <summary>
        /// Creates and registers an empty list when the document has no collection of this type, so
        /// sync can still add scopes found on the board.
        /// </summary>
        private IReadOnlyList<IScopeData> GetScopeCollectionByType(ScopeType scopeType)
        {
            var isContainsMainCollection = destDocument.AvailableScopes.ContainsKey(scopeType);
            if (isContainsMainCollection)
            {
                return destDocument.AvailableScopes[scopeType];
            }

            var scopes = new List<IScopeData>();
            destDocument.AddAvailableScopes(scopeType, scopes);
            return scopes;
        }

        /// <summary>
        /// Matches document scopes to board scopes by name. Matches and predefined scopes are taken
        /// out of the board map, with identity and data copied when identities differ; the others
        /// are marked not alive and recorded as missing. Board scopes left over are new and added
        /// on the dispatcher. Document nets A and B against board nets B and C: A is missing, B
        /// updated, C added.
        /// </summary>
        private void SyncScopeCollections(IReadOnlyList<IScopeData> dataCollection, ConcurrentDictionary<string, IScopeData> newDataCollection)
        {
            foreach (ScopeData scopeData in dataCollection.OfType<ScopeData>())
            {
                if (newDataCollection.ContainsKey(scopeData.Name) || scopeData.IsPredefined)
                {
                    if (newDataCollection.TryRemove(scopeData.Name, out IScopeData updateData))
                    {
                        if (scopeData.Identity != updateData.Identity)
                        {
                            scopeData.UpdateIdentity(updateData.Identity);
                            scopeData.UpdateData(updateData.Data);
                            if (!scopeData.IsPredefined)
                            {
                                scopeData.IsAliveOnPcb = true;
                            }
                        }
                    }

                    continue;
                }

                if (!missingItems.ContainsKey(scopeData.Type))
                {
                    missingItems.TryAdd(scopeData.Type, new List<IScopeData>());
                }

                if (missingItems.ContainsKey(scopeData.Type))
                {
                    scopeData.IsAliveOnPcb = false;
                    missingItems[scopeData.Type].Add(scopeData);
                }
            }

            Application.Current?.Dispatcher?.Invoke(() =>
            {
                foreach (IScopeData newData in newDataCollection.Values)
                {
                    destDocument.AddAvailableScope(newData);
                }
            });
        }

        /// <summary>
        /// Groups present on the board, and predefined groups, are mapped to their document
        /// counterpart and set alive unless predefined. Absent groups are only marked not alive and
        /// are not removed. New board groups are added on the dispatcher and map to themselves.
        /// </summary>
        private void SyncScopeGroupsCollections(
            ConcurrentDictionary<string, IScopeGroupData> newDataCollection,
            ScopeGroupType groupType,
            bool isClass,
            Dictionary<Tuple<string, bool, ScopeGroupType>, IScopeGroupData> scopeGroups)
        {
            foreach (ScopeGroupData scopeData in scopeGroups.Values.Where(x => x.GroupType == groupType && x.IsClass == isClass).OfType<ScopeGroupData>())
            {
                if (newDataCollection.ContainsKey(scopeData.Name) || scopeData.IsPredefined)
                {
                    newDataCollection.TryRemove(scopeData.Name, out IScopeGroupData updateData);

                    if (updateData != null && !syncScopeToDocumentScopeMap.ContainsKey(updateData))
                    {
                        syncScopeToDocumentScopeMap.TryAdd(updateData, scopeData);
                    }

                    if (!scopeData.IsPredefined)
                    {
                        scopeData.IsAliveOnPcb = true;
                    }

                    continue;
                }

                scopeData.IsAliveOnPcb = false;
            }

            Application.Current?.Dispatcher?.Invoke(() =>
            {
                foreach (IScopeGroupData newData in newDataCollection.Values)
                {
                    destDocument.AddAvailableScopeGroup(newData);
                    if (!syncScopeToDocumentScopeMap.ContainsKey(newData))
                    {
                        syncScopeToDocumentScopeMap.TryAdd(newData, newData);
                    }
                }
            });
        }

        /// <summary>
        /// Builds the board's drill pairs keyed by name, keeping the first pair per name, then
        /// compares them with the document on a worker task.
        /// </summary>
        private Task SyncDrillPairScope(IReadOnlyList<IScopeData> drillPairs)
        {
            int numPairs = board.GetState_DrillLayerPairsCount();

            ConcurrentDictionary<string, IScopeData> newDrillPairCollection = new ConcurrentDictionary<string, IScopeData>();

            for (int i = 0; i < numPairs; i++)
            {
                IPCB_DrillLayerPair pair = board.GetState_LayerPair(i);

                if (!newDrillPairCollection.ContainsKey(pair.GetState_Name()))
                {
                    var newScopeData = new ScopeData(
                        pair.GetState_Name(),
                        ScopeType.Drills,
                        false,
                        pair.GetState_Description())
                    {
                        IsAliveOnPcb = true
                    };

                    newDrillPairCollection.TryAdd(newScopeData.Name, newScopeData);
                }
            }

            return Task.Run(() => SyncScopeCollections(drillPairs, newDrillPairCollection));
        }

        /// <summary>
        /// Uses the same stack-position ids as ImportLayers and keys the new scopes by Name, so a
        /// document layer is matched by its name when the comparison runs.
        /// </summary>
        private Task SyncLayerScopes(IReadOnlyList<IScopeData> layers)
        {
            IPCB_LayerObject[] stackLayers = GetStackLayers().ToArray();
            ConcurrentDictionary<string, IScopeData> newLayersCollection = new ConcurrentDictionary<string, IScopeData>();
            foreach (IPCB_LayerObject buildLayerObject in stackLayers)
            {
                V7_Layer layer = new V7_Layer(buildLayerObject.V7_LayerID());
                if (layer.IsSignalLayer() || layer.IsInternalPlaneLayer())
                {
                    var newScopeData = new ScopeData(
                        stackLayers.TakeWhile(layerObj => layerObj.V7_LayerID().ID != layer.ID).Count()
                                   .ToString(),
                        buildLayerObject.GetState_LayerName(),
                        ScopeType.Layer,
                        false,
                        buildLayerObject.V7_LayerID().LayerColor())
                    {
                        IsAliveOnPcb = true
                    };

                    newLayersCollection.TryAdd(newScopeData.Name, newScopeData);
                }
            }

            return Task.Run(() => SyncScopeCollections(layers, newLayersCollection));
        }

        /// <summary>
        /// A room definition rule adds a Room scope named after the rule when the name is new.
        /// </summary>
        private void SynchronizeRooms(IRuleData ruleData, ConcurrentDictionary<string, IScopeData> newRulesCollection)
        {
            if (ruleData.RuleType == RuleType.RoomDefinition)
            {
                AddNewObjectsForSync(newRulesCollection, ruleData.Name, ScopeType.Room);
            }
        }

        /// <summary>
        /// Creates an alive class group and class scope, and registers each recorded object group
        /// the class contains as a child in the hierarchy manager. It then records the class so
        /// AddObjectScope can later add object scopes to it.
        /// </summary>
        private void AddClassScopeGroup(
            ScopeType scopeType,
            ScopeGroupType scopeGroupType,
            Dictionary<ScopeGroupType, List<PcbObjectToScopeGroupRef>> objectsMap,
            IScopeHierarchyService hierarchyManager,
            IPCB_ObjectClass2 objectClass,
            string className,
            bool isPredefined,
            TClassMemberKind memberKind)
        {
            var groupData = new ScopeGroupData(className, scopeGroupType, true, isPredefined: isPredefined)
                { IsAliveOnPcb = true };

            var classScopeData = new ScopeData(className, scopeType) { IsAliveOnPcb = true };

            foreach (var scopeGroupData in objectsMap[scopeGroupType])
            {
                if (objectClass.IsMember_IPCB_ObjectClass2(scopeGroupData.PcbPrimitive))
                {
                    hierarchyManager.RegisterObjectInClass(groupData, scopeGroupData.ScopeGroupData);
                }
            }

            AddScopeGroup(groupData);

            destDocument.AddAvailableScope(classScopeData);

            AddPcbClassToScopeMap(memberKind, new PcbClassToScopeRef(objectClass, groupData, classScopeData));
        }

        #region inner types

        /// <summary>
        /// Ties a PCB class to the group and scope made for it, so object scopes can be added as
        /// members of both.
        /// </summary>
        private struct PcbClassToScopeRef
        {
            public PcbClassToScopeRef(IPCB_ObjectClass2 pcbClass, ScopeGroupData scopeGroupData, ScopeData scopeData)
            {
                PcbClass = pcbClass;
                ScopeGroupData = scopeGroupData;
                ScopeData = scopeData;
            }

            public IPCB_ObjectClass2 PcbClass
            {
                get;
            }

            public ScopeGroupData ScopeGroupData
            {
                get;
            }

            public ScopeData ScopeData
            {
                get;
            }
        }

        /// <summary>
        /// Ties a board primitive to the object scope group made for it, so class membership can be
        /// tested against the primitive.
        /// </summary>
        private struct PcbObjectToScopeGroupRef
        {
            public PcbObjectToScopeGroupRef(IPCB_Primitive primitive, ScopeGroupData scopeGroupData)
            {
                PcbPrimitive = primitive;
                ScopeGroupData = scopeGroupData;
            }

            public IPCB_Primitive PcbPrimitive
            {
                get;
            }

            public ScopeGroupData ScopeGroupData
            {
                get;
            }
        }

        #endregion
    }
}
