using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Collections.Interfaces;
using Melnotro.Sch.Compilation.Adapters.Constraints;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.Collectors;

/// <summary>
/// Collects rule adapters and sorts them, renaming net classes to the generated names that
/// directives map to.
/// </summary>
public sealed class DirectiveRuleAdaptersCollector : RuleAdaptersCollector
{
    private readonly IConstraintsData constraintsData;
    private readonly IReadOnlyMultiMap<string, string> netClassesNamesMappings;
    
    public DirectiveRuleAdaptersCollector(DocumentFlattenedAdapter docFlattenedAdapter, ConstraintsManagerAdapter? constraintsManagerAdapter, IReadOnlyMultiMap<string, string> netClassesNamesMappings)
        : base(docFlattenedAdapter, constraintsManagerAdapter)
    {
        constraintsData = docFlattenedAdapter.Project.CompiledData.ConstraintsData;
        this.netClassesNamesMappings = netClassesNamesMappings;
    }

    public IReadOnlyList<RuleAdapter> CollectDirectiveRuleAdapters(IReadOnlyList<NetClassAdapter> netClassAdapters,
        IReadOnlyList<DifferentialPairClassAdapter> differentialPairClassAdapters)
    {
        var ruleAdapters = CollectRuleAdaptersInternal(netClassAdapters, differentialPairClassAdapters);

        ruleAdapters.Sort(Comparisons.RuleAdapterComparison);

        return ruleAdapters;
    }
    
    /// <summary>
    /// Method to get the all the relevant net class names for an obj.
    /// </summary>
    /// <remarks>
    /// If class names are defined with directives, we have to verify the probability
    /// that this directive and the referenced class class have a cyclic dependency.
    /// If they do we search the generated names on the constraint manager, and if they
    /// match a name generated on the entrance (directive) we must assign the class to
    /// the object that owns de directive, not the generated name because we could not
    /// know if this name is already used in the top document.
    /// </remarks>
    /// <param name="netClassesNames">The net class names defined on the relevant <paramref name="obj"/></param>
    /// <param name="obj">The object owner of the definition of the netClassesNames.</param>
    protected override IReadOnlyList<string> GetNetClassesNamesToUse(string[] netClassesNames, IDMObject obj)
    {
        var netClassesNamesToUse = default(IEnumerable<string>?);

        void AddNetClassNameToUse(string netClassNameToUse)
        {
            netClassesNamesToUse = netClassesNamesToUse == null ? netClassNameToUse.ToSingleItemSequence() : netClassesNamesToUse.Concat(netClassNameToUse);
        }

        foreach (string netClassName in netClassesNames)
        {
            bool shouldUseGeneratedName = true;

            // A name without a mapping is kept as is; a mapped name is replaced by its generated
            // names.
            if (netClassesNamesMappings.TryGetValue(netClassName, out IReadOnlyList<string>? names))
            {
                shouldUseGeneratedName = false;

                foreach (string className in names)
                {
                    // A generated name is used only when its class observes a parameter of this
                    // very object. If any mapped name fails this, the original name is kept as
                    // well.
                    if (constraintsData.TryGetConstraintNetClassByNetClassName(className, out var constraintNetClass)
                        && constraintNetClass.ObservedDirectiveParamsUniqueIds.Any(observedDirectiveParamUniqueId =>
                               UDMUtils.GetObjects(obj.DM_ParameterCount(), obj.DM_Parameters).Any(objParam =>
                                   observedDirectiveParamUniqueId == objParam.DM_UniqueId())))
                    {
                        AddNetClassNameToUse(className);
                    }
                    else
                    {
                        shouldUseGeneratedName = true;
                    }
                }
            }
            
            if(shouldUseGeneratedName)
            {
                AddNetClassNameToUse(netClassName);
            }
        }

        // Case-insensitive dedupe keeps the first spelling; a null result means no names were
        // given, which defers to the base behaviour.
        return netClassesNamesToUse?.Distinct(StringComparer.OrdinalIgnoreCase).ToList() ?? base.GetNetClassesNamesToUse(netClassesNames, obj);
    }
}
