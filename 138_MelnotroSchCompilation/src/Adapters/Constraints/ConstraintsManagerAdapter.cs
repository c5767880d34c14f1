/*
 * Wraps a project's compiled constraint storage as an ISchConstraintsManager. It keeps one
 * in-memory adapter list per object kind (nets, buses, classes, differential pairs, pin pairs,
 * xSignal classes, xNets, clearance matrices, sets, rules, groups, filters) next to the storage
 * editor. The constructor fills these lists through collectors that share lookup maps, and
 * InitializeDirectiveConstraints adds directive-derived objects later. Most mutating calls ask the
 * editor first, then report through RegisterConstraintsDataChange, which only works between
 * StartTransaction and FinishTransaction. A removal-mode transaction flags existing entries,
 * AddOrUpdate calls unflag the wanted ones, and FinishTransaction deletes the rest and records
 * file-version compatibility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Interfaces.ConstraintManagerInterfaces;
using Melnotro.Edp.Interfaces.SCHInterfaces;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Collections.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters.Collectors;
using Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Core.CompatibilityData;
using Melnotro.Sch.SignalCreator.Model;

using RT_PCB;
using RT_PropertiesDataModel;
using RT_SchConstraintsManager;
using RT_SchDataModel;
using Rt_Schematic;

using SCHInterfaces;
using ISchematicProject = Melnotro.Edp.Interfaces.SchematicInterfaces.ISchematicProject;
using TConstraintDomain = RT_SchConstraintsManager.TConstraintDomain;
using TConstraintSetType = RT_SchConstraintsManager.TConstraintSetType;

namespace Melnotro.Sch.Compilation.Adapters.Constraints
{
    /// <summary>
    /// Holds one adapter list per constraint object kind, built once in the constructor and then
    /// kept in step with the storage editor by the add, remove and rename methods. Lookups by name
    /// scan these lists rather than the storage, while the DoesConstraintsDataContain… methods ask
    /// the editor directly.
    /// </summary>
    public class ConstraintsManagerAdapter : ISchConstraintsManager
    {
        /// <summary>
        /// The flattened document that owns this manager. Its Project supplies the compiled
        /// constraint data, the project data used in FinishTransaction and the document lookup used
        /// when pasting, and GetOwnerDocument returns it.
        /// </summary>
        public DocumentFlattenedAdapter DocFlattenedAdapter { get; }

        /// <summary>
        /// Rule adapters gathered by every constructor collector into one shared list, in
        /// collection order. Only the constructor adds to it.
        /// </summary>
        public IReadOnlyList<RuleAdapter> RuleAdapters { get; }

        /// <summary>
        /// Produced as an out value by the differential-pair collector during construction and
        /// assigned once.
        /// </summary>
        public IReadOnlyList<DifferentialPairInfo> DifferentialPairInfos { get; }

        /// <summary>
        /// Derived once at the end of the constructor by ToClearancesMatrixAdapter from the main
        /// matrix adapter and the storage data. The getter returns that same instance from then on.
        /// </summary>
        public ClearancesMatrixAdapter ClearancesMatrixAdapter { get; }

        /// <summary>
        /// Same-net counterpart of ClearancesMatrixAdapter, derived once at the end of the
        /// constructor from the same-net matrix adapter.
        /// </summary>
        public ClearancesMatrixAdapter SameClearancesMatrixAdapter { get; }

        /// <summary>
        /// These three public lists are the same instances as the private creepage, z-axis and
        /// other lists. Additions and removals made by the AddOrUpdate and Remove methods therefore
        /// show through them.
        /// </summary>
        public IReadOnlyList<ConstraintAdapter> CreepageConstraintAdapters { get; }
        public IReadOnlyList<ConstraintAdapter> ZAxisClearanceConstraintAdapters { get; }
        public IReadOnlyList<ConstraintAdapter> OtherConstraintAdapters { get; }

        /// <summary>
        /// These getters hand out the live private lists, so callers see adapters appended or
        /// removed afterwards.
        /// </summary>
        public IReadOnlyList<ConstraintDifferentialPairAdapter> ConstraintDifferentialPairAdapters { get => constraintDifferentialPairAdapters; }
        public IReadOnlyList<ConstraintNetClassAdapter> ConstraintNetClassAdapters { get => constraintNetClassAdapters; }
        public IReadOnlyList<ConstraintDifferentialPairClassAdapter> ConstraintDifferentialPairClassAdapters { get => constraintDifferentialPairClassAdapters; }
        public IReadOnlyList<ConstraintxSignalClassAdapter> ConstraintxSignalClassAdapters { get => constraintxSignalClassAdapters; }

        /// <summary>
        /// Maps a directive parameter unique id to the net class or differential-pair class that
        /// observes it. It is filled in InitializeDirectiveConstraints and read by
        /// TryGetConstraintClassAdapter when directive classes are matched to stored classes.
        /// </summary>
        private Dictionary<string, ConstraintClassAdapter> observedParameterUniqueIdToConstraintClass = new Dictionary<string, ConstraintClassAdapter>();

        /// <summary>
        /// Storage editor taken from the project's compiled data. All storage calls in this class
        /// go through it, and the adapter lists mirror the objects it returns.
        /// </summary>
        private readonly IConstraintsDataEditor constraintsDataEditor;

        /// <summary>
        /// Per-kind adapter lists. Most lookups scan them linearly with a case-insensitive ordinal
        /// name comparison and take the first match.
        /// </summary>
        private readonly List<ConstraintNetAdapter> constraintNetAdapters;
        private readonly List<ConstraintBusAdapter> constraintBusAdapters;
        private readonly List<ConstraintNetClassAdapter> constraintNetClassAdapters;
        private readonly List<ConstraintDifferentialPairAdapter> constraintDifferentialPairAdapters;
        private readonly List<ConstraintDifferentialPairClassAdapter> constraintDifferentialPairClassAdapters;
        private readonly List<ConstraintPinPairAdapter> constraintPinPairAdapters;
        private readonly List<ConstraintxSignalClassAdapter> constraintxSignalClassAdapters;
        private readonly List<ConstraintxNetAdapter> constraintxNetAdapters;
        private readonly List<ConstraintxNetClassAdapter> constraintxNetClassAdapters;
        /// <summary>
        /// Main and same-net clearance matrices. Their to-scope cells hold constraints that take
        /// part in the removal sweep.
        /// </summary>
        private readonly ConstraintClearancesMatrixAdapter constraintClearancesMatrixAdapter;
        private readonly ConstraintClearancesMatrixAdapter constraintSameNetClearancesMatrixAdapter;
        private readonly List<ConstraintSetAdapter> constraintSetAdapters;

        /// <summary>
        /// Creepage and z-axis constraints are kept twice: as lists for index access and as maps
        /// keyed by object id for AddOrUpdate matching. Every add and remove below updates both the
        /// list and the map.
        /// </summary>
        private readonly List<ConstraintAdapter> creepageConstraintAdapters;
        private readonly Dictionary<Guid, ConstraintAdapter> creepageConstraintAdaptersMap;
        private readonly List<ConstraintAdapter> zAxisClearanceConstraintAdapters;
        private readonly Dictionary<Guid, ConstraintAdapter> zAxisClearanceConstraintAdaptersMap;
        private readonly List<ConstraintAdapter> otherConstraintAdapters;
        private readonly List<ConstraintNetGroupAdapter> constraintNetGroupAdapters;
        private readonly List<ConstraintClearanceFilterAdapter> constraintClearanceFilterAdapters;
        private readonly List<ConstraintxNetDiffPairDataAdapter> constraintxNetDiffPairDataAdapters;
        /// <summary>
        /// Other rules grouped first by integer kind, then by object id. otherConstraintAdapters is
        /// the flattened list of all groups; it is built in the constructor and updated together
        /// with these maps.
        /// </summary>
        private readonly Dictionary<int, Dictionary<Guid, ConstraintAdapter>> otherConstraintAdaptersMapsByType;
        /// <summary>
        /// Copy of the storage's imported directive ids, made at construction.
        /// AddOrUpdateImportedDirectiveUniqueId appends to it, and FinishTransaction hands it back
        /// to project data.
        /// </summary>
        private readonly List<string> importedDirectiveUniqueId;
        private readonly ConstraintsManagerSettingsAdapter constraintsManagerSettingsAdapter;
        /// <summary>
        /// Case-insensitive map from flattened net name to net adapter. The net and bus collectors
        /// fill it, and it is later passed to the directive net-class and differential-pair
        /// collectors.
        /// </summary>
        private readonly Dictionary<string, ConstraintNetAdapter> flattenedNetName2ConstraintNetAdapter;
        /// <summary>
        /// These three lists stay null until InitializeDirectiveConstraints runs. In that state the
        /// directive count getters return 0.
        /// </summary>
        private IReadOnlyList<DirectiveConstraintNetClassAdapter> directiveConstraintNetClassAdapters;
        private IReadOnlyList<DirectiveConstraintDifferentialPairAdapter> directiveConstraintDifferentialPairAdapters;
        private IReadOnlyList<DirectiveConstraintDifferentialPairClassAdapter> directiveConstraintDifferentialPairClassAdapters;
        /// <summary>
        /// Created on the first GetECOHandler call and reused on later calls.
        /// </summary>
        private ConstraintsEcoHandlerAdapter constraintsECOHandlerAdapter;
        /// <summary>
        /// Set by StartTransaction and cleared by FinishTransaction. RegisterConstraintsDataChange
        /// throws while it is false, and SaveConstraintsXml returns early while it is true.
        /// </summary>
        private bool isTransactionActive;
        /// <summary>
        /// True only during a transaction started in removal mode. It makes FinishTransaction
        /// delete the entries that are still flagged.
        /// </summary>
        private bool isRemovalModeActive;

        /// <summary>
        /// Set by RegisterConstraintsDataChange and cleared only after SaveConstraintsXml writes
        /// the data, so it can stay set across several transactions. It gates the
        /// ConstraintsDataChanged notification and both save steps.
        /// </summary>
        private bool constraintsDataChanged;
        /// <summary>
        /// Makes InitializeDirectiveConstraints run its body once; it is set only after every step
        /// has completed.
        /// </summary>
        private bool directiveConstraintsInitialized;
        /// <summary>
        /// Source document id and object-to-unique-id snapshot captured by StartPasteTransaction
        /// and read by PasteParameterSet. objectToUniqueId stays null until a paste transaction
        /// with a clipboard container starts.
        /// </summary>
        private string sourceDocumentId;
        private Dictionary<IGraphicalObject, string> objectToUniqueId;

        /// <summary>
        /// Concatenation of the constraint-owning object lists, re-evaluated on each enumeration so
        /// it sees the current contents. It is used for flagging, sweeping and rule scanning.
        /// Buses, pin pairs and xSignal classes are part of it, though
        /// CreateConstraintObjectsDictionary leaves them out.
        /// </summary>
        private IEnumerable<ConstraintObjectAdapter> ConstraintObjectAdapters => constraintNetAdapters.Cast<ConstraintObjectAdapter>().Concat(constraintBusAdapters)
                                                                                                                                  .Concat(constraintNetClassAdapters)
                                                                                                                                  .Concat(constraintDifferentialPairAdapters)
                                                                                                                                  .Concat(constraintDifferentialPairClassAdapters)
                                                                                                                                  .Concat(constraintPinPairAdapters)
                                                                                                                                  .Concat(constraintxSignalClassAdapters)
                                                                                                                                  .Concat(constraintxNetAdapters)
                                                                                                                                  .Concat(constraintxNetClassAdapters);

        /// <summary>
        /// Flattens the main matrix into its to-scope cells, every to-scope of every from-scope.
        /// Each cell owns constraints that the removal sweep and flagging handle.
        /// </summary>
        private IEnumerable<ConstraintClearancesMatrixToScopeAdapter> ConstraintClearancesMatrixToScopeAdapters =>
            constraintClearancesMatrixAdapter.FromScopeAdapters.SelectMany(fromScopeAdapter => fromScopeAdapter.ToScopeAdapters);

        /// <summary>
        /// Same flattening for the same-net matrix, so both matrices take part in flagging and
        /// sweeping.
        /// </summary>
        private IEnumerable<ConstraintClearancesMatrixToScopeAdapter> ConstraintSameNetClearancesMatrixToScopeAdapters =>
            constraintSameNetClearancesMatrixAdapter.FromScopeAdapters.SelectMany(fromScopeAdapter => fromScopeAdapter.ToScopeAdapters);

        /// <summary>
        /// Builds all adapter lists in a fixed order. objectToAdapterMap (object id to adapter) and
        /// ruleAdapters are shared, so each collector receives and extends what earlier ones
        /// produced. The clearance matrices are created after every object list and receive the
        /// filled map. Each collector gets RegisterConstraintsDataChange, so adapters created here
        /// report later edits back to this manager.
        /// </summary>
        public ConstraintsManagerAdapter(DocumentFlattenedAdapter docFlattenedAdapter)
        {
            DocFlattenedAdapter = docFlattenedAdapter;

            // Reads the storage and its editor once; InitializeDirectiveConstraints reads
            // ConstraintsData again from the project later.
            var compiledData = docFlattenedAdapter.Project.CompiledData;
            var constraintsData = compiledData.ConstraintsData;
            constraintsDataEditor = compiledData.ConstraintsDataEditor;

            var ruleAdapters = new List<RuleAdapter>();
            var objectToAdapterMap = new Dictionary<Guid, ConstraintObjectAdapter>();

            // The net and bus collectors both write into this map before the differential-pair
            // collector receives it. Keys compare case-insensitively, so flattened names that
            // differ only in letter case share one entry.
            flattenedNetName2ConstraintNetAdapter = new Dictionary<string, ConstraintNetAdapter>(StringComparer.OrdinalIgnoreCase);
            constraintNetAdapters = new ConstraintNetAdaptersCollector(docFlattenedAdapter, constraintsData, RegisterConstraintsDataChange)
                .Collect(constraintsDataEditor, ruleAdapters, flattenedNetName2ConstraintNetAdapter, objectToAdapterMap);
            constraintBusAdapters = new ConstraintBusAdaptersCollector(docFlattenedAdapter, constraintsData, RegisterConstraintsDataChange)
                .Collect(constraintsDataEditor, ruleAdapters, flattenedNetName2ConstraintNetAdapter, objectToAdapterMap);

            constraintNetClassAdapters = new ConstraintNetClassAdaptersCollector(docFlattenedAdapter, constraintsData, RegisterConstraintsDataChange)
                .Collect(constraintsDataEditor, ruleAdapters, objectToAdapterMap);
            // The pair collector also returns the pair info list through an out variable, which is
            // stored right after.
            constraintDifferentialPairAdapters = new ConstraintDifferentialPairAdaptersCollector(docFlattenedAdapter, constraintsData, RegisterConstraintsDataChange)
                                                                                                .Collect(constraintsDataEditor, ruleAdapters,
                                                                                                         flattenedNetName2ConstraintNetAdapter, objectToAdapterMap,
                                                                                                         out var differentialPairInfos);
            DifferentialPairInfos = differentialPairInfos;
            constraintDifferentialPairClassAdapters = new ConstraintDifferentialPairClassAdaptersCollector(docFlattenedAdapter, constraintsData, RegisterConstraintsDataChange)
                .Collect(constraintsDataEditor, ruleAdapters, objectToAdapterMap);

            constraintPinPairAdapters = new ConstraintPinPairAdaptersCollector(docFlattenedAdapter, constraintsData, RegisterConstraintsDataChange)
                                            .Collect(constraintsDataEditor, ruleAdapters, objectToAdapterMap);
            constraintxSignalClassAdapters = new ConstraintxSignalClassAdaptersCollector(docFlattenedAdapter, constraintsData, RegisterConstraintsDataChange)
                                                .Collect(constraintsDataEditor, ruleAdapters, objectToAdapterMap);

            constraintxNetAdapters = new ConstraintxNetAdaptersCollector(docFlattenedAdapter, constraintsData, RegisterConstraintsDataChange)
                .Collect(constraintsDataEditor, ruleAdapters, objectToAdapterMap);
            constraintxNetClassAdapters = new ConstraintxNetClassAdaptersCollector(docFlattenedAdapter, constraintsData, RegisterConstraintsDataChange)
                .Collect(constraintsDataEditor, ruleAdapters, objectToAdapterMap);

            // The two matrices are built by static factories that collect their own from-scope and
            // to-scope sub-adapters from the storage matrices.
            constraintClearancesMatrixAdapter = ConstraintClearancesMatrixAdapter.CreateWithCollectingSubAdapters(
                constraintsData.ConstraintClearancesMatrix, docFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange, objectToAdapterMap);
            constraintSameNetClearancesMatrixAdapter = ConstraintSameNetClearancesMatrixAdapter.CreateWithCollectingSubAdapters(
                constraintsData.ConstraintSameNetClearancesMatrix, docFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange, objectToAdapterMap);

            // Constraint sets are collected without the shared rule list or object map.
            constraintSetAdapters = new ConstraintSetAdaptersCollector(docFlattenedAdapter, constraintsData, RegisterConstraintsDataChange).Collect(constraintsDataEditor);

            // The creepage and z-axis collectors return maps keyed by object id. The lists are
            // copied from the map values, so their order follows the dictionary's enumeration.
            creepageConstraintAdaptersMap = new ConstraintClearanceMatrixCreepageRulesCollector(docFlattenedAdapter, constraintsData, RegisterConstraintsDataChange)
                .Collect(constraintsDataEditor, ruleAdapters);
            creepageConstraintAdapters = creepageConstraintAdaptersMap.Values.ToList();
            CreepageConstraintAdapters = creepageConstraintAdapters;
            zAxisClearanceConstraintAdaptersMap = new ConstraintClearanceMatrixZAxisClearanceRulesCollector(docFlattenedAdapter, constraintsData, RegisterConstraintsDataChange)
                .Collect(constraintsDataEditor, ruleAdapters);
            zAxisClearanceConstraintAdapters = zAxisClearanceConstraintAdaptersMap.Values.ToList();
            ZAxisClearanceConstraintAdapters = zAxisClearanceConstraintAdapters;
            // The other-rules collector returns a kind-to-id-to-adapter map, which is flattened
            // into one list for index access.
            otherConstraintAdaptersMapsByType = new ConstraintOtherRulesCollector(docFlattenedAdapter, constraintsData, RegisterConstraintsDataChange)
                .Collect(constraintsDataEditor, ruleAdapters);
            otherConstraintAdapters = otherConstraintAdaptersMapsByType.Values.SelectMany(x => x.Values).ToList();
            OtherConstraintAdapters = otherConstraintAdapters;

            // Groups, clearance filters and xNet diff-pair data come from static collectors that
            // take neither the rule list nor the object map.
            constraintNetGroupAdapters = ConstraintNetGroupAdaptersCollector.Collect(constraintsData, docFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange);

            constraintClearanceFilterAdapters = ConstraintClearanceFilterAdaptersCollector.Collect(constraintsData, docFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange);
            constraintxNetDiffPairDataAdapters = ConstraintxNetDiffPairAdaptersCollector.Collect(constraintsData, docFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange);
            constraintsManagerSettingsAdapter = new ConstraintsManagerSettingsAdapter(constraintsDataEditor);

            // Copied into a list owned by this manager, so later additions go to this copy and
            // reach project data only in FinishTransaction.
            importedDirectiveUniqueId = new List<string>(constraintsData.ImportedDirectiveUniqueIds);

            // Public views and derived matrices are set last, after every collector has filled
            // ruleAdapters and both matrix adapters exist.
            RuleAdapters = ruleAdapters;
            ClearancesMatrixAdapter = constraintClearancesMatrixAdapter.ToClearancesMatrixAdapter(constraintsData);
            SameClearancesMatrixAdapter = constraintSameNetClearancesMatrixAdapter.ToClearancesMatrixAdapter(constraintsData);
        }

        /// <summary>
        /// This method is called just before the collecting of directives and need to be done aftewards
        /// </summary>
        public void InitializeDirectiveConstraints()
        {
            // Repeat calls return at once.
            if (directiveConstraintsInitialized)
                return;

            var compiledData = DocFlattenedAdapter.Project.CompiledData;
            var constraintsData = compiledData.ConstraintsData;

            // Builds the directive rule map together with the directive net classes, differential
            // pairs and pair classes. All of them are derived from the schematic directives, not
            // from storage.
            var directiveRuleAdaptersMap = CollectDirectiveRuleAdaptersMap(out var directiveNetClassAdapters, out var directiveDifferentialPairAdapters,
                                                                           out var directiveDifferentialPairClassAdapters);

            // Directive rules are attached to every net adapter and every differential pair, but
            // only to net classes and pair classes that are not predefined. How a rule is matched
            // to an object is decided inside AddDirectiveConstraintAdapters.
            constraintNetAdapters.ForEach(
                constraintNetAdapter => ConstraintObjectAdapterCollectorUtils.AddDirectiveConstraintAdapters(constraintNetAdapter, directiveRuleAdaptersMap));

            constraintNetClassAdapters.Where(constraintNetClassAdapter => !constraintNetClassAdapter.IsPredefined())
                                      .ForEach(constraintNetClassAdapter =>
                                               {
                                                   ConstraintObjectAdapterCollectorUtils.AddDirectiveConstraintAdapters(constraintNetClassAdapter, directiveRuleAdaptersMap);
                                               });

            constraintDifferentialPairAdapters.ForEach(constraintDifferentialPairAdapter =>
                                                       {
                                                           ConstraintObjectAdapterCollectorUtils.AddDirectiveConstraintAdapters(
                                                               constraintDifferentialPairAdapter, directiveRuleAdaptersMap);
                                                       });

            constraintDifferentialPairClassAdapters.Where(constraintDifferentialPairClassAdapter => !constraintDifferentialPairClassAdapter.IsPredefined())
                                                   .ForEach(constraintDifferentialPairClassAdapter =>
                                                            {
                                                                ConstraintObjectAdapterCollectorUtils.AddDirectiveConstraintAdapters(
                                                                    constraintDifferentialPairClassAdapter, directiveRuleAdaptersMap);
                                                            });

            // The net-class and pair collectors receive the flattened net name map. The pair-class
            // collector runs last because it receives the directive pair adapters that were just
            // produced.
            directiveConstraintNetClassAdapters = new DirectiveConstraintNetClassAdaptersCollector(DocFlattenedAdapter, constraintsData, RegisterConstraintsDataChange)
                                                  .Collect(constraintsDataEditor, directiveNetClassAdapters,
                                                           flattenedNetName2ConstraintNetAdapter, directiveRuleAdaptersMap);

            directiveConstraintDifferentialPairAdapters = new DirectiveConstraintDifferentialPairAdaptersCollector(DocFlattenedAdapter, constraintsData, RegisterConstraintsDataChange)
                                                          .Collect(constraintsDataEditor, directiveDifferentialPairAdapters,
                                                                   flattenedNetName2ConstraintNetAdapter, directiveRuleAdaptersMap);

            directiveConstraintDifferentialPairClassAdapters = new DirectiveConstraintDifferentialPairClassAdaptersCollector(DocFlattenedAdapter, constraintsData, RegisterConstraintsDataChange)
                                                               .Collect(constraintsDataEditor, directiveDifferentialPairClassAdapters,
                                                                        directiveConstraintDifferentialPairAdapters, directiveRuleAdaptersMap);

            // Records which class observes each directive parameter id. Net classes are written
            // first and pair classes second, so when both observe the same id, the pair class is
            // what the map keeps.
            foreach (var constraintNetClassAdapter in constraintNetClassAdapters)
                constraintNetClassAdapter.ObservedDirectiveParamsUniqueIds.ForEach(id => observedParameterUniqueIdToConstraintClass[id] = constraintNetClassAdapter);

            foreach (var constraintDifferentialPairClass in constraintDifferentialPairClassAdapters)
                constraintDifferentialPairClass.ObservedDirectiveParamsUniqueIds.ForEach(id => observedParameterUniqueIdToConstraintClass[id] = constraintDifferentialPairClass);

            // Set only after every step above has completed, so an exception earlier leaves the
            // flag false.
            directiveConstraintsInitialized = true;
        }

        /// <summary>
        /// Collects directive objects with forceOldConstraintsManagerMode set and keeps only the
        /// net classes that come from a directive. Pair classes are derived from the collected
        /// pairs, and rules are then gathered for all net classes and the directive pair classes.
        /// Rules are keyed by their first scope expression in a case-insensitive multimap, so
        /// several rules may share one key; for example, two rules whose scope text differs only in
        /// letter case end up under one key.
        /// </summary>
        private IReadOnlyMultiMap<string, RuleAdapter> CollectDirectiveRuleAdaptersMap(out IReadOnlyList<NetClassAdapter> directiveNetClassAdapters,
                                                                                       out IReadOnlyList<DifferentialPairAdapter> directiveDifferentialPairAdapters,
                                                                                       out IReadOnlyList<DifferentialPairClassAdapter> directiveDifferentialPairClassAdapters)
        {
            var ruleAdapters = new MultiMap<string, RuleAdapter>(StringComparer.OrdinalIgnoreCase);
            var netClassesCollector = new NetClassAdaptersCollector(DocFlattenedAdapter, forceOldConstraintsManagerMode: true);
            var allNetClassAdapters = netClassesCollector.CollectNetClassAdapters().NetClasses;
            // projectCompiledData holds the project itself. Its CompiledData and GetNetAdapter
            // feed the pair collector, and this manager is passed along as well.
            var projectCompiledData = DocFlattenedAdapter.Project;
            directiveNetClassAdapters = allNetClassAdapters.Where(netClassAdapter => netClassAdapter.ComesFromDirective).ToList();
            directiveDifferentialPairAdapters = new DifferentialPairAdaptersCollector(DocFlattenedAdapter, projectCompiledData.CompiledData, projectCompiledData.GetNetAdapter,
                                                                                      this, forceOldConstraintsManagerMode: true).CollectDifferentialPairAdapters();
            directiveDifferentialPairClassAdapters =
                new DifferentialPairClassAdaptersCollector(DocFlattenedAdapter, forceOldConstraintsManagerMode: true, directiveDifferentialPairAdapters).CollectDifferentialPairClassAdapters();
            // The rule collector receives the name mappings from the same net-class collector run
            // that produced allNetClassAdapters.
            var directiveRuleAdaptersCollector = new DirectiveRuleAdaptersCollector(DocFlattenedAdapter, this, netClassesCollector.GetNetClassesNamesMappings());

            foreach (var ruleAdapter in directiveRuleAdaptersCollector.CollectDirectiveRuleAdapters(allNetClassAdapters, directiveDifferentialPairClassAdapters))
                ruleAdapters.Add(ruleAdapter.DM_Scope1Expression(), ruleAdapter);

            return ruleAdapters;
        }

        #region ISchConstraintsManager implementation

        #region ISchConstraintNet

        /// <summary>
        /// Index accessors for the interface. An index outside 0 to Count minus 1 throws
        /// ArgumentOutOfRangeException from the list.
        /// </summary>
        public ISchConstraintNet GetConstraintNet(int index)
        {
            return constraintNetAdapters[index];
        }

        public int GetConstraintNetCount()
        {
            return constraintNetAdapters.Count;
        }

        /// <summary>
        /// Linear scan with a case-insensitive ordinal comparison, where the first match wins. For
        /// example, "CLK" finds an adapter named "clk". It returns false and a null out value when
        /// nothing matches.
        /// </summary>
        public bool TryGetConstraintNetAdapter(string name, out ConstraintNetAdapter constraintNetAdapter)
        {
            constraintNetAdapter = constraintNetAdapters.FirstOrDefault(cNetAdapter => string.Equals(cNetAdapter.GetName(), name, StringComparison.OrdinalIgnoreCase));
            return constraintNetAdapter is not null;
        }

        /// <summary>
        /// Checks the adapter list through EqualsIgnoreCase, not the storage, unlike the
        /// DoesConstraintsDataContain… methods that ask the editor.
        /// </summary>
        public bool ContainsConstraintNetAdapterNamed(string name)
        {
            return constraintNetAdapters.Any(cNetAdapter => cNetAdapter.GetName().EqualsIgnoreCase(name));
        }
        #endregion

        #region ISchConstraintxNet

        public ISchConstraintxNet GetConstraintxNet(int index)
        {
            return constraintxNetAdapters[index];
        }

        public int GetConstraintxNetCount()
        {
            return constraintxNetAdapters.Count;
        }

        public bool TryGetConstraintxNetAdapter(string name, out ConstraintxNetAdapter constraintxNetAdapter)
        {
            constraintxNetAdapter = constraintxNetAdapters.FirstOrDefault(cxNetAdapter => string.Equals(cxNetAdapter.GetName(), name, StringComparison.OrdinalIgnoreCase));
            return constraintxNetAdapter is not null;
        }

        /// <summary>
        /// Asks storage for an xNet with a new Guid and empty member lists. A null result returns
        /// null before any change is registered.
        /// </summary>
        public ISchConstraintxNet AddConstraintxNet(string name)
        {
            var constraintxNet = constraintsDataEditor.AddConstraintxNetIfDoesNotExist(Guid.NewGuid(), name, Enumerable.Empty<Guid>, Enumerable.Empty<Guid>);
            if (constraintxNet is null)
                return null;

            // The change is registered before the adapter is appended, so a call outside a
            // transaction throws before the list grows.
            RegisterConstraintsDataChange();
            // The adapter takes its id and name from the stored object the editor returned, not
            // from the argument.
            var constraintxNetAdapter = new ConstraintxNetAdapter(constraintxNet.ObjectId, DocFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange, constraintxNet.Name);
            constraintxNetAdapters.Add(constraintxNetAdapter);
            return constraintxNetAdapter;
        }

        /// <summary>
        /// Succeeds only for this manager's own adapter type and only when storage removal
        /// succeeds. The xNet is then detached from every net and pin pair adapter before it leaves
        /// the list.
        /// </summary>
        public bool RemoveConstraintxNet(ISchConstraintxNet constraintxNet)
        {
            if (constraintxNet is ConstraintxNetAdapter constraintxNetAdapter && constraintsDataEditor.RemoveConstraintxNet(constraintxNetAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                constraintNetAdapters.ForEach(cNetAdapter => cNetAdapter.RemoveConstraintxNetAdapter(constraintxNetAdapter));
                constraintPinPairAdapters.ForEach(cPinPairAdapter => cPinPairAdapter.RemoveConstraintxNetAdapter(constraintxNetAdapter));
                constraintxNetAdapters.Remove(constraintxNetAdapter);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The &amp;&amp; stops at a failed lookup, so an unknown name returns false without
        /// touching storage.
        /// </summary>
        public bool RemoveConstraintxNet(string name)
        {
            return TryGetConstraintxNetAdapter(name, out var constraintxNetAdapter) && RemoveConstraintxNet(constraintxNetAdapter);
        }

        /// <summary>
        /// Storage is renamed first, and the adapter name changes only when storage accepted the
        /// rename, which keeps the two in step.
        /// </summary>
        public bool RenameConstraintxNet(string newName, string currentName)
        {
            if (TryGetConstraintxNetAdapter(currentName, out var constraintxNetAdapter) &&
                constraintsDataEditor.RenameConstraintxNet(constraintxNetAdapter.ObjectId, newName, currentName))
            {
                RegisterConstraintsDataChange();
                constraintxNetAdapter.SetName(newName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Both names must resolve to adapters. Success depends only on AddNetToxNet, because the
        /// result of the preceding AddConstraintNetIfDoesNotExist call is not checked.
        /// </summary>
        public bool AddConstraintNet2xNet(string xNetName, string netName)
        {
            if (TryGetConstraintxNetAdapter(xNetName, out var xNetAdapter) && TryGetConstraintNetAdapter(netName, out var netAdapter))
            {
                // using AddConstraintNetIfDoesNotExist instead of AddNetToxNet allows to add nets to xNet that do not exist in the ConstraintsData as explicit definitions
                //     These missing constraint net adapters becomes visible in the ConstraintManager.
                constraintsDataEditor.AddConstraintNetIfDoesNotExist(netAdapter.ObjectId, netAdapter.GetName());
                if (constraintsDataEditor.AddNetToxNet(xNetAdapter.ObjectId, netAdapter.ObjectId))
                {
                    RegisterConstraintsDataChange();
                    // The xNet adapter gains the net only after storage accepted the membership
                    // and the change was registered.
                    xNetAdapter.AddConstraintNet(netAdapter);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Both lookups must succeed and storage must drop the membership before the xNet adapter
        /// forgets the net.
        /// </summary>
        public bool RemoveConstraintNetFromxNet(string xNetName, string netName)
        {
            if (TryGetConstraintxNetAdapter(xNetName, out var xNetAdapter) && TryGetConstraintNetAdapter(netName, out var netAdapter) &&
                constraintsDataEditor.RemoveNetFromxNet(xNetAdapter.ObjectId, netAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                xNetAdapter.RemoveConstraintNet(netAdapter);
                return true;
            }

            return false;
        }

        #endregion

        #region ISchConstraintPinPair

        public ISchConstraintPinPair GetConstraintPinPair(int index)
        {
            return constraintPinPairAdapters[index];
        }

        public int GetConstraintPinPairCount()
        {
            return constraintPinPairAdapters.Count;
        }

        public bool TryGetConstraintPinPairAdapter(string name, out ConstraintPinPairAdapter constraintPinPairAdapter)
        {
            constraintPinPairAdapter = constraintPinPairAdapters.FirstOrDefault(cPinPairAdapter => string.Equals(cPinPairAdapter.GetName(), name, StringComparison.OrdinalIgnoreCase));
            return constraintPinPairAdapter is not null;
        }

        /// <summary>
        /// These existence checks query the editor instead of the adapter lists, so they reflect
        /// the storage state rather than the adapters.
        /// </summary>
        public bool DoesConstraintsDataContainPinPairNamed(string name)
        {
            return constraintsDataEditor.ContainsPinPairNamed(name);
        }

        public bool DoesConstraintsDataContainDifferentialPairNamed(string name)
        {
            return constraintsDataEditor.ContainsDifferentialPairNamed(name);
        }

        public bool DoesConstraintsDataContainDifferentialPairClassNamed(string name)
        {
            return constraintsDataEditor.ContainsDifferentialPairClassNamed(name);
        }

        public bool DoesConstraintsDataContainNetNamed(string name)
        {
            return constraintsDataEditor.ContainsNetNamed(name);
        }

        public bool DoesConstraintsDataContainNetClassNamed(string name)
        {
            return constraintsDataEditor.ContainsNetClassNamed(name);
        }

        public bool DoesConstraintsDataContainxSignalClassNamed(string name)
        {
            return constraintsDataEditor.ContainsxSignalClassNamed(name);
        }

        public bool DoesConstraintsDataContainxNetNamed(string name)
        {
            return constraintsDataEditor.ContainsxNetNamed(name);
        }

        public bool DoesConstraintsDataContainxNetClassNamed(string name)
        {
            return constraintsDataEditor.ContainsxNetClassNamed(name);
        }

        /// <summary>
        /// Builds the adapter from the object the editor returned, so its name, source flag and
        /// primitive ids are the stored values. A null from the editor returns null before any
        /// change is registered.
        /// </summary>
        public ISchConstraintPinPair AddConstraintPinPair(string name, bool isSource, IReadOnlyList<string> primitivesUniqueIds)
        {
            var constraintPinPair = constraintsDataEditor.AddConstraintPinPair(name, isSource, primitivesUniqueIds);
            if (constraintPinPair is null)
                return null;

            RegisterConstraintsDataChange();
            var constraintPinPairAdapter = new ConstraintPinPairAdapter(constraintPinPair.ObjectId, DocFlattenedAdapter, constraintsDataEditor,
                                                                        RegisterConstraintsDataChange, constraintPinPair.Name, constraintPinPair.IsSource, constraintPinPair.PrimitivesUniqueIds);
            constraintPinPairAdapters.Add(constraintPinPairAdapter);
            return constraintPinPairAdapter;
        }

        /// <summary>
        /// Looks the pin pair up by name and removes it from storage. It then clears the pair's
        /// xSignal-class associations before dropping it from the list.
        /// </summary>
        public bool RemoveConstraintPinPair(string name)
        {
            var constraintPinPairAdapter = constraintPinPairAdapters.FirstOrDefault(cPinPairAdapter => string.Equals(cPinPairAdapter.GetName(), name, StringComparison.OrdinalIgnoreCase));
            if (constraintPinPairAdapter is not null && constraintsDataEditor.RemoveConstraintPinPair(constraintPinPairAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                constraintPinPairAdapter.ClearAssociationsWithxSignalClasses();
                constraintPinPairAdapters.Remove(constraintPinPairAdapter);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The adapter is renamed only after storage accepted the new name for the matched pin
        /// pair's id.
        /// </summary>
        public bool RenameConstraintPinPair(string newName, string currentName)
        {
            var constraintPinPairAdapter = constraintPinPairAdapters.FirstOrDefault(cPinPairAdapter => string.Equals(cPinPairAdapter.GetName(), currentName, StringComparison.OrdinalIgnoreCase));
            if (constraintPinPairAdapter is not null && constraintsDataEditor.RenameConstraintPinPair(constraintPinPairAdapter.ObjectId, newName, currentName))
            {
                RegisterConstraintsDataChange();
                constraintPinPairAdapter.SetName(newName);
                return true;
            }

            return false;
        }

        #endregion

        #region ISchConstraintNetClass

        public ISchConstraintNetClass GetConstraintNetClass(int index)
        {
            return constraintNetClassAdapters[index];
        }

        public int GetConstraintNetClassCount()
        {
            return constraintNetClassAdapters.Count;
        }

        public bool TryGetConstraintNetClassAdapter(string name, out ConstraintNetClassAdapter constraintNetClassAdapter)
        {
            constraintNetClassAdapter = constraintNetClassAdapters.FirstOrDefault(cNetClassAdapter => string.Equals(cNetClassAdapter.GetName(), name, StringComparison.OrdinalIgnoreCase));
            return constraintNetClassAdapter is not null;
        }

        /// <summary>
        /// New net class adapters start with an empty observed directive parameter list. Domain and
        /// predefined flag are taken from the stored object.
        /// </summary>
        public ISchConstraintNetClass AddConstraintNetClass(string name, TConstraintDomain domain, bool isPredefined)
        {
            var constraintNetClass = constraintsDataEditor.AddConstraintNetClass(name, domain, isPredefined);
            if (constraintNetClass is null)
                return null;

            RegisterConstraintsDataChange();
            var constraintNetClassAdapter = new ConstraintNetClassAdapter(constraintNetClass.ObjectId, DocFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange,
                                                                          constraintNetClass.Name, constraintNetClass.Domain, constraintNetClass.IsPredefined, Enumerable.Empty<string>());
            constraintNetClassAdapters.Add(constraintNetClassAdapter);
            return constraintNetClassAdapter;
        }

        /// <summary>
        /// After storage removal, the class is detached from every net adapter and then dropped
        /// from the list.
        /// </summary>
        public bool RemoveConstraintNetClass(ISchConstraintNetClass constraintNetClass)
        {
            if (constraintNetClass is ConstraintNetClassAdapter constraintNetClassAdapter && constraintsDataEditor.RemoveConstraintNetClass(constraintNetClassAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                constraintNetAdapters.ForEach(cNetAdapter => cNetAdapter.RemoveConstraintNetClass(constraintNetClassAdapter));
                constraintNetClassAdapters.Remove(constraintNetClassAdapter);
                return true;
            }

            return false;
        }

        /// <summary>
        /// A failed lookup passes null, which fails the type pattern in the overload and returns
        /// false.
        /// </summary>
        public bool RemoveConstraintNetClass(string name)
        {
            var constraintNetClassAdapter = constraintNetClassAdapters.FirstOrDefault(cNetClassAdapter => string.Equals(cNetClassAdapter.GetName(), name, StringComparison.OrdinalIgnoreCase));
            return RemoveConstraintNetClass(constraintNetClassAdapter);
        }

        public bool RenameConstraintNetClass(string newName, string currentName)
        {
            var constraintNetClassAdapter = constraintNetClassAdapters.FirstOrDefault(cNetClassAdapter => string.Equals(cNetClassAdapter.GetName(), currentName, StringComparison.OrdinalIgnoreCase));
            if (constraintNetClassAdapter is not null && constraintsDataEditor.RenameConstraintNetClass(constraintNetClassAdapter.ObjectId, newName, currentName))
            {
                RegisterConstraintsDataChange();
                constraintNetClassAdapter.SetName(newName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same flow as AddConstraintNet2xNet: the net is first ensured in storage, then the
        /// membership is added, and the class adapter is updated only when AddNetToNetClass
        /// succeeds.
        /// </summary>
        public bool AddConstraintNet2NetClass(string netClassName, string netName)
        {
            var netClassAdapter = constraintNetClassAdapters.FirstOrDefault(cNetClassAdapter => string.Equals(cNetClassAdapter.GetName(), netClassName, StringComparison.OrdinalIgnoreCase));
            var netAdapter = constraintNetAdapters.FirstOrDefault(cNetAdapter => string.Equals(cNetAdapter.GetName(), netName, StringComparison.OrdinalIgnoreCase));
            if (netClassAdapter is not null && netAdapter is not null)
            {
                // using AddConstraintNetIfDoesNotExist instead of AddNetToNetClass allows to add nets to net class that do not exist in the ConstraintsData as explicit definitions
                //     These missing constraint net adapters becomes visible in the ConstraintManager.
                constraintsDataEditor.AddConstraintNetIfDoesNotExist(netAdapter.ObjectId, netAdapter.GetName());
                if (constraintsDataEditor.AddNetToNetClass(netClassAdapter.ObjectId, netAdapter.ObjectId))
                {
                    RegisterConstraintsDataChange();
                    netClassAdapter.AddConstraintNet(netAdapter);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// All three conditions must hold: both names resolve and storage removes the membership.
        /// Only then is the class adapter updated.
        /// </summary>
        public bool RemoveConstraintNetFromNetClass(string netClassName, string netName)
        {
            var netClassAdapter = constraintNetClassAdapters.FirstOrDefault(cNetClassAdapter => string.Equals(cNetClassAdapter.GetName(), netClassName, StringComparison.OrdinalIgnoreCase));
            var netAdapter = constraintNetAdapters.FirstOrDefault(cNetAdapter => string.Equals(cNetAdapter.GetName(), netName, StringComparison.OrdinalIgnoreCase));
            if (netClassAdapter is not null && netAdapter is not null && constraintsDataEditor.RemoveNetFromNetClass(netClassAdapter.ObjectId, netAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                netClassAdapter.RemoveConstraintNet(netAdapter);
                return true;
            }

            return false;
        }

        #endregion

        #region ISchConstraintxSignalClass

        public ISchConstraintxSignalClass GetConstraintxSignalClass(int index)
        {
            return constraintxSignalClassAdapters[index];
        }

        public int GetConstraintxSignalClassCount()
        {
            return constraintxSignalClassAdapters.Count;
        }

        public bool TryGetConstraintxSignalClassAdapter(string name, out ConstraintxSignalClassAdapter constraintxSignalClassAdapter)
        {
            constraintxSignalClassAdapter = constraintxSignalClassAdapters.FirstOrDefault(cxSignalClassAdapter => string.Equals(cxSignalClassAdapter.GetName(), name, StringComparison.OrdinalIgnoreCase));
            return constraintxSignalClassAdapter is not null;
        }

        /// <summary>
        /// The adapter uses the stored name returned by the editor. A null result returns null
        /// before any change is registered.
        /// </summary>
        public ISchConstraintxSignalClass AddConstraintxSignalClass(string name)
        {
            var constraintxSignalClass = constraintsDataEditor.AddConstraintxSignalClass(name);
            if (constraintxSignalClass is null)
                return null;

            RegisterConstraintsDataChange();
            var constraintxSignalClassAdapter = new ConstraintxSignalClassAdapter(constraintxSignalClass.ObjectId, DocFlattenedAdapter, constraintsDataEditor,
                                                                                  RegisterConstraintsDataChange, constraintxSignalClass.Name);
            constraintxSignalClassAdapters.Add(constraintxSignalClassAdapter);
            return constraintxSignalClassAdapter;
        }

        /// <summary>
        /// After storage removal, the class is detached from every pin pair adapter before it
        /// leaves the list.
        /// </summary>
        public bool RemoveConstraintxSignalClass(ISchConstraintxSignalClass constraintxSignalClass)
        {
            if (constraintxSignalClass is ConstraintxSignalClassAdapter constraintxSignalClassAdapter && constraintsDataEditor.RemoveConstraintxSignalClass(constraintxSignalClassAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                constraintPinPairAdapters.ForEach(cPinPairs => cPinPairs.RemoveConstraintxSignalClass(constraintxSignalClassAdapter));
                constraintxSignalClassAdapters.Remove(constraintxSignalClassAdapter);
                return true;
            }

            return false;
        }

        /// <summary>
        /// A failed lookup passes null to the overload, whose type pattern then returns false.
        /// </summary>
        public bool RemoveConstraintxSignalClass(string name)
        {
            var constraintxSignalClassAdapter = constraintxSignalClassAdapters.FirstOrDefault(cxSignalAdapter => string.Equals(cxSignalAdapter.GetName(), name, StringComparison.OrdinalIgnoreCase));
            return RemoveConstraintxSignalClass(constraintxSignalClassAdapter);
        }

        public bool RenameConstraintxSignalClass(string newName, string currentName)
        {
            var constraintxSignalClassAdapter = constraintxSignalClassAdapters.FirstOrDefault(cxSignalAdapter => string.Equals(cxSignalAdapter.GetName(), currentName, StringComparison.OrdinalIgnoreCase));
            if (constraintxSignalClassAdapter is not null && constraintsDataEditor.RenameConstraintxSignalClass(constraintxSignalClassAdapter.ObjectId, newName, currentName))
            {
                RegisterConstraintsDataChange();
                constraintxSignalClassAdapter.SetName(newName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The pin pair joins the class adapter only after storage accepted the membership.
        /// </summary>
        public bool AddConstraintPinPair2xSignalClass(string xSignalClassName, string pinPairName)
        {
            var xSignalClassAdapter = constraintxSignalClassAdapters.FirstOrDefault(cxSignalAdapter => string.Equals(cxSignalAdapter.GetName(), xSignalClassName, StringComparison.OrdinalIgnoreCase));
            var pinPairAdapter = constraintPinPairAdapters.FirstOrDefault(cPinPair => string.Equals(cPinPair.GetName(), pinPairName, StringComparison.OrdinalIgnoreCase));
            if (xSignalClassAdapter is not null && pinPairAdapter is not null && constraintsDataEditor.AddPinPairToxSignalClass(xSignalClassAdapter.ObjectId, pinPairAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                xSignalClassAdapter.AddConstraintPinPair(pinPairAdapter);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Mirrors the add: both adapters must exist and storage must drop the membership before
        /// the class adapter changes.
        /// </summary>
        public bool RemoveConstraintPinPairFromxSignalClass(string xSignalClassName, string pinPairName)
        {
            var xSignalClassAdapter = constraintxSignalClassAdapters.FirstOrDefault(cxSignalAdapter => string.Equals(cxSignalAdapter.GetName(), xSignalClassName, StringComparison.OrdinalIgnoreCase));
            var pinPairAdapter = constraintPinPairAdapters.FirstOrDefault(cPinPair => string.Equals(cPinPair.GetName(), pinPairName, StringComparison.OrdinalIgnoreCase));
            if (xSignalClassAdapter is not null && pinPairAdapter is not null && constraintsDataEditor.RemovePinPairFromxSignalClass(xSignalClassAdapter.ObjectId, pinPairAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                xSignalClassAdapter.RemoveConstraintPinPair(pinPairAdapter);
                return true;
            }

            return false;
        }

        #endregion

        #region ISchConstraintDifferentialPair

        public ISchConstraintDifferentialPair GetConstraintDifferentialPair(int index)
        {
            return constraintDifferentialPairAdapters[index];
        }

        public int GetConstraintDifferentialPairCount()
        {
            return constraintDifferentialPairAdapters.Count;
        }

        /// <summary>
        /// Searches only the stored differential pairs; directive-derived pairs live in a separate
        /// list.
        /// </summary>
        public bool TryGetConstraintDifferentialPairAdapter(string name, out ConstraintDifferentialPairAdapter constraintDifferentialPairAdapter)
        {
            constraintDifferentialPairAdapter = constraintDifferentialPairAdapters.FirstOrDefault(cDiffPairAdapter => string.Equals(cDiffPairAdapter.GetName(), name, StringComparison.OrdinalIgnoreCase));
            return constraintDifferentialPairAdapter is not null;
        }

        #endregion

        #region ISchConstraintxNetClass

        public ISchConstraintxNetClass GetConstraintxNetClass(int index)
        {
            return constraintxNetClassAdapters[index];
        }

        public int GetConstraintxNetClassCount()
        {
            return constraintxNetClassAdapters.Count;
        }

        public bool TryGetConstraintxNetClassAdapter(string name, out ConstraintxNetClassAdapter constraintxNetClassAdapter)
        {
            constraintxNetClassAdapter = constraintxNetClassAdapters.FirstOrDefault(cxNetClassAdapter => string.Equals(cxNetClassAdapter.GetName(), name, StringComparison.OrdinalIgnoreCase));
            return constraintxNetClassAdapter is not null;
        }

        /// <summary>
        /// isPredefined is passed to storage; the adapter constructor receives only id, name and
        /// the shared callbacks.
        /// </summary>
        public ISchConstraintxNetClass AddConstraintxNetClass(string name, bool isPredefined)
        {
            var constraintxNetClass = constraintsDataEditor.AddConstraintxNetClass(name, isPredefined);
            if (constraintxNetClass is null)
                return null;

            RegisterConstraintsDataChange();
            var constraintxNetClassAdapter = new ConstraintxNetClassAdapter(constraintxNetClass.ObjectId, DocFlattenedAdapter, constraintsDataEditor,
                                                                            RegisterConstraintsDataChange, constraintxNetClass.Name);
            constraintxNetClassAdapters.Add(constraintxNetClassAdapter);
            return constraintxNetClassAdapter;
        }

        /// <summary>
        /// After storage removal, the class is detached from every xNet adapter and then dropped
        /// from the list.
        /// </summary>
        public bool RemoveConstraintxNetClass(ISchConstraintxNetClass constraintxNetClass)
        {
            if (constraintxNetClass is ConstraintxNetClassAdapter constraintxNetClassAdapter && constraintsDataEditor.RemoveConstraintxNetClass(constraintxNetClassAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                constraintxNetAdapters.ForEach(cXNet => cXNet.RemoveConstraintxNetClass(constraintxNetClassAdapter));
                constraintxNetClassAdapters.Remove(constraintxNetClassAdapter);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Short-circuits on a failed lookup, so no storage call is made for unknown names.
        /// </summary>
        public bool RemoveConstraintxNetClass(string name)
        {
            return TryGetConstraintxNetClassAdapter(name, out var constraintxNetClassAdapter) &&
                   RemoveConstraintxNetClass(constraintxNetClassAdapter);
        }

        public bool RenameConstraintxNetClass(string newName, string currentName)
        {
            if (TryGetConstraintxNetClassAdapter(currentName, out var constraintxNetClassAdapter) &&
                constraintsDataEditor.RenameConstraintxNetClass(constraintxNetClassAdapter.ObjectId, newName, currentName))
            {
                RegisterConstraintsDataChange();
                constraintxNetClassAdapter.SetName(newName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Both the class and the xNet must resolve by name, and storage must accept the membership
        /// before the class adapter is updated.
        /// </summary>
        public bool AddConstraintxNet2xNetClass(string xNetClassName, string xNetName)
        {
            if (TryGetConstraintxNetClassAdapter(xNetClassName, out var xNetClassAdapter) &&
                TryGetConstraintxNetAdapter(xNetName, out var xNetAdapter) &&
                constraintsDataEditor.AddxNetToxNetClass(xNetClassAdapter.ObjectId, xNetAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                xNetClassAdapter.AddConstraintxNet(xNetAdapter);
                return true;
            }

            return false;
        }

        public bool RemoveConstraintxNetFromxNetClass(string xNetClassName, string xNetName)
        {
            if (TryGetConstraintxNetClassAdapter(xNetClassName, out var xNetClassAdapter) &&
                TryGetConstraintxNetAdapter(xNetName, out var xNetAdapter) &&
                constraintsDataEditor.RemovexNetFromxNetClass(xNetClassAdapter.ObjectId, xNetAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                xNetClassAdapter.RemoveConstraintxNet(xNetAdapter);
                return true;
            }

            return false;
        }

        #endregion

        #region ISchConstraintClearancesMatrix

        /// <summary>
        /// Returns the matrix adapters built in the constructor, not the derived
        /// ClearancesMatrixAdapter views.
        /// </summary>
        public ISchConstraintClearancesMatrix GetConstraintClearancesMatrix()
        {
            return constraintClearancesMatrixAdapter;
        }

        public ISchConstraintClearancesMatrix GetConstraintSameNetClearancesMatrix()
        {
            return constraintSameNetClearancesMatrixAdapter;
        }

        /// <summary>
        /// Delegates to the matrix adapter's ClearScopes; this method registers no change itself.
        /// </summary>
        public void ClearConstraintClearancesMatrix()
        {
            constraintClearancesMatrixAdapter.ClearScopes();
        }

        public void ClearSameConstraintClearancesMatrix()
        {
            constraintSameNetClearancesMatrixAdapter.ClearScopes();
        }

        #endregion

        #region ISchConstraintSet

        public int GetConstraintSetCount()
        {
            return constraintSetAdapters.Count;
        }

        public ISchConstraintSet GetConstraintSet(int index)
        {
            return constraintSetAdapters[index];
        }

        /// <summary>
        /// An id that is not a valid Guid, including null, is replaced with a fresh Guid; for
        /// example, "abc" leads to Guid.NewGuid(). A valid id is kept. A null from the editor
        /// returns null before any change is registered.
        /// </summary>
        public ISchConstraintSet AddConstraintSet(string id, string name, string originBoardId, TConstraintSetType constraintSetType)
        {
            if (!Guid.TryParse(id, out var guid))
                guid = Guid.NewGuid();

            var constraintSet = constraintsDataEditor.AddConstraintSet(guid, name, constraintSetType, originBoardId);
            if (constraintSet is null)
                return null;

            RegisterConstraintsDataChange();
            var constraintSetAdapter = new ConstraintSetAdapter(constraintSet.ObjectId, DocFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange,
                                                                constraintSet.Name, constraintSet.ConstraintSetType, constraintSet.OriginBoardId);
            constraintSetAdapters.Add(constraintSetAdapter);
            return constraintSetAdapter;
        }

        /// <summary>
        /// Clearance-matrix sets go into the same constraintSetAdapters list as plain sets, so
        /// GetConstraintSet indices cover both kinds. Id handling is the same as in
        /// AddConstraintSet.
        /// </summary>
        public ISchConstraintSet AddConstraintClearancesMatrixSet(string id, string name, string originBoardId)
        {
            if (!Guid.TryParse(id, out var guid))
                guid = Guid.NewGuid();

            var constraintClearancesMatrixSet = constraintsDataEditor.AddConstraintClearancesMatrixSet(guid, name, originBoardId);
            if (constraintClearancesMatrixSet is null)
                return null;

            RegisterConstraintsDataChange();
            var constraintClearancesMatrixSetAdapter = new ConstraintClearancesMatrixSetAdapter(constraintClearancesMatrixSet.ObjectId, DocFlattenedAdapter, constraintsDataEditor,
                                                                                                RegisterConstraintsDataChange, constraintClearancesMatrixSet.Name, constraintClearancesMatrixSet.OriginBoardId);
            constraintSetAdapters.Add(constraintClearancesMatrixSetAdapter);
            return constraintClearancesMatrixSetAdapter;
        }

        /// <summary>
        /// Accepts both plain and clearance-matrix sets, since both are kept in the same list;
        /// storage must agree before the set is dropped.
        /// </summary>
        public bool RemoveConstraintSet(ISchConstraintSet constraintSet)
        {
            if (constraintSet is ConstraintSetAdapter constraintSetAdapter && constraintsDataEditor.RemoveConstraintSet(constraintSetAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                constraintSetAdapters.Remove(constraintSetAdapter);
                return true;
            }

            return false;
        }

        #endregion

        #region ISchConstraintsManager individual methods

        /// <summary>
        /// Both nets must be this manager's net adapters, otherwise the method returns null. After
        /// storage creates the pair, RegisterObjectInConstraintsData is called on both nets. The
        /// new pair adapter then links the two net adapters directly.
        /// </summary>
        public ISchConstraintDifferentialPair AddDifferentialPair(string differentialPairName, ISchConstraintNet positiveConstraintNet, ISchConstraintNet negativeConstraintNet)
        {
            if (positiveConstraintNet is not ConstraintNetAdapter positiveNetAdapter || negativeConstraintNet is not ConstraintNetAdapter negativeNetAdapter)
                return null;

            var diffPair = constraintsDataEditor.AddConstraintDifferentialPairIfDoesNotExist(Guid.NewGuid(), differentialPairName, positiveNetAdapter.ObjectId, negativeNetAdapter.ObjectId);
            if (diffPair is null)
                return null;
            positiveNetAdapter.RegisterObjectInConstraintsData();
            negativeNetAdapter.RegisterObjectInConstraintsData();
            RegisterConstraintsDataChange();
            var diffPairAdapter = new ConstraintDifferentialPairAdapter(diffPair.ObjectId, DocFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange,
                                                                        diffPair.Name, positiveNetAdapter, negativeNetAdapter, Enumerable.Empty<string>());
            constraintDifferentialPairAdapters.Add(diffPairAdapter);
            return diffPairAdapter;
        }

        /// <summary>
        /// Reports success only when the object is this manager's pair adapter and storage removed
        /// it.
        /// </summary>
        public bool RemoveDifferentialPair(ISchConstraintDifferentialPair differentialPair)
        {
            if (differentialPair is not ConstraintDifferentialPairAdapter diffPairAdapter || !constraintsDataEditor.RemoveConstraintDifferentialPair(diffPairAdapter.ObjectId))
                return false;

            RegisterConstraintsDataChange();
            return true;
        }

        /// <summary>
        /// Creates the net in storage under a new Guid and appends an adapter built with both
        /// boolean flags false. No change is registered in this method.
        /// </summary>
        public ISchConstraintNet AddMissingNet(string name)
        {
            var constraintNet = constraintsDataEditor.AddConstraintNetIfDoesNotExist(Guid.NewGuid(), name);
            if (constraintNet is null)
                return null;

            var constraintNetAdapter = new ConstraintNetAdapter(constraintNet.ObjectId, DocFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange, name, false, false);
            constraintNetAdapters.Add(constraintNetAdapter);
            return constraintNetAdapter;
        }

        /// <summary>
        /// Returns true only for this manager's net adapter type when storage removal succeeds; the
        /// change is registered only in that case.
        /// </summary>
        public bool RemoveMissingNet(ISchConstraintNet net)
        {
            if (net is not ConstraintNetAdapter netAdapter || !constraintsDataEditor.RemoveConstraintNet(netAdapter.ObjectId))
                return false;

            RegisterConstraintsDataChange();
            return true;
        }

        /// <summary>
        /// The ids arrive as one '|'-separated string and need at least two entries. For example,
        /// "A|B" splits into two ids and a pin pair is added, while "A" or "" splits into one
        /// element and the method returns null.
        /// </summary>
        public ISchConstraintPinPair AddConstraintPinPair(string name, bool isSource, string primitivesUniqueIdsStr)
        {
            var primitivesUniqueIds = primitivesUniqueIdsStr.Split('|');

            if (primitivesUniqueIds.Length > 1)
                return AddConstraintPinPair(name, isSource, primitivesUniqueIds);

            return null;
        }

        /// <summary>
        /// Removes the pin pair by its current name, so it uses the same case-insensitive lookup as
        /// the string overload.
        /// </summary>
        public bool RemoveConstraintPinPair(ISchConstraintPinPair constraintPinPair)
        {
            return RemoveConstraintPinPair(constraintPinPair.GetName());
        }

        public ISchConstraintDifferentialPairClass GetConstraintDifferentialPairClass(int argIndex)
        {
            return constraintDifferentialPairClassAdapters[argIndex];
        }

        public int GetConstraintDifferentialPairClassCount()
        {
            return constraintDifferentialPairClassAdapters.Count;
        }

        public bool TryGetConstraintDifferentialPairClassAdapter(string name, out ConstraintDifferentialPairClassAdapter constraintDifferentialPairClassAdapter)
        {
            constraintDifferentialPairClassAdapter = constraintDifferentialPairClassAdapters.FirstOrDefault(cDiffPairClassAdapter =>
                                                                                                                string.Equals(cDiffPairClassAdapter.GetName(), name,
                                                                                                                              StringComparison.OrdinalIgnoreCase));
            return constraintDifferentialPairClassAdapter is not null;
        }

        /// <summary>
        /// The adapter is built from the stored class, with an empty observed directive parameter
        /// list; a null from the editor returns null before any change is registered.
        /// </summary>
        public ISchConstraintDifferentialPairClass AddConstraintDifferentialPairClass(string name, bool isPredefined)
        {
            var constraintDifferentialPairClass = constraintsDataEditor.AddConstraintDifferentialPairClass(name, isPredefined);
            if (constraintDifferentialPairClass is null)
                return null;

            RegisterConstraintsDataChange();
            var constraintDifferentialPairClassAdapter =
                new ConstraintDifferentialPairClassAdapter(constraintDifferentialPairClass.ObjectId, DocFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange,
                                                           constraintDifferentialPairClass.Name, constraintDifferentialPairClass.IsPredefined, Enumerable.Empty<string>());
            constraintDifferentialPairClassAdapters.Add(constraintDifferentialPairClassAdapter);
            return constraintDifferentialPairClassAdapter;
        }

        /// <summary>
        /// Type pattern and storage removal must both succeed; no other adapters are updated here.
        /// </summary>
        public bool RemoveConstraintDifferentialPairClass(ISchConstraintDifferentialPairClass constraintDifferentialPairClass)
        {
            if (constraintDifferentialPairClass is ConstraintDifferentialPairClassAdapter constraintDifferentialPairClassAdapter && constraintsDataEditor.RemoveConstraintDifferentialPairClass(constraintDifferentialPairClassAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                constraintDifferentialPairClassAdapters.Remove(constraintDifferentialPairClassAdapter);
                return true;
            }

            return false;
        }

        public bool RemoveConstraintDifferentialPairClass(string name)
        {
            return TryGetConstraintDifferentialPairClassAdapter(name,
                out var constraintDifferentialPairClassAdapter) && RemoveConstraintDifferentialPairClass(constraintDifferentialPairClassAdapter);
        }

        /// <summary>
        /// Same rename order as the other classes: storage first, then the adapter only if storage
        /// agreed.
        /// </summary>
        public bool RenameConstraintDifferentialPairClass(string newName, string currentName)
        {
            if (TryGetConstraintDifferentialPairClassAdapter(currentName,
                    out var constraintDifferentialPairClassAdapter) &&
                constraintsDataEditor.RenameConstraintDifferentialPairClass(constraintDifferentialPairClassAdapter.ObjectId, newName, currentName))
            {
                RegisterConstraintsDataChange();
                constraintDifferentialPairClassAdapter.SetName(newName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Requires the class and the pair to resolve by name and storage to accept the membership
        /// before the class adapter gains the pair.
        /// </summary>
        public bool AddConstraintDifferentialPair2DifferentialPairClass(string differentialPairClassName, string differentialPairName)
        {
            if (TryGetConstraintDifferentialPairClassAdapter(differentialPairClassName, out var differentialPairClassAdapter) &&
                TryGetConstraintDifferentialPairAdapter(differentialPairName, out var differentialPairAdapter) &&
                constraintsDataEditor.AddDifferentialPairToDifferentialPairClass(differentialPairClassAdapter.ObjectId, differentialPairAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                differentialPairClassAdapter.AddConstraintDifferentialPair(differentialPairAdapter);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Both lookups and the storage removal must succeed before the class adapter drops the
        /// pair.
        /// </summary>
        public bool RemoveConstraintDifferentialPairFromDifferentialPairClass(string differentialPairClassName,
            string differentialPairName)
        {
            if (TryGetConstraintDifferentialPairClassAdapter(differentialPairClassName,
                    out var differentialPairClassAdapter) &&
                TryGetConstraintDifferentialPairAdapter(differentialPairName, out var differentialPairAdapter) &&
                constraintsDataEditor.RemoveDifferentialPairFromDifferentialPairClass(
                    differentialPairClassAdapter.ObjectId,
                    differentialPairAdapter.ObjectId))
            {
                RegisterConstraintsDataChange();
                differentialPairClassAdapter.RemoveConstraintDifferentialPair(differentialPairAdapter);
                return true;
            }

            return false;
        }

        #endregion

        #region Directives

        /// <summary>
        /// Directive getters read the lists built by InitializeDirectiveConstraints. Before that
        /// the counts are 0, and the indexers dereference a null list and throw
        /// NullReferenceException.
        /// </summary>
        public ISchConstraintNetClass GetDirectiveConstraintNetClass(int index)
        {
            return directiveConstraintNetClassAdapters[index];
        }

        public int GetDirectiveConstraintNetClassCount()
        {
            return directiveConstraintNetClassAdapters?.Count ?? 0;
        }

        public ISchConstraintDifferentialPair GetDirectiveConstraintDifferentialPair(int index)
        {
            return directiveConstraintDifferentialPairAdapters[index];
        }

        public int GetDirectiveConstraintDifferentialPairCount()
        {
            return directiveConstraintDifferentialPairAdapters?.Count ?? 0;
        }

        public ISchConstraintDifferentialPairClass GetDirectiveConstraintDifferentialPairClass(int index)
        {
            return directiveConstraintDifferentialPairClassAdapters[index];
        }

        public int GetDirectiveConstraintDifferentialPairClassCount()
        {
            return directiveConstraintDifferentialPairClassAdapters?.Count ?? 0;
        }

        #endregion

        #region Creepage

        /// <summary>
        /// Creates, refreshes or keeps one creepage rule by id and clears its removal flag, so a
        /// removal-mode sweep keeps it. It returns the adapter only when a new one was created.
        /// Unchanged, preserved or updated rules give null, as does an editor refusal.
        /// </summary>
        public ISchConstraint AddOrUpdateCreepageConstraint(string id, int kind, string name, string description, string scope1, string scope2, string comment, string attributes, bool preserveRule)
        {
            if (!Guid.TryParse(id, out var guid))
                guid = Guid.NewGuid();

            // Attributes arrive as one '|'-separated string; for example, "A=1|B=2" becomes
            // ["A=1", "B=2"], and an empty string gives one empty element.
            var attributeList = attributes.Split('|').ToList();

            // An existing adapter with the same id is left unchanged when preserveRule is set or
            // when all fields are equal. It is only unflagged, so the sweep keeps it, and no
            // storage call is made.
            if (creepageConstraintAdaptersMap.TryGetValue(guid, out var constraintAdapter) &&
                (preserveRule || constraintAdapter.Equals(guid, kind, name, description, scope1, scope2, comment, attributeList)))
            {
                constraintAdapter.ShouldBeRemoved = false;
                return null;
            }

            // Otherwise storage adds or updates the rule; the comment argument is not passed here.
            // An existing adapter is unflagged and refreshed from the stored rule. A new adapter
            // goes into both the list and the map under its object id.
            var constraint = constraintsDataEditor.AddOrUpdateCreepageConstraint(guid, kind, name, description, scope1, scope2, attributeList);
            if (constraint is not null)
            {
                RegisterConstraintsDataChange();
                if (constraintAdapter is not null)
                {
                    constraintAdapter.ShouldBeRemoved = false;
                    constraintAdapter.CopyFromConstraint(constraint);
                }
                else
                {
                    constraintAdapter = ConstraintAdapter.FromConstraint(constraint, Guid.Empty, DocFlattenedAdapter, constraintsDataEditor);
                    creepageConstraintAdapters.Add(constraintAdapter);
                    creepageConstraintAdaptersMap.Add(constraintAdapter.GetObjectId(), constraintAdapter);
                    return constraintAdapter;
                }
            }

            return null;
        }

        /// <summary>
        /// After storage removal, the adapter leaves both the list and the id map, so the two stay
        /// consistent.
        /// </summary>
        public bool RemoveCreepageConstraint(ISchConstraint constraint)
        {
            if (constraint is ConstraintAdapter constraintAdapter && constraintsDataEditor.RemoveCreepageConstraint(constraintAdapter.GetObjectId()))
            {
                RegisterConstraintsDataChange();
                creepageConstraintAdapters.Remove(constraintAdapter);
                creepageConstraintAdaptersMap.Remove(constraintAdapter.GetObjectId());
                return true;
            }

            return false;
        }

        public int GetCreepageConstraintCount()
        {
            return creepageConstraintAdapters.Count;
        }

        public ISchConstraint GetCreepageConstraint(int index)
        {
            return creepageConstraintAdapters[index];
        }

        /// <summary>
        /// Same decision flow as AddOrUpdateCreepageConstraint, including the null return for kept
        /// or updated rules. The difference is that the comment is also passed to storage.
        /// </summary>
        public ISchConstraint AddOrUpdateZAxisClearanceConstraint(string id, int kind, string name, string description, string scope1, string scope2, string comment, string attributes, bool preserveRule)
        {
            if (!Guid.TryParse(id, out var guid))
                guid = Guid.NewGuid();

            var attributeList = attributes.Split('|').ToList();

            if (zAxisClearanceConstraintAdaptersMap.TryGetValue(guid, out var constraintAdapter) &&
                (preserveRule || constraintAdapter.Equals(guid, kind, name, description, scope1, scope2, comment, attributeList)))
            {
                constraintAdapter.ShouldBeRemoved = false;
                return null;
            }

            var constraint = constraintsDataEditor.AddOrUpdateZAxisClearanceConstraint(guid, kind, name, description, scope1, scope2, comment, attributeList);
            if (constraint is not null)
            {
                RegisterConstraintsDataChange();
                if (constraintAdapter is not null)
                {
                    constraintAdapter.ShouldBeRemoved = false;
                    constraintAdapter.CopyFromConstraint(constraint);
                }
                else
                {
                    constraintAdapter = ConstraintAdapter.FromConstraint(constraint, Guid.Empty, DocFlattenedAdapter, constraintsDataEditor);
                    zAxisClearanceConstraintAdapters.Add(constraintAdapter);
                    zAxisClearanceConstraintAdaptersMap.Add(constraintAdapter.GetObjectId(), constraintAdapter);
                    return constraintAdapter;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes from storage first, then from both the z-axis list and the id map.
        /// </summary>
        public bool RemoveZAxisClearanceConstraint(ISchConstraint constraint)
        {
            if (constraint is ConstraintAdapter constraintAdapter && constraintsDataEditor.RemoveZAxisClearanceConstraint(constraintAdapter.GetObjectId()))
            {
                RegisterConstraintsDataChange();
                zAxisClearanceConstraintAdapters.Remove(constraintAdapter);
                zAxisClearanceConstraintAdaptersMap.Remove(constraintAdapter.GetObjectId());
                return true;
            }

            return false;
        }

        public int GetZAxisClearanceConstraintCount()
        {
            return zAxisClearanceConstraintAdapters.Count;
        }

        public ISchConstraint GetZAxisClearanceConstraint(int index)
        {
            return zAxisClearanceConstraintAdapters[index];
        }

        #endregion

        #region Other

        /// <summary>
        /// Same flow as the creepage and z-axis variants, but adapters are grouped by kind first.
        /// The equality check uses the overload without the id, and all fields come from the
        /// TConstraintInfo.
        /// </summary>
        public ISchConstraint AddOrUpdateOtherConstraint(TConstraintInfo constraintInfo, bool preserveRule)
        {
            if (!Guid.TryParse(constraintInfo.Id, out var guid))
                guid = Guid.NewGuid();

            var attributeList = constraintInfo.Attributes.Split('|').ToList();

            // A kind seen for the first time gets an empty map. The assignment inside Add both
            // stores it and sets otherConstraintsMap, so the lookup below works on both paths.
            if (!otherConstraintAdaptersMapsByType.TryGetValue(constraintInfo.Kind, out var otherConstraintsMap))
                otherConstraintAdaptersMapsByType.Add(constraintInfo.Kind, otherConstraintsMap = new Dictionary<Guid, ConstraintAdapter>());

            if (otherConstraintsMap.TryGetValue(guid, out var constraintAdapter) &&
                (preserveRule || constraintAdapter.Equals(constraintInfo.Kind, constraintInfo.Name, constraintInfo.Description, constraintInfo.Scope1,
                    constraintInfo.Scope2, constraintInfo.Comment, attributeList)))
            {
                constraintAdapter.ShouldBeRemoved = false;
                return null;
            }

            var constraint = constraintsDataEditor.AddOrUpdateOtherConstraint(guid, constraintInfo.Kind, constraintInfo.Name, constraintInfo.Description, constraintInfo.Scope1,
                constraintInfo.Scope2, constraintInfo.Comment, attributeList);
            if (constraint is not null)
            {
                RegisterConstraintsDataChange();
                if (constraintAdapter is not null)
                {
                    constraintAdapter.ShouldBeRemoved = false;
                    constraintAdapter.CopyFromConstraint(constraint);
                }
                else
                {
                    constraintAdapter = ConstraintAdapter.FromConstraint(constraint, Guid.Empty, DocFlattenedAdapter, constraintsDataEditor);
                    otherConstraintsMap.Add(constraintAdapter.GetObjectId(), constraintAdapter);
                    otherConstraintAdapters.Add(constraintAdapter);
                    return constraintAdapter;
                }
            }

            return null;
        }

        /// <summary>
        /// Storage removal and registration happen first. The return value then also depends on
        /// finding a per-kind map for the constraint's current kind; the adapter is removed from
        /// that map and from the flat list.
        /// </summary>
        public bool RemoveOtherConstraint(ISchConstraint constraint)
        {
            if (constraint is ConstraintAdapter constraintAdapter && constraintsDataEditor.RemoveOtherConstraint(constraintAdapter.GetObjectId()))
            {
                RegisterConstraintsDataChange();
                if (!otherConstraintAdaptersMapsByType.TryGetValue(constraint.GetKind(), out var otherConstraintsMap))
                    return false;

                otherConstraintsMap.Remove(constraintAdapter.GetObjectId());
                otherConstraintAdapters.Remove(constraintAdapter);
                return true;
            }

            return false;
        }

        public int GetOtherConstraintCount()
        {
            return otherConstraintAdapters.Count;
        }

        public ISchConstraint GetOtherConstraint(int index)
        {
            return otherConstraintAdapters[index];
        }

        #endregion

        #region Imported Directives

        public int GetImportedDirectiveUniqueIdCount()
        {
            return importedDirectiveUniqueId.Count;
        }

        public string GetImportedDirectiveUniqueId(int index)
        {
            return importedDirectiveUniqueId[index];
        }

        /// <summary>
        /// Linear, case-sensitive search over the local copy of imported ids.
        /// </summary>
        public bool IsDirectiveImported(string uniqueId)
        {
            return importedDirectiveUniqueId.Contains(uniqueId);
        }

        /// <summary>
        /// The local copy grows only when storage accepts the id. The change is registered after
        /// the append, so a call outside a transaction throws after the id was already added
        /// locally.
        /// </summary>
        public bool AddOrUpdateImportedDirectiveUniqueId(string uniqueId)
        {
            if (!constraintsDataEditor.AddOrUpdateImportedDirectiveUniqueId(uniqueId))
                return false;

            importedDirectiveUniqueId.Add(uniqueId);
            RegisterConstraintsDataChange();
            return true;
        }

        /// <summary>
        /// Ensures directive data exists, then compares net classes and pair classes in that order
        /// with a shared processed set. It stops at the first mismatch through the &amp;&amp;.
        /// </summary>
        public bool AreScopesSynchronizedWithSchematicDirectives()
        {
            InitializeDirectiveConstraints();
            var processedConstraintClasses = new HashSet<ConstraintObjectAdapter>();

            return AreConstraintClassScopesEqual(directiveConstraintNetClassAdapters, ConstraintNetClassAdapters, processedConstraintClasses) &&
                AreConstraintClassScopesEqual(directiveConstraintDifferentialPairClassAdapters, ConstraintDifferentialPairClassAdapters, processedConstraintClasses);
        }

        /// <summary>
        /// Walks the directive class's defining parameter ids in index order. It returns the stored
        /// class observing the first id found in the observed-id map. Classes that are not
        /// directive owners, or that have no observed id, give false and null.
        /// </summary>
        private bool TryGetConstraintClassAdapter(ConstraintClassAdapter directiveConstraintClassAdapter, out ConstraintClassAdapter constraintClassAdapter)
        {
            if (directiveConstraintClassAdapter is ISchConstraintDirectiveOwner directiveOwner)
            {
                for (var i = 0; i < directiveOwner.GetDefiningParametersUniqueIdsCount(); i++)
                {
                    if (observedParameterUniqueIdToConstraintClass.TryGetValue(directiveOwner.GetDefiningParameterUniqueId(i), out constraintClassAdapter))
                        return true;
                }
            }

            constraintClassAdapter = null;
            return false;
        }

        /// <summary>
        /// Pair classes are compared by sets of member names, case-sensitive by default. Other
        /// classes are compared by member objects using their default equality, in both directions.
        /// For example, directive {A, B} against stored {B, C} gives missing {A} and redundant {C},
        /// so the result is false. Duplicate members do not matter because Except works like a set
        /// difference.
        /// </summary>
        internal static bool AreConstraintClassScopesEqual(ConstraintClassAdapter directiveConstraintClassAdapter, ConstraintClassAdapter constraintClassAdapters)
        {
            if (directiveConstraintClassAdapter is ConstraintDifferentialPairClassBaseAdapter && constraintClassAdapters is ConstraintDifferentialPairClassBaseAdapter)
            {
                var directiveDiffpairNames =
                    directiveConstraintClassAdapter.GetConstraintObjects()
                                                   .Select(directiveClass => directiveClass.GetName())
                                                   .ToHashSet();
                var diffpairNames = constraintClassAdapters.GetConstraintObjects()
                                                           .Select(constraintClass => constraintClass.GetName())
                                                           .ToHashSet();

                return directiveDiffpairNames.SetEquals(diffpairNames);
            }

            var missingNets = directiveConstraintClassAdapter.GetConstraintObjects()
                                                             .Except(constraintClassAdapters.GetConstraintObjects());
            var redundantNets = constraintClassAdapters.GetConstraintObjects()
                                                       .Except(directiveConstraintClassAdapter.GetConstraintObjects());

            return missingNets.IsEmpty() && redundantNets.IsEmpty();
        }

        /// <summary>
        /// First every directive class that maps to a stored class must match its scope; unmatched
        /// directive classes are skipped. Then any stored non-predefined observer class that was
        /// not matched but still observes directive parameters makes the result false. For example,
        /// a stored class observing two parameter ids whose directive has vanished fails the check.
        /// The set is passed with in, but its contents are still changed.
        /// </summary>
        private bool AreConstraintClassScopesEqual(IEnumerable<ConstraintClassAdapter> directiveConstraintClassAdapters, IEnumerable<ConstraintClassAdapter> constraintClassAdapters,
                                                   in HashSet<ConstraintObjectAdapter> processedConstraintClasses)
        {
            foreach (var directiveConstraintClassAdapter in directiveConstraintClassAdapters)
            {
                if (TryGetConstraintClassAdapter(directiveConstraintClassAdapter, out var constraintClassAdapter))
                {
                    processedConstraintClasses.Add(constraintClassAdapter);
                    if (!AreConstraintClassScopesEqual(directiveConstraintClassAdapter, constraintClassAdapter))
                        return false;
                }
            }

            foreach (var constraintClassAdapter in constraintClassAdapters)
            {
                if (constraintClassAdapter is not ISchConstraintDirectiveObserver directiveObserver)
                    continue;

                if (processedConstraintClasses.Contains(constraintClassAdapter))
                    continue;

                if (!constraintClassAdapter.IsPredefined() && directiveObserver.GetDirectiveParamsUniqueIdsCount() > 0)
                    return false;
            }

            return true;
        }

        #endregion

        #endregion ISchConstraintsManager implementation

        /// <summary>
        /// Opens a transaction so that adapters may register changes. In removal mode every
        /// existing constraint, net group, clearance filter and xNet diff-pair entry is flagged.
        /// Entries that the following AddOrUpdate or Add calls do not unflag are deleted by
        /// FinishTransaction.
        /// </summary>
        public void StartTransaction(bool inRemovalMode)
        {
            isTransactionActive = true;
            isRemovalModeActive = inRemovalMode;

            if (isRemovalModeActive)
            {
                // Covers constraints owned by object adapters, by the cells of both matrices and
                // by constraint sets. Creepage, z-axis and other rule adapters are not part of
                // this sequence.
                var allConstraints = ConstraintObjectAdapters.SelectMany(constraintObjectAdapter => constraintObjectAdapter.ConstraintAdapters)
                                                             .Concat(ConstraintClearancesMatrixToScopeAdapters.SelectMany(toScopeAdapter => toScopeAdapter.GetConstraintAdapters()))
                                                             .Concat(ConstraintSameNetClearancesMatrixToScopeAdapters.SelectMany(toScopeAdapter => toScopeAdapter.GetConstraintAdapters()))
                                                             .Concat(constraintSetAdapters.SelectMany(constraintSetAdapter => constraintSetAdapter.ConstraintAdapters));

                //Mark all constraints for removal 
                foreach (var constraint in allConstraints)
                    constraint.ShouldBeRemoved = true;

                // Groups, filters and xNet pair data are flagged separately because they are not
                // constraint adapters.
                foreach (var group in constraintNetGroupAdapters)
                    group.ShouldBeRemoved = true;

                foreach (var filterAdapter in constraintClearanceFilterAdapters)
                    filterAdapter.ShouldBeRemoved = true;

                // Removed xNet pair slots are set to null by RemovexNetDiffPairData, so null
                // entries are skipped.
                foreach (var dataAdapter in constraintxNetDiffPairDataAdapters.Where(dataAdapter => dataAdapter != null))
                    dataAdapter.ShouldBeRemoved = true;
            }
        }

        /// <summary>
        /// In removal mode, deletes everything still flagged. It then writes the imported ids to
        /// project data, updates the file-version info, closes the transaction and notifies the
        /// editor when anything changed. The flag and the notification do not depend on removal
        /// mode.
        /// </summary>
        public void FinishTransaction()
        {
            if (isRemovalModeActive)
            {
                // Each owner removes its flagged constraints through its own RemoveConstraint,
                // walked backwards by RemoveConstraintsIfMarked.
                ConstraintObjectAdapters.ForEach(constraintObjectAdapter => RemoveConstraintsIfMarked(constraintObjectAdapter.ConstraintAdapters,
                                                                                                      constraintObjectAdapter.RemoveConstraint));
                ConstraintClearancesMatrixToScopeAdapters.ForEach(toScopeAdapter => RemoveConstraintsIfMarked(toScopeAdapter.GetConstraintAdapters(),
                                                                                                              toScopeAdapter.RemoveConstraint));
                ConstraintSameNetClearancesMatrixToScopeAdapters.ForEach(toScopeAdapter => RemoveConstraintsIfMarked(toScopeAdapter.GetConstraintAdapters(),
                    toScopeAdapter.RemoveConstraint));
                constraintSetAdapters.ForEach(constraintSetAdapter => RemoveConstraintsIfMarked(constraintSetAdapter.ConstraintAdapters,
                                                                                                constraintSetAdapter.RemoveConstraint));
                constraintNetGroupAdapters.ForEach(groupAdapter => groupAdapter.RemoveGroupIfMarked());
                constraintClearanceFilterAdapters.ForEach(filterAdapter => filterAdapter.RemoveFilterIfMarked());
                // The null-conditional call skips slots emptied by RemovexNetDiffPairData.
                constraintxNetDiffPairDataAdapters.ForEach(dpAdapter => dpAdapter?.RemoveIfMarked());
            }

            // Runs in every transaction, removal mode or not. isTransactionActive is still true at
            // this point, so the file-version step sees the state after the sweep.
            var projectData = DocFlattenedAdapter.Project.ProjectData;
            projectData.UpdateConstraintManagerData(projectData.GetCoreObject, importedDirectiveUniqueId);
            AddFileVersionInfo();
            isTransactionActive = false;
            isRemovalModeActive = false;

            // The editor is told about changes only when something registered one.
            // constraintsDataChanged stays set so the save steps still run.
            if (constraintsDataChanged)
                constraintsDataEditor.ConstraintsDataChanged();
        }

        /// <summary>
        /// Prepares storage for saving only when there are unsaved changes; unlike
        /// SaveConstraintsXml, it does not check for an open transaction.
        /// </summary>
        public void BeforeConstraintsXmlSave()
        {
            if (!constraintsDataChanged) return;

            constraintsDataEditor.BeforeConstraintsDataSave();
        }

        /// <summary>
        /// Skipped while a transaction is open or when nothing changed. The change flag is cleared
        /// only here, after a save.
        /// </summary>
        public void SaveConstraintsXml()
        {
            if(isTransactionActive || !constraintsDataChanged)
                return;
            
            constraintsDataEditor.SaveConstraintsData();
            constraintsDataChanged = false;
        }

        public object GetECOHandler()
        {
            // Creates the ECO handler on first use and returns the same instance on later calls.
            return constraintsECOHandlerAdapter ?? (constraintsECOHandlerAdapter = new ConstraintsEcoHandlerAdapter(this));
        }

        public object GetOwnerDocument()
        {
            return DocFlattenedAdapter;
        }

        public ISchConstraintsManagerSettings GetSettings()
        {
            return constraintsManagerSettingsAdapter;
        }

        /// <summary>
        /// Keys compare case-insensitively, so two net classes whose names differ only in letter
        /// case make ToDictionary throw ArgumentException.
        /// </summary>
        public IReadOnlyDictionary<string, ConstraintNetClassAdapter> CreateConstraintNetClassAdaptersDictionary()
        {
            return constraintNetClassAdapters.Select(item => item).ToDictionary(item => item.GetName(), item => item, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Keyed by (name, matrix item type) with default tuple equality, so names compare
        /// case-sensitively. Buses, pin pairs and xSignal classes are not included. A repeated
        /// name-and-type pair makes ToDictionary throw ArgumentException.
        /// </summary>
        public IReadOnlyDictionary<(string objName, uint objType), ConstraintObjectAdapter> CreateConstraintObjectsDictionary()
        {
            return constraintNetAdapters.Cast<ConstraintObjectAdapter>().Concat(constraintNetClassAdapters)
                                        .Concat(constraintDifferentialPairAdapters)
                                        .Concat(constraintDifferentialPairClassAdapters)
                                        .Concat(constraintxNetAdapters)
                                        .Concat(constraintxNetClassAdapters)
                                        .ToDictionary(item => (objName: item.GetName(), objType: item.GetMatrixItemType()));
        }

        /// <summary>
        /// Every adapter created here gets this callback, so any storage edit reported outside
        /// StartTransaction/FinishTransaction throws InvalidOperationException instead of setting
        /// the flag.
        /// </summary>
        private void RegisterConstraintsDataChange()
        {
            if (isTransactionActive)
                constraintsDataChanged = true;
            else
                throw new InvalidOperationException("Adapters should modify the constraints-data storage only within a transaction.");
        }

        /// <summary>
        /// Iterates from the end, so if the callback removes the current item from the same list,
        /// the items not yet visited keep their indices. The callback's return value is ignored.
        /// </summary>
        internal static void RemoveConstraintsIfMarked<T>(IReadOnlyList<T> constraintAdapters, Func<T, bool> removeConstraintFunc) where T : ConstraintAdapter
        {
            for (var i = constraintAdapters.Count - 1; i >= 0; i--)
            {
                var constraintAdapter = constraintAdapters[i];
                if (constraintAdapter.ShouldBeRemoved)
                    removeConstraintFunc(constraintAdapter);
            }
        }

        /// <summary>
        /// Nothing happens when no IImplementedFileVersionInfo is registered. Otherwise the rule,
        /// feature and data flags are gathered first, and the callback then uses them for each
        /// compatibility entry.
        /// </summary>
        private void AddFileVersionInfo()
        {
            var implementedFileVersionInfo = IoCProvider.ResolveOptional<IImplementedFileVersionInfo>();
            if (implementedFileVersionInfo is null) return;

            // Make sure to set all constraint data attributes that could be related with later file versions after we got implemented file versions
            // otherwise old Melnotro will see these attributes and prevent from saving the project.
            CheckConstraintRules(out bool hasNeckDownRule, out bool hasDiffPairDynamicPhaseLengthMatching, out var usedAttributes);
            // Custom-stackup sets, live groups and live xNet diff-pair data are detected after the
            // sweep, so entries still flagged for removal are not counted.
            CheckConstraintManagerFeatures(out bool hasSetsForCustomStacks, out bool hasGroups);
            CheckConstraintManagerData(out var hasxNetDiffPairs);

            // Sets the minor version before handing the callback result to the editor.
            constraintsDataEditor.SetMinorVersion(6);
            constraintsDataEditor.SetFileVersionInfo(
                implementedFileVersionInfo.ImplementedFileVersionInfo(compatibilityData =>
                {
                    // first checking data types, which didn't exist in previous Melnotro versions and therefore aren't present in compatibility data
                    if (compatibilityData.DocumentType != Melnotro.Edp.Interfaces.SchematicInterfaces.FileVersionDocumentType.ConstraintManager) return false;

                    // Rule entries depend on the kind. Routing diff pairs count only with dynamic
                    // phase matching, and neck-down rules count only when one exists. Any other
                    // kind needs at least one used attribute for that kind that the entry reports
                    // as supported.
                    if (compatibilityData is IConstraintManagerRuleCompatibilityData constraintRule)
                    {
                        return constraintRule.AssociatedRuleKind switch
                        {
                            TRuleKind.eRule_DifferentialPairsRouting => hasDiffPairDynamicPhaseLengthMatching,
                            TRuleKind.eRule_RoutingNeckDown => hasNeckDownRule,
                            _ => usedAttributes.TryGetValue(constraintRule.AssociatedRuleKind, out var attributeSet) && attributeSet.Count > 0 &&
                                 constraintRule.AreAttributesSupported(attributeSet)
                        };
                    }

                    // Set entries check custom stackup and group usage; other features fall
                    // through to the remaining type checks.
                    if (compatibilityData is IConstraintManagerConstraintSetCompatibilityData constraintSet)
                    {
                        switch (constraintSet.Feature)
                        {
                            case ConstraintManagerFeature.CustomStackup:
                                return hasSetsForCustomStacks;
                            case ConstraintManagerFeature.Group:
                                return hasGroups;
                        }
                    }

                    // Only xNet diff-pair data is known here, and any other data type throws
                    // ArgumentOutOfRangeException.
                    if (compatibilityData is IConstraintManagerDataCompatibilityData constraintManagerData)
                    {
                        switch (constraintManagerData.DataType)
                        {
                            case ConstraintManagerDataType.XNetDiffPair:
                                return hasxNetDiffPairs;
                            default:
                                throw new ArgumentOutOfRangeException($"Unknown Constraint Manager Data type: {constraintManagerData.DataType}");
                        }
                    }

                    // Entries of any other compatibility type count as used.
                    return true;
                }));
        }

        private void CheckConstraintManagerData(out bool hasxNetDiffPairs)
        {
            // Counts only non-null entries that are not flagged for removal.
            hasxNetDiffPairs = constraintxNetDiffPairDataAdapters.Any(adapter => adapter is not null && !adapter.ShouldBeRemoved);
        }

        private void CheckConstraintManagerFeatures(out bool hasSetsForCustomStacks, out bool hasGroups)
        {
            // A set counts as a custom-stack set when its origin board id is neither null nor
            // empty.
            hasSetsForCustomStacks = constraintSetAdapters.Any(set => !string.IsNullOrEmpty(set.GetOriginBoardId()));
            hasGroups = constraintNetGroupAdapters.Any(group => !group.ShouldBeRemoved);
        }

        /// <summary>
        /// Scans every constraint owned by object adapters once, setting the neck-down and
        /// phase-matching flags and collecting attribute names per rule kind and under eRule_All.
        /// </summary>
        private void CheckConstraintRules(out bool hasNeckDownRule, out bool hasDiffPairDynamicPhaseLengthMatching, out Dictionary<TRuleKind, HashSet<string>> usedAttributes)
        {
            hasNeckDownRule = false;
            hasDiffPairDynamicPhaseLengthMatching = false;
            usedAttributes = new Dictionary<TRuleKind, HashSet<string>>();

            foreach (var constraintAdapter in ConstraintObjectAdapters.SelectMany(constraintObjectAdapter => constraintObjectAdapter.ConstraintAdapters))
            {
                var attrString = constraintAdapter.GetAttributesString();
                // Splits "K=V" pairs on '|' and '=' with empty parts dropped. For example,
                // "WIDTH=10|FLAG" gives {WIDTH: 10, FLAG: FLAG}, since a lone key is both first
                // and last element.
                var attrDict = attrString.Split('|').Select(a => a.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries))
                                         .ToDictionary(a => a.FirstOrDefault(), a => a.LastOrDefault());

                if (!hasNeckDownRule && constraintAdapter.GetKind() == (int)TRuleKind.eRule_RoutingNeckDown)
                    hasNeckDownRule = true;

                // Both attribute substrings must appear, compared case-insensitively. For example,
                // "CHECKNETSINDIFFPAIR=true|PHASEMATCHING=TRUE" on a diff-pair routing rule sets
                // the flag.
                if (!hasDiffPairDynamicPhaseLengthMatching && constraintAdapter.GetKind() == (int)TRuleKind.eRule_DifferentialPairsRouting &&
                    attrString.Contains("CHECKNETSINDIFFPAIR=TRUE", StringComparison.OrdinalIgnoreCase) &&
                    attrString.Contains("PHASEMATCHING=TRUE", StringComparison.OrdinalIgnoreCase))
                    hasDiffPairDynamicPhaseLengthMatching = true;

                // maintain used attributes
                var attributeSet = usedAttributes.GetOrAddNew((TRuleKind)constraintAdapter.GetKind());
                // Every attribute name is recorded for its own kind and for eRule_All, so the
                // eRule_All set is the union over all kinds.
                var attributeSetAll = usedAttributes.GetOrAddNew(TRuleKind.eRule_All);

                foreach (var attribute in attrDict.Keys)
                {
                    attributeSet.Add(attribute);
                    attributeSetAll.Add(attribute);
                }
            }
        }

        #region Legacy Net Groups
        /// <summary>
        /// Storage adds or updates the group by name, and the adapter is matched case-sensitively
        /// on the stored name. A missing adapter is created. The removal flag is cleared either
        /// way, so a removal sweep keeps the group.
        /// </summary>
        public ISchNetGroup AddNetGroup(string name)
        {
            var group = constraintsDataEditor.AddOrUpdateNetGroup(name);
            var adapter = constraintNetGroupAdapters.FirstOrDefault(adapter => adapter.GetName().Equals(group.Name, StringComparison.Ordinal));
            if (adapter is null)
            {
                adapter = new ConstraintNetGroupAdapter(group.Name, DocFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange);
                constraintNetGroupAdapters.Add(adapter);
            }

            adapter.ShouldBeRemoved = false;
            return adapter;
        }

        /// <summary>
        /// Adapters are dropped only when storage removal succeeds. All adapters with that exact
        /// name go, matched case-sensitively.
        /// </summary>
        public bool RemoveNetGroup(string name)
        {
            if (constraintsDataEditor.RemoveNetGroup(name))
            {
                constraintNetGroupAdapters.RemoveAll(x => x.GetName().Equals(name, StringComparison.Ordinal));
                return true;
            }

            return false;
        }

        public int GetNetGroupCount()
        {
            return constraintNetGroupAdapters.Count;
        }

        public ISchNetGroup GetNetGroup(int index)
        {
            return constraintNetGroupAdapters[index];
        }

        #endregion

        #region Clearance Filters
        /// <summary>
        /// Same pattern as AddNetGroup. A new adapter gets the given expression, an existing one is
        /// reused as is, and its removal flag is cleared.
        /// </summary>
        public ISchClearanceFilter AddClearanceFilter(string name, string expression)
        {
            var filter = constraintsDataEditor.AddOrUpdateClearanceFilter(name, expression);
            var adapter = constraintClearanceFilterAdapters.FirstOrDefault(adapter => adapter.GetName().Equals(filter.Name, StringComparison.Ordinal));
            if (adapter is null)
            {
                adapter = new ConstraintClearanceFilterAdapter(filter.Name, expression, constraintsDataEditor);
                constraintClearanceFilterAdapters.Add(adapter);
            }

            adapter.ShouldBeRemoved = false;
            return adapter;
        }

        /// <summary>
        /// Removes from storage first, then every adapter whose name matches exactly.
        /// </summary>
        public bool RemoveClearanceFilter(string name)
        {
            if (constraintsDataEditor.RemoveClearanceFilter(name))
            {
                constraintClearanceFilterAdapters.RemoveAll(x => x.GetName().Equals(name, StringComparison.Ordinal));
                return true;
            }

            return false;
        }

        public int GetClearanceFiltersCount()
        {
            return constraintClearanceFilterAdapters.Count;
        }

        public ISchClearanceFilter GetClearanceFilter(int index)
        {
            return constraintClearanceFilterAdapters[index];
        }
        #endregion

        #region xNet pairs

        /// <summary>
        /// The explicit interface member forwards to the public method and discards the returned
        /// adapter.
        /// </summary>
        void ISchConstraintsManager.AddOrUpdatexNetDiffPairData(string packedScope, string positiveNetSuffix, string negativeNetSuffix,
            string diffPairPrefix, string positivexNet, string negativexNet) =>
            AddOrUpdatexNetDiffPairData(packedScope, positiveNetSuffix, negativeNetSuffix, diffPairPrefix, positivexNet, negativexNet);

        /// <summary>
        /// Storage adds or updates the entry by packed scope, with the two xNets passed as a list
        /// in positive-then-negative order. The adapter is matched on scope case-insensitively
        /// while skipping null slots; a missing one is created, and the removal flag is cleared.
        /// </summary>
        public ISchxNetDiffPairData AddOrUpdatexNetDiffPairData(string packedScope, string positiveNetSuffix, string negativeNetSuffix, string diffPairPrefix, string positivexNet,
                                                                string negativexNet)
        {
            var xNetDiffPair = constraintsDataEditor.AddOrUpdatexNetDiffPairData(packedScope, positiveNetSuffix, negativeNetSuffix, diffPairPrefix,
                new List<string>() {positivexNet, negativexNet});
            var adapter = constraintxNetDiffPairDataAdapters.FirstOrDefault(adapter => adapter?.GetScope().Equals(xNetDiffPair.PackedScope, StringComparison.OrdinalIgnoreCase) ?? false);
            if (adapter is null)
            {
                adapter = new ConstraintxNetDiffPairDataAdapter(xNetDiffPair.PackedScope, xNetDiffPair.DiffPairPrefix, xNetDiffPair.PositiveNetSuffix, xNetDiffPair.NegativeNetSuffix,
                                                                xNetDiffPair.XNets, DocFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange);
                constraintxNetDiffPairDataAdapters.Add(adapter);
            }

            adapter.ShouldBeRemoved = false;
            return adapter;
        }

        /// <summary>
        /// After storage removal, matching slots are set to null instead of being removed. The
        /// count and the indices of the other entries stay the same, and GetxNetDiffPairData may
        /// return null.
        /// </summary>
        public bool RemovexNetDiffPairData(string packedScope)
        {
            if (!constraintsDataEditor.RemovexNetDiffPairData(packedScope))
                return false;

            for (var i = 0; i < constraintxNetDiffPairDataAdapters.Count; i++)
            {
                if (constraintxNetDiffPairDataAdapters[i]?.GetScope().Equals(packedScope, StringComparison.OrdinalIgnoreCase) ?? false)
                    constraintxNetDiffPairDataAdapters[i] = null;
            }

            return true;
        }

        public int GetxNetDiffPairDataCount()
        {
            return constraintxNetDiffPairDataAdapters.Count;
        }

        public ISchxNetDiffPairData GetxNetDiffPairData(int index)
        {
            return constraintxNetDiffPairDataAdapters[index];
        }

        #endregion
        
        /// <summary>
        /// Does nothing unless the object is a clipboard container, in which case no transaction is
        /// started either. Otherwise it records the source document id and the unique ids of the
        /// container's first-level parameter sets and their parameters, then opens a non-removal
        /// transaction.
        /// </summary>
        public void StartPasteTransaction(object clipboardContainer)
        {
            if (clipboardContainer is not IClipBoardContainer container)
                return;
            
            sourceDocumentId = container.GetState_SourceDocumentUniqueId();
            objectToUniqueId = new Dictionary<IGraphicalObject, string>();
            // The snapshot is keyed by object, so PasteParameterSet can later find the ids these
            // source objects had when the paste started.
            foreach (var paramSet in SchIterator.GetObjects<IParameterSet>(container, TLookupDepth.eLookupFirstLevel, Rt_Schematic.TObjectId.eParameterSet))
            {
                objectToUniqueId[paramSet] = paramSet.GetState_UniqueId();
                foreach (var directive in SchIterator.GetObjects<ISchParameter>(paramSet, TLookupDepth.eLookupFirstLevel, Rt_Schematic.TObjectId.eParameter))
                {
                    objectToUniqueId[directive] = directive.GetState_UniqueId();
                }
            }
            StartTransaction(false);
        }

        public void FinishPasteTransaction()
        {
            FinishTransaction();
        }

        /// <summary>
        /// Carries the constraint-manager import state from a pasted parameter set to its copy. If
        /// the source is imported, was snapshotted and its document is still in the project, the
        /// copy is registered as imported. Its matching parameters are then added to every class
        /// that observed the source's parameters. Otherwise the copy is marked as not imported.
        /// </summary>
        public void PasteParameterSet(object source, object destination)
        {
            if (source is not IParameterSet sourceParameterSet || destination is not IParameterSet destinationParameterSet)
                return;
            if (!sourceParameterSet.GetState_IsImportedToConstraintManager()||
                !objectToUniqueId.TryGetValue(sourceParameterSet, out var UniqueId) ||
                DocFlattenedAdapter.Project.GetDocumentByDocumentId(sourceDocumentId) is null)
            {
                destinationParameterSet.SetState_IsImportedToConstraintManager(false);
                return;
            }

            // The imported-id registration needs the transaction opened by StartPasteTransaction,
            // because it registers a change.
            AddOrUpdateImportedDirectiveUniqueId(destinationParameterSet.GetState_UniqueId());
            destinationParameterSet.SetState_IsImportedToConstraintManager(true);
            // The handle combines the source document id with the snapshotted unique id of the
            // source parameter set.
            var sourceObservedParameterParamSetHandle = SchDataUtils.EncodeHandle(sourceDocumentId, UniqueId);
            var associatedDirectiveProperties = DocFlattenedAdapter.DM_GetDirectiveProperties(sourceObservedParameterParamSetHandle);
            // The casts expect the concrete net-class and pair-class adapter types, and any other
            // type throws InvalidCastException.
            var ccc = associatedDirectiveProperties.GetConstraintNetClassesCount();
            for (var i = 0; i < ccc; i++)
            {
                var nnc = (ConstraintNetClassAdapter)associatedDirectiveProperties.GetConstraintNetClass(i);
                AddDestinationParametersToObservedDirectiveParamUniqueId(sourceParameterSet, destinationParameterSet, nnc.ObservedDirectiveParamsUniqueIds, nnc);
            }

            var cdc = associatedDirectiveProperties.GetConstraintDiffPairClassesCount();
            for (var i = 0; i < cdc; i++)
            {
                var dpc = (ConstraintDifferentialPairClassAdapter)associatedDirectiveProperties.GetConstraintDiffPairClass(i);
                AddDestinationParametersToObservedDirectiveParamUniqueId(sourceParameterSet, destinationParameterSet, dpc.ObservedDirectiveParamsUniqueIds, dpc);
            }
        }

        /// <summary>
        /// Selects the source parameters whose snapshotted ids are observed by the class. For each
        /// one, every destination parameter with the same name and text, compared with
        /// EqualsIgnoreCase, adds its unique id to the observer. For example, a source parameter
        /// named N with text T finds each destination N/T parameter.
        /// </summary>
        private void AddDestinationParametersToObservedDirectiveParamUniqueId(IParameterSet sourceParameterSet, IParameterSet destinationParameterSet,
                                                                              IReadOnlyList<string> observedDirectiveParamsUniqueIds, ISchConstraintDirectiveObserver directiveObserver)
        {
            var sourceObservedDirectiveParameters = new List<ISchParameter>();
            foreach (var param in SchIterator.GetObjects<ISchParameter>(sourceParameterSet, TLookupDepth.eLookupFirstLevel, Rt_Schematic.TObjectId.eParameter))
            {
                // Parameters without a snapshot entry are skipped, since their ids at paste start
                // are unknown.
                if (!objectToUniqueId.TryGetValue(param, out var uniqueId))
                    continue;

                if (observedDirectiveParamsUniqueIds.Contains(uniqueId))
                    sourceObservedDirectiveParameters.Add(param);
            }

            foreach (var directive in sourceObservedDirectiveParameters)
            {
                var sourceObservedParameter = directive;
                foreach (var destinationObservedDirective in SchIterator.GetObjects<ISchParameter>(destinationParameterSet, TLookupDepth.eLookupFirstLevel, Rt_Schematic.TObjectId.eParameter)
                                                                        .Where(p => p.GetState_Name().EqualsIgnoreCase(sourceObservedParameter.GetState_Name()) &&
                                                                                    p.GetState_Text().EqualsIgnoreCase(sourceObservedParameter.GetState_Text())))
                {
                    directiveObserver.AddDirectiveParamUniqueId(destinationObservedDirective.GetState_UniqueId());
                }
            }
        }
    }
}
