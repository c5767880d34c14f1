/*
 * Builds the list of PCB design-rule adapters for a flattened schematic by reading 'Rule'
 * parameters off nets, their ports and net-label removed items, components, pins, sheet symbols
 * and the document itself. Each parameter's raw text is split into Name=Value entries, filtered,
 * and turned into a RuleAdapter whose first scope is the owning object's rule scope. The collected
 * list is then compacted: groups of rules identical apart from scope are replaced by one rule
 * scoped to a net class or differential pair class, with removals and additions applied only after
 * each pass over the list. Supply-net rules are then generated for power nets that lack one, and
 * the result is sorted. In new constraints manager mode the constraints manager's rules are
 * returned instead and none of this runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Adapters.Constraints;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.ProjectUtils;
using Melnotro.Sch.SignalCreator.Utils;
using RT_PCB;
using RT_PCB.Tokens;
using RT_ProductFeatureInterfaces;
using RT_Workspace;
using Doc = RT_Workspace.IDocument;

namespace Melnotro.Sch.Compilation.Adapters.Collectors;

/// <summary>
/// Each CollectRuleAdapters call builds a fresh list from the adapters given to the constructor;
/// the only state shared between instances is the cached supply-nets feature flag.
/// </summary>
public class RuleAdaptersCollector
{
    /// <summary>
    /// Source of nets, components, sheet symbols, net classes and differential pair classes. The
    /// document also owns rule parameters of its own and becomes the owner document of generated
    /// supply-net rules.
    /// </summary>
    private readonly DocumentFlattenedAdapter docFlattenedAdapter;
    /// <summary>
    /// Consulted only in new constraints manager mode, where its rules replace everything this
    /// class would collect.
    /// </summary>
    private readonly ConstraintsManagerAdapter constraintsManagerAdapter;
    /// <summary>
    /// Read for NetClassSeparateForBusSections, which turns off the subset check during net class
    /// merging.
    /// </summary>
    private readonly Melnotro.Sch.Data.Project.Project.ProjectClassGenOptions classGenOptions;
    /// <summary>
    /// Parses the name found inside an InNet scope as a differential pair signal, so it can be
    /// matched against differential pair class members.
    /// </summary>
    private readonly DifferentialPairNameResolver differentialPairNameResolver;
    private static bool? autoGenerateSupplyNetsRule;

    /// <summary>
    /// Resolved on first use and kept in a static field, so every instance reuses the same value
    /// afterwards.
    /// </summary>
    private static bool AutoGenerateSupplyNetsRule
        => autoGenerateSupplyNetsRule ??= IoCProvider.Resolve<ISchematicFeatures>().AutoGenerateSupplyNetsRule();

    public RuleAdaptersCollector(DocumentFlattenedAdapter docFlattenedAdapter,
                                 ConstraintsManagerAdapter constraintsManagerAdapter)
    {
        this.docFlattenedAdapter = docFlattenedAdapter;
        this.constraintsManagerAdapter = constraintsManagerAdapter;

        // Both values are read from the project once, at construction.
        classGenOptions = docFlattenedAdapter.Project.ProjectOptions.ClassGenOptions;
        differentialPairNameResolver = docFlattenedAdapter.Project.CompiledData.DifferentialPairNameResolver;
    }

    /// <summary>
    /// Keeps the ClassNames entries exactly as written, whereas CollectRuleAdaptersFromObject
    /// routes them through the overridable GetNetClassesNamesToUse.
    /// </summary>
    public static bool TryCreateRuleAdapterFromParameter(IParameter parameter,
                                                         IDMObject obj,
                                                         out RuleAdapter? ruleAdapter)
        => TryCreateRuleAdapterFromParameter
        (
            parameter,
            obj,
            (netClassesNames, _) => netClassesNames,
            out ruleAdapter
        );

    /// <summary>
    /// Returns true only when an adapter was built. Every early exit leaves ruleAdapter null, so
    /// the 'ruleAdapter != null' returns on those paths yield false.
    /// </summary>
    private static bool TryCreateRuleAdapterFromParameter(IParameter parameter,
                                                          IDMObject obj,
                                                          Func<string[], IDMObject, IReadOnlyList<string>> getNetClassesNamesToUse,
                                                          out RuleAdapter? ruleAdapter)
    {
        ruleAdapter = null;

        // Parameters not named 'Rule' (any case) produce no adapter.
        if (!"Rule".Equals(parameter.DM_Name(), StringComparison.OrdinalIgnoreCase))
            return ruleAdapter != null;

        // Raw text uses '{}' for '=' and either '[]' or '|' between entries, and empty pieces are
        // dropped. Example: 'RuleKind{}K[]Name{}W1[]Priority{}1[]Gap{}5', with K a kind
        // TryGetRuleKind accepts, gives 'RuleKind=K', 'Name=W1', 'Priority=1', 'Gap=5'. RuleKind
        // and Priority are then removed as redundant, W1 becomes the rule name, and 'Gap=5' is the
        // attribute string. Null raw text gives an empty list and so no adapter.
        List<string> ruleParameters = (parameter.DM_RawText() ?? string.Empty).Replace("{}", "=").Split(new[] { "[]", "|" }, StringSplitOptions.RemoveEmptyEntries).ToList();
        string? ruleKindParameter = ruleParameters.FirstOrDefault(ruleParameter => ruleParameter.StartsWith("RuleKind=", StringComparison.OrdinalIgnoreCase));
        // RuleKind is required; a missing entry or a kind name TryGetRuleKind rejects ends with no
        // adapter.
        if (ruleKindParameter is null || !Melnotro.Sch.Base.Utils.BasicTypes.TryGetRuleKind(ruleKindParameter.Substring("RuleKind=".Length), out TRuleKind ruleKind))
            return ruleAdapter != null;

        // Z-axis clearance rules are dropped while that PCB feature is off.
        if (!IoCProvider.Resolve<IPCBFeatures>().ZAxisClearanceRule() && ruleKind == TRuleKind.eRule_ZAxisClearance)
            return false;

        // Name and ClassNames are not in the redundant list, so they survive to be extracted
        // below. RuleKind is removed here because the kind is already held in ruleKind.
        RemoveRedundantRuleParameters(ruleParameters);

        // Declarative PCB Rule Scopes could be available for objects with IDDMObject interface
        string scope1Expression = (obj as IDDMObject)?.GetRuleScope() ?? "All";
        // Rules read from parameters always get 'All' as second scope. The merge passes for net
        // classes require exactly this value.
        string scope2Expression = "All";

        string ruleName;
        // Only the first Name= entry is used; it is removed so it does not reappear in the
        // attribute string. Without it the name is empty.
        string? nameParameter = ruleParameters.FirstOrDefault(ruleParameter => ruleParameter.StartsWith("Name=", StringComparison.OrdinalIgnoreCase));
        if (nameParameter is not null)
        {
            ruleName = nameParameter.Substring("Name=".Length);
            ruleParameters.Remove(nameParameter);
        }
        else
        {
            ruleName = string.Empty;
        }

        IReadOnlyList<string> netClassNames;
        // The value is split on ';', so 'A;B' becomes ["A", "B"] before the delegate may change
        // it. Without a ClassNames entry the adapter carries no class names.
        string? classNamesParameter = ruleParameters.FirstOrDefault(ruleParameter => ruleParameter.StartsWith("ClassNames=", StringComparison.OrdinalIgnoreCase));
        if (classNamesParameter is not null)
        {
            netClassNames = getNetClassesNamesToUse(classNamesParameter.Substring("ClassNames=".Length).Split(';'), obj);
            ruleParameters.Remove(classNamesParameter);
        }
        else
        {
            netClassNames = Array.Empty<string>();
        }

        // GetMatchingRuleAdapters later compares this joined text case-insensitively as a whole,
        // so entry order affects which rules can merge.
        string ruleParametersCollection = string.Join("|", ruleParameters);

        string ruleDescription = parameter.DM_Description();
        // The unique id gets a harness suffix when the parameter comes from a harness-inferred
        // directive; see GetUniqueIdInAppropriateForm.
        string ruleUniqueId = GetUniqueIdInAppropriateForm(parameter);
        Doc ownerDocument = parameter.DM_OwnerDocument();
        // Each adapter gets a fresh Layer3Id, which the merge passes use to track which adapters
        // are already grouped.
        ruleAdapter = new RuleAdapter
        (
            Layer3Id.Create(),
            ruleKind,
            scope1Expression,
            scope2Expression,
            ruleParametersCollection,
            ruleDescription,
            ruleName,
            string.Empty,
            ruleUniqueId,
            ownerDocument,
            netClassNames
        );

        // Only parameters wrapped in ParameterAdapter can carry original owners. Every
        // NetItemDirectiveAdapter among them is recorded on the rule, and other owner kinds are
        // ignored.
        if (parameter is ParameterAdapter parameterAdapter)
            foreach (BaseAdapter owner in parameterAdapter.GetOriginalOwnerObjects())
                if (owner is NetItemDirectiveAdapter directive)
                    ruleAdapter.AddOwnerDirective(directive);

        // Always true here, since ruleAdapter was just assigned.
        return ruleAdapter != null;
    }

    /// <summary>
    /// Appends one adapter per qualifying 'Rule' parameter of obj, in parameter order. Net class
    /// names go through GetNetClassesNamesToUse, which a derived class can override to adjust them
    /// per object.
    /// </summary>
    private void CollectRuleAdaptersFromObject(IDMObject obj, List<RuleAdapter> ruleAdapters)
    {
        foreach (IParameter parameter in obj.DM_ParameterCount().GetObjects(obj.DM_Parameters))
            if (TryCreateRuleAdapterFromParameter(parameter, obj, GetNetClassesNamesToUse, out RuleAdapter? ruleAdapter))
                ruleAdapters.Add(ruleAdapter!);
    }

    // ReSharper disable once UnusedParameter.Global
    protected virtual IReadOnlyList<string> GetNetClassesNamesToUse(string[] netClassesNames, IDMObject obj)
        => netClassesNames;

    /// <summary>
    /// Entries dropped from the attribute string, matched by whole name and case-insensitively
    /// through ParameterNameEquals.
    /// </summary>
    private static readonly string[] RedundantParametersNames =
    [
        "Comment", "Enabled", "Keepout", "Layer", "Locked", "PcbType", "PolygonOutline", "Priority", "RuleKind", "Selection",
        "TearDrop", "Tenting", "TestPoint_Bottom", "TestPoint_Top", "UnionIndex", "Unit", "UserRouted"
    ];

    /// <summary>
    /// Walks backwards so RemoveAt does not shift entries not yet visited. A name matches only as a
    /// whole word: for 'Layer', both 'Layer=1' and a bare 'Layer' are removed.
    /// 'LayerKind=SameLayer' is kept, because the character after 'Layer' is 'K', not '='.
    /// </summary>
    private static void RemoveRedundantRuleParameters(List<string> ruleParameters)
    {
        for (int i = ruleParameters.Count - 1; i >= 0; i--)
        {
            string ruleParameter = ruleParameters[i];
            if (RedundantParametersNames.Any(p => ParameterNameEquals(ruleParameter, p)))
                ruleParameters.RemoveAt(i);
        }
    }

    // 'parameter' should be in such form: 'ParameterName=Value'
    private static bool ParameterNameEquals(string parameter, string expectedName)
        => (parameter.Length <= expectedName.Length || parameter[expectedName.Length] == '=') &&
           parameter.StartsWith(expectedName, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// For a parameter whose original owner is a harness-inferred net item directive, the result is
    /// the parameter's unique id, a hyphen, then the harness entries part of the signal name. Every
    /// other parameter keeps DM_UniqueId unchanged.
    /// </summary>
    private static string GetUniqueIdInAppropriateForm(IParameter parameter)
        // Among all the rules defined on the document, Rule Violations which are bad for ConnectionSignal's allocation are the ones which
        // directly borrow their unique identifier from Schematic Change Directives.
        // As RuleAdapters with that kind of UniqueId are used for Multiple Signal allocation, these UniqueIds should be modified in the appropriate way to be
        // unique. Schematic Change Directives should always have unique identifiers as they have links on them on PCB, which could be broken in case when it
        // won't be the case.
        => parameter is ParameterAdapter parameterAdapter &&
           parameterAdapter.OriginalOwnerObject is NetItemDirectiveAdapter netItemDirectiveAdapter &&
           UDMUtils.IsInferredFromHarness(netItemDirectiveAdapter.Info)
            ? $"{parameter.DM_UniqueId()}-{netItemDirectiveAdapter.Info.HarnessEntriesPath.GetHarnessEntriesPartOfSignalName(null)}"
            : parameter.DM_UniqueId();

    /// <summary>
    /// The constraints manager branch returns that list as it is: no supply-net rules are added and
    /// no sort is applied.
    /// </summary>
    public IReadOnlyList<RuleAdapter> CollectRuleAdapters()
    {
        if (docFlattenedAdapter.Project.IsNewConstraintsManagerModeEnabled())
            return constraintsManagerAdapter.RuleAdapters;

        // Net classes and differential pair classes are copied into lists before collection, so
        // both merge passes see the same sets.
        List<NetClassAdapter> netClassAdapters = docFlattenedAdapter.DM_NetClassCount().GetObjectAdapters<NetClassAdapter>(i => docFlattenedAdapter.DM_NetClasses(i)).ToList();
        List<DifferentialPairClassAdapter> differentialPairClassAdapters =
            docFlattenedAdapter.DM_DifferentialPairClassCount().GetObjectAdapters<DifferentialPairClassAdapter>(i => docFlattenedAdapter.DM_DifferentialPairClasses(i)).ToList();

        List<RuleAdapter> ruleAdapters = CollectRuleAdaptersInternal(netClassAdapters, differentialPairClassAdapters);

        // Supply-net rules are added after merging, so they are never folded into a class rule.
        AddSupplyNetsRuleAdaptersIfRequired(ruleAdapters);

        // Sorting comes last, so merged and generated adapters are ordered by
        // Comparisons.RuleAdapterComparison, not by the order they were appended.
        ruleAdapters.Sort(Comparisons.RuleAdapterComparison);

        return ruleAdapters;
    }

    /// <summary>
    /// Collection order is: nets with their ports and net-label removed items, then components with
    /// their pins, then sheet symbols, then the document. Both merge passes keep untouched adapters
    /// in this order and append merged ones at the end.
    /// </summary>
    protected List<RuleAdapter> CollectRuleAdaptersInternal(IReadOnlyList<NetClassAdapter> netClassAdapters,
                                                            IReadOnlyList<DifferentialPairClassAdapter> differentialPairClassAdapters)
    {
        List<RuleAdapter> ruleAdapters = new List<RuleAdapter>();
        foreach (INet net in docFlattenedAdapter.DM_NetCount().GetObjects(docFlattenedAdapter.DM_Nets))
        {
            CollectRuleAdaptersFromObject(net, ruleAdapters);

            // Removed net items are included only when they are net labels, so rules on labels
            // removed from the net still count. Other removed items are skipped.
            foreach (INetItem netItem in net.DM_PortCount().GetObjects(net.DM_Ports).Concat(net.DM_RemovedNetItemCount().GetObjects(net.DM_RemovedNetItems).Where(removedNetItem => removedNetItem.DM_ObjectKind() == TWorkspaceObjectId.eIdNetLabel)))
                CollectRuleAdaptersFromObject(netItem, ruleAdapters);
        }

        // Collect rule adapters including rules applicable to
        // net items which don't belong to schematic nets
        foreach (IComponent component in docFlattenedAdapter.DM_ComponentCount().GetObjects(docFlattenedAdapter.DM_Components))
        {
            CollectRuleAdaptersFromObject(component, ruleAdapters);

            foreach (INetItem pin in component.DM_PinCount().GetObjects(component.DM_Pins))
                CollectRuleAdaptersFromObject(pin, ruleAdapters);
        }

        // collect rule adapters for sheet symbols
        foreach (ISheetSymbol sheetSymbol in docFlattenedAdapter.DM_SheetSymbolCount().GetObjects(docFlattenedAdapter.DM_SheetSymbols))
            CollectRuleAdaptersFromObject(sheetSymbol, ruleAdapters);

        // collect rule adapters belonging to adapter itself
        CollectRuleAdaptersFromObject(docFlattenedAdapter, ruleAdapters);

        // Net class merging runs first. The differential pair pass then works on its output,
        // including any merged net class rules.
        MergeRuleAdaptersByNetClassAdapters(ruleAdapters, netClassAdapters);
        MergeRuleAdaptersByDifferentialPairClassAdapter(ruleAdapters, differentialPairClassAdapters);

        return ruleAdapters;
    }

    /// <summary>
    /// Adds Supply Net Rules if they are required.
    /// </summary>
    private void AddSupplyNetsRuleAdaptersIfRequired(List<RuleAdapter> ruleAdapters)
    {
        // Nothing is generated while the schematic feature is off.
        if (!AutoGenerateSupplyNetsRule)
            return;

        foreach (NetAdapter netAdapter in docFlattenedAdapter.DM_NetCount().GetObjectAdapters<NetAdapter>(docFlattenedAdapter.DM_Nets))
        {
            // Only nets with at least one power object get a rule. A net that already has a
            // SupplyNets rule parameter keeps that rule instead.
            if (netAdapter.DM_PowerObjectCount() == 0 ||
                netAdapter.TryGetRuleParameterAdapterOfSpecificKind(TRuleKind.eRule_SupplyNets, out _))
                continue;

            string netScopeForRule = netAdapter.DM_FullNetName();
            // The input to GenerateUniqueId joins the full net name, a backslash and the rule
            // kind's id string.
            string ruleUniqueId = UniqueIdUtils.GenerateUniqueId(netScopeForRule + '\\' + RT_PCB.Consts.cRuleIdStrings[TRuleKind.eRule_SupplyNets]);

            // Generated rules use fixed attributes with voltage 0.000. They are scoped to the net,
            // carry no class names and are owned by the flattened document.
            ruleAdapters.Add
            (
                new RuleAdapter
                (
                    Layer3Id.Create(),
                    TRuleKind.eRule_SupplyNets,
                    RuleScopesNamesUtils.ForNet(netScopeForRule),
                    "All",
                    "NETSCOPE=AnyNet|LAYERKIND=SameLayer|VOLTAGE=0.000",
                    "Supply Nets [Voltage = 0.000]",
                    "Schematic Supply Nets",
                    string.Empty,
                    ruleUniqueId,
                    docFlattenedAdapter,
                    ListUtils.EmptyStringList
                )
            );
        }
    }

    /// <summary>
    /// Groups adapters that are identical apart from scope, and for each group tries to replace
    /// them with rules scoped to net classes. Removals and additions are gathered and applied after
    /// the loop, because changing ruleAdapters while enumerating it would throw.
    /// </summary>
    private void MergeRuleAdaptersByNetClassAdapters(List<RuleAdapter>  ruleAdapters,
                                                     IReadOnlyList<NetClassAdapter> netClassAdapters)
    {
        // With no net classes there is nothing to merge into, so the list is left untouched.
        if (netClassAdapters.Count == 0)
            return;

        var processedRuleAdaptersIds = new HashSet<Layer3Id>();
        var newRuleAdapters = new List<RuleAdapter>();
        var ruleAdaptersToRemove = new List<RuleAdapter>();

        // process each rule adapter separately
        foreach (RuleAdapter ruleAdapter in ruleAdapters)
        {
            // Adapters already placed in a group by an earlier iteration are skipped, so each
            // adapter is examined in exactly one group.
            if (processedRuleAdaptersIds.Contains(ruleAdapter.Id))
                continue;

            // search for rule adapters of the same kind and with the same parameters collection
            List<RuleAdapter> matchingRuleAdapters = GetMatchingRuleAdapters(ruleAdapter, ruleAdapters, processedRuleAdaptersIds);
            // The group includes ruleAdapter itself. A count of 1 therefore means no other adapter
            // shares its kind, attributes, description and name.
            if (matchingRuleAdapters.Count <= 1)
                continue;

            // iterate over net classes and check if they could form complete set of such net classes
            // for matching collection of rule adapters
            List<RuleAdaptersMergeInfo> ruleAdaptersMergeInfos = GetRuleAdaptersMergeInfos(matchingRuleAdapters, netClassAdapters);
            // Each collected net class can yield its own merged rule, so one group may produce
            // several new adapters.
            foreach (RuleAdaptersMergeInfo info in ruleAdaptersMergeInfos)
                TryMergeRuleAdaptersUsingMergeInfo(info, ruleAdaptersMergeInfos, newRuleAdapters, ruleAdaptersToRemove);
        }

        // Merged adapters end up after all surviving originals.
        foreach (RuleAdapter ruleAdapter in ruleAdaptersToRemove)
            ruleAdapters.Remove(ruleAdapter);

        ruleAdapters.AddRange(newRuleAdapters);
    }

    /// <summary>
    /// Returns every not yet processed adapter that equals ruleAdapterToMatchWith by kind and by
    /// case-insensitive attributes, description and name, including ruleAdapterToMatchWith itself,
    /// and marks each one processed. Scopes are not compared; this is what lets rules on different
    /// nets fall into one group.
    /// </summary>
    private List<RuleAdapter> GetMatchingRuleAdapters(RuleAdapter ruleAdapterToMatchWith,
                                                      List<RuleAdapter> ruleAdapters,
                                                      HashSet<Layer3Id> processedRuleAdaptersIds)
    {
        bool DoMatch(RuleAdapter ruleAdapter1, RuleAdapter ruleAdapter2)
            => ruleAdapter1.DM_RuleKind() == ruleAdapter2.DM_RuleKind() &&
               string.Equals(ruleAdapter1.DM_Attributes(), ruleAdapter2.DM_Attributes(), StringComparison.OrdinalIgnoreCase) &&
               string.Equals(ruleAdapter1.DM_Description(), ruleAdapter2.DM_Description(), StringComparison.OrdinalIgnoreCase) &&
               string.Equals(ruleAdapter1.DM_RuleName(), ruleAdapter2.DM_RuleName(), StringComparison.OrdinalIgnoreCase);

        List<RuleAdapter> matchingRuleAdapters = new List<RuleAdapter>();
        foreach (RuleAdapter otherRuleAdapter in ruleAdapters)
        {
            if (processedRuleAdaptersIds.Contains(otherRuleAdapter.Id))
                continue;

            if (DoMatch(ruleAdapterToMatchWith, otherRuleAdapter))
            {
                matchingRuleAdapters.Add(otherRuleAdapter);
                processedRuleAdaptersIds.Add(otherRuleAdapter.Id);
            }
        }

        return matchingRuleAdapters;
    }

    /// <summary>
    /// Pairs a net class with the rules from the current group that relate to it.
    /// GetRuleAdaptersMergeInfos only builds one when that list is non-empty.
    /// </summary>
    private struct RuleAdaptersMergeInfo
    {
        public readonly NetClassAdapter MergingNetClassAdapter;
        public readonly IReadOnlyList<RuleAdapter> RuleAdaptersToMerge;

        public RuleAdaptersMergeInfo(NetClassAdapter mergingNetClassAdapter, IReadOnlyList<RuleAdapter> ruleAdaptersToMerge)
        {
            this.MergingNetClassAdapter = mergingNetClassAdapter;
            this.RuleAdaptersToMerge = ruleAdaptersToMerge;
        }
    }

    /// <summary>
    /// A class is collected when a group rule is scoped directly to it, or when it has members and
    /// every member net has a rule scoped to that net which also lists the class. Example: class C
    /// holds N1 and N2, and the group has rules scoped to N1 and N2 that both list C; C is
    /// collected with both. If N2 lacked one, C is collected only if a C-scoped rule exists, and
    /// the N1 rule then stays in its list too.
    /// </summary>
    private List<RuleAdaptersMergeInfo> GetRuleAdaptersMergeInfos(List<RuleAdapter> matchingRuleAdapters,
                                                                  IReadOnlyList<NetClassAdapter> netClassAdapters)
    {
        List<RuleAdaptersMergeInfo> ruleAdaptersMergeInfos = new List<RuleAdaptersMergeInfo>();
        foreach (NetClassAdapter netClassAdapter in netClassAdapters)
        {
            string netClassName = netClassAdapter.Name;
            int netAdaptersCount = netClassAdapter.MemberCount();

            List<RuleAdapter> applicableRuleAdapters = new List<RuleAdapter>();
            // An empty class cannot be covered through its members.
            bool canMergeUsingNetAdapters = netAdaptersCount != 0;

            // check if net gives us a rule adapter which corresponds to current rule adapters
            foreach (NetAdapter netAdapter in netAdaptersCount.GetObjectAdapters<NetAdapter>(i => netClassAdapter.GetMemberObject(i)))
                if (!TryFindRuleAdaptersByNetAdapter(matchingRuleAdapters, netClassName, netAdapter, applicableRuleAdapters))
                    canMergeUsingNetAdapters = false;

            // The class-scoped lookup runs even when all members matched, so a class-scoped rule
            // joins the same list.
            if (TryFindRuleAdaptersByNetClassAdapter(matchingRuleAdapters, netClassAdapter, applicableRuleAdapters) || canMergeUsingNetAdapters)
                ruleAdaptersMergeInfos.Add(new RuleAdaptersMergeInfo(netClassAdapter, applicableRuleAdapters));
        }

        return ruleAdaptersMergeInfos;
    }

    /// <summary>
    /// Adds each group rule that lists netClassName (via DoesBelongToNetClass with true), is scoped
    /// to exactly this net, and has 'All' as second scope. Returns whether any rule matched; rules
    /// already in applicableRuleAdapters are not added again.
    /// </summary>
    private bool TryFindRuleAdaptersByNetAdapter(List<RuleAdapter> matchingRuleAdapters,
                                                 string netClassName,
                                                 NetAdapter netAdapter,
                                                 List<RuleAdapter> applicableRuleAdapters)
    {
        bool belongToNetClass = false;

        foreach (RuleAdapter ruleAdapter in matchingRuleAdapters)
        {
            if (ruleAdapter.DoesBelongToNetClass(netClassName, true) &&
                string.Equals(ruleAdapter.DM_Scope1Expression(), netAdapter.GetRuleScope(), StringComparison.OrdinalIgnoreCase) &&
                string.Equals(ruleAdapter.DM_Scope2Expression(), "All", StringComparison.OrdinalIgnoreCase))
            {
                belongToNetClass = true;
                if (!applicableRuleAdapters.Contains(ruleAdapter))
                    applicableRuleAdapters.Add(ruleAdapter);
            }
        }

        return belongToNetClass;
    }

    /// <summary>
    /// Same lookup as for nets, but the first scope must equal the class's own rule scope and no
    /// class-name membership is required.
    /// </summary>
    private bool TryFindRuleAdaptersByNetClassAdapter(List<RuleAdapter> matchingRuleAdapters,
                                                      NetClassAdapter netClassAdapter,
                                                      List<RuleAdapter> applicableRuleAdapters)
    {
        bool foundRuleAdaptersByNetClassAdapter = false;

        // check if there is a rule adapter with scope1Expression 'InNetClass(netClassName)'
        foreach (RuleAdapter ruleAdapter in matchingRuleAdapters)
        {
            if (string.Equals(ruleAdapter.DM_Scope1Expression(), netClassAdapter.GetRuleScope(),  StringComparison.OrdinalIgnoreCase) &&
                string.Equals(ruleAdapter.DM_Scope2Expression(), "All", StringComparison.OrdinalIgnoreCase))
            {
                foundRuleAdaptersByNetClassAdapter = true;
                if (!applicableRuleAdapters.Contains(ruleAdapter))
                    applicableRuleAdapters.Add(ruleAdapter);
            }
        }

        return foundRuleAdaptersByNetClassAdapter;
    }

    /// <summary>
    /// Builds one merged rule for the info's net class, unless the subset check decides another
    /// collected class covers it.
    /// </summary>
    private void TryMergeRuleAdaptersUsingMergeInfo(RuleAdaptersMergeInfo ruleAdaptersMergeInfoToUse,
                                                    List<RuleAdaptersMergeInfo> ruleAdaptersMergeInfos,
                                                    List<RuleAdapter> ruleAdaptersToAdd,
                                                    List<RuleAdapter> ruleAdaptersToRemove)
    {
        // When net classes are kept separate for bus sections, the subset check is skipped and
        // every collected class gets its own merged rule.
        if (!classGenOptions.NetClassSeparateForBusSections)
        {
            bool isSubsetByParameters = false;
            bool isMergingNetClassIsEncountered = false;

            // isMergingNetClassIsEncountered turns true once this info's own class is reached;
            // after that, a class of equal size also counts as a superset. Example: infos [A, B]
            // with identical members. For A, B comes later, so A is a subset and only loses its
            // rules. For B, A comes first and equal size is rejected, so B gets the merged rule.
            // Only the last of identical classes keeps one.
            foreach (RuleAdaptersMergeInfo anotherRuleAdaptersMergeInfo in ruleAdaptersMergeInfos)
            {
                Layer3Id netClassId = ruleAdaptersMergeInfoToUse.MergingNetClassAdapter.Id;
                if (netClassId.Equals(anotherRuleAdaptersMergeInfo.MergingNetClassAdapter.Id))
                    isMergingNetClassIsEncountered = true;
                else if (IsNetClassAdapterSubsetOfAnotherOne(ruleAdaptersMergeInfoToUse.MergingNetClassAdapter,
                             anotherRuleAdaptersMergeInfo.MergingNetClassAdapter,
                             isMergingNetClassIsEncountered))
                {
                    isSubsetByParameters = true;
                    break;
                }
            }

            if (isSubsetByParameters)
            {
                // rule adapters merging can't be performed if merging netclass is a subset of another one for which merge info was collected;
                // in that case the collected rules are only marked for deletion from initial set
                foreach (RuleAdapter ruleAdapter in ruleAdaptersMergeInfoToUse.RuleAdaptersToMerge)
                    if (!ruleAdaptersToRemove.Contains(ruleAdapter))
                        ruleAdaptersToRemove.Add(ruleAdapter);

                return;
            }
        }

        // remove rule adapters to merge from main collection
        // and add new rule adapter to it
        RuleAdapter firstRuleAdapter = ruleAdaptersMergeInfoToUse.RuleAdaptersToMerge[0];
        // The merged rule copies the first rule's data and unique id, takes the class's rule scope
        // with 'All' as second scope, and carries no class names. RuleAdaptersToMerge is never
        // empty here, so index 0 exists.
        string newRuleScope1Expression = ruleAdaptersMergeInfoToUse.MergingNetClassAdapter.GetRuleScope();
        string newRuleScope2Expression = "All";

        RuleAdapter newRuleAdapter = new RuleAdapter
        (
            Layer3Id.Create(),
            firstRuleAdapter,
            firstRuleAdapter.DM_UniqueId(),
            newRuleScope1Expression,
            newRuleScope2Expression,
            Array.Empty<string>()
        );
        ruleAdaptersToAdd.Add(newRuleAdapter);

        // A rule can feed several merged rules; the Contains check queues it for removal only
        // once.
        foreach (RuleAdapter ruleAdapter in ruleAdaptersMergeInfoToUse.RuleAdaptersToMerge)
            if (!ruleAdaptersToRemove.Contains(ruleAdapter))
                ruleAdaptersToRemove.Add(ruleAdapter);
    }

    /// <summary>
    /// True when every member of netClassAdapterToCheck is also in anotherNetClassAdapter, compared
    /// by Id. A larger class is never a subset, and an equal-sized one is a subset only when
    /// checkIfEqual is set. Example: {N1, N2} is a subset of {N1, N2, N3}, but not of {N1, N3, N4},
    /// because N2 is missing.
    /// </summary>
    private bool IsNetClassAdapterSubsetOfAnotherOne(NetClassAdapter netClassAdapterToCheck,
                                                     NetClassAdapter anotherNetClassAdapter,
                                                     bool checkIfEqual)
    {
        int memberCountOfNetClassAdapterToCheck = netClassAdapterToCheck.MemberCount();
        int memberCountOfAnotherNetClassAdapter = anotherNetClassAdapter.MemberCount();
        if (memberCountOfNetClassAdapterToCheck > memberCountOfAnotherNetClassAdapter ||
            (memberCountOfNetClassAdapterToCheck == memberCountOfAnotherNetClassAdapter && !checkIfEqual))
        {
            return false;
        }

        // The other class's members are listed once, so they are not enumerated again for each
        // checked member.
        List<NetAdapter> anotherNetClassMembers = memberCountOfAnotherNetClassAdapter
            .GetObjectAdapters<NetAdapter>(anotherNetClassAdapter.GetMemberObject).ToList();

        foreach (NetAdapter netAdapterToCheck in memberCountOfNetClassAdapterToCheck
            .GetObjectAdapters<NetAdapter>(netClassAdapterToCheck.GetMemberObject))
        {
            // A single member missing from the other class is enough to return false.
            if (anotherNetClassMembers.All(anotherNetAdapter => !anotherNetAdapter.Id.Equals(netAdapterToCheck.Id)))
                return false;
        }

        return true;
    }

    /// <summary>
    /// Uses the same grouping and deferred update as the net class pass. The differences are that a
    /// class is collected as soon as any group rule targets one of its member pairs, and classes
    /// are never checked against each other as subsets.
    /// </summary>
    private void MergeRuleAdaptersByDifferentialPairClassAdapter(List<RuleAdapter> ruleAdapters,
                                                                 IReadOnlyList<DifferentialPairClassAdapter> differentialPairClassAdapters)
    {
        // With no differential pair classes the list is left untouched.
        if (differentialPairClassAdapters.Count == 0)
            return;

        var processedRuleAdaptersIds = new HashSet<Layer3Id>();
        var newRuleAdapters = new List<RuleAdapter>();
        var ruleAdaptersToRemove = new List<RuleAdapter>();

        // process each rule adapter separately
        foreach (RuleAdapter ruleAdapter in ruleAdapters)
        {
            if (processedRuleAdaptersIds.Contains(ruleAdapter.Id))
                continue;

            // search for rule adapters of the same kind and with the same parameters collection
            List<RuleAdapter> matchingRuleAdapters = GetMatchingRuleAdapters(ruleAdapter, ruleAdapters, processedRuleAdaptersIds);
            // A group of one, which is only ruleAdapter itself, has nothing to merge.
            if (matchingRuleAdapters.Count <= 1)
                continue;

            List<DifferentialPairMergeInfo> ruleAdaptersMergeInfos = GetRuleAdaptersMergeInfos(matchingRuleAdapters, differentialPairClassAdapters);

            foreach (DifferentialPairMergeInfo info in ruleAdaptersMergeInfos)
                TryMergeRuleAdaptersUsingMergeInfo(info, newRuleAdapters, ruleAdaptersToRemove);
        }

        foreach (RuleAdapter ruleAdapter in ruleAdaptersToRemove)
            ruleAdapters.Remove(ruleAdapter);

        ruleAdapters.AddRange(newRuleAdapters);
    }

    /// <summary>
    /// Pairs a differential pair class with the group rules whose scope names one of its member
    /// pairs. It is only built when that list is non-empty.
    /// </summary>
    private struct DifferentialPairMergeInfo
    {
        public readonly DifferentialPairClassAdapter MergingDifferentialPairClassAdapter;
        public readonly IReadOnlyList<RuleAdapter> RuleAdaptersToMerge;

        public DifferentialPairMergeInfo(DifferentialPairClassAdapter mergingDifferentialPairClassAdapter,
                                         IReadOnlyList<RuleAdapter> ruleAdaptersToMerge)
        {
            MergingDifferentialPairClassAdapter = mergingDifferentialPairClassAdapter;
            RuleAdaptersToMerge = ruleAdaptersToMerge;
        }
    }

    /// <summary>
    /// This overload is chosen by the differential pair class list type. It collects one info per
    /// class with at least one matching rule.
    /// </summary>
    private List<DifferentialPairMergeInfo> GetRuleAdaptersMergeInfos(List<RuleAdapter> matchingRuleAdapters,
                                                                      IReadOnlyList<DifferentialPairClassAdapter> differentialPairClassAdapters)
    {
        List<DifferentialPairMergeInfo> mergeInfos = new List<DifferentialPairMergeInfo>();
        foreach (DifferentialPairClassAdapter differentialPairClassAdapter in differentialPairClassAdapters)
        {
            List<RuleAdapter> applicableRuleAdapters = new List<RuleAdapter>();

            if (TryFindRuleAdaptersByDifferentialPairClassAdapter(matchingRuleAdapters, differentialPairClassAdapter, applicableRuleAdapters))
                mergeInfos.Add(new DifferentialPairMergeInfo(differentialPairClassAdapter, applicableRuleAdapters));
        }

        return mergeInfos;
    }

    /// <summary>
    /// Member names go into a HashSet, so each rule's check is a set lookup. A rule qualifies when
    /// its first scope has the InNet form, the name inside parses as a differential pair signal,
    /// and the pair name produced is a class member. Unlike the net class case, the second scope is
    /// not checked.
    /// </summary>
    private bool TryFindRuleAdaptersByDifferentialPairClassAdapter(List<RuleAdapter> matchingRuleAdapters,
                                                                   DifferentialPairClassAdapter differentialPairClassAdapter,
                                                                   List<RuleAdapter> applicableRuleAdapters)
    {
        bool foundRuleAdaptersByDifferentialPairClassAdapter = false;
        var diffPairsMembers = new HashSet<string>();

        for (int i = 0; i < differentialPairClassAdapter.DM_MemberCount(); i++)
        {
            diffPairsMembers.Add(differentialPairClassAdapter.DM_Members(i));
        }

        foreach (RuleAdapter ruleAdapter in matchingRuleAdapters)
        {
            string scope1 = ruleAdapter.DM_Scope1Expression();

            if (TryParseInNetClassScope(scope1, out string scopeDiffPairClassName) &&
                differentialPairNameResolver.TryParseSignalNameAsDiffPair(scopeDiffPairClassName, out DifferentialPairNameInfo scopeDiffPairNameInfo) &&
                diffPairsMembers.Contains(scopeDiffPairNameInfo.Name))
            {
                foundRuleAdaptersByDifferentialPairClassAdapter = true;
                if (!applicableRuleAdapters.Contains(ruleAdapter))
                    applicableRuleAdapters.Add(ruleAdapter);
            }
        }

        return foundRuleAdaptersByDifferentialPairClassAdapter;
    }

    /// <summary>
    /// Builds the merged rule the same way as the net class merge: a fresh id, the first rule's
    /// data and unique id, the class's rule scope, 'All' and no class names. No subset check
    /// applies.
    /// </summary>
    private void TryMergeRuleAdaptersUsingMergeInfo(DifferentialPairMergeInfo differentialPairMergeInfo,
                                                    List<RuleAdapter> ruleAdaptersToAdd,
                                                    List<RuleAdapter> ruleAdaptersToRemove)
    {
        // remove rule adapters to merge from main collection
        // and add new rule adapter to it
        RuleAdapter firstRuleAdapter = differentialPairMergeInfo.RuleAdaptersToMerge[0];
        string newRuleScope1Expression = differentialPairMergeInfo.MergingDifferentialPairClassAdapter.GetRuleScope();
        string newRuleScope2Expression = "All";

        RuleAdapter newRuleAdapter = new RuleAdapter
        (
            Layer3Id.Create(),
            firstRuleAdapter,
            firstRuleAdapter.DM_UniqueId(),
            newRuleScope1Expression,
            newRuleScope2Expression,
            Array.Empty<string>()
        );
        ruleAdaptersToAdd.Add(newRuleAdapter);

        foreach (RuleAdapter ruleAdapter in differentialPairMergeInfo.RuleAdaptersToMerge)
            if (!ruleAdaptersToRemove.Contains(ruleAdapter))
                ruleAdaptersToRemove.Add(ruleAdapter);
    }

    /// <summary>
    /// Drops the five 'InNet' characters plus two more at the front, and two at the end. Example:
    /// "InNet('USB_P')" is 14 characters long, so the substring starts at 7 with length 14 - 9 = 5,
    /// giving USB_P. The prefix test is case-sensitive, unlike the other scope comparisons.
    /// </summary>
    private bool TryParseInNetClassScope(string scope, out string differentialPairClassName)
    {
        if (scope.StartsWith("InNet"))
        {
            differentialPairClassName = scope.Substring("InNet".Length + 2, scope.Length - "InNet".Length - 4);
            return true;
        }

        // Scopes without the prefix report failure with an empty name.
        differentialPairClassName = string.Empty;
        return false;
    }
}
