/*
 * Synchronises a schematic constraints store with a constraint document, creating, updating and
 * removing store objects and rules until the store matches the document. ExportFrom first reads
 * the store's nets, classes, pairs, matrix rows and columns, constraint sets and standalone
 * constraints into a NetHierarchyResult snapshot. It then runs every export step inside one store
 * transaction. Each step resolves targets through that snapshot and adds newly created objects to
 * it, so the order of steps matters: members before classes, objects before rules, matrix rows and
 * columns before matrix rules. Rules are written by building a board rule object, exporting it to
 * a parameter list, stripping bookkeeping parameters and passing the rest as an attributes string
 * to a store add-or-update call, and any unique id the store returns is written back to rule data
 * that has none.
 */
using Autofac;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintNodes;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Filters;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Serialization;
using ConstraintsManager.Module.DataModels;
using ConstraintsManager.Module.DataModels.ConstraintNodes;
using ConstraintsManager.Module.DataModels.Constraints;
using ConstraintsManager.Module.DataModels.Groups;
using ConstraintsManager.Module.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Rules.Bridge;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.Primitives;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using ConstraintsManager.Module.DataModels.Scopes;
using ConstraintsManager.Module.DataModels.Directives;
using ConstraintsManager.Module.Helpers;
using ConstraintsManager.Module.IntegrationsBase;
using ConstraintsManager.Module.Parsers;
using ConstraintsManager.Module.PcbIntegrations;
using ConstraintsManager.Module.PcbIntegrations.Mapping;
using ConstraintsManager.Module.Repositories.Parts;
using ConstraintsManager.UI.Helpers;
using Messaging;
using PCBInterfaces;
using RT_ParameterList;
using RT_PCB;
using RT_SchConstraintsManager;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ConstraintsManager.Module.SchIntegrations;

internal partial class SchRuleExporterService : BaseRuleExporterService
{
    /// <summary>
    /// Shape of a store call that writes one clearance matrix constraint. Beyond the common
    /// arguments it carries the overridden clearance pairs string and the layer type and id that
    /// SchRuleUtils.TryDefineLayerDetails produces. It is bound to a matrix to-scope's
    /// AddOrUpdateConstraint or to a clearance matrix set's AddOrUpdateClearanceConstraint.
    /// </summary>
    private delegate ISchConstraintClearancesMatrixConstraint AddOrUpdateClearancesMatrixConstraint(
        string uniqueId,
        int kind,
        string name,
        string description,
        string scopeExpression1,
        string scopeExpression2,
        string comment,
        string attributesString,
        string overridenValues,
        int layerType,
        uint layerId);

    /// <summary>
    /// Same argument list as AddOrUpdateConstraintDelegate, kept as its own type so creepage call
    /// sites can bind the store's creepage method directly. ExportConstraintSets also supplies a
    /// lambda that forwards to a matrix set, dropping preserveRule and passing no layer.
    /// </summary>
    private delegate ISchConstraint AddOrUpdateClearancesMatrixCreepageConstraint(
        string uniqueId,
        int kind,
        string name,
        string description,
        string scopeExpression1,
        string scopeExpression2,
        string comment,
        string attributesString,
        bool preserveRule);

    /// <summary>
    /// Same argument list as the creepage delegate. It is bound to the store's z-axis clearance
    /// method, or in ExportConstraintSets to a lambda that forwards to a clearance matrix set.
    /// </summary>
    private delegate ISchConstraint AddOrUpdateClearancesMatrixZAxisClearanceConstraint(
        string uniqueId,
        int kind,
        string name,
        string description,
        string scopeExpression1,
        string scopeExpression2,
        string comment,
        string attributesString,
        bool preserveRule);

    /// <summary>
    /// General rule write used for rules owned by a net, class, pair or constraint set.
    /// preserveRule comes from ShouldPreserveRule and is computed per rule against the current
    /// board's document name.
    /// </summary>
    private delegate ISchConstraint AddOrUpdateConstraintDelegate(
        string uniqueId,
        int kind,
        string name,
        string description,
        string scopeExpression1,
        string scopeExpression2,
        string comment,
        string attributesString,
        bool preserveRule);

    /// <summary>
    /// Writes a matrix cell's default constraint. It has no overridden-values argument.
    /// SaveClearanceSameNetConstraints calls it for the top-layer entry with AllLayersId, and
    /// ExportClearanceMatrix calls it with empty strings and a generated name.
    /// </summary>
    private delegate ISchConstraintClearancesMatrixConstraint AddOrUpdateDefaultClearancesMatrixConstraint(
        string uniqueId,
        int kind,
        string name,
        string description,
        string scopeExpression1,
        string scopeExpression2,
        string comment,
        string attributesString,
        int layerType,
        uint layerId);

    /// <summary>
    /// Standalone "other" constraint write. Everything except the preserve flag is packed into one
    /// TConstraintInfo built by SaveOtherConstraint.
    /// </summary>
    private delegate ISchConstraint AddOrUpdateOtherConstraint(
        TConstraintInfo constraintInfo,
        bool preserveRule);

    /// <summary>
    /// Keeps a matrix cell's existing constraints instead of rewriting them. Both flags are read
    /// from the rules repository or passed down from ExportFrom at the moment of the call.
    /// </summary>
    private delegate void PreserveCurrentClearanceMatrixConstraints(
        bool ignorePadToPadIsChanged,
        bool ignorePadToPad);

    /// <summary>
    /// Gives classes and xNets one index-based view of their members, so
    /// SyncContainerConstraintObjects can diff membership without knowing which store type it is
    /// touching.
    /// </summary>
    private interface IConstraintObjectsContainer
    {
        ISchConstraintObject GetConstraintObject(int index);

        int GetConstraintObjectsCount();

        void AddConstraintObject(ISchConstraintObject constraintObject);

        void RemoveConstraintObject(ISchConstraintObject constraintObject);
    }

    /// <summary>
    /// Layer id passed with the default same-net constraint written for the top-layer entry in
    /// SaveClearanceSameNetConstraints. The layer type passed with it is the default value.
    /// </summary>
    private const uint AllLayersId = 0xFFFF0000;

    /// <summary>
    /// Parameters removed from every exported parameter list before it becomes an attributes
    /// string. Name, description, scope expressions, comment and unique id reach the store as
    /// separate arguments. DefineSchConstraintDescriptionAndAttributesString reads "Description"
    /// before removing it. Adding a name here drops that parameter from every attributes string
    /// this class produces.
    /// </summary>
    private static readonly string[] NonRequiredParametersNames =
    [
        "Priority",
        "Enabled",
        "Comment",
        "Scope1Expression",
        "Scope2Expression",
        "Selection",
        "Layer",
        "Locked",
        "PolygonOutline",
        "UserRouted",
        "TearDrop",
        "Tenting",
        "TestPoint_Top",
        "TestPoint_Bottom",
        "Keepout",
        "DefinedByLogicalDocument",
        "UniqueId",
        "Description",
        "RuleKind",
        "Name",
        "ClassNames",
        "PcbType",
        "UnionIndex",
        "Unit"
    ];

    /// <summary>
    /// Stands in for "no constraint object", the All row, as a dictionary key, because Dictionary
    /// keys cannot be null. It is compared by reference and converted back to null before any store
    /// call that takes a constraint object.
    /// </summary>
    private static readonly object NullKey = new();

    /// <summary>
    /// Filter that ignores no rule kind. The electrical diff-pair export passes its own filter
    /// instead.
    /// </summary>
    private static readonly Func<TRuleKind, bool> ShouldRuleBeIgnoredDefaultFunc = ruleKind => false;

    /// <summary>
    /// Scope types whose missing scopes still get their physical and electrical rules exported.
    /// Only Net is listed, so missing scopes of any other type are skipped, as are deleted missing
    /// scopes.
    /// </summary>
    private readonly HashSet<ScopeType> MissingsScopeToExport = [ScopeType.Net];

    /// <summary>
    /// Static and resolved on the first ExportFrom, then reused by every instance. All parameter
    /// lists in this class, including the one in AddCustomTopologyData, are created through it.
    /// </summary>
    private static IPCBServerModule PcbIntf { get; set; }

    /// <summary>
    /// The serializer goes only to the base class. Repository and the other base members used
    /// throughout are not shown here.
    /// </summary>
    public SchRuleExporterService(IDocumentSerializer serializer)
        : base(serializer)
    {
    }

    /// <summary>
    /// A sourceData that is not a schematic constraints manager makes this a no-op. Otherwise the
    /// snapshot is taken before the transaction starts. Everything that writes to the store runs
    /// inside the try block, so the finally block still closes the transaction and saves the
    /// store's XML when a step throws.
    /// </summary>
    public override void ExportFrom(IConstraintDocument document, object sourceData)
    {
        // Lazily looks up the PCB server module once. Later calls reuse the stored value even
        // across different documents.
        if (PcbIntf == null)
            PcbIntf = DXP.GlobalVars.Client.GetServerModuleByName("PCB") as IPCBServerModule;

        if (sourceData is not ISchConstraintsManager schConstraintManager)
            return;

        // The snapshot is built from the store's current contents. Every later step looks objects
        // up in it by name or identity and adds what it creates, so later steps see earlier
        // additions.
        var hierarchyMap = CollectSchHierarchy(schConstraintManager);

        // The ordinary and the same-net matrices are read into separate row and column maps. This
        // keeps removing a row from one matrix from affecting the other.
        CollectClearancesMatrixHierarchy(schConstraintManager.GetConstraintClearancesMatrix(), hierarchyMap);
        CollectClearancesSameNetMatrixHierarchy(schConstraintManager.GetConstraintSameNetClearancesMatrix(), hierarchyMap);
        CollectConstraintSetHierarchy(schConstraintManager, hierarchyMap);

        // Everything below runs as one store transaction. The matching FinishTransaction is in the
        // finally block.
        schConstraintManager.StartTransaction(true);
        try
        {
            SetCurrentUnitSystemOnBaseBoardIfInUse();

            // Read before any export step runs and passed down to the matrix exports. The
            // repository's changed flag is reset only after all rules have been written.
            var ignorePadToPad = Repository.Rules.ClearanceGetIgnorePadToPadClearance(document);

            // XNet diff pairs are written while the document is still packed. The document is then
            // unpacked for the remaining steps and packed again at the end of the try block.
            ExportXNetDiffPairs(schConstraintManager, document, hierarchyMap);
            Repository.DiffPairs.UnpackXNetDiffPairs(document, Repository);

            // Constraint sets go first, so their identities are in the snapshot before objects and
            // rules refer to them.
            ExportConstraintSets(schConstraintManager, document, hierarchyMap);
            // Order matters from here on. Nets come before net classes and differential pairs,
            // which resolve nets by name. Differential pairs come before their classes, pin pairs
            // before xSignal classes, and xNets before xNet classes. Each step can only link to
            // objects that are already in hierarchyMap.
            ExportNets(schConstraintManager, document, hierarchyMap);
            ExportNetClasses(schConstraintManager, document, hierarchyMap);
            ExportDifferentialPairs(schConstraintManager, document, hierarchyMap);
            ExportDifferentialPairClasses(schConstraintManager, document, hierarchyMap);
            ExportPinPairs(schConstraintManager, document, hierarchyMap);
            ExportXSignalClasses(schConstraintManager, document, hierarchyMap);
            ExportXNets(schConstraintManager, document, hierarchyMap);
            ExportXNetClasses(schConstraintManager, document, hierarchyMap);

            // Here we need to clear object constraint sets because if we export rules and we remove some existing rules/constraint sets
            // those constraint sets will be saved back in the constraint.sdata file which will introduce confusion and a state
            // of inconsistency between constraint.sdata and constraint.hsdata files
            ClearObjectConstraintSets(hierarchyMap);

            // Runs after every object step and after the set assignments have been cleared. Net
            // groups, filters and matrices resolve nets and classes from the snapshot built above.
            ExportNetGroups(schConstraintManager, document, hierarchyMap);
            ExportClearanceFilters(schConstraintManager, document, hierarchyMap);
            // Matrix rows and columns are created and pruned first. ExportClearanceMatrix, the
            // creepage export and the z-axis export then write only into cells already recorded in
            // hierarchyMap.FromScope and ToScope.
            ExportClearanceMatrixScopes(schConstraintManager.GetConstraintClearancesMatrix(), document, hierarchyMap);
            ExportClearanceMatrix(document, hierarchyMap, ignorePadToPad);
            ExportSameNetClearanceMatrix(schConstraintManager.GetConstraintSameNetClearancesMatrix(), document, hierarchyMap, ignorePadToPad);

            // Physical and electrical rule exports call UpdateRuleSet for each object they reach.
            // This re-adds the set assignments that were cleared above, so only assignments still
            // present in the document survive.
            ExportPhysicalRules(document, hierarchyMap);
            ExportElectricalNetRules(document, hierarchyMap);
            ExportElectricalDiffPairRules(document, hierarchyMap);
            ExportElectricalPinPairRules(document, hierarchyMap);
            ExportCreepageRules(schConstraintManager, document, hierarchyMap);
            ExportZAxisClearanceRules(schConstraintManager, document, hierarchyMap);
            ExportOtherRules(schConstraintManager, document, hierarchyMap);
            ExportImportedDirectiveUniqueIds(schConstraintManager, document);

            // Settings are written after all rules, so the unit system stored with the constraints
            // matches the repository at the end of the export.
            ExportSettings(schConstraintManager, Repository.Settings);

            // Resets the flag read by ClearanceGetIgnorePadToPadIsChanged. That flag was passed to
            // every PreserveCurrentConstraints call during this export.
            Repository.Rules.ClearanceResetIgnorePadToPadIsChanged();
            Repository.DiffPairs.PackXNetDiffPairs(document, Repository);
        }
        finally
        {
            // Runs even after an exception: the store is prepared for saving, the transaction is
            // finished, and the constraints XML is saved.
            schConstraintManager.BeforeConstraintsXmlSave();
            schConstraintManager.FinishTransaction();
            schConstraintManager.SaveConstraintsXml();
        }
    }

    /// <summary>
    /// Acts only when a PCB board provider exists and its BoardDocumentName is empty. The board's
    /// display unit is then set from the repository's unit system: Metric gives metric and any
    /// other system gives imperial.
    /// </summary>
    private void SetCurrentUnitSystemOnBaseBoardIfInUse()
    {
        var boardProvider = Repository.DataProvider.GetBoardProvider() as IPcbBoardProvider;
        if (boardProvider is not null && string.IsNullOrEmpty(boardProvider.BoardDocumentName))
        {
            var board = boardProvider.GetBoard(false);
            board.SetState_DisplayUnit(Repository.Settings.GetCurrentUnitSystem() == Melnotro.Data.Dimensional.UnitSystem.Metric ? TUnit.eUnitMetric : TUnit.eUnitImperial);
        }
    }

    /// <summary>
    /// Each live xNet diff pair that has exactly two xNets is written as packed scope data. The
    /// first xNet is treated as positive and the second as negative, together with the pair's
    /// suffixes and prefix. Pairs that are deleted or have any other count are skipped, and nothing
    /// is removed here.
    /// </summary>
    private void ExportXNetDiffPairs(ISchConstraintsManager schConstraintManager, IConstraintDocument document,
        NetHierarchyResult hierarchyMap)
    {
        foreach (var xNetDiffPair in document.XNetDiffPairs)
        {
            if (xNetDiffPair.Scope.IsDeleted || xNetDiffPair.XNets.Count != 2)
                continue;

            var positiveXNet = xNetDiffPair.XNets[0];
            var negativeXNet = xNetDiffPair.XNets[1];

            schConstraintManager.AddOrUpdatexNetDiffPairData(Repository.Scopes.PackScopeData(xNetDiffPair.Scope),
                xNetDiffPair.PositiveNetSuffix, xNetDiffPair.NegativeNetSuffix, xNetDiffPair.DiffPairPrefix,
                Repository.Scopes.PackScopeData(positiveXNet), Repository.Scopes.PackScopeData(negativeXNet));
        }
    }

    /// <summary>
    /// Pin pair class scopes become xSignal classes. Predefined classes are skipped before any
    /// lookup, so they are neither created nor synced here. A class missing from the store is added
    /// by name. A class the store refuses to add is skipped.
    /// </summary>
    private static void ExportXSignalClasses(ISchConstraintsManager schConstraintManager, IConstraintDocument document,
        NetHierarchyResult hierarchyMap)
    {
        var pinPairScopes = document.Scopes[ScopeType.PinPair];
        // One wrapper instance is reused for all classes. It is re-pointed at each class just
        // before syncing, so it must not be kept across iterations.
        var constraintClassWrapper = new ConstraintClassWrapper();
        foreach (var scope in pinPairScopes
                     .Where(scope => scope.Key.IsClass && !scope.Key.IsDeleted))
        {
            if (scope.Key.IsPredefined)
                continue;

            if (!hierarchyMap.XSignalClasses.TryGetValue(scope.Key.Name, out var constraintClass))
            {
                constraintClass = schConstraintManager.AddConstraintxSignalClass(scope.Key.Name);
                if (constraintClass != null) hierarchyMap.XSignalClasses.Add(scope.Key.Name, constraintClass);
            }

            if (constraintClass == null)
                continue;

            constraintClassWrapper.ConstraintClass = constraintClass;

            // Membership is diffed by name against the pin pairs in the snapshot. This is why
            // ExportFrom runs ExportPinPairs before this method.
            SyncContainerConstraintObjects(constraintClassWrapper, scope.Value, hierarchyMap.PinPairs);
        }

        // Sweeps the class dictionary: any xSignal class whose name no longer matches a live class
        // scope among the pin pair scopes is removed from the store and from the snapshot.
        RemoveConstraintObjects(hierarchyMap.XSignalClasses, () => pinPairScopes.Keys, true,
            schConstraintManager.RemoveConstraintxSignalClass);
    }

    /// <summary>
    /// Each live pin pair's scope list drives its source flag. A first entry named
    /// "SOURCE_PIN_PAIR" marks the pair as a source and is left out of the joined names. First()
    /// expects every pin pair to have at least one entry.
    /// </summary>
    private static void ExportPinPairs(ISchConstraintsManager schConstraintManager, IConstraintDocument document,
        NetHierarchyResult hierarchyMap)
    {
        foreach (var pinPair in document.PinPairToScopes
                     .Where(scope => !scope.Key.IsDeleted))
        {
            var name = pinPair.Key.Name;

            var isSource = string.Equals(pinPair.Value.First().Name, "SOURCE_PIN_PAIR");
            // Joins the remaining names with "|". For example, [SOURCE_PIN_PAIR, A, B] gives
            // isSource true and "A|B", and [A, B] gives isSource false and "A|B".
            var otherPinPairNames = string.Join("|", (isSource ? pinPair.Value.Skip(1) : pinPair.Value).Select(v => v.Name));

            // For a pin pair already in the store, only the source flag is brought into line. The
            // joined names are passed only when a pin pair is created.
            if (hierarchyMap.PinPairs.TryGetValue(name, out var constraintPinPair))
            {
                if (constraintPinPair.IsSource() != isSource)
                {
                    constraintPinPair.SetIsSource(isSource);
                }
            }
            else
            {
                constraintPinPair = schConstraintManager.AddConstraintPinPair(name, isSource, otherPinPairNames);
                if (constraintPinPair != null) hierarchyMap.PinPairs.Add(name, constraintPinPair);
            }
        }

        // isClass is false here: a pin pair survives only if a non-class, non-deleted scope has
        // the same name, compared ignoring case.
        RemoveConstraintObjects(hierarchyMap.PinPairs, () => document.PinPairToScopes.Keys, false,
            schConstraintManager.RemoveConstraintPinPair);
    }

    /// <summary>
    /// Writes same-net clearance rules into the same-net matrix, first for the default physical
    /// constraint and then for each physical constraint that carries one. Afterwards it removes
    /// matrix rows that no longer correspond to either source.
    /// </summary>
    private void ExportSameNetClearanceMatrix(ISchConstraintClearancesMatrix schSameNetClearancesMatrix,
        IConstraintDocument document, NetHierarchyResult hierarchy, bool ignorePadToPad)
    {
        var scopeParser = new ScopeGroupExpressionParser();
        var consummedNames = new HashSet<string>();

        // The default constraint's scope may resolve to the All row (NullKey). Unlike the loop
        // below, it is exported even in that case.
        if (document.DefaultPhysicalConstraint.RulesByTypeMap.Any(r => r.Key == RuleType.SameNetClearance))
        {
            var fromObject = GetFromObject(hierarchy, document.DefaultPhysicalConstraint.Scope);
            ExportSameNetRule(document.DefaultPhysicalConstraint, fromObject, schSameNetClearancesMatrix,
                hierarchy, scopeParser, consummedNames, ignorePadToPad);
        }

        var physicalConstraints = document.PhysicalConstraints
            .Where(c => c.Value.RulesByTypeMap.Count != 0
                        && c.Value.RulesByTypeMap.Any(r => r.Key == RuleType.SameNetClearance))
            .ToList();

        foreach (var physicalConstraint in physicalConstraints)
        {
            var scope = physicalConstraint.Value;
            var fromObject = GetFromObject(hierarchy, scope.Scope);

            // A scope that does not resolve to a store object maps to NullKey. Such constraints
            // are skipped here, so they never write into the All row.
            if (fromObject != NullKey)
            {
                ExportSameNetRule(scope, fromObject, schSameNetClearancesMatrix, hierarchy, scopeParser, consummedNames, ignorePadToPad);
            }
        }

        // Remove the clearances matrix scopes that are not longer in the constraint document
        foreach (var clearanceMatrixFromScope in hierarchy.FromSameNetScope)
        {
            // The All row has no constraint object, so it is named "All" for the comparisons
            // below.
            var fromScopeName = clearanceMatrixFromScope.Key == NullKey
                ? "All"
                : ((ISchConstraintObject)clearanceMatrixFromScope.Key).GetName();

            // A row named "All Nets" is kept only while the default physical constraint still has
            // a same-net clearance rule. FirstOrDefault on the map returns a default pair when
            // there is no such rule, and that default pair is what the Equals check detects.
            if (string.Equals(fromScopeName, "All Nets", StringComparison.OrdinalIgnoreCase))
            {
                var defaultPhysicalRule = document.DefaultPhysicalConstraint.RulesByTypeMap.FirstOrDefault(r => r.Key == RuleType.SameNetClearance);
                if (defaultPhysicalRule.Equals(default(KeyValuePair<RuleType, IRuleData>)))
                {
                    schSameNetClearancesMatrix.RemoveClearancesMatrixFromScope(clearanceMatrixFromScope.Value);
                }
            }
            else
            {
                // Every other row, including the "All" row, is kept only if some physical
                // constraint with a same-net rule has a scope named exactly the same
                // (case-sensitive). Otherwise the row is removed from the store.
                var physicalConstraintMap =
                    physicalConstraints.FirstOrDefault(item =>
                        string.Equals(item.Key.Name, fromScopeName));
                if (physicalConstraintMap.Equals(default(KeyValuePair<IScopeData, IPhysicalConstraintData>)))
                {
                    schSameNetClearancesMatrix.RemoveClearancesMatrixFromScope(clearanceMatrixFromScope.Value);
                }
            }
        }
    }

    /// <summary>
    /// A physical constraint's same-net clearance goes to the diagonal cell of the same-net matrix
    /// (its scope's row and column; the importer reads that cell back). The row and the cell are
    /// made when the store has none yet and recorded in the hierarchy, so the sweep that follows
    /// keeps them.
    /// </summary>
    private void ExportSameNetRule(IPhysicalConstraintData constraint, object fromObject,
        ISchConstraintClearancesMatrix schSameNetClearancesMatrix, NetHierarchyResult hierarchy,
        ScopeGroupExpressionParser scopeParser, HashSet<string> consummedNames, bool ignorePadToPad)
    {
        // NullKey is turned back into null, which the store takes to mean the All row and All
        // column.
        var constraintObject = fromObject == NullKey ? null : (ISchConstraintObject)fromObject;

        // The row comes from the snapshot or is created and recorded. If the store refuses to
        // create it, the rule is dropped.
        if (!hierarchy.FromSameNetScope.TryGetValue(fromObject, out var matrixFromScope))
        {
            matrixFromScope = schSameNetClearancesMatrix.AddClearancesMatrixFromScope(constraintObject);
            if (matrixFromScope == null)
                return;

            hierarchy.FromSameNetScope.Add(fromObject, matrixFromScope);
        }

        if (!hierarchy.ToSameNetScope.TryGetValue(matrixFromScope, out var toScopeList))
        {
            toScopeList = new List<ISchConstraintClearancesMatrixToScope>();
            hierarchy.ToSameNetScope.Add(matrixFromScope, toScopeList);
        }

        // The to-scope is matched by reference to the same object as the row, which selects the
        // diagonal cell. A null constraintObject matches the All column.
        var matrixToScope = toScopeList.FirstOrDefault(item => ReferenceEquals(item.GetConstraintObject(), constraintObject));
        if (matrixToScope == null)
        {
            matrixToScope = matrixFromScope.AddClearancesMatrixToScope(constraintObject);
            if (matrixToScope == null)
                return;

            toScopeList.Add(matrixToScope);
        }

        // The cell's own methods are bound into the three delegate parameters, so
        // SaveClearanceSameNetConstraints writes, defaults or preserves constraints only in this
        // cell.
        SaveClearanceSameNetConstraints(constraint.Scope, constraint.RulesByTypeMap, scopeParser, consummedNames,
            matrixToScope.AddOrUpdateConstraint, matrixToScope.AddOrUpdateDefaultConstraint,
            matrixToScope.PreserveCurrentConstraints, ignorePadToPad);
    }

    /// <summary>
    /// Brings each live differential pair into the store. A missing pair is created only when both
    /// of its nets are already known. The first newly created pair gets its directives synced and
    /// skips the net comparison. An existing pair has each net reassigned when the name differs,
    /// ignoring case.
    /// </summary>
    private void ExportDifferentialPairs(ISchConstraintsManager schConstraintManager, IConstraintDocument document,
       NetHierarchyResult hierarchyMap)
    {
        foreach (var diffPairData in document.DiffPairToScopes
                     .Where(scope => !scope.Key.IsDeleted))
        {
            var diffPairName = diffPairData.Key.Name;
            var positiveNetName = diffPairData.Value[DiffPairNetType.Positive].Name;
            var negativeNetName = diffPairData.Value[DiffPairNetType.Negative].Name;
            if (!hierarchyMap.DifferentialPairs.TryGetValue(diffPairName, out var constraintDifferentialPair))
            {
                // If either net is unknown, no pair is created and the lookup result stays null,
                // so the check below skips this pair.
                if (hierarchyMap.Nets.TryGetValue(positiveNetName, out var positiveNet)
                    && hierarchyMap.Nets.TryGetValue(negativeNetName, out var negativeNet))
                {
                    var dif = schConstraintManager.AddDifferentialPair(diffPairName, positiveNet, negativeNet);
                    if (dif != null)
                    {
                        hierarchyMap.DifferentialPairs.Add(diffPairName, dif);
                        SyncContainerDirectiveIds(document, dif, diffPairData.Key);
                        continue;
                    }
                }
            }

            if (constraintDifferentialPair == null)
                continue;

            // Reassignment happens only when the desired net exists in the snapshot. Otherwise the
            // pair keeps its current net.
            if (!string.Equals(constraintDifferentialPair.GetPositiveConstraintNet().GetName(), positiveNetName, StringComparison.OrdinalIgnoreCase))
            {
                if (hierarchyMap.Nets.TryGetValue(positiveNetName, out var positiveNet))
                {
                    constraintDifferentialPair.SetPositiveConstraintNet(positiveNet);
                }
            }

            if (!string.Equals(constraintDifferentialPair.GetNegativeConstraintNet().GetName(), negativeNetName, StringComparison.OrdinalIgnoreCase))
            {
                if (hierarchyMap.Nets.TryGetValue(negativeNetName, out var negativeNet))
                {
                    constraintDifferentialPair.SetNegativeConstraintNet(negativeNet);
                }
            }

            SyncContainerDirectiveIds(document, constraintDifferentialPair, diffPairData.Key);
        }

        // Removes pairs that no longer have a live, non-class scope with the same name among the
        // document's diff pair keys.
        RemoveConstraintObjects(hierarchyMap.DifferentialPairs, () => document.DiffPairToScopes.Keys,
            false, schConstraintManager.RemoveDifferentialPair);
    }

    /// <summary>
    /// Clears the set assignments on every object in the snapshot, including objects created
    /// earlier in this export. The physical and electrical rule exports then re-add the assignments
    /// the document still holds through UpdateRuleSet.
    /// </summary>
    private static void ClearObjectConstraintSets(NetHierarchyResult hierarchyMap)
    {
        hierarchyMap.Nets.Values.ForEach(net => net.ClearConstraintSets());
        hierarchyMap.NetClasses.Values.ForEach(netClass => netClass.ClearConstraintSets());
        hierarchyMap.DifferentialPairs.Values.ForEach(differentialPair => differentialPair.ClearConstraintSets());
        hierarchyMap.DifferentialPairClasses.Values.ForEach(differentialPairClass => differentialPairClass.ClearConstraintSets());
        hierarchyMap.XNets.Values.ForEach(xNet => xNet.ClearConstraintSets());
        hierarchyMap.XNetsClasses.Values.ForEach(xNetClasses => xNetClasses.ClearConstraintSets());
        hierarchyMap.PinPairs.Values.ForEach(pinPair => pinPair.ClearConstraintSets());
        hierarchyMap.XSignalClasses.Values.ForEach(xSignalClass => xSignalClass.ClearConstraintSets());
    }

    /// <summary>
    /// Rebuilds every net group found among the clearance constraints; the method does nothing
    /// without a source board. Each group is fetched or created by name and cleared. It is then
    /// refilled with per-layer clearance rules, creepage distances and members. Members that also
    /// carry their own clearance constraint get preserved-rule entries.
    /// </summary>
    private void ExportNetGroups(ISchConstraintsManager schConstraintManager, IConstraintDocument document,
         NetHierarchyResult hierarchy)
    {
        var board = Repository.DataProvider.GetSourceBoard() as IPCB_Board4;
        if (board is null)
            return;

        var netGroups = document.ClearanceConstraints.Values.OfType<NetGroupData>().ToList();
        // Every scope that belongs to any group. The next statement keeps only the clearance
        // constraints whose own key is one of those member scopes.
        var scopesInGroups = netGroups.SelectMany(g => g.Scope.Scopes).ToHashSet();
        var individualNetRules = document.ClearanceConstraints
                    .Where(c => scopesInGroups.Contains(c.Key))
                    .ToDictionary(c => c.Key, c => c.Value);

        foreach (var netGroup in netGroups)
        {
            var schNetGroup = schConstraintManager.AddNetGroup(netGroup.Scope.Name);
            // The group is cleared before it is refilled, so its contents afterwards reflect only
            // the current document.
            schNetGroup.Clear();

            foreach (var scopeToLayerMap in netGroup.ScopesToClearanceRulesMap)
            {
                var scopeData = Repository.Scopes.PackScopeData(scopeToLayerMap.Key);
                foreach (var layerRule in scopeToLayerMap.Value)
                {
                    var layerData = layerRule.Key;
                    var ruleData = layerRule.Value;
                    // Each layer rule is rendered like any other rule: a board rule object is
                    // created for its kind, filled from the rule data and exported to parameters.
                    // A null parameter list skips only this layer rule.
                    var constraint = board.CreateRuleObject(Helpers.RuleTypeHelper.ToRuleKind(ruleData.RuleType));
                    constraint.SetState_Board(board);

                    var parameterList = PcbIntf.CreateParameterList();
                    if (parameterList is null)
                        continue;

                    PcbIntegrationMapper.MapDataToPcbRule(ruleData, constraint, Repository.BoardInformation);
                    ((IPCB_PrimitiveSerialize)constraint).ExportToParameters(parameterList);

                    // The source board recorded here is the current board's document name, not the
                    // rule's own source board. The description is discarded; only the attributes
                    // string is stored.
                    AddSourceBoardParameter(parameterList, PcbHelper.GetDocumentName(board));
                    DefineSchConstraintDescriptionAndAttributesString(parameterList, out _, out var attributesString);
                    // The layer type enum is cast to uint to match the store's signature. The
                    // layer id is passed unchanged.
                    schNetGroup.AddLayerRule((uint)layerData.LayerType, layerData.LayerId, scopeData, attributesString);
                }
            }

            foreach (var scopeToRuleMap in netGroup.ScopesToCreepageRulesMap)
            {
                var scopeData = scopeToRuleMap.Key;
                var ruleData = scopeToRuleMap.Value;

                // Only CreepageData entries are written, and only their distance, converted to a
                // string with ToString.
                if (ruleData is CreepageData creepageData)
                {
                    schNetGroup.SetCreepage(Repository.Scopes.PackScopeData(scopeData), creepageData.Distance.ToString());
                }
            }

            foreach (var scopeData in netGroup.Scope.Scopes)
            {
                schNetGroup.AddGroupMember(Repository.Scopes.PackScopeData(scopeData));
                // For a member that has its own clearance constraint, one preserve entry is
                // written per to-scope of that constraint. When that constraint has no to-scopes,
                // a single entry with a null to-scope is written instead.
                if (individualNetRules.TryGetValue(scopeData, out var netRules))
                {
                    foreach (var layerRules in netRules.ScopesToClearanceRulesMap.Keys)
                    {
                        schNetGroup.PreserveClearanceRule(Repository.Scopes.PackScopeData(scopeData), Repository.Scopes.PackScopeData(layerRules));
                    }
                    if (!netRules.ScopesToClearanceRulesMap.Any())
                    {
                        schNetGroup.PreserveClearanceRule(Repository.Scopes.PackScopeData(scopeData), null);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Requires a source board, though the board itself is not used. Each document filter is
    /// written by name and expression. No filters are removed here.
    /// </summary>
    private void ExportClearanceFilters(ISchConstraintsManager schConstraintManager, IConstraintDocument document,
       NetHierarchyResult hierarchy)
    {
        if (Repository.DataProvider.GetSourceBoard() is not IPCB_Board4 board)
            return;

        foreach (var clearanceFilter in document.ClearanceFilters)
        {
            schConstraintManager.AddClearanceFilter(clearanceFilter.Name, clearanceFilter.Expression);
        }
    }

    /// <summary>
    /// A physical or electrical constraint set: found in the store by identity or added with the
    /// given kind, then its rules written as set constraints with the "All" scope, as default-scope
    /// rules are. A set the store refuses to add is skipped.
    /// </summary>
    private void ExportConstraintSet(ISchConstraintsManager schConstraintManager, NetHierarchyResult hierarchyMap,
        Guid identity, string name, string originBoard, IReadOnlyDictionary<RuleType, IRuleData> rulesByTypeMap,
        TConstraintSetType constraintSetType)
    {
        if (!hierarchyMap.ConstraintSets.TryGetValue(identity, out var constraintSet))
        {
            // The store receives the identity as a string. CollectConstraintSetHierarchy parses
            // that string back to a Guid on the next export.
            constraintSet = schConstraintManager.AddConstraintSet(identity.ToString(), name, originBoard, constraintSetType);
            if (constraintSet == null)
                return;

            hierarchyMap.ConstraintSets.Add(identity, constraintSet);
        }

        // A null scope with isDefaultScope true makes every rule in a set use "All" as its first
        // scope expression.
        AddOrUpdateConstraintDelegate addOrUpdateDelegate = constraintSet.AddOrUpdateConstraint;
        SaveConstraints(null, true, rulesByTypeMap, addOrUpdateDelegate);
    }

    /// <summary>
    /// Writes the three rule-based set kinds, then clearance matrix sets, then removes store sets
    /// whose identity appears in none of the four document lists.
    /// </summary>
    private void ExportConstraintSets(ISchConstraintsManager schConstraintManager, IConstraintDocument document,
        NetHierarchyResult hierarchyMap)
    {
        foreach (var constraintSetMap in document.PhysicalConstraintSets)
        {
            ExportConstraintSet(schConstraintManager, hierarchyMap,
                constraintSetMap.Identity, constraintSetMap.Name, constraintSetMap.OriginBoard,
                constraintSetMap.RulesByTypeMap, TConstraintSetType.eConstraintSetType_Net);
        }

        foreach (var constraintSetMap in document.ElectricalNetsConstraintSets)
        {
            ExportConstraintSet(schConstraintManager, hierarchyMap,
                constraintSetMap.Identity, constraintSetMap.Name, constraintSetMap.OriginBoard,
                constraintSetMap.RulesByTypeMap, TConstraintSetType.eConstraintSetType_ElectricalNets);
        }

        foreach (var constraintSetMap in document.ElectricalDiffPairsConstraintSets)
        {
            ExportConstraintSet(schConstraintManager, hierarchyMap,
                constraintSetMap.Identity, constraintSetMap.Name, constraintSetMap.OriginBoard,
                constraintSetMap.RulesByTypeMap, TConstraintSetType.eConstraintSetType_ElectricalDiffPairs);
        }

        // The parser and the three name sets are shared by all clearance sets: one set each for
        // clearance, creepage and z-axis names. Generated rule names are therefore unique per rule
        // type across every clearance set in this export.
        var scopeParser = new ScopeGroupExpressionParser();

        var fromScopeSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var toScopeSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var consummedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        foreach (var constraintSetMap in document.ClearanceConstraintSets)
        {
            if (!hierarchyMap.ConstraintSets.TryGetValue(constraintSetMap.Identity, out var existingConstraintSet))
            {
                existingConstraintSet = schConstraintManager.AddConstraintClearancesMatrixSet(constraintSetMap.Identity.ToString(), constraintSetMap.Name, constraintSetMap.OriginBoard);
                if (existingConstraintSet == null)
                    continue;

                hierarchyMap.ConstraintSets.Add(constraintSetMap.Identity, existingConstraintSet);
            }

            // A snapshot entry with this identity that is not a matrix set is left untouched and
            // gets no rules.
            if (existingConstraintSet is not ISchConstraintClearancesMatrixSet constraintSet)
                continue;

            AddOrUpdateClearancesMatrixConstraint addOrUpdateClearancesMatrixConstraint = constraintSet.AddOrUpdateClearanceConstraint;
            SaveClearanceConstraints(null, null, constraintSetMap.ClearanceRulesMap, fromScopeSet, scopeParser, addOrUpdateClearancesMatrixConstraint);
            // Creepage and z-axis rules of a set are written through the set's clearance matrix
            // method. The adapter drops preserveRule and passes empty overridden values and
            // default layer type and id.
            SaveClearanceCreepageConstraints(null, null, constraintSetMap.CreepageRule, toScopeSet, scopeParser, (uniqueId, kind, name, description, scopeExpression1, scopeExpression2, comment, attributesString, preserveRule) =>
                                                addOrUpdateClearancesMatrixConstraint(uniqueId, kind, name, description,
                                                scopeExpression1, scopeExpression2, comment, attributesString, string.Empty, default, default));

            SaveClearanceZAxisClearanceConstraints(null, null, constraintSetMap.ZAxisClearanceRule, consummedNames, scopeParser, (uniqueId, kind, name, description, scopeExpression1, scopeExpression2, comment, attributesString, preserveRule) =>
                                                addOrUpdateClearancesMatrixConstraint(uniqueId, kind, name, description,
                                                scopeExpression1, scopeExpression2, comment, attributesString, string.Empty, default, default));
        }

        // Sets that are not recorded in the snapshot, for example sets skipped by
        // CollectConstraintSetHierarchy, are never considered for removal here.
        foreach (var hierarchyMapConstraintSet in hierarchyMap.ConstraintSets)
        {
            if (!document.PhysicalConstraintSets.Any(item => item.Identity == hierarchyMapConstraintSet.Key)
            && !document.ClearanceConstraintSets.Any(item => item.Identity == hierarchyMapConstraintSet.Key)
            && !document.ElectricalNetsConstraintSets.Any(item => item.Identity == hierarchyMapConstraintSet.Key)
            && !document.ElectricalDiffPairsConstraintSets.Any(item => item.Identity == hierarchyMapConstraintSet.Key))
            {
                schConstraintManager.RemoveConstraintSet(hierarchyMapConstraintSet.Value);
            }
        }
    }

    /// <summary>
    /// Reads every store object kind into the snapshot by index. Objects with empty names are
    /// skipped. When two objects share a name ignoring case, the first one wins, because the
    /// dictionaries compare names case-insensitively.
    /// </summary>
    private static NetHierarchyResult CollectSchHierarchy(ISchConstraintsManager schConstraintManager)
    {
        var hierarchyResult = new NetHierarchyResult();

        var constraintNetCount = schConstraintManager.GetConstraintNetCount();
        for (var i = 0; i < constraintNetCount; ++i)
        {
            var constraintNet = schConstraintManager.GetConstraintNet(i);
            var constraintNetName = constraintNet.GetName();
            if (!string.IsNullOrEmpty(constraintNetName) && !hierarchyResult.Nets.ContainsKey(constraintNetName))
                hierarchyResult.Nets.Add(constraintNetName, constraintNet);
        }

        var constraintNetClassCount = schConstraintManager.GetConstraintNetClassCount();
        for (var i = 0; i < constraintNetClassCount; ++i)
        {
            var constraintNetClass = schConstraintManager.GetConstraintNetClass(i);
            var constraintNetClassName = constraintNetClass.GetName();
            if (!string.IsNullOrEmpty(constraintNetClassName) && !hierarchyResult.NetClasses.ContainsKey(constraintNetClassName))
                hierarchyResult.NetClasses.Add(constraintNetClassName, constraintNetClass);
        }

        var constraintDifferentialPairCount = schConstraintManager.GetConstraintDifferentialPairCount();
        for (var i = 0; i < constraintDifferentialPairCount; ++i)
        {
            var constraintDifferentialPair = schConstraintManager.GetConstraintDifferentialPair(i);
            var constraintNetClassName = constraintDifferentialPair.GetName();
            if (!string.IsNullOrEmpty(constraintNetClassName) && !hierarchyResult.DifferentialPairs.ContainsKey(constraintNetClassName))
                hierarchyResult.DifferentialPairs.Add(constraintNetClassName, constraintDifferentialPair);
        }

        var constraintDifferentialPairClassCount = schConstraintManager.GetConstraintDifferentialPairClassCount();
        for (var i = 0; i < constraintDifferentialPairClassCount; ++i)
        {
            var constraintDifferentialPairClass = schConstraintManager.GetConstraintDifferentialPairClass(i);
            var constraintDifferentialPairClassName = constraintDifferentialPairClass.GetName();
            if (!string.IsNullOrEmpty(constraintDifferentialPairClassName) && !hierarchyResult.DifferentialPairClasses.ContainsKey(constraintDifferentialPairClassName))
                hierarchyResult.DifferentialPairClasses.Add(constraintDifferentialPairClassName, constraintDifferentialPairClass);
        }

        var constraintxNetCount = schConstraintManager.GetConstraintxNetCount();
        for (var i = 0; i < constraintxNetCount; ++i)
        {
            var constraintNet = schConstraintManager.GetConstraintxNet(i);
            if (!string.IsNullOrEmpty(constraintNet.GetName()) && !hierarchyResult.XNets.ContainsKey(constraintNet.GetName()))
                hierarchyResult.XNets.Add(constraintNet.GetName(), constraintNet);
        }

        var constraintxNetClassCount = schConstraintManager.GetConstraintxNetClassCount();
        for (var i = 0; i < constraintxNetClassCount; ++i)
        {
            var constraintNetClass = schConstraintManager.GetConstraintxNetClass(i);
            if (!string.IsNullOrEmpty(constraintNetClass.GetName()) && !hierarchyResult.XNetsClasses.ContainsKey(constraintNetClass.GetName()))
                hierarchyResult.XNetsClasses.Add(constraintNetClass.GetName(), constraintNetClass);
        }

        var constraintPinPairCount = schConstraintManager.GetConstraintPinPairCount();
        for (var i = 0; i < constraintPinPairCount; ++i)
        {
            var constraintPinPair = schConstraintManager.GetConstraintPinPair(i);
            if (!string.IsNullOrEmpty(constraintPinPair.GetName()) && !hierarchyResult.PinPairs.ContainsKey(constraintPinPair.GetName()))
                hierarchyResult.PinPairs.Add(constraintPinPair.GetName(), constraintPinPair);
        }

        var constraintxSignalClassCount = schConstraintManager.GetConstraintxSignalClassCount();
        for (var i = 0; i < constraintxSignalClassCount; ++i)
        {
            var constraintxSignalClass = schConstraintManager.GetConstraintxSignalClass(i);
            if (!string.IsNullOrEmpty(constraintxSignalClass.GetName()) && !hierarchyResult.XSignalClasses.ContainsKey(constraintxSignalClass.GetName()))
                hierarchyResult.XSignalClasses.Add(constraintxSignalClass.GetName(), constraintxSignalClass);
        }

        // Standalone creepage, z-axis and other constraints are keyed by their unique id parsed as
        // a Guid. Guid.Parse throws on an id that is not a GUID, and Add throws on a repeated id.
        var creeageConstraintCount = schConstraintManager.GetCreepageConstraintCount();
        for (var i = 0; i < creeageConstraintCount; ++i)
        {
            var constraint = schConstraintManager.GetCreepageConstraint(i);
            hierarchyResult.CreepageConstraints.Add(Guid.Parse(constraint.GetUniqueId()), constraint);
        }

        var zAxisClearanceConstraintCount = schConstraintManager.GetZAxisClearanceConstraintCount();
        for (var i = 0; i < zAxisClearanceConstraintCount; ++i)
        {
            var constraint = schConstraintManager.GetZAxisClearanceConstraint(i);
            hierarchyResult.ZAxisClearanceConstraints.Add(Guid.Parse(constraint.GetUniqueId()), constraint);
        }

        var otherConstraintCount = schConstraintManager.GetOtherConstraintCount();
        for (var i = 0; i < otherConstraintCount; ++i)
        {
            var constraint = schConstraintManager.GetOtherConstraint(i);
            hierarchyResult.OtherConstraints.Add(Guid.Parse(constraint.GetUniqueId()), constraint);
        }

        return hierarchyResult;
    }

    /// <summary>
    /// Records each row of the ordinary clearance matrix, keyed by its constraint object or by
    /// NullKey for the All row, along with the list of its columns. A row without columns gets no
    /// entry in ToScope.
    /// </summary>
    private static void CollectClearancesMatrixHierarchy(ISchConstraintClearancesMatrix schClearancesMatrix, NetHierarchyResult hierarchyResult)
    {
        var clearanceMatrixFromCount = schClearancesMatrix.GetClearancesMatrixFromScopeCount();
        for (var i = 0; i < clearanceMatrixFromCount; i++)
        {
            var clearancesMatrixFromScope = schClearancesMatrix.GetClearancesMatrixFromScope(i);
            // Dictionary.Add throws if two rows share the same constraint object, or if two rows
            // have none.
            hierarchyResult.FromScope.Add(clearancesMatrixFromScope.GetConstraintObject() ?? NullKey, clearancesMatrixFromScope);

            var clearanceMatrixToCount = clearancesMatrixFromScope.GetClearancesMatrixToScopeCount();
            for (var j = 0; j < clearanceMatrixToCount; j++)
            {
                var toScope = clearancesMatrixFromScope.GetClearancesMatrixToScope(j);

                if (!hierarchyResult.ToScope.TryGetValue(clearancesMatrixFromScope, out var hierarchyToScope))
                {
                    hierarchyToScope = [];
                    hierarchyResult.ToScope.Add(clearancesMatrixFromScope, hierarchyToScope);
                }

                hierarchyToScope.Add(toScope);
            }
        }
    }

    /// <summary>
    /// Same walk as CollectClearancesMatrixHierarchy, but for the same-net matrix. The results go
    /// into FromSameNetScope and ToSameNetScope, so the two matrices never share entries.
    /// </summary>
    private static void CollectClearancesSameNetMatrixHierarchy(ISchConstraintClearancesMatrix schClearancesMatrix, NetHierarchyResult hierarchyResult)
    {
        var clearanceMatrixFromCount = schClearancesMatrix.GetClearancesMatrixFromScopeCount();
        for (var i = 0; i < clearanceMatrixFromCount; i++)
        {
            var clearancesMatrixFromScope = schClearancesMatrix.GetClearancesMatrixFromScope(i);
            hierarchyResult.FromSameNetScope.Add(clearancesMatrixFromScope.GetConstraintObject() ?? NullKey, clearancesMatrixFromScope);

            var clearanceMatrixToCount = clearancesMatrixFromScope.GetClearancesMatrixToScopeCount();
            for (var j = 0; j < clearanceMatrixToCount; j++)
            {
                var toScope = clearancesMatrixFromScope.GetClearancesMatrixToScope(j);

                if (!hierarchyResult.ToSameNetScope.TryGetValue(clearancesMatrixFromScope, out var hierarchyToScope))
                {
                    hierarchyToScope = [];
                    hierarchyResult.ToSameNetScope.Add(clearancesMatrixFromScope, hierarchyToScope);
                }

                hierarchyToScope.Add(toScope);
            }
        }
    }

    /// <summary>
    /// Keys each named store constraint set by its unique id parsed as a Guid. Guid.Parse throws on
    /// a non-GUID id. A set with an empty name is not recorded, and a repeated id keeps its first
    /// set.
    /// </summary>
    private static void CollectConstraintSetHierarchy(ISchConstraintsManager schConstraintManager, NetHierarchyResult hierarchyMap)
    {
        var constraintSetCount = schConstraintManager.GetConstraintSetCount();
        for (var i = 0; i < constraintSetCount; ++i)
        {
            var constraintSet = schConstraintManager.GetConstraintSet(i);
            var constraintSetName = constraintSet.GetName();
            var constraintSetUniqueId = Guid.Parse(constraintSet.GetUniqueId());

            if (!string.IsNullOrEmpty(constraintSetName) && !hierarchyMap.ConstraintSets.ContainsKey(constraintSetUniqueId))
                hierarchyMap.ConstraintSets.Add(constraintSetUniqueId, constraintSet);
        }
    }

    /// <summary>
    /// Creates missing net classes in the PCB domain, predefined ones included. Only non-predefined
    /// classes have their members and directive ids synced. Members are resolved from the
    /// snapshot's nets, so scope names without a net are skipped.
    /// </summary>
    private static void ExportNetClasses(ISchConstraintsManager schConstraintManager, IConstraintDocument document,
        NetHierarchyResult hierarchyMap)
    {
        var netScopes = document.Scopes[ScopeType.Net];
        var constraintClassWrapper = new ConstraintClassWrapper();
        foreach (var scope in netScopes
                     .Where(scope => scope.Key.IsClass && !scope.Key.IsDeleted))
        {
            if (!hierarchyMap.NetClasses.TryGetValue(scope.Key.Name, out var constraintClass))
            {
                constraintClass = schConstraintManager.AddConstraintNetClass(scope.Key.Name,
                    TConstraintDomain.eConstraintDomain_PCB, scope.Key.IsPredefined);
                if (constraintClass != null) hierarchyMap.NetClasses.Add(scope.Key.Name, constraintClass);
            }

            if (constraintClass == null || scope.Key.IsPredefined)
                continue;

            constraintClassWrapper.ConstraintClass = constraintClass;

            SyncContainerConstraintObjects(constraintClassWrapper, scope.Value, hierarchyMap.Nets);
            SyncContainerDirectiveIds(document, constraintClass, scope.Key);
        }

        // isClass is true here, so a net class survives only if a non-deleted class scope among
        // all net scopes has the same name.
        RemoveConstraintObjects(hierarchyMap.NetClasses, () => netScopes.Keys, true,
            schConstraintManager.RemoveConstraintNetClass);
    }

    /// <summary>
    /// Same pattern as ExportNetClasses for differential pair classes, except that deleted member
    /// scopes are filtered out before syncing.
    /// </summary>
    private static void ExportDifferentialPairClasses(ISchConstraintsManager schConstraintManager, IConstraintDocument document,
        NetHierarchyResult hierarchyMap)
    {
        var differentialPairScopes = document.Scopes[ScopeType.DiffPair];
        var constraintClassWrapper = new ConstraintClassWrapper();
        foreach (var scope in differentialPairScopes
                     .Where(scope => scope.Key.IsClass && !scope.Key.IsDeleted))
        {
            if (!hierarchyMap.DifferentialPairClasses.TryGetValue(scope.Key.Name, out var constraintClass))
            {
                constraintClass = schConstraintManager.AddConstraintDifferentialPairClass(scope.Key.Name,
                     scope.Key.IsPredefined);
                if (constraintClass != null) hierarchyMap.DifferentialPairClasses.Add(scope.Key.Name, constraintClass);
            }

            if (constraintClass == null || scope.Key.IsPredefined)
                continue;

            constraintClassWrapper.ConstraintClass = constraintClass;

            SyncContainerConstraintObjects(constraintClassWrapper, scope.Value.Where(s => !s.IsDeleted).ToList(), hierarchyMap.DifferentialPairs);
            SyncContainerDirectiveIds(document, constraintClass, scope.Key);
        }

        RemoveConstraintObjects(hierarchyMap.DifferentialPairClasses, () => differentialPairScopes.Keys, true,
            schConstraintManager.RemoveConstraintDifferentialPairClass);
    }

    /// <summary>
    /// Handles only the members of the predefined net class, which are the missing nets. A deleted
    /// member is removed from the store if it is known. Any other member is added when unknown, and
    /// then its from-to nodes are reconciled. Ordinary nets are not created here.
    /// </summary>
    private static void ExportNets(ISchConstraintsManager schConstraintManager, IConstraintDocument document, NetHierarchyResult hierarchyMap)
    {
        var predefinedNetScope = document.Scopes[ScopeType.Net].FirstOrDefault(scope => scope.Key.IsClass && scope.Key.IsPredefined);


        // FirstOrDefault yields a default pair when there is no predefined class. Its Value is
        // then null, and the loop runs over an empty sequence.
        var missingsNets = predefinedNetScope.Value;
        foreach (var missingNet in missingsNets ?? Enumerable.Empty<IScopeData>())
        {
            if (missingNet.IsDeleted)
            {
                // This means missings was part of exception and user deleted it and we need to delete missing
                if (hierarchyMap.Nets.TryGetValue(missingNet.Name, out var existingConstraintNet))
                {
                    // Only the store object is removed. The snapshot entry stays, so later lookups
                    // by this name still find it.
                    schConstraintManager.RemoveMissingNet(existingConstraintNet);
                }
                continue;
            }
            if (!hierarchyMap.Nets.TryGetValue(missingNet.Name, out var constraintNet))
            {
                constraintNet = schConstraintManager.AddMissingNet(missingNet.Name);
                hierarchyMap.Nets.Add(missingNet.Name, constraintNet);
            }

            ExportNodes(document, constraintNet, missingNet);
        }
    }

    /// <summary>
    /// Creates missing xNets, syncs their member nets by name and reconciles their nodes, then
    /// removes xNets that no longer have a live scope with the same name.
    /// </summary>
    private static void ExportXNets(ISchConstraintsManager schConstraintManager, IConstraintDocument document,
        NetHierarchyResult hierarchyMap)
    {
        var xNetScopes = document.XNetToScopes;
        var constraintNetWrapper = new ConstraintXNetWrapper();
        foreach (var scope in xNetScopes
                     .Where(scope => !scope.Key.IsDeleted))
        {
            if (!hierarchyMap.XNets.TryGetValue(scope.Key.Name, out var constraintNet))
            {
                constraintNet = schConstraintManager.AddConstraintxNet(scope.Key.Name);
                if (constraintNet != null) hierarchyMap.XNets.Add(scope.Key.Name, constraintNet);
            }

            if (constraintNet == null)
                continue;

            constraintNetWrapper.ConstraintXNet = constraintNet;

            // The sync returns false whenever membership had to be diffed, even if no member
            // changed. Nodes are then initialised before ExportNodes reconciles them with the
            // document.
            if (!SyncContainerConstraintObjects(constraintNetWrapper, scope.Value, hierarchyMap.Nets))
            {
                constraintNet.InitConstraintNodes();
            }

            ExportNodes(document, constraintNet, scope.Key);
        }

        RemoveConstraintObjects(hierarchyMap.XNets, () => xNetScopes.Keys, false,
            schConstraintManager.RemoveConstraintxNet);
    }

    /// <summary>
    /// Same pattern as the other class exports. XNet class scopes drive creation, members are
    /// resolved from the snapshot's xNets, and predefined classes are created but not synced.
    /// </summary>
    private static void ExportXNetClasses(ISchConstraintsManager schConstraintManager, IConstraintDocument document,
            NetHierarchyResult hierarchyMap)
    {
        var xNetClassScopes = document.Scopes[ScopeType.XNet];
        var constraintClassWrapper = new ConstraintClassWrapper();
        foreach (var scope in xNetClassScopes
                     .Where(scope => scope.Key.IsClass && !scope.Key.IsDeleted))
        {
            if (!hierarchyMap.XNetsClasses.TryGetValue(scope.Key.Name, out var constraintClass))
            {
                constraintClass = schConstraintManager.AddConstraintxNetClass(scope.Key.Name, scope.Key.IsPredefined);
                if (constraintClass != null) hierarchyMap.XNetsClasses.Add(scope.Key.Name, constraintClass);
            }

            if (constraintClass == null || scope.Key.IsPredefined)
                continue;

            constraintClassWrapper.ConstraintClass = constraintClass;

            SyncContainerConstraintObjects(constraintClassWrapper, scope.Value, hierarchyMap.XNets);
        }

        RemoveConstraintObjects(hierarchyMap.XNetsClasses, () => xNetClassScopes.Keys, true,
            schConstraintManager.RemoveConstraintxNetClass);
    }

    /// <summary>
    /// Makes a container's members match a list of scope names, comparing names ignoring case. It
    /// returns true only on the fast path, where the count matches and every current member of type
    /// T is named by some scope, and nothing is changed. Otherwise it adds and removes members and
    /// returns false.
    /// </summary>
    private static bool SyncContainerConstraintObjects<T>(IConstraintObjectsContainer constraintContainer,
        IReadOnlyCollection<IScopeData> constraintContContainerObjectScopes,
        IReadOnlyDictionary<string, T> constraintObjectsMap)
        where T : ISchConstraintObject
    {
        var currentConstraintObjectCount = constraintContainer.GetConstraintObjectsCount();

        if (currentConstraintObjectCount == constraintContContainerObjectScopes.Count)
        {
            var areSame = true;
            for (var i = 0; i < currentConstraintObjectCount; ++i)
            {
                var currentConstraintObject = constraintContainer.GetConstraintObject(i);
                if (currentConstraintObject is not T currentObject || constraintContContainerObjectScopes.All(objectScope =>
                        !objectScope.Name.Equals(currentObject.GetName(), StringComparison.OrdinalIgnoreCase)))
                {
                    // container objects are different
                    areSame = false;
                    break;
                }
            }

            if (areSame)
                return true;
        }

        // Slow path. For example, with current members {A, B} and scopes {B, C}, the name set
        // starts as {A, B}. B is removed from the set and kept, C is added from the map, and A is
        // left in the set, so it is removed.
        var currentConstraintObjectNameSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        for (var i = 0; i < currentConstraintObjectCount; ++i)
        {
            var currentConstraintObject = constraintContainer.GetConstraintObject(i);
            if (currentConstraintObject is T currentObject)
            {
                currentConstraintObjectNameSet.Add(currentObject.GetName());
            }
        }

        foreach (var constraintContainerObjectScope in constraintContContainerObjectScopes.Select(objectScope => objectScope.Name))
        {
            if (currentConstraintObjectNameSet.Remove(constraintContainerObjectScope))
            {
                continue;
            }

            // A desired name with no object in the map is skipped; the container gets nothing for
            // it.
            if (!constraintObjectsMap.TryGetValue(constraintContainerObjectScope, out var constraintObject))
            {
                continue;
            }

            constraintContainer.AddConstraintObject(constraintObject);
        }

        foreach (var toRemoveConstraintObjectName in currentConstraintObjectNameSet)
        {
            // Current members that are not of type T were never put in the name set and stay.
            // Names with no object in the map cannot be removed either.
            if (!constraintObjectsMap.TryGetValue(toRemoveConstraintObjectName, out var toRemoveConstraintObject))
            {
                continue;
            }

            constraintContainer.RemoveConstraintObject(toRemoveConstraintObject);
        }

        return false;
    }

    /// <summary>
    /// For objects that observe directives, makes the object's directive parameter ids match the
    /// document's origin ids for the scope. For example, existing {a, b} and origin {b, c} adds c
    /// and removes a. A scope with no origin entry has all of its ids removed.
    /// </summary>
    private static void SyncContainerDirectiveIds(IConstraintDocument document, ISchConstraintObject constraintObject, IScopeData scopeData)
    {
        if (constraintObject is not ISchConstraintDirectiveObserver directiveObserver)
        {
            return;
        }

        var existingImportedDirectiveIds = new HashSet<string>();
        for (var i = 0; i < directiveObserver.GetDirectiveParamsUniqueIdsCount(); ++i)
        {
            existingImportedDirectiveIds.Add(directiveObserver.GetDirectiveParamUniqueId(i));
        }

        if (document.SchConstraintDirectivesData.ScopeToOriginDirectiveParamsIds.TryGetValue(scopeData, out var originalDirectivesIds))
        {
            foreach (var directiveId in originalDirectivesIds)
            {
                if (!existingImportedDirectiveIds.Contains(directiveId))
                {
                    directiveObserver.AddDirectiveParamUniqueId(directiveId);
                }
            }
        }

        foreach (var directiveId in existingImportedDirectiveIds)
        {
            if (originalDirectivesIds is null || !originalDirectivesIds.Contains(directiveId))
            {
                directiveObserver.RemoveDirectiveParamUniqueId(directiveId);
            }
        }
    }

    /// <summary>
    /// An object is kept only if some scope has the same class flag, is not deleted and has a
    /// name equal ignoring case. Removals are collected first and applied after the loop, so the
    /// dictionary is not changed while it is enumerated.
    /// </summary>
    private static void RemoveConstraintObjects<T>(Dictionary<string, T> constraintObjects, Func<IEnumerable<IScopeData>> constraintObjectScopes, bool isClass, Func<T, bool> removeConstraintObject)
        where T : ISchConstraintObject
    {
        HashSet<string> removedConstraintObjectNames = null;
        foreach (var constraintObject in constraintObjects)
        {
            // The scope sequence is rebuilt from the Func on every object, so each check sees the
            // document's current keys.
            if (constraintObjectScopes().Any(constraintObjectScope => constraintObjectScope.IsClass == isClass && !constraintObjectScope.IsDeleted
            && string.Equals(constraintObjectScope.Name, constraintObject.Key, StringComparison.OrdinalIgnoreCase)))
            {
                continue;
            }

            // The remover's return value is ignored, so the name is dropped from the snapshot even
            // if the store refuses the removal.
            removeConstraintObject(constraintObject.Value);
            (removedConstraintObjectNames ??= new HashSet<string>(StringComparer.OrdinalIgnoreCase)).Add(constraintObject.Key);
        }

        if (removedConstraintObjectNames is not null)
        {
            removedConstraintObjectNames.ForEach(removedConstraintObjectName => constraintObjects.Remove(removedConstraintObjectName));
        }
    }

    /// <summary>
    /// Matches each store node to the document's node scopes by pin and component unique ids,
    /// ignoring case. Unmatched nodes that take part in a from-to definition are reset to index -1,
    /// role None and order -1. Matched nodes are updated only when role, order or index differ.
    /// Finally the store drops its invalid nodes.
    /// </summary>
    private static void ExportNodes(IConstraintDocument document, ISchConstraintNodesContainer nodesContainer, IScopeData nodesContainerScope)
    {
        // A scope with no entry leaves nodes null. Every node is then treated as unmatched.
        document.ScopeToConstraintNodes.TryGetValue(nodesContainerScope, out var nodes);

        var nodesCount = nodesContainer.GetConstraintNodeCount();
        for (var i = 0; i < nodesCount; ++i)
        {
            var node = nodesContainer.GetConstraintNode(i);
            var nodePinUniqueId = node.GetPinUniqueId();
            var nodeComponentUniqueId = node.GetComponentUniqueId();
            var nodeScope = nodes?.FirstOrDefault(nodeScope => string.Equals(nodeScope.PinUniqueId, nodePinUniqueId, StringComparison.OrdinalIgnoreCase) &&
                                                               string.Equals(nodeScope.ComponentUniqueId, nodeComponentUniqueId, StringComparison.OrdinalIgnoreCase));

            if (nodeScope is null)
            {
                // The order in which fromTo initialization happens can end-up in leaving some constraint objects with some fromto data
                // first case -> some objects might have fromto data in the constraint sdata file and constraint doc might not be initialized with them
                // so if on pre-save this method is called we would like to reinitialize by removing it while in use, but on the
                // extract that info it can be reset to not being used and the constraint doc will be saved correctly
                //
                // second case -> the constraint doc was initialized with fromto info while the constraint.sdata files has them not set
                // in this situation the initialized objects remains initialized buy the others were no longer in use due to this
                // method and need to be reset

                if (node.IsUsedInFromToDefinition())
                {
                    nodesContainer.UpdateConstraintNode(node, -1, TConstraintFromToRole.eFromToRole_None, -1);
                }
                continue;
            }

            if (node.GetFromToRole() != nodeScope.FromToRoleAsEnum() || node.GetFromToOrderId() != nodeScope.FromToOrderId
                || node.GetFromToIndex() != nodeScope.FromToIndex)
            {
                // Index, role and order are written together even when only one of them differs.
                nodesContainer.UpdateConstraintNode(node, nodeScope.FromToIndex, nodeScope.FromToRoleAsEnum(), nodeScope.FromToOrderId);
            }
        }

        nodesContainer.RemoveInvalidConstraintNodes();
    }

    /// <summary>
    /// Requires a source board. Every scoped physical constraint is exported first, then the
    /// default constraint, with isDefaultScope true so its rules use the "All" scope expression.
    /// </summary>
    private void ExportPhysicalRules(IConstraintDocument document, NetHierarchyResult hierarchy)
    {
        if (Repository.DataProvider.GetSourceBoard() is not IPCB_Board4 board)
            return;

        foreach (var physicalConstraintData in document.PhysicalConstraints)
        {
            ExportPhysicalRules(physicalConstraintData.Key, false, physicalConstraintData.Value, hierarchy);
        }

        var defaultPhysicalConstraintScope = document.DefaultPhysicalConstraint;
        ExportPhysicalRules(defaultPhysicalConstraintScope.Scope, true, defaultPhysicalConstraintScope, hierarchy);
    }

    /// <summary>
    /// Skips missing scopes that are deleted or whose type is not in MissingsScopeToExport, and
    /// scopes with no store object. The assigned set identity is applied before the empty-rules
    /// check, so an object with a set but no rules still gets its set assignment back.
    /// </summary>
    private void ExportPhysicalRules(IScopeData scopeData, bool isDefaultScope, IPhysicalConstraintData physicalConstraint,
        NetHierarchyResult hierarchy)
    {
        if (scopeData.IsMissing && (scopeData.IsDeleted || !MissingsScopeToExport.Contains(scopeData.ScopeType)))
            return;

        var constraintObject = GetConstraintObjectRelatedToScopeData(scopeData, hierarchy);
        if (constraintObject == null)
            return;

        UpdateRuleSet(physicalConstraint.AssignedConstraint?.Identity.ToString() ?? string.Empty, constraintObject);

        if ((physicalConstraint as IConstraintData).Rules.Count == 0)
            return;

        AddOrUpdateConstraintDelegate addOrUpdateDelegate = constraintObject.AddOrUpdateConstraint;
        SaveConstraints(scopeData, isDefaultScope, physicalConstraint.RulesByTypeMap, addOrUpdateDelegate);
    }

    /// <summary>
    /// No rule kinds are filtered for net electrical rules. Scoped constraints go first, then the
    /// default constraint with the "All" scope expression.
    /// </summary>
    private void ExportElectricalNetRules(IConstraintDocument document, NetHierarchyResult hierarchy)
    {
        if (Repository.DataProvider.GetSourceBoard() is not IPCB_Board4 board)
            return;

        foreach (var constraintData in document.ElectricalNetsConstraints)
        {
            ExportElectricalRules(constraintData.Key, false, constraintData.Value, hierarchy, ShouldRuleBeIgnoredDefaultFunc);
        }

        var defaultConstraintScope = document.DefaultElectricalNetsConstraint;
        ExportElectricalRules(defaultConstraintScope.Scope, true, defaultConstraintScope, hierarchy, ShouldRuleBeIgnoredDefaultFunc);
    }

    /// <summary>
    /// Differential pair routing rules are left out of the diff-pair electrical export. Everything
    /// else follows the same order as the net electrical export.
    /// </summary>
    private void ExportElectricalDiffPairRules(IConstraintDocument document, NetHierarchyResult hierarchy)
    {
        if (Repository.DataProvider.GetSourceBoard() is not IPCB_Board4 board)
            return;

        var shouldRuleBeIgnoredFunc = new Func<TRuleKind, bool>(ruleKind => ruleKind == TRuleKind.eRule_DifferentialPairsRouting);
        foreach (var constraintData in document.ElectricalDiffPairsConstraints)
        {
            ExportElectricalRules(constraintData.Key, false, constraintData.Value, hierarchy, shouldRuleBeIgnoredFunc);
        }

        var defaultConstraintScope = document.DefaultElectricalDiffPairsConstraint;
        ExportElectricalRules(defaultConstraintScope.Scope, true, defaultConstraintScope, hierarchy, shouldRuleBeIgnoredFunc);
    }

    /// <summary>
    /// Same gate and set assignment as the physical variant. The only difference is that the kind
    /// filter is passed through to SaveConstraints.
    /// </summary>
    private void ExportElectricalRules(IScopeData scopeData, bool isDefaultScope, IElectricalScopedConstraintData electricalScopedConstraint,
        NetHierarchyResult hierarchy, Func<TRuleKind, bool> shouldRuleBeIgnoredFunc)
    {
        if (scopeData.IsMissing && (scopeData.IsDeleted || !MissingsScopeToExport.Contains(scopeData.ScopeType)))
            return;

        var constraintObject = GetConstraintObjectRelatedToScopeData(scopeData, hierarchy);
        if (constraintObject == null)
            return;

        UpdateRuleSet(electricalScopedConstraint.ConstraintSet?.Identity.ToString() ?? string.Empty, constraintObject);

        if ((electricalScopedConstraint as IConstraintData).Rules.Count == 0)
            return;

        AddOrUpdateConstraintDelegate addOrUpdateDelegate = constraintObject.AddOrUpdateConstraint;
        SaveConstraints(scopeData, isDefaultScope, electricalScopedConstraint.RulesByTypeMap, shouldRuleBeIgnoredFunc, addOrUpdateDelegate);
    }

    /// <summary>
    /// Requires a source board. Each pin pair constraint holds at most one rule and is exported on
    /// its own.
    /// </summary>
    private void ExportElectricalPinPairRules(IConstraintDocument document, NetHierarchyResult hierarchy)
    {
        if (Repository.DataProvider.GetSourceBoard() is not IPCB_Board4 board)
            return;

        foreach (var constraintMap in document.ElectricalPinPairsConstraints)
        {
            ExportElectricalPinPairRule(hierarchy, constraintMap);
        }
    }

    /// <summary>
    /// A constraint without rule data, or whose scope has no store object, is skipped. The single
    /// rule is wrapped in a one-entry map so SaveConstraints can write it with the pin pair's own
    /// scope expression.
    /// </summary>
    private void ExportElectricalPinPairRule(NetHierarchyResult hierarchy, KeyValuePair<IScopeData, IElectricalPinPairsConstraintData> constraintMap)
    {
        var constraintData = constraintMap.Value;
        if (constraintData.RuleData == null)
            return;

        var constraintObject = GetConstraintObjectRelatedToScopeData(constraintMap.Key, hierarchy);
        if (constraintObject == null)
            return;

        var rulesByTypeMap = new Dictionary<RuleType, IRuleData>
        {
            { constraintData.RuleData.RuleType, constraintData.RuleData }
        };

        AddOrUpdateConstraintDelegate addOrUpdateDelegate = constraintObject.AddOrUpdateConstraint;
        SaveConstraints(constraintMap.Key, false, rulesByTypeMap, addOrUpdateDelegate);
    }

    private ISchConstraintObject GetConstraintObjectRelatedToScopeData(IScopeData scopeData, NetHierarchyResult hierarchy)
    {
        return GetConstraintObjectRelatedToScopeData(scopeData.ScopeType, scopeData.Name, scopeData.IsClass, hierarchy);
    }

    /// <summary>
    /// Resolves the target from a rule's scope expressions rather than from a scope. Only the first
    /// scope group of the first expression is used, and an empty parse result yields null.
    /// </summary>
    private ISchConstraintObject GetConstraintObjectRelatedToScopeData(IRuleData ruleData, NetHierarchyResult hierarchy)
    {
        var (scopes1, _) = BaseRuleImportExportService.ParseScopeExpressions(ruleData);
        if (scopes1.Length == 0)
            return null;

        var scopeType = scopes1[0].ScopeGroup.Kind.ToScopeGroupType(out var isClass);
        var scopeName = scopes1[0].ScopeGroup.Name;

        return GetConstraintObjectRelatedToScopeData(scopeType, scopeName, isClass, hierarchy);
    }

    /// <summary>
    /// Picks the snapshot dictionary by scope type and class flag: Net gives nets or net classes,
    /// DiffPair gives pairs or pair classes, XNet gives xNets or xNet classes, and PinPair gives
    /// pin pairs or xSignal classes. Any other type, or an unknown name, yields null.
    /// </summary>
    private static ISchConstraintObject GetConstraintObjectRelatedToScopeData(ScopeType scopeType, string scopeName, bool isClass, NetHierarchyResult hierarchy)
    {
        ISchConstraintObject constraintObject = null;
        switch (scopeType)
        {
            case ScopeType.Net:
            {
                if (!isClass)
                {
                    if (hierarchy.Nets.TryGetValue(scopeName, out var constraintNet))
                    {
                        constraintObject = constraintNet;
                    }
                }
                else
                {
                    if (hierarchy.NetClasses.TryGetValue(scopeName, out var constraintNetClass))
                    {
                        constraintObject = constraintNetClass;
                    }
                }

                break;
            }

            case ScopeType.DiffPair:
            {
                if (!isClass)
                {
                    if (hierarchy.DifferentialPairs.TryGetValue(scopeName, out var constraintDiffPair))
                    {
                        constraintObject = constraintDiffPair;
                    }
                }
                else
                {
                    if (hierarchy.DifferentialPairClasses.TryGetValue(scopeName, out var constraintDiffPairClass))
                    {
                        constraintObject = constraintDiffPairClass;
                    }
                }

                break;
            }

            case ScopeType.XNet:
            {
                if (!isClass)
                {
                    if (hierarchy.XNets.TryGetValue(scopeName, out var constraintXNet))
                    {
                        constraintObject = constraintXNet;
                    }
                }
                else
                {
                    if (hierarchy.XNetsClasses.TryGetValue(scopeName, out var constraintXNetClass))
                    {
                        constraintObject = constraintXNetClass;
                    }
                }

                break;
            }

            case ScopeType.PinPair:
            {
                if (!isClass)
                {
                    if (hierarchy.PinPairs.TryGetValue(scopeName, out var constraintPinPair))
                    {
                        constraintObject = constraintPinPair;
                    }
                }
                else
                {
                    if (hierarchy.XSignalClasses.TryGetValue(scopeName, out var constraintxSignalClass))
                    {
                        constraintObject = constraintxSignalClass;
                    }
                }

                break;
            }
        }

        return constraintObject;
    }

    /// <summary>
    /// An empty identity means no set is assigned. Nothing is added in that case.
    /// </summary>
    private static void UpdateRuleSet(string identity, ISchConstraintObject constraintObject)
    {
        if (string.IsNullOrEmpty(identity)) return;
        constraintObject.AddConstraintSet(identity);
    }

    /// <summary>
    /// Rules that came from an imported directive are never preserved. Any other rule is preserved
    /// when its source board name differs from the current board name, ignoring case, with a null
    /// current board treated as empty. For example, source "B" and current "A" gives true, while
    /// source "a" and current "A" gives false.
    /// </summary>
    private bool ShouldPreserveRule(IRuleData ruleData, string currentBoard)
    {
        if (!string.IsNullOrEmpty(ruleData.ImportedDirective))
        {
            return false;
        }

        return !string.Equals(ruleData.SrcBoardName, currentBoard ?? string.Empty, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Overload that ignores no rule kinds.
    /// </summary>
    private void SaveConstraints(IScopeData scopeData,
        bool isDefaultScope,
        IReadOnlyDictionary<RuleType, IRuleData> rulesByTypeMap,
        AddOrUpdateConstraintDelegate addOrUpdateDelegate)
    {
        SaveConstraints(scopeData, isDefaultScope, rulesByTypeMap, ShouldRuleBeIgnoredDefaultFunc, addOrUpdateDelegate);
    }

    /// <summary>
    /// Writes each rule in the map through the given delegate. Ignored kinds and virtual rules are
    /// skipped. A board rule object is built and exported to parameters, the rule is named
    /// "Schematic &lt;kind text&gt;", and its scope expression is set. The attributes string is
    /// corrected for custom topology and replaced by any imported directive.
    /// </summary>
    private void SaveConstraints(IScopeData scopeData,
        bool isDefaultScope,
        IReadOnlyDictionary<RuleType, IRuleData> rulesByTypeMap,
        Func<TRuleKind, bool> shouldRuleBeIgnoredFunc,
        AddOrUpdateConstraintDelegate addOrUpdateDelegate)
    {
        if (Repository.DataProvider.GetSourceBoard() is not IPCB_Board4 board)
            return;

        var scopeParser = new ScopeGroupExpressionParser();
        foreach (var rule in rulesByTypeMap)
        {
            var ruleKind = rule.Key.ToRuleKind();
            if (shouldRuleBeIgnoredFunc.Invoke(ruleKind) || rule.Key.IsVirtualRule())
                continue;

            var constraint = board.CreateRuleObject(ruleKind);
            constraint.SetState_Board(board);

            // A null parameter list skips only this rule; the rest of the map is still written.
            var parameterList = PcbIntf.CreateParameterList();
            if (parameterList is null)
                continue;

            var ruleData = rule.Value;
            PcbIntegrationMapper.MapDataToPcbRule(ruleData, constraint, Repository.BoardInformation);
            ((IPCB_PrimitiveSerialize)constraint).ExportToParameters(parameterList);

            var constraintName = DefineSchConstraintName(ruleKind);
            // The second scope passed to the store is "All" for every rule written here.
            var scopeExpression = DefineSchConstraintScopeExpression(scopeData, isDefaultScope, ruleKind, scopeParser);

            // Unlike the matrix exports, the source board recorded here is the rule's own source
            // board name.
            AddSourceBoardParameter(parameterList, ruleData.SrcBoardName);
            DefineSchConstraintDescriptionAndAttributesString(parameterList, out var description, out var attributesString);

            CorrectSchConstraintDescriptionAndAttributesStringIfNeeded(ruleData, ref description, ref attributesString);
            OverrideSchConstraintAttributesStringIfNeeded(ruleData, ref attributesString);

            var schConstraint = addOrUpdateDelegate(ruleData.UniqueId, (int)ruleKind, constraintName, description, scopeExpression, "All", ruleData.Comment, attributesString, ShouldPreserveRule(ruleData, PcbHelper.GetDocumentName(board)));
            // A rule that had no unique id takes the one the store returned, so the next export
            // updates the same store constraint instead of adding a new one.
            if (schConstraint != null) ruleData.SetUniqueIdIfEmpty(schConstraint.GetUniqueId());
        }
    }

    /// <summary>
    /// Makes sure the ordinary matrix has a row for every unpacked clearance constraint and a
    /// column for every one of its to-scopes. It then removes the rows and columns that no longer
    /// match the document by name.
    /// </summary>
    private void ExportClearanceMatrixScopes(ISchConstraintClearancesMatrix schClearancesMatrix,
       IConstraintDocument document, NetHierarchyResult hierarchy)
    {
        var unpackedGroups = Repository.Groups.UnpackGroups(document, false).Values;
        foreach (var clearanceConstraint in unpackedGroups)
        {
            // An unresolved row scope maps to NullKey, so its columns are added to the All row.
            var fromObject = GetFromObject(hierarchy, clearanceConstraint);
            if (!hierarchy.FromScope.TryGetValue(fromObject, out var matrixFromScope))
            {
                matrixFromScope = schClearancesMatrix.AddClearancesMatrixFromScope(fromObject == NullKey ? null : (ISchConstraintObject)fromObject);
                hierarchy.FromScope.Add(fromObject, matrixFromScope);
            }

            foreach (var scopeToLayerRuleMap in clearanceConstraint.ScopesToClearanceRulesMap)
            {
                var constraintToObject = GetToObject(hierarchy, scopeToLayerRuleMap.Key);

                if (!hierarchy.ToScope.TryGetValue(matrixFromScope, out var toScopeList))
                {
                    toScopeList = [];
                    hierarchy.ToScope.Add(matrixFromScope, toScopeList);
                }

                // A column is added only when no existing column of this row refers, by reference,
                // to the same object. A null object stands for the All column.
                if (toScopeList.All(item => !ReferenceEquals(item.GetConstraintObject(), constraintToObject)))
                    toScopeList.Add(matrixFromScope.AddClearancesMatrixToScope(constraintToObject));
            }
        }

        // Remove the clearances matrix scopes that are not longer in the constraint document
        foreach (var schClearancesMatrixFromScope in hierarchy.FromScope)
        {
            var fromScopeName = schClearancesMatrixFromScope.Key == NullKey
                ? "All"
                : ((ISchConstraintObject)schClearancesMatrixFromScope.Key).GetName();
            // Row names are compared exactly, case-sensitively, with the scope names of the
            // unpacked groups. A row whose name has no matching group is removed from the store.
            var clearanceConstraint = unpackedGroups.FirstOrDefault(item => string.Equals(item.Scope.Name, fromScopeName));
            if (clearanceConstraint != null)
            {
                var clearanceMatrixOp2Map = hierarchy.ToScope.FirstOrDefault(item => item.Key == schClearancesMatrixFromScope.Value);
                if (!clearanceMatrixOp2Map.Equals(default(KeyValuePair<ISchConstraintClearancesMatrixFromScope, List<ISchConstraintClearancesMatrixToScope>>)))
                {
                    foreach (var clearanceMatrixToScope in clearanceMatrixOp2Map.Value)
                    {
                        var toScopeName = clearanceMatrixToScope.GetConstraintObject() == null
                            ? "All"
                            : clearanceMatrixToScope.GetConstraintObject().GetName();
                        // Columns of a kept row are removed when no to-scope of the group has that
                        // name. The column list in the snapshot is not pruned.
                        if (clearanceConstraint.ScopesToClearanceRulesMap.All(item => !string.Equals(item.Key.Name, toScopeName)))
                        {
                            schClearancesMatrixFromScope.Value.RemoveClearancesMatrixToScope(
                                clearanceMatrixToScope);
                        }
                    }
                }
            }
            else
            {
                schClearancesMatrix.RemoveClearancesMatrixFromScope(schClearancesMatrixFromScope.Value);
            }
        }
    }

    /// <summary>
    /// Each TryGet helper answers only for its own scope type and class flag. For a given scope, at
    /// most one of the six can succeed, so the order of the chains below does not change the
    /// result. Names are looked up ignoring case.
    /// </summary>
    private static bool TryGetConstraintNet(NetHierarchyResult hierarchy, IScopeData rowScope, ScopeType rowScopeType, bool isRowScopeClass, out ISchConstraintNet constraintNet)
    {
        constraintNet = null;
        if (rowScopeType != ScopeType.Net || isRowScopeClass)
            return false;

        return hierarchy.Nets.TryGetValue(rowScope.Name, out constraintNet);
    }

    private static bool TryGetConstraintNetClass(NetHierarchyResult hierarchy, IScopeData rowScope, ScopeType rowScopeType, bool isRowScopeClass, out ISchConstraintNetClass constraintNetClass)
    {
        constraintNetClass = null;

        if (rowScopeType != ScopeType.Net || !isRowScopeClass)
            return false;

        return hierarchy.NetClasses.TryGetValue(rowScope.Name, out constraintNetClass);
    }

    private static bool TryGetConstraintDiffPair(NetHierarchyResult hierarchy, IScopeData rowScope, ScopeType rowScopeType, bool isRowScopeClass, out ISchConstraintDifferentialPair constraintDiffPair)
    {
        constraintDiffPair = null;

        if (rowScopeType != ScopeType.DiffPair || isRowScopeClass)
            return false;

        return hierarchy.DifferentialPairs.TryGetValue(rowScope.Name, out constraintDiffPair);
    }

    private static bool TryGetConstraintDiffPairClass(NetHierarchyResult hierarchy, IScopeData rowScope, ScopeType rowScopeType, bool isRowScopeClass, out ISchConstraintDifferentialPairClass constraintDiffPairClass)
    {
        constraintDiffPairClass = null;

        if (rowScopeType != ScopeType.DiffPair || !isRowScopeClass)
            return false;

        return hierarchy.DifferentialPairClasses.TryGetValue(rowScope.Name, out constraintDiffPairClass);
    }

    private static bool TryGetConstraintXNet(NetHierarchyResult hierarchy, IScopeData rowScope, ScopeType rowScopeType, bool isRowScopeClass, out ISchConstraintxNet constraintXNet)
    {
        constraintXNet = null;

        if (rowScopeType != ScopeType.XNet || isRowScopeClass)
            return false;

        return hierarchy.XNets.TryGetValue(rowScope.Name, out constraintXNet);
    }

    private static bool TryGetConstraintXNetClass(NetHierarchyResult hierarchy, IScopeData rowScope, ScopeType rowScopeType, bool isRowScopeClass, out ISchConstraintxNetClass constraintXNetClass)
    {
        constraintXNetClass = null;

        if (rowScopeType != ScopeType.XNet || !isRowScopeClass)
            return false;

        return hierarchy.XNetsClasses.TryGetValue(rowScope.Name, out constraintXNetClass);
    }

    /// <summary>
    /// Row object for a clearance constraint's own scope. The All scope, and any scope the snapshot
    /// cannot resolve, both yield NullKey, which is the All row's key.
    /// </summary>
    private static object GetFromObject(NetHierarchyResult hierarchy,
        IClearanceConstraintData clearanceConstraint)
    {
        var rowScope = clearanceConstraint.Scope;
        var rowScopeType = rowScope.ScopeType;
        var isRowScopeClass = rowScope.IsClass;
        var objFrom = (object)NullKey;

        if (rowScope.ScopeType == ScopeType.All)
            return objFrom;

        if (TryGetConstraintNet(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintNet))
        {
            objFrom = constraintNet;
        }
        else if (TryGetConstraintNetClass(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintNetClass))
        {
            objFrom = constraintNetClass;
        }
        else if (TryGetConstraintDiffPair(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintDiffPair))
        {
            objFrom = constraintDiffPair;
        }
        else if (TryGetConstraintDiffPairClass(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintDiffPairClass))
        {
            objFrom = constraintDiffPairClass;
        }
        else if (TryGetConstraintXNet(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintXNet))
        {
            objFrom = constraintXNet;
        }
        else if (TryGetConstraintXNetClass(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintXNetClass))
        {
            objFrom = constraintXNetClass;
        }

        return objFrom;
    }

    /// <summary>
    /// Same resolution for a bare scope. It is used by the same-net export, which checks for
    /// NullKey itself.
    /// </summary>
    private static object GetFromObject(NetHierarchyResult hierarchy, IScopeData rowScope)
    {
        var rowScopeType = rowScope.ScopeType;
        var isRowScopeClass = rowScope.IsClass;
        var objFrom = (object)NullKey;

        if (rowScope.ScopeType == ScopeType.All)
            return objFrom;

        if (TryGetConstraintNet(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintNet))
        {
            objFrom = constraintNet;
        }
        else if (TryGetConstraintNetClass(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintNetClass))
        {
            objFrom = constraintNetClass;
        }
        else if (TryGetConstraintDiffPair(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintDiffPair))
        {
            objFrom = constraintDiffPair;
        }
        else if (TryGetConstraintDiffPairClass(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintDiffPairClass))
        {
            objFrom = constraintDiffPairClass;
        }
        else if (TryGetConstraintXNet(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintXNet))
        {
            objFrom = constraintXNet;
        }
        else if (TryGetConstraintXNetClass(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintXNetClass))
        {
            objFrom = constraintXNetClass;
        }

        return objFrom;
    }


    /// <summary>
    /// Column object for a to-scope. It yields null for the All scope or an unresolved scope, which
    /// matches the All column when columns are compared by reference.
    /// </summary>
    private static ISchConstraintObject GetToObject(NetHierarchyResult hierarchy,
        IScopeData scopeToLayerScope)
    {
        var rowScope = scopeToLayerScope;
        var rowScopeType = rowScope.ScopeType;
        var isRowScopeClass = rowScope.IsClass;
        ISchConstraintObject objTo = null;

        if (rowScope.ScopeType == ScopeType.All)
            return objTo;

        if (TryGetConstraintNet(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintNet))
        {
            objTo = constraintNet;
        }
        else if (TryGetConstraintNetClass(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintNetClass))
        {
            objTo = constraintNetClass;
        }
        else if (TryGetConstraintDiffPair(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintDiffPair))
        {
            objTo = constraintDiffPair;
        }
        else if (TryGetConstraintDiffPairClass(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintDiffPairClass))
        {
            objTo = constraintDiffPairClass;
        }
        else if (TryGetConstraintXNet(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintXNet))
        {
            objTo = constraintXNet;
        }
        else if (TryGetConstraintXNetClass(hierarchy, rowScope, rowScopeType, isRowScopeClass, out var constraintXNetClass))
        {
            objTo = constraintXNetClass;
        }

        return objTo;
    }

    /// <summary>
    /// Writes ordinary clearance rules into existing matrix cells. The cells come from
    /// ExportClearanceMatrixScopes, and a row or column missing from the snapshot is skipped.
    /// Constraints without rules and missing scopes are skipped. Without a source board, the
    /// preservation check is bypassed.
    /// </summary>
    private void ExportClearanceMatrix(IConstraintDocument document, NetHierarchyResult hierarchyMap, bool ignorePadToPad)
    {
        var board = Repository.DataProvider.GetSourceBoard() as IPCB_Board4;

        var scopeParser = new ScopeGroupExpressionParser();
        var consummedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        var unpackedGroups = Repository.Groups.UnpackGroups(document, true);
        var clearanceConstraintSets = CollectConstraintSets(unpackedGroups);
        foreach (var clearanceConstraint in unpackedGroups)
        {
            if (clearanceConstraint.Value.Rules.Count == 0 || clearanceConstraint.Key.IsMissing)
                continue;

            var fromObject = GetFromObject(hierarchyMap, clearanceConstraint.Value);
            if (hierarchyMap.FromScope.TryGetValue(fromObject, out var schCompoundMatrixFromScope))
            {
                foreach (var scopeToLayerRuleMap in clearanceConstraint.Value.ScopesToClearanceRulesMap)
                {
                    ISchConstraintObject constraintToObject;
                    if (hierarchyMap.ToScope.TryGetValue(schCompoundMatrixFromScope, out var schCompoundMatrixToScopeList))
                    {
                        constraintToObject = GetToObject(hierarchyMap, scopeToLayerRuleMap.Key);
                        var schCompoundMatrixToScope = schCompoundMatrixToScopeList.FirstOrDefault(item => ReferenceEquals(item.GetConstraintObject(), constraintToObject));
                        if (schCompoundMatrixToScope is null)
                            continue;

                        // All() returns true on an empty sequence, so a cell whose layer map has
                        // no Clearance-type rule also counts as preserved and keeps its current
                        // constraints.
                        if (board is not null
                            && scopeToLayerRuleMap.Value.Values.Where(x => x.RuleType == RuleType.Clearance).All(x => ShouldPreserveRule(x, PcbHelper.GetDocumentName(board))))
                        {
                            schCompoundMatrixToScope.PreserveCurrentConstraints(Repository.Rules.ClearanceGetIgnorePadToPadIsChanged(), ignorePadToPad);
                            continue;
                        }

                        // Add a default constraint for this scope, just for excluding this scope from same net constraints (need to have the same number of constraints in both matrices)
                        var name = PcbHelper.GenerateRuleName(ruleType: RuleType.Clearance, consummedNames, suffix: scopeToLayerRuleMap.Key.Name);
                        consummedNames.Add(name);
                        schCompoundMatrixToScope.AddOrUpdateDefaultConstraint(null, (int)TRuleKind.eRule_Clearance, name, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, default, default);

                        AddOrUpdateClearancesMatrixConstraint addOrUpdateClearancesMatrixConstraint = schCompoundMatrixToScope.AddOrUpdateConstraint;
                        SaveClearanceConstraints(clearanceConstraint.Key, scopeToLayerRuleMap.Key, scopeToLayerRuleMap.Value,
                            consummedNames, scopeParser, addOrUpdateClearancesMatrixConstraint);
                        // The cell's set identity comes from the both-way map built by
                        // CollectConstraintSets. Cells without an assignment get an empty
                        // identity.
                        UpdateClearanceMatrix(clearanceConstraint.Key, scopeToLayerRuleMap.Key, clearanceConstraintSets, schCompoundMatrixToScope);
                    }
                }
            }

        }
    }

    /// <summary>
    /// Writes each creepage rule of an unpacked clearance constraint as a standalone store
    /// constraint, but only where the matching matrix cell exists. It then removes store creepage
    /// constraints whose ids were not written.
    /// </summary>
    private void ExportCreepageRules(ISchConstraintsManager schConstraintsManager, IConstraintDocument document, NetHierarchyResult hierarchyMap)
    {
        var scopeParser = new ScopeGroupExpressionParser();
        var consummedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var consummedConstraintIds = new HashSet<Guid>();

        var unpackedGroups = Repository.Groups.UnpackGroups(document, true);
        var clearanceConstraintSets = CollectConstraintSets(unpackedGroups);
        foreach (var clearanceConstraint in unpackedGroups)
        {
            if (clearanceConstraint.Key.IsMissing)
                continue;

            var fromObject = GetFromObject(hierarchyMap, clearanceConstraint.Value);
            if (hierarchyMap.FromScope.TryGetValue(fromObject, out var schCompoundMatrixFromScope))
            {
                foreach (var scopeToLayerRuleMap in clearanceConstraint.Value.ScopesToCreepageRulesMap)
                {
                    if (hierarchyMap.ToScope.TryGetValue(schCompoundMatrixFromScope, out var schCompoundMatrixToScopeList))
                    {
                        var constraintToObject = GetToObject(hierarchyMap, scopeToLayerRuleMap.Key);
                        var schCompoundMatrixToScope = schCompoundMatrixToScopeList.FirstOrDefault(item => ReferenceEquals(item.GetConstraintObject(), constraintToObject));
                        if (schCompoundMatrixToScope is null)
                            continue;

                        AddOrUpdateClearancesMatrixCreepageConstraint addOrUpdateClearancesMatrixCreepageConstraint = schConstraintsManager.AddOrUpdateCreepageConstraint;
                        SaveClearanceCreepageConstraints(clearanceConstraint.Key, scopeToLayerRuleMap.Key, scopeToLayerRuleMap.Value,
                            consummedNames, scopeParser, addOrUpdateClearancesMatrixCreepageConstraint);
                        UpdateClearanceMatrix(clearanceConstraint.Key, scopeToLayerRuleMap.Key, clearanceConstraintSets, schCompoundMatrixToScope);
                        // The id is parsed after the save. A rule that had no id by then makes
                        // Guid.Parse throw.
                        consummedConstraintIds.Add(Guid.Parse(scopeToLayerRuleMap.Value.UniqueId));
                    }
                }
            }
        }

        // remove the creepage constraints that are no longer in the constraint document
        foreach (var constraint in hierarchyMap.CreepageConstraints)
        {
            // Only ids recorded above survive. A store creepage constraint whose cell was skipped
            // is removed.
            if (!consummedConstraintIds.Contains(constraint.Key))
            {
                schConstraintsManager.RemoveCreepageConstraint(constraint.Value);
            }
        }
    }

    /// <summary>
    /// Same flow as ExportCreepageRules, for z-axis clearance rules and the store's z-axis
    /// constraints.
    /// </summary>
    private void ExportZAxisClearanceRules(ISchConstraintsManager schConstraintsManager, IConstraintDocument document, NetHierarchyResult hierarchyMap)
    {
        var scopeParser = new ScopeGroupExpressionParser();
        var consummedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var consummedConstraintIds = new HashSet<Guid>();

        var unpackedGroups = Repository.Groups.UnpackGroups(document, true);
        var clearanceConstraintSets = CollectConstraintSets(unpackedGroups);
        foreach (var clearanceConstraint in unpackedGroups)
        {
            if (clearanceConstraint.Key.IsMissing)
                continue;

            var fromObject = GetFromObject(hierarchyMap, clearanceConstraint.Value);
            if (hierarchyMap.FromScope.TryGetValue(fromObject, out var schCompoundMatrixFromScope))
            {
                foreach (var scopeToLayerRuleMap in clearanceConstraint.Value.ScopesToZAxisClearanceRulesMap)
                {
                    if (hierarchyMap.ToScope.TryGetValue(schCompoundMatrixFromScope, out var schCompoundMatrixToScopeList))
                    {
                        var constraintToObject = GetToObject(hierarchyMap, scopeToLayerRuleMap.Key);
                        var schCompoundMatrixToScope = schCompoundMatrixToScopeList.FirstOrDefault(
                            item => ReferenceEquals(item.GetConstraintObject(), constraintToObject));
                        if (schCompoundMatrixToScope is null)
                            continue;

                        AddOrUpdateClearancesMatrixZAxisClearanceConstraint addOrUpdateClearancesMatrixZAxisClearanceConstraint = schConstraintsManager.AddOrUpdateZAxisClearanceConstraint;
                        SaveClearanceZAxisClearanceConstraints(clearanceConstraint.Key, scopeToLayerRuleMap.Key, scopeToLayerRuleMap.Value,
                            consummedNames, scopeParser, addOrUpdateClearancesMatrixZAxisClearanceConstraint);
                        UpdateClearanceMatrix(clearanceConstraint.Key, scopeToLayerRuleMap.Key, clearanceConstraintSets, schCompoundMatrixToScope);
                        consummedConstraintIds.Add(Guid.Parse(scopeToLayerRuleMap.Value.UniqueId));
                    }
                }
            }
        }

        // remove the Z axis clearance constraints that are no longer in the constraint document
        foreach (var constraint in hierarchyMap.ZAxisClearanceConstraints)
        {
            if (!consummedConstraintIds.Contains(constraint.Key))
            {
                schConstraintsManager.RemoveZAxisClearanceConstraint(constraint.Value);
            }
        }
    }

    /// <summary>
    /// Advanced rules whose first scope resolves to a store object are written onto that object,
    /// named "Schematic &lt;kind text&gt;". The other rules go through ShouldOtherRuleBeExported
    /// and are written as standalone constraints. Store other-constraints whose ids were not
    /// written standalone here are removed afterwards.
    /// </summary>
    private void ExportOtherRules(ISchConstraintsManager schConstraintsManager, IConstraintDocument document, NetHierarchyResult hierarchyMap)
    {
        var scopeParser = new ScopeGroupExpressionParser();
        var consummedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var consummedConstraintIds = new HashSet<Guid>();

        if (Repository.DataProvider.GetSourceBoard() is not IPCB_Board4 board)
            return;

        var rulesByTypeMap = document.RulesByTypesMap.Values;
        foreach (var otherRules in rulesByTypeMap)
        {
            foreach (var otherRule in otherRules)
            {
                var constraintObject = GetConstraintObjectRelatedToScopeData(otherRule, hierarchyMap);
                // Rules written onto an object are not added to consummedConstraintIds. A
                // standalone other-constraint with the same id would therefore be removed by the
                // sweep below.
                if (otherRule.IsAdvanced && constraintObject != null)
                {
                    var kind = otherRule.RuleType.ToRuleKind();

                    var constraint = board.CreateRuleObject(kind);
                    constraint.SetState_Board(board);

                    var parameterList = PcbIntf.CreateParameterList();
                    if (parameterList is null)
                        continue;

                    PcbIntegrationMapper.MapDataToPcbRule(otherRule, constraint, Repository.BoardInformation);
                    ((IPCB_PrimitiveSerialize)constraint).ExportToParameters(parameterList);

                    var constraintName = DefineSchConstraintName(kind);

                    AddSourceBoardParameter(parameterList, otherRule.SrcBoardName);
                    DefineSchConstraintDescriptionAndAttributesString(parameterList, out var description, out var attributesString);

                    CorrectSchConstraintDescriptionAndAttributesStringIfNeeded(otherRule, ref description, ref attributesString);
                    OverrideSchConstraintAttributesStringIfNeeded(otherRule, ref attributesString);

                    // The rule's own scope expression is passed unchanged as the first scope, and
                    // "All" as the second.
                    var schConstraint = constraintObject.AddOrUpdateConstraint(otherRule.UniqueId, (int)kind, constraintName, description, otherRule.ScopeExpressionValue, "All", otherRule.Comment, attributesString, ShouldPreserveRule(otherRule, PcbHelper.GetDocumentName(board)));
                    if (schConstraint != null)
                        otherRule.SetUniqueIdIfEmpty(schConstraint.GetUniqueId());
                }
                else if (ShouldOtherRuleBeExported(otherRule))
                {
                    AddOrUpdateOtherConstraint addOrUpdateOtherConstraint = schConstraintsManager.AddOrUpdateOtherConstraint;
                    SaveOtherConstraint(otherRule, consummedNames, scopeParser, addOrUpdateOtherConstraint);
                    consummedConstraintIds.Add(Guid.Parse(otherRule.UniqueId));
                }
            }
        }

        // remove the Other constraints that are no longer in the constraint document
        foreach (var constraint in hierarchyMap.OtherConstraints)
        {
            if (!consummedConstraintIds.Contains(constraint.Key))
            {
                schConstraintsManager.RemoveOtherConstraint(constraint.Value);
            }
        }
    }

    /// <summary>
    /// Adds or updates every imported directive id in the document. Nothing is removed here.
    /// </summary>
    private void ExportImportedDirectiveUniqueIds(ISchConstraintsManager schConstraintsManager, IConstraintDocument document)
    {
        var originalDirectiveParamUniqueIds = document.SchConstraintDirectivesData.ImportedDirectiveUniqueIds;
        foreach (var originalDirectiveParamUniqueId in originalDirectiveParamUniqueIds)
        {
            schConstraintsManager.AddOrUpdateImportedDirectiveUniqueId(originalDirectiveParamUniqueId);
        }
    }

    /// <summary>
    /// Maps each from/to scope pair to its assigned clearance set in both directions. For example,
    /// if A assigns set S to B, both (A, B) and (B, A) map to S. TryAdd keeps the first set found,
    /// so a later assignment of T from B to A is ignored.
    /// </summary>
    private static IReadOnlyDictionary<(IScopeData, IScopeData), IClearanceConstraintSetData> CollectConstraintSets(
        IReadOnlyDictionary<IScopeData, IClearanceConstraintData> clearanceConstraints)
    {
        var constraintSets = new Dictionary<(IScopeData, IScopeData), IClearanceConstraintSetData>();

        foreach (var clearanceConstraint in clearanceConstraints)
        {
            foreach (var assignedConstraint in clearanceConstraint.Value.AssignedConstraintsSets)
            {
                var fromScope = clearanceConstraint.Key;
                var toScope = assignedConstraint.Key;
                var constraintSet = assignedConstraint.Value;

                constraintSets.TryAdd((fromScope, toScope), constraintSet);
                constraintSets.TryAdd((toScope, fromScope), constraintSet);
            }
        }

        return constraintSets;
    }

    /// <summary>
    /// Writes the set identity for the cell, or an empty string when the pair has no assignment.
    /// This replaces whatever identity the cell held before.
    /// </summary>
    private static void UpdateClearanceMatrix(IScopeData fromScope, IScopeData toScope,
        IReadOnlyDictionary<(IScopeData, IScopeData), IClearanceConstraintSetData> constraintSets,
        ISchConstraintClearancesMatrixToScope constraintToScope)
    {
        var identity = string.Empty;
        if (constraintSets.TryGetValue((fromScope, toScope), out var constraintSet))
        {
            identity = constraintSet.Identity.ToString();
        }

        constraintToScope.SetConstraintSet(identity);
    }

    /// <summary>
    /// Writes one matrix constraint per layer for a from/to pair. Each layer's rule is exported as
    /// a different-nets-only clearance. Its scopes are combined with the layer into query
    /// expressions, and the store receives the layer type and id. The rule name is generated once
    /// per layer and recorded in usedNames.
    /// </summary>
    private void SaveClearanceConstraints(IScopeData scope1,
        IScopeData scope2,
        IReadOnlyDictionary<ILayerData, IRuleData> scopeToLayerRuleMap,
        HashSet<string> usedNames,
        ScopeGroupExpressionParser scopeParser,
        AddOrUpdateClearancesMatrixConstraint addOrUpdateClearancesMatrixConstraint)
    {
        if (Repository.DataProvider.GetSourceBoard() is not IPCB_Board4 board)
            return;

        // Top and bottom layers are looked for among the map's own keys. They are used when
        // building layer expressions for every entry.
        var topLayer = scopeToLayerRuleMap.Keys.FirstOrDefault(layerData => layerData.IsTop);
        var bottomLayer = scopeToLayerRuleMap.Keys.FirstOrDefault(layerData => layerData.IsBottom);
        foreach (var layerRuleMap in scopeToLayerRuleMap)
        {
            var ruleData = layerRuleMap.Value;
            var ruleKind = ruleData.RuleType.ToRuleKind();

            var constraint = board.CreateRuleObject(ruleKind);
            constraint.SetState_Board(board);

            var parameterList = PcbIntf.CreateParameterList();
            if (parameterList is null)
                continue;

            PcbIntegrationMapper.MapDataToPcbRule(ruleData, constraint, Repository.BoardInformation);
            if (constraint is IPCB_ClearanceConstraint clearanceConstraint)
            {
                // Only rules that really are clearance constraints get the different-nets scope.
                // Other rule objects are exported as they were mapped.
                clearanceConstraint.SetState_NetScope(TNetScope.eNetScope_DifferentNetsOnly);
            }
            ((IPCB_PrimitiveSerialize)constraint).ExportToParameters(parameterList);

            var constraintName = PcbHelper.GenerateRuleName(ruleType: RuleType.Clearance, usedNames, suffix: scope2?.Name ?? "Clearance");
            // The name is recorded before the layer check below, so a layer skipped for unknown
            // details still uses up its generated name.
            usedNames.Add(constraintName);

            var layerSubScope = layerRuleMap.Key;
            // A null scope and the All scope both give an empty expression before the layer part
            // is added.
            var scopeExpression1 = scope1 == null || scope1.ScopeType == ScopeType.All
                ? string.Empty
                : scopeParser.BuildScopeExpression(scope1);
            var scopeExpression2 = scope2 == null || scope2.ScopeType == ScopeType.All
                ? string.Empty
                : scopeParser.BuildScopeExpression(scope2);

            // spike: the schematic doesn't support querying for board name by matrix constraint
            var query1 = scopeParser.BuildScopeAndLayerExpression(scopeExpression1, layerSubScope, topLayer, bottomLayer);
            var query2 = scopeParser.BuildScopeAndLayerExpression(scopeExpression2, layerSubScope, topLayer, bottomLayer);
            var scopeComments = layerRuleMap.Value.Comment;

            // The source board recorded is the current board's document name, not the rule's own
            // source board.
            AddSourceBoardParameter(parameterList, PcbHelper.GetDocumentName(board));
            DefineSchConstraintDescriptionAndAttributesString(parameterList, out var description, out var attributesString);
            OverrideSchConstraintAttributesStringIfNeeded(ruleData, ref attributesString);

            var overridenClearanceValues = string.Empty;
            if(ruleData is ClearanceData clearanceData)
            {
                // Only ClearanceData carries per-object override pairs. Every other rule type
                // sends an empty string.
                overridenClearanceValues = ClearanceDataHelper.GetOverrideClearancePairs(clearanceData);
            }

            // A layer whose type and id cannot be determined is skipped, and no constraint is
            // written for it.
            if (!SchRuleUtils.TryDefineLayerDetails(layerSubScope, out var layerType, out var layerId))
                continue;

            var schConstraint = addOrUpdateClearancesMatrixConstraint(ruleData.UniqueId, (int)ruleKind, constraintName, description, query1, query2, scopeComments, attributesString, overridenClearanceValues, layerType, layerId);
            if (schConstraint != null)
                ruleData.SetUniqueIdIfEmpty(schConstraint.GetUniqueId());
        }
    }

    /// <summary>
    /// Writes same-net clearance rules into one matrix cell, one constraint per layer. Rules whose
    /// source board differs from the current board keep the cell's current constraints instead. The
    /// top-layer entry becomes the cell's default constraint for all layers. Any other layer is
    /// written only when it matches a paste layer or a board signal layer.
    /// </summary>
    private void SaveClearanceSameNetConstraints(IScopeData scope,
        IReadOnlyDictionary<RuleType, IRuleData> rulesByMap,
        ScopeGroupExpressionParser scopeParser,
        HashSet<string> usedNames,
        AddOrUpdateClearancesMatrixConstraint addOrUpdateClearancesMatrixConstraint,
        AddOrUpdateDefaultClearancesMatrixConstraint addOrUpdateDefaultClearancesMatrixConstraint,
        PreserveCurrentClearanceMatrixConstraints preserveConstraints,
        bool ignorePadToPad)
    {
        if (Repository.DataProvider.GetSourceBoard() is not IPCB_Board4 board)
            return;

        var boardLayerObjects = BoardInformationRepository.GetSignalLayersImpl(board).ToList();
        foreach (var rule in rulesByMap)
        {
            if (rule.Value is not SameNetClearanceData clearanceData)
                continue;

            if (ShouldPreserveRule(clearanceData, PcbHelper.GetDocumentName(board)))
            {
                preserveConstraints(Repository.Rules.ClearanceGetIgnorePadToPadIsChanged(), ignorePadToPad);
                continue;
            }

            // The predefined Layer_1 decides which entry becomes the default constraint. The
            // rule's own top and bottom layers are used only when building layer expressions.
            var topLayer = Repository.BoardInformation.GetPredefinedLayer(LayerType.Layer_1);
            var layerToClearanceMap = clearanceData.LayerToClearancePrimitivesMap;
            var clearanceTopLayer = layerToClearanceMap.Keys.FirstOrDefault(layerData => layerData.IsTop);
            var clearanceBottomLayer = layerToClearanceMap.Keys.FirstOrDefault(layerData => layerData.IsBottom);
            foreach (var layerToClearanceMapValue in layerToClearanceMap)
            {
                var layerSubScope = layerToClearanceMapValue.Key;
                var clearance = layerToClearanceMapValue.Value;

                // spike: No smarts around layer specific clearances just add a rule
                var constraint = (IPCB_ClearanceMatrixConstraint)board.CreateRuleObject(TRuleKind.eRule_Clearance);
                constraint.SetState_Board(board);
                constraint.SetState_Name($"{clearanceData.Name}_{layerSubScope.LayerName}");
                // Pad-to-pad handling comes from the per-layer primitive, not from the rule as a
                // whole.
                constraint.SetState_IgnorePadToPad(clearance.IgnorePadToPadClearance);

                PcbIntegrationMapper.MapDataToPcbRule(clearance, constraint, Repository.BoardInformation);

                // Diff-pair scopes use the differential pair net scope. Every other scope type
                // uses same-net-only.
                constraint.SetState_NetScope(scope.ScopeType == ScopeType.DiffPair ? TNetScope.eDifPairNetScope : TNetScope.eNetScope_SameNetOnly);

                var parameterList = PcbIntf.CreateParameterList();
                ((IPCB_PrimitiveSerialize)constraint).ExportToParameters(parameterList);

                AddSourceBoardParameter(parameterList, clearanceData.SrcBoardName);
                DefineSchConstraintDescriptionAndAttributesString(parameterList, out var description, out var attributesString);

                OverrideSchConstraintAttributesStringIfNeeded(clearanceData, ref attributesString);

                var constraintName = PcbHelper.GenerateRuleName(ruleType: RuleType.Clearance, usedNames, suffix: scope.Name ?? "Clearance");
                usedNames.Add(constraintName);

                // The predefined net class is written with an empty scope expression. Every other
                // scope gets its built expression, used for both sides of the cell.
                var scopeExpression = scope.ScopeType == ScopeType.Net && scope.IsClass && scope.IsPredefined
                    ? string.Empty
                    : scopeParser.BuildScopeExpression(scope);
                var scopeComments = clearance.Comment;
                if (Equals(layerSubScope, topLayer))
                {
                    // The default constraint is written with an empty Guid as its id and
                    // AllLayersId as its layer, and its return value is not used.
                    addOrUpdateDefaultClearancesMatrixConstraint(Guid.Empty.ToString(), (int)TRuleKind.eRule_Clearance, constraintName, description, scopeExpression, scopeExpression, scopeComments, attributesString, default, AllLayersId);
                }
                else
                {
                    // Used only as an existence check: paste top, paste bottom and known board
                    // signal layers pass, and all other layers are skipped.
                    var layerData = GetLayerKeyByLayerSubScope(layerSubScope, boardLayerObjects);
                    if(!layerData.HasValue)
                        continue;

                    // spike: schematic doesn't support querying for board name by matrix constraint
                    var scopeAndLayerExpression = scopeParser.BuildScopeAndLayerExpression(scopeExpression, layerSubScope, clearanceTopLayer, clearanceBottomLayer);

                    if (!SchRuleUtils.TryDefineLayerDetails(layerSubScope, out var layerType, out var layerId))
                        continue;

                    var schConstraint = addOrUpdateClearancesMatrixConstraint(clearance.UniqueId, (int)TRuleKind.eRule_Clearance, constraintName, description, scopeAndLayerExpression, scopeAndLayerExpression, scopeComments, attributesString, string.Empty, layerType, layerId);
                    if (schConstraint != null)
                        clearanceData.SetUniqueIdIfEmpty(schConstraint.GetUniqueId());
                }
            }
        }
    }

    /// <summary>
    /// Writes one creepage rule between two scopes; a null rule or a missing source board writes
    /// nothing. Only a null scope gives an empty expression here. An All scope is still passed to
    /// BuildScopeExpression, unlike in SaveClearanceConstraints.
    /// </summary>
    private void SaveClearanceCreepageConstraints(IScopeData scope1,
        IScopeData scope2,
        IRuleData creepageRule,
        HashSet<string> usedNames,
        ScopeGroupExpressionParser scopeParser,
        AddOrUpdateClearancesMatrixCreepageConstraint addOrUpdateClearancesMatrixCreepageConstraint)
    {
        if (creepageRule == null)
            return;

        if (Repository.DataProvider.GetSourceBoard() is not IPCB_Board4 board)
            return;

        var ruleKind = creepageRule.RuleType.ToRuleKind();

        var constraint = board.CreateRuleObject(ruleKind);
        constraint.SetState_Board(board);

        var parameterList = PcbIntf.CreateParameterList();
        if (parameterList is null)
            return;

        PcbIntegrationMapper.MapDataToPcbRule(creepageRule, constraint, Repository.BoardInformation);
        ((IPCB_PrimitiveSerialize)constraint).ExportToParameters(parameterList);

        // The suffix is the to-scope name, or "Creepage" when there is no to-scope, and the name
        // is added to the shared set so the next generated name differs.
        var constraintName = PcbHelper.GenerateRuleName(ruleType: RuleType.Creepage, usedNames, suffix: scope2?.Name ?? "Creepage");
        usedNames.Add(constraintName);

        var scopeExpression1 = scope1 == null ? string.Empty : scopeParser.BuildScopeExpression(scope1);
        var scopeExpression2 = scope2 == null ? string.Empty : scopeParser.BuildScopeExpression(scope2);

        AddSourceBoardParameter(parameterList, creepageRule.SrcBoardName);
        DefineSchConstraintDescriptionAndAttributesString(parameterList, out var description, out var attributesString);
        OverrideSchConstraintAttributesStringIfNeeded(creepageRule, ref attributesString);

        var schConstraint = addOrUpdateClearancesMatrixCreepageConstraint(creepageRule.UniqueId, (int)ruleKind, constraintName, description, scopeExpression1, scopeExpression2, creepageRule.Comment, attributesString, ShouldPreserveRule(creepageRule, PcbHelper.GetDocumentName(board)));
        if (schConstraint != null)
            creepageRule.SetUniqueIdIfEmpty(schConstraint.GetUniqueId());
    }

    /// <summary>
    /// Same steps as SaveClearanceCreepageConstraints, for z-axis clearance rules, with
    /// "ZAxisClearance" as the fallback name suffix.
    /// </summary>
    private void SaveClearanceZAxisClearanceConstraints(IScopeData scope1,
        IScopeData scope2,
        IRuleData zAxisClearanceRule,
        HashSet<string> usedNames,
        ScopeGroupExpressionParser scopeParser,
        AddOrUpdateClearancesMatrixZAxisClearanceConstraint addOrUpdateClearancesMatrixZAxisClearanceConstraint)
    {
        if (zAxisClearanceRule == null)
            return;

        if (Repository.DataProvider.GetSourceBoard() is not IPCB_Board4 board)
            return;

        var ruleKind = zAxisClearanceRule.RuleType.ToRuleKind();

        var constraint = board.CreateRuleObject(ruleKind);
        constraint.SetState_Board(board);

        var parameterList = PcbIntf.CreateParameterList();
        if (parameterList is null)
            return;

        PcbIntegrationMapper.MapDataToPcbRule(zAxisClearanceRule, constraint, Repository.BoardInformation);
        ((IPCB_PrimitiveSerialize)constraint).ExportToParameters(parameterList);

        var constraintName = PcbHelper.GenerateRuleName(ruleType: RuleType.ZAxisClearance, usedNames, suffix: scope2?.Name ?? "ZAxisClearance");
        usedNames.Add(constraintName);

        var scopeExpression1 = scope1 == null ? string.Empty : scopeParser.BuildScopeExpression(scope1);
        var scopeExpression2 = scope2 == null ? string.Empty : scopeParser.BuildScopeExpression(scope2);

        AddSourceBoardParameter(parameterList, zAxisClearanceRule.SrcBoardName);
        DefineSchConstraintDescriptionAndAttributesString(parameterList, out var description, out var attributesString);
        OverrideSchConstraintAttributesStringIfNeeded(zAxisClearanceRule, ref attributesString);

        var schConstraint = addOrUpdateClearancesMatrixZAxisClearanceConstraint(zAxisClearanceRule.UniqueId, (int)ruleKind, constraintName, description, scopeExpression1, scopeExpression2, zAxisClearanceRule.Comment, attributesString, ShouldPreserveRule(zAxisClearanceRule, PcbHelper.GetDocumentName(board)));
        if (schConstraint != null)
            zAxisClearanceRule.SetUniqueIdIfEmpty(schConstraint.GetUniqueId());
    }

    /// <summary>
    /// Writes a standalone other-constraint under the rule's own name and with its stored scope
    /// expressions, not with generated ones. The name is still added to usedNames.
    /// </summary>
    private void SaveOtherConstraint(IRuleData otherRule,
        HashSet<string> usedNames,
        ScopeGroupExpressionParser scopeParser,
        AddOrUpdateOtherConstraint addOrUpdateOtherConstraint)
    {
        if (Repository.DataProvider.GetSourceBoard() is not IPCB_Board4 board)
            return;

        var ruleKind = otherRule.RuleType.ToRuleKind();

        var constraint = board.CreateRuleObject(ruleKind);
        constraint.SetState_Board(board);

        var parameterList = PcbIntf.CreateParameterList();
        if (parameterList is null)
            return;

        PcbIntegrationMapper.MapDataToPcbRule(otherRule, constraint, Repository.BoardInformation);
        ((IPCB_PrimitiveSerialize)constraint).ExportToParameters(parameterList);

        var constraintName = otherRule.Name;
        usedNames.Add(constraintName);

        var scopeExpression1 = otherRule.ScopeExpressionValue;
        var scopeExpression2 = otherRule.ScopeExpression2Value;

        AddSourceBoardParameter(parameterList, otherRule.SrcBoardName);
        DefineSchConstraintDescriptionAndAttributesString(parameterList, out var description, out var attributesString);
        OverrideSchConstraintAttributesStringIfNeeded(otherRule, ref attributesString);

        var info = new TConstraintInfo
        {
            Id = otherRule.UniqueId,
            Kind = (byte)ruleKind,
            Name = constraintName,
            Description = description,
            Scope1 = scopeExpression1,
            Scope2 = scopeExpression2,
            Comment = otherRule.Comment,
            Attributes = attributesString
        };

        var schConstraint = addOrUpdateOtherConstraint(info, ShouldPreserveRule(otherRule, PcbHelper.GetDocumentName(board)));
        if (schConstraint != null)
            otherRule.SetUniqueIdIfEmpty(schConstraint.GetUniqueId());
    }

    /// <summary>
    /// Paste top and bottom map to fixed gap keys. A signal layer maps to the board signal layer
    /// whose layer id matches. Any other layer, or an unmatched signal layer, yields null.
    /// </summary>
    private static TGapByLayerInfoKey? GetLayerKeyByLayerSubScope(ILayerData layerData, List<IPCB_LayerObject> signalLayers)
    {
        switch (layerData.LayerType)
        {
            case LayerType.SolderPasteTop:
                return new TGapByLayerInfoKey { LayerType = TGapByLayerLayerEnum.eGapByLayerLayerEnumInfoKey_TopPaste };

            case LayerType.SolderPasteBottom:
                return new TGapByLayerInfoKey { LayerType = TGapByLayerLayerEnum.eGapByLayerLayerEnumInfoKey_BottomPaste };

            case LayerType.Signal:
                var signalLayer = signalLayers.FirstOrDefault(layer => layerData.LayerId == layer.V7_LayerID().ID);
                if (signalLayer is null)
                    return null;
                return new TGapByLayerInfoKey { Layer = signalLayer.V7_LayerID() };

            default:
                return null;
        }
    }

    /// <summary>
    /// The display name is "Schematic " followed by the PCB rule-kind text for the kind. For this
    /// to work, every kind passed in must have an entry in cRuleStrings.
    /// </summary>
    private static string DefineSchConstraintName(TRuleKind ruleKind)
    {
        return "Schematic " + RT_PCB.Consts.cRuleStrings[ruleKind];
    }

    /// <summary>
    /// Default-scope rules get the literal "All". Every other rule gets the parser's expression for
    /// its scope; the rule kind is not used.
    /// </summary>
    private static string DefineSchConstraintScopeExpression(IScopeData scopeData, bool isDefaultScope, TRuleKind ruleKind, ScopeGroupExpressionParser scopeParser)
    {
        return isDefaultScope
            ? "All"
            : scopeParser.BuildScopeExpression(scopeData);
    }

    /// <summary>
    /// Reads the description, falling back to empty when it is absent or null. It then removes the
    /// non-required parameters from the list itself, so the caller's list is changed. The remaining
    /// parameters become the attributes string, or an empty string when the list produces null.
    /// </summary>
    private static void DefineSchConstraintDescriptionAndAttributesString(IWideParameterList parameterList, out string description, out string attributesString)
    {
        if (!parameterList.GetState_Parameter("Description", out description) || description == null)
            description = string.Empty;

        foreach (var parameterName in NonRequiredParametersNames)
            parameterList.SetState_RemoveParameter(parameterName);

        attributesString = parameterList.AsWideString() ?? string.Empty;
    }

    private static void CorrectSchConstraintDescriptionAndAttributesStringIfNeeded(IRuleData ruleData, ref string description, ref string attributesString)
    {
        // Only routing topology rules set to Custom are touched. The SCH custom-topology text is
        // replaced by "Custom" in both strings, and the custom topology data is appended when it
        // is not empty.
        if (ruleData is IRoutingTopologyData { Topology: RoutingTopologyType.Custom } topologyData)
        {
            description = description.Replace(SCHInterfaces.Consts.cNetTopologyStrings[SCHInterfaces.TNetTopology.eNetTopology_Custom], "Custom");
            attributesString = attributesString.Replace(SCHInterfaces.Consts.cNetTopologyStrings[SCHInterfaces.TNetTopology.eNetTopology_Custom], "Custom");

            if (!topologyData.TopologyData.IsEmpty)
                AddCustomTopologyData(topologyData.TopologyData, ref attributesString);
        }
    }

    private static void OverrideSchConstraintAttributesStringIfNeeded(IRuleData ruleData, ref string attributesString)
    {
        // we only need to override the attributes string if this was an imported directive, because in that case, what we have as a loaded rule and properties might be incomplete / inaccurate
        if (!string.IsNullOrEmpty(ruleData.ImportedDirective))
        {
            // The directive string replaces the generated attributes completely; no generated
            // parameter is kept.
            attributesString = ruleData.ImportedDirective;
        }
    }

    /// <summary>
    /// Builds a separate parameter list for custom topology data and appends it to the attributes
    /// string after "|". Components are written as "key,a,b,c" entries joined by ";". Class
    /// membership is written as "key,c1:c2" entries, for example "K1,A:B;K2,C". Selected pin pairs
    /// are joined by ",".
    /// </summary>
    private static void AddCustomTopologyData(RoutingTopologyCustomData topologyData, ref string attributesString)
    {
        var parameterList = PcbIntf.CreateParameterList();

        var componentsString = new StringBuilder();
        foreach (var componentEntry in topologyData.Components)
        {
            componentsString.Append($"{componentEntry.Key},{componentEntry.Value.Item1},{componentEntry.Value.Item2},{componentEntry.Value.Item3};");
        }

        if (componentsString.Length > 0)
        {
            componentsString.Length--; // clear out the last ';'
            parameterList.SetState_Parameter("Components", componentsString.ToString());
        }

        // The builder is reused for class membership, so it is cleared after the components have
        // been written.
        componentsString.Clear();
        foreach (var inClassEntry in topologyData.IncludedInClasses)
        {
            componentsString.Append($"{inClassEntry.Key},{string.Join(":", inClassEntry.Value)};");
        }

        if (componentsString.Length > 0)
        {
            componentsString.Length--; // clear out the last ';'
            parameterList.SetState_Parameter("InClasses", componentsString.ToString());
        }

        if (topologyData.SelectedPinPairs.Any())
        {
            parameterList.SetState_Parameter("SelectedPinPairs", string.Join(",", topologyData.SelectedPinPairs));
        }

        // Nothing is appended when no list entry was set and the list produces an empty or null
        // string.
        var data = parameterList.AsWideString();
        if (!string.IsNullOrEmpty(data))
        {
            attributesString += "|" + data;
        }
    }

    /// <summary>
    /// The unit system is stored as its enum name, taken from the repository at the end of the
    /// export.
    /// </summary>
    private static void ExportSettings(ISchConstraintsManager constraintsManager, ISettingsRepository settingsRepository)
    {
        constraintsManager.GetSettings().SetUnitSystem(settingsRepository.GetCurrentUnitSystem().ToString());
    }

    /// <summary>
    /// A null or empty board name leaves the list without a "DOC" parameter.
    /// </summary>
    private void AddSourceBoardParameter(IWideParameterList parameterList, string sourceBoardName)
    {
        if (string.IsNullOrEmpty(sourceBoardName))
            return;

        parameterList.SetState_Parameter("DOC", sourceBoardName);
    }

    /// <summary>
    /// Snapshot shared by all export steps. Named objects are keyed by name, ignoring case. Matrix
    /// rows are keyed by constraint object, or NullKey for the All row, and each row maps to its
    /// list of columns. Constraint sets and standalone constraints are keyed by their Guid ids.
    /// </summary>
    private class NetHierarchyResult
    {
        public Dictionary<string, ISchConstraintNet> Nets { get; } = new(StringComparer.OrdinalIgnoreCase);

        public Dictionary<string, ISchConstraintNetClass> NetClasses { get; } = new(StringComparer.OrdinalIgnoreCase);

        public Dictionary<string, ISchConstraintDifferentialPair> DifferentialPairs { get; } = new(StringComparer.OrdinalIgnoreCase);

        public Dictionary<string, ISchConstraintDifferentialPairClass> DifferentialPairClasses { get; } = new(StringComparer.OrdinalIgnoreCase);

        public Dictionary<string, ISchConstraintPinPair> PinPairs { get; } = new(StringComparer.OrdinalIgnoreCase);

        public Dictionary<string, ISchConstraintxSignalClass> XSignalClasses { get; } = new(StringComparer.OrdinalIgnoreCase);

        public Dictionary<string, ISchConstraintxNet> XNets { get; } = new(StringComparer.OrdinalIgnoreCase);

        public Dictionary<string, ISchConstraintxNetClass> XNetsClasses { get; } = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Row keys use the key objects' default equality. Lookups work only with the same object
        /// instances that are stored in the name dictionaries above.
        /// </summary>
        public Dictionary<object, ISchConstraintClearancesMatrixFromScope> FromScope { get; } = [];

        public Dictionary<ISchConstraintClearancesMatrixFromScope, List<ISchConstraintClearancesMatrixToScope>> ToScope { get; } = [];

        public Dictionary<object, ISchConstraintClearancesMatrixFromScope> FromSameNetScope { get; } = [];

        public Dictionary<ISchConstraintClearancesMatrixFromScope, List<ISchConstraintClearancesMatrixToScope>> ToSameNetScope { get; } = [];

        public Dictionary<Guid, ISchConstraintSet> ConstraintSets { get; } = [];

        public Dictionary<Guid, ISchConstraint> CreepageConstraints { get; } = [];

        public Dictionary<Guid, ISchConstraint> ZAxisClearanceConstraints { get; } = [];

        public Dictionary<Guid, ISchConstraint> OtherConstraints { get; } = [];
    }

    /// <summary>
    /// Adapts a store class to IConstraintObjectsContainer. With no class set, the count is 0 and
    /// adds and removes do nothing.
    /// </summary>
    private class ConstraintClassWrapper : IConstraintObjectsContainer
    {
        public ISchConstraintClass ConstraintClass { get; set; }

        public ISchConstraintObject GetConstraintObject(int index)
        {
            return ConstraintClass?.GetConstraintObject(index);
        }

        public int GetConstraintObjectsCount()
        {
            return ConstraintClass?.GetConstraintObjectCount() ?? default;
        }

        public void AddConstraintObject(ISchConstraintObject constraintObject)
        {
            ConstraintClass?.AddConstraintObject(constraintObject);
        }

        public void RemoveConstraintObject(ISchConstraintObject constraintObject)
        {
            ConstraintClass?.RemoveConstraintObject(constraintObject);
        }
    }

    /// <summary>
    /// Adapts an xNet's member nets to IConstraintObjectsContainer. The `as` cast turns any non-net
    /// object into null before it reaches the xNet.
    /// </summary>
    private class ConstraintXNetWrapper : IConstraintObjectsContainer
    {
        public ISchConstraintxNet ConstraintXNet { get; set; }

        public ISchConstraintObject GetConstraintObject(int index)
        {
            return ConstraintXNet?.GetConstraintNet(index);
        }

        public int GetConstraintObjectsCount()
        {
            return ConstraintXNet?.GetConstraintNetCount() ?? default;
        }

        public void AddConstraintObject(ISchConstraintObject constraintObject)
        {
            ConstraintXNet?.AddConstraintNet(constraintObject as ISchConstraintNet);
        }

        public void RemoveConstraintObject(ISchConstraintObject constraintObject)
        {
            ConstraintXNet?.RemoveConstraintNet(constraintObject as ISchConstraintNet);
        }
    }
}
