/*
 * Gathers the constraint data that applies to one or more nets into one directive view: rules, net
 * classes, differential pairs, differential pair classes, clearance-matrix entries and a readable
 * scope label. Each list getter and GetDataScope call Initialize first, which fills these lists
 * once and keeps them in fields. With exactly one net adapter, data is read line by line through
 * the owner document's net properties. With any other count, the adapter whose NetName sorts
 * lowest is used, and its classes are found through the constraints manager by matching directive
 * parameter ids. Add and remove follow the same split: they write through net properties, or
 * through the net classes inside a constraint manager transaction.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters.Constraints;
using Melnotro.Sch.Compilation.AdaptersUtils.Constraints;
using Melnotro.Sch.Compilation.AdaptersUtils.Constraints.Rules;
using RT_PropertiesDataModel;
using RT_SchConstraintsManager;
using SCHInterfaces;
using Melnotro.Sch.Base.Extensions;

namespace Melnotro.Sch.Compilation.Adapters.PropertiesDataModel;

/// <summary>
/// The lists are filled once and never rebuilt, so after Initialize has run, later changes reach
/// this instance only through its own add and remove calls.
/// </summary>
public class DirectivePropertiesAdapter : PropertiesAdapterBase, IDirectiveProperties
{
    /// <summary>
    /// Private copy of the nets passed in; its count alone decides between single-net and multi-net
    /// behaviour throughout the class.
    /// </summary>
    private readonly List<NetAdapter> netAdapters;
    /// <summary>
    /// Set at the start of Initialize, before any list is filled, so later calls return at once
    /// even when the first call found no usable net.
    /// </summary>
    private bool initialized;
    /// <summary>
    /// Resource prefix plus a comma-separated list of names; stays null when Initialize finds no
    /// net, no constraints manager adapter or no parameter set.
    /// </summary>
    private string dataScope;
    private List<ISchConstraint> rules;
    private List<ISchConstraintNetClass> netClasses;
    private List<ISchConstraintDifferentialPair> diffPairs;
    private List<ISchConstraintDifferentialPairClass> diffPairClasses;
    private List<ISchConstraintClearancesMatrixConstraint> clearanceMatrixConstraints;

    public DirectivePropertiesAdapter(IEnumerable<NetAdapter> netAdapters, DocumentBaseAdapter ownerDocument)
        : base(ownerDocument)
    {
        // Copying the sequence fixes the net count at construction, so IsSingleNetContext gives
        // the same answer for the life of the object.
        this.netAdapters = new List<NetAdapter>(netAdapters);
    }

    public object GetConstraintRule(int index)
    {
        Initialize();
        // The index is not checked here; a value outside 0..count-1 makes the List indexer throw
        // ArgumentOutOfRangeException.
        return rules[index];
    }

    public int GetConstraintRulesCount()
    {
        Initialize();
        return rules.Count;
    }

    public object GetConstraintNetClass(int index)
    {
        Initialize();
        return netClasses[index];
    }

    public int GetConstraintNetClassesCount()
    {
        Initialize();
        return netClasses.Count;
    }

    public object GetConstraintDiffPair(int index)
    {
        Initialize();
        return diffPairs[index];
    }

    public int GetConstraintDiffPairsCount()
    {
        Initialize();
        return diffPairs.Count;
    }

    public object GetConstraintDiffPairClass(int index)
    {
        Initialize();
        return diffPairClasses[index];
    }

    public int GetConstraintDiffPairClassesCount()
    {
        Initialize();
        return diffPairClasses.Count;
    }

    public object GetConstraintCleranceMatrixRule(int index)
    {
        Initialize();
        return clearanceMatrixConstraints[index];
    }

    public int GetConstraintCleranceMatrixRulesCount()
    {
        Initialize();
        return clearanceMatrixConstraints.Count;
    }

    public string GetDataScope()
    {
        Initialize();
        // Calling Initialize first ensures the label reflects the lazily gathered data, not the
        // initial null.
        return dataScope;
    }

    /// <summary>
    /// Creates or updates a rule identified by uniqueId and returns the constraint object, or null
    /// when no net, line or net class accepted it.
    /// </summary>
    public object AddOrUpdateConstraintRule(string uniqueId, int kind, string name, string description, string attributes)
    {
        // Like the getters, this calls Initialize first, so the lists always exist.
        Initialize();
        // In the single-net case the rule is written into the net's own properties rather than
        // into any net class.
        if (IsSingleNetContext())
        {
            NetAdapter netAdapterToUse = GetNetAdapterToUse();
            if (netAdapterToUse == null)
            {
                return null;
            }

            int lineCount = netAdapterToUse.DM_LineCount();
            // Stops at the first schematic line whose net properties return a constraint, so the
            // rule is stored once, not once per line.
            for (int i = 0; i < lineCount; i++)
            {
                string handle = netAdapterToUse.DM_Lines(i).DM_SchHandle();
                INetProperties netProperties = OwnerDocument.DM_GetNetProperties(handle);
                ISchConstraint schConstraint = (netProperties?.AddOrUpdateConstraintRule(uniqueId, kind, name, description, attributes)) as ISchConstraint;
                if (schConstraint != null)
                {
                    // Contains uses default equality, which guards against adding the same
                    // returned object twice on repeated updates.
                    if (!rules.Contains(schConstraint))
                    {
                        rules.Add(schConstraint);
                    }

                    return schConstraint;
                }
            }
        }
        else
        {
            ISchConstraint newSchConstraint = null;
            // Every net class is updated inside one transaction, so the changes to all classes are
            // grouped.
            ExecuteInConstraintManagerTransaction(() =>
            {
                foreach (var netClass in netClasses.OfType<ConstraintNetClassAdapter>())
                {
                    string scopeExpression = netClass.GetScopeExpression();
                    // Each class gets the rule with its own scope expression and the fixed
                    // condition "All".
                    string conditionExpression = "All";
                    newSchConstraint = netClass.AddOrUpdateConstraint(uniqueId, kind, name, description, scopeExpression, conditionExpression, string.Empty, attributes, false);
                    if (newSchConstraint != null)
                    {
                        // Unlike the single-net path, there is no duplicate check before adding to
                        // the cached list.
                        rules.Add(newSchConstraint);
                    }
                    else
                    {
                        // A null result falls back to the existing constraint with this id;
                        // Guid.Parse throws FormatException if uniqueId is not a GUID.
                        var guid = Guid.Parse(uniqueId);
                        newSchConstraint = netClass.GetConstraint(guid);
                    }

                    // Keeps the directive's parameter set in step with the constraint, whether it
                    // was just created or already existed.
                    AddOrUpdateDirectiveRulesWithSchConstraint(OwnerDocument, (IParameterSet)GetParameterSet(), newSchConstraint);
                }
            });

            // With several net classes, the value from the last class processed is returned; with
            // none, null is returned.
            return newSchConstraint;
        }

        return null;
    }

    /// <summary>
    /// Removes a rule by the same route used to add it, and reports whether anything was removed.
    /// </summary>
    public bool RemoveConstraintRule(object schConstraintObject)
    {
        // Objects that are not ISchConstraint are rejected without touching any data.
        if (schConstraintObject is not ISchConstraint schConstraint)
        {
            return false;
        }

        if (IsSingleNetContext())
        {
            NetAdapter netAdapterToUse = GetNetAdapterToUse();
            if (netAdapterToUse == null)
            {
                return false;
            }

            int lineCount = netAdapterToUse.DM_LineCount();
            // Returns true as soon as one line's net properties report a removal; later lines are
            // not tried.
            for (int i = 0; i < lineCount; i++)
            {
                string handle = netAdapterToUse.DM_Lines(i).DM_SchHandle();
                INetProperties netProperties = OwnerDocument.DM_GetNetProperties(handle);
                if (netProperties != null && netProperties.RemoveConstraintRule(schConstraint))
                {
                    // Only drops the object from the cached list; a missing entry is ignored by
                    // List.Remove.
                    rules.Remove(schConstraint);

                    return true;
                }
            }
        }
        else
        {
            var result = false;
            ExecuteInConstraintManagerTransaction(() =>
            {
                // All net classes are tried, so a rule shared by several classes is removed from
                // each of them.
                foreach (var netClass in netClasses.OfType<ConstraintNetClassAdapter>())
                {
                    if (netClass.RemoveConstraint(schConstraint))
                    {
                        RemoveDirectiveRulesWithSchConstraint((IParameterSet)GetParameterSet(), schConstraint);
                        rules.Remove(schConstraint);
                        result = true;
                    }
                }
            });

            // True when at least one net class removed the constraint.
            return result;
        }

        return false;
    }

    /// <summary>
    /// Reads visibility from the first line whose net properties exist, so only that line decides
    /// the answer.
    /// </summary>
    public bool GetConstraintObjectVisibility(object schConstraint)
    {
        NetAdapter netAdapterToUse = GetNetAdapterToUse();
        if (netAdapterToUse == null)
        {
            return false;
        }

        for (int i = 0; i < netAdapterToUse.DM_LineCount(); i++)
        {
            string handle = netAdapterToUse.DM_Lines(i).DM_SchHandle();
            INetProperties netProperties = OwnerDocument.DM_GetNetProperties(handle);
            if (netProperties != null)
            {
                return netProperties.GetConstraintObjectVisibility(schConstraint);
            }
        }

        return false;
    }

    /// <summary>
    /// Applies the visibility to the first line with net properties and stops, matching the line
    /// that GetConstraintObjectVisibility reads.
    /// </summary>
    public void SetConstraintObjectVisibility(object schConstraint, bool isVisible)
    {
        NetAdapter netAdapterToUse = GetNetAdapterToUse();
        if (netAdapterToUse == null)
        {
            return;
        }

        for (int i = 0; i < netAdapterToUse.DM_LineCount(); i++)
        {
            string handle = netAdapterToUse.DM_Lines(i).DM_SchHandle();
            INetProperties netProperties = OwnerDocument.DM_GetNetProperties(handle);
            if (netProperties != null)
            {
                netProperties.SetConstraintObjectVisibility(schConstraint, isVisible);
                return;
            }
        }
    }

    /// <summary>
    /// Returns null when there is no net adapter or no line has net properties.
    /// </summary>
    public object GetParameterSet()
    {
        NetAdapter netAdapterToUse = GetNetAdapterToUse();
        if (netAdapterToUse == null)
        {
            return null;
        }

        return GetParameterSetFromNetAdapter(netAdapterToUse);
    }

    /// <summary>
    /// Uses the first line whose net properties are found; the parameter sets of later lines are
    /// ignored.
    /// </summary>
    private object GetParameterSetFromNetAdapter(NetAdapter netAdapter)
    {
        int lineCount = netAdapter.DM_LineCount();
        for (int i = 0; i < lineCount; i++)
        {
            string handle = netAdapter.DM_Lines(i).DM_SchHandle();
            INetProperties netProperties = OwnerDocument.DM_GetNetProperties(handle);
            if (netProperties != null)
            {
                return netProperties.GetParameterSet();
            }
        }

        return null;
    }

    private void Initialize()
    {
        if (initialized)
            return;

        // The five lists below are always created, even when the early return that follows leaves
        // them empty, so getters can use them safely.
        initialized = true;
        rules = new List<ISchConstraint>();
        netClasses = new List<ISchConstraintNetClass>();
        diffPairs = new List<ISchConstraintDifferentialPair>();
        diffPairClasses = new List<ISchConstraintDifferentialPairClass>();
        clearanceMatrixConstraints = new List<ISchConstraintClearancesMatrixConstraint>();

        NetAdapter netAdapter = GetNetAdapterToUse();
        if (netAdapter == null)
        {
            return;
        }

        // Example: one net adapter goes to the per-line path; two or more go to the class-based
        // path using the adapter with the lowest name.
        if (IsSingleNetContext())
        {
            InitializeForSingleNetContext(netAdapter);
        }
        else
        {
            InitializeForMultipleNetsContext(netAdapter);
        }
    }

    private bool IsSingleNetContext()
    {
        return netAdapters.Count == 1;
    }

    private void InitializeForSingleNetContext(NetAdapter netAdapter)
    {
        // A handle that appears on several lines is processed only once, so the same net
        // properties are not merged twice.
        var processedHandles = new HashSet<string>();
        for (int i = 0; i < netAdapter.DM_LineCount(); i++)
        {
            var schHandle = netAdapter.DM_Lines(i).DM_SchHandle();
            if (!processedHandles.Add(schHandle))
            {
                continue;
            }

            var netProperties = OwnerDocument.DM_GetNetProperties(schHandle);
            if (netProperties == null)
            {
                continue;
            }

            // Lines that belong to a differential pair are resolved through the constraints
            // manager; any other line copies its net's data directly.
            var parameterSet = netProperties.GetParameterSet() as IParameterSet;
            if (parameterSet != null && parameterSet.IsDifferentialPair())
            {
                InitializeForDifferentialPair(parameterSet);
            }
            else
            {
                InitializeForNet(netProperties);
            }
        }


    }

    private void InitializeForNet(INetProperties netProperties)
    {
        // Each call overwrites dataScope, so with several lines the last one processed decides the
        // label.
        dataScope = Resources.DirectiveProperties_Net + " " + netProperties.GetGlobalName();
        for (int i = 0, count = netProperties.GetConstraintRulesCount(); i < count; i++)
        {
            // Skips rules that do not cast to ISchConstraint and rules whose name and description
            // already appear case-insensitively.
            if (netProperties.GetConstraintRule(i) is ISchConstraint schConstraint && FindPropertiesByNameValue(rules, schConstraint) == null)
            {
                rules.Add(schConstraint);
            }
        }

        for (int i = 0, count = netProperties.GetConstraintNetClassesCount(); i < count; i++)
        {
            var schConstraintNetClass = (ISchConstraintNetClass)netProperties.GetConstraintNetClass(i);
            if (FindPropertiesByNameValue(netClasses, schConstraintNetClass) == null)
            {
                netClasses.Add(schConstraintNetClass);
            }
        }

        for (int i = 0, count = netProperties.GetConstraintDiffPairsCount(); i < count; i++)
        {
            var schConstraintNetClass = (ISchConstraintDifferentialPair)netProperties.GetConstraintDiffPair(i);
            if (FindPropertiesByNameValue(diffPairs, schConstraintNetClass) == null)
            {
                diffPairs.Add(schConstraintNetClass);
            }
        }

        for (int i = 0, count = netProperties.GetConstraintDiffPairClassesCount(); i < count; i++)
        {
            var schConstraintNetClass = (ISchConstraintDifferentialPairClass)netProperties.GetConstraintDiffPairClass(i);
            if (FindPropertiesByNameValue(diffPairClasses, schConstraintNetClass) == null)
            {
                diffPairClasses.Add(schConstraintNetClass);
            }
        }

        for (int i = 0, count = netProperties.GetConstraintCleranceMatrixRulesCount(); i < count; i++)
        {
            var schConstraint = (ISchConstraintClearancesMatrixConstraint)netProperties.GetConstraintCleranceMatrixRule(i);
            // The cast to ISchConstraint selects the name-and-description overload of the
            // duplicate check.
            if (FindPropertiesByNameValue(clearanceMatrixConstraints, (ISchConstraint)schConstraint) == null)
            {
                clearanceMatrixConstraints.Add(schConstraint);
            }
        }
    }

    private void InitializeForDifferentialPair(IParameterSet parameterSet)
    {
        ISchConstraintsManager schConstraintsManager = OwnerDocument.DM_GetSchConstraintsManager();
        // Without the concrete ConstraintsManagerAdapter there is no access to the pair lists or
        // matrices, so nothing is added.
        if (schConstraintsManager is not ConstraintsManagerAdapter schConstraintManager)
        {
            return;
        }

        // Remembers where this call's pairs start so rules are collected only for newly added
        // pairs, not for pairs added by earlier lines.
        int firstNewPairIndex = diffPairs.Count;
        InitializeDifferentialPairs(schConstraintManager, parameterSet);
        InitializeDifferentialPairClasses(schConstraintManager, parameterSet);

        diffPairs.Skip(firstNewPairIndex).ToList().ForEach(constraintDifferentialPair => InitializeRules(schConstraintManager, constraintDifferentialPair));

        // The label joins every pair gathered so far. Example: pairs A and B from two lines give
        // the prefix followed by "A, B".
        string diffPairNames = string.Join(", ", diffPairs.Select(c => c.GetName()));
        dataScope = Resources.DirectiveProperties_DifferentialPair + " " + diffPairNames;
    }

    private void InitializeForMultipleNetsContext(NetAdapter netAdapter)
    {
        ISchConstraintsManager schConstraintsManager = OwnerDocument.DM_GetSchConstraintsManager();
        if (schConstraintsManager is not ConstraintsManagerAdapter schConstraintManager)
        {
            return;
        }

        INetProperties netProperties = null;
        // Each pass replaces netProperties, so only the last line's properties are used, and a
        // null lookup there ends initialization below.
        for (int i = 0; i < netAdapter.DM_LineCount(); i++)
        {
            string schHandle = netAdapter.DM_Lines(i).DM_SchHandle();
            netProperties = OwnerDocument.DM_GetNetProperties(schHandle);
        }

        var parameterSet = netProperties?.GetParameterSet() as IParameterSet;
        if (parameterSet == null)
        {
            return;
        }

        if (parameterSet.IsDifferentialPair())
        {
            // In this case only pair classes are collected, not individual pairs.
            InitializeDifferentialPairClasses(schConstraintManager, parameterSet);

            // Rules are gathered for every class in the list.
            diffPairClasses.ForEach(diffPairClass => InitializeRules(schConstraintManager, diffPairClass));

            string diffPairClassNames = dataScope = string.Join(", ", diffPairClasses.Select(c => c.GetName()));
            dataScope = Resources.DirectiveProperties_DifferentialPairClass + " " + diffPairClassNames;
        }
        else
        {
            InitializeNetClasses(schConstraintManager, parameterSet);
            // Rules are gathered from every net class in the list.
            netClasses.ForEach(constraintNetClass => InitializeRules(schConstraintManager, constraintNetClass));

            {
                string netClassNames = string.Join(", ", netClasses.Select(c => c.GetName()));
                dataScope = Resources.DirectiveProperties_NetClass + " " + netClassNames;
            }
        }
    }

    /// <summary>
    /// Adds each constraint of the given object, skipping name-and-description duplicates, then
    /// adds its entries from both clearance matrices.
    /// </summary>
    private void InitializeRules(ConstraintsManagerAdapter schConstraintManager, ISchConstraintObject constraintObject)
    {
        for (int i = 0, constraintCount = constraintObject.GetConstraintCount(); i < constraintCount; i++)
        {
            ISchConstraint schConstraint = constraintObject.GetConstraint(i);
            if (FindPropertiesByNameValue(rules, schConstraint) == null)
            {
                rules.Add(schConstraint);
            }
        }

        // These matrix entries are added without a duplicate check; the last argument is false for
        // the clearances matrix and true for the same-net one.
        clearanceMatrixConstraints.AddRange(CollectConstraintFromClearanceMatrix(schConstraintManager.GetConstraintClearancesMatrix(), constraintObject, false));
        clearanceMatrixConstraints.AddRange(CollectConstraintFromClearanceMatrix(schConstraintManager.GetConstraintSameNetClearancesMatrix(), constraintObject, true));
    }

    private void InitializeNetClasses(ConstraintsManagerAdapter schConstraintManager, IParameterSet parameterSet)
    {
        IReadOnlyList<string> netClassParametersUniqueIds =
            ConstraintManagerParametersUtils.GetNetClassParametersUniqueIds(parameterSet);
        for (int i = 0, netClassCount = schConstraintManager.GetConstraintNetClassCount(); i < netClassCount; i++)
        {
            var netClass = schConstraintManager.GetConstraintNetClass(i);
            var netClassDirectivesProvider = netClass as ISchConstraintDirectiveObserver;
            // A class matches when any directive parameter id it reports is also among the net
            // class parameter ids of the parameter set; objects that are not observers never
            // match.
            bool netClassContainsDirectiveParams = netClassDirectivesProvider?.GetDirectiveParamsUniqueIdsCount()
                .GetObjects(index => netClassDirectivesProvider.GetDirectiveParamUniqueId(index))
                .Intersect(netClassParametersUniqueIds)
                .Any() ?? false;

            // Skips a class whose name is already listed, ignoring case.
            if (netClassContainsDirectiveParams && FindPropertiesByNameValue(netClasses, netClass) == null)
            {
                netClasses.Add(netClass);
                // The search ends at the first match, so one call adds at most one net class.
                return;
            }
        }
    }

    /// <summary>
    /// Same matching as for net classes, using differential pair parameter ids; at most one pair is
    /// added per call.
    /// </summary>
    private void InitializeDifferentialPairs(ConstraintsManagerAdapter schConstraintManager, IParameterSet parameterSet)
    {
        IReadOnlyList<string> diffPairParametersUniqueIds =
            ConstraintManagerParametersUtils.GetDifferentialPairParametersUniqueIds(parameterSet);
        for (int i = 0, diffCount = schConstraintManager.GetConstraintDifferentialPairCount();
            i < diffCount;
            i++)
        {
            var diffPair = schConstraintManager.GetConstraintDifferentialPair(i);

            var diffPairDirectivesProvider = diffPair as ISchConstraintDirectiveObserver;
            bool diffPairContainsDirectiveParams = diffPairDirectivesProvider?.GetDirectiveParamsUniqueIdsCount()
                .GetObjects(index => diffPairDirectivesProvider.GetDirectiveParamUniqueId(index))
                .Intersect(diffPairParametersUniqueIds)
                .Any() ?? false;

            if (diffPairContainsDirectiveParams && FindPropertiesByNameValue(diffPairs, diffPair) == null)
            {
                diffPairs.Add(diffPair);
                return;
            }
        }
    }

    /// <summary>
    /// Same matching again, using differential pair class parameter ids; at most one class is added
    /// per call.
    /// </summary>
    private void InitializeDifferentialPairClasses(ConstraintsManagerAdapter schConstraintManager, IParameterSet parameterSet)
    {
        IReadOnlyList<string> diffPairClassParametersUniqueIds =
            ConstraintManagerParametersUtils.GetDifferentialPairClassParametersUniqueIds(parameterSet);
        for (int i = 0, diffPairClassCount = schConstraintManager.GetConstraintDifferentialPairClassCount();
            i < diffPairClassCount;
            i++)
        {
            var diffPairClass = schConstraintManager.GetConstraintDifferentialPairClass(i);

            var diffPairClassDirectivesProvider = diffPairClass as ISchConstraintDirectiveObserver;
            bool diffPairClassContainsDirectiveParams =
                diffPairClassDirectivesProvider?.GetDirectiveParamsUniqueIdsCount()
                    .GetObjects(index => diffPairClassDirectivesProvider.GetDirectiveParamUniqueId(index))
                    .Intersect(diffPairClassParametersUniqueIds)
                    .Any() ?? false;

            if (diffPairClassContainsDirectiveParams && FindPropertiesByNameValue(diffPairClasses, diffPairClass) == null)
            {
                diffPairClasses.Add(diffPairClass);
                return;
            }
        }
    }

    /// <summary>
    /// With exactly one adapter, that adapter is returned.
    /// </summary>
    private NetAdapter GetNetAdapterToUse()
    {
        if (netAdapters.Count != 1)
        {
            // For two or more adapters, this gives the one whose NetName compares lowest; for an
            // empty list, MinBy returns null and callers then do nothing.
            return netAdapters.MinBy(n => n.NetName());
        }

        return netAdapters[0];
    }

    /// <summary>
    /// Treats two constraints as the same when both name and description match, ignoring case.
    /// </summary>
    private ISchConstraint FindPropertiesByNameValue(IReadOnlyList<ISchConstraint> list, ISchConstraint other)
    {
        return list.FirstOrDefault(p => string.Equals(p.GetName(), other.GetName(), StringComparison.OrdinalIgnoreCase)
                                        && string.Equals(p.GetDescription(), other.GetDescription(), StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Pairs are compared by name only, ignoring case.
    /// </summary>
    private ISchConstraintDifferentialPair FindPropertiesByNameValue(IReadOnlyList<ISchConstraintDifferentialPair> list, ISchConstraintDifferentialPair other)
    {
        return list.FirstOrDefault(p => string.Equals(p.GetName(), other.GetName(), StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Classes are compared by name only, ignoring case; the result is typed as the base interface,
    /// and callers test it only against null.
    /// </summary>
    private ISchConstraintClass FindPropertiesByNameValue<T>(IReadOnlyList<T> list, T other) where T : ISchConstraintClass
    {
        return list.FirstOrDefault(p => string.Equals(p.GetName(), other.GetName(), StringComparison.OrdinalIgnoreCase));
    }
}
