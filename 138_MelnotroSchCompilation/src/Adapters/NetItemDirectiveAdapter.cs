/*
 * Adapts a schematic directive (parameter set, differential pair, probe or no-ERC marker) to the
 * net item interface. Its parameter list is built lazily on first use by CollectParameters. That
 * method first reads values from the constraints data, keyed by the nets the directive touches. It
 * then gathers the directive's own parameters into a collector and, for parameter sets and probes,
 * evaluates formulas. It finally wraps each entry as a ParameterAdapter and sorts them. Every DM_
 * parameter accessor reads that one cached list, so indexes, counts and lookups stay consistent.
 * The NoErc helpers return neutral defaults for all other directive kinds.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.AdaptersUtils.Constraints;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Core.Constraints;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Data;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Utils;
using Rt_Schematic;
using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters
{
    public class NetItemDirectiveAdapter : NetItemAdapter
    {
        /// <summary>
        /// Because the list is lazy, OwnerDocument and the project data are read on the first
        /// parameter access, not in the constructor. The owner document must therefore resolve by
        /// then.
        /// </summary>
        private readonly Lazy<IReadOnlyList<ParameterAdapter>> parameters;
        public new ObjectInfo? Info => base.Info as ObjectInfo;
        public DirectiveObject DirectiveObject { get; }
        public DirectiveDataAdapter DirectiveData { get; }

        public NetItemDirectiveAdapter(
            Layer3Id id,
            HierarchyPath hierarchyPath,
            ObjectInfo info,
            Func<Layer2Id, HierarchyPath, DocumentAdapter?> ownerDocumentProvider,
            INetItemIdProvider idProvider,
            DirectiveObject directiveObject) 
            : base(id, hierarchyPath, info, ownerDocumentProvider, idProvider)
        {
            DirectiveObject = directiveObject;
            // Created after DirectiveObject is assigned, so the adapter it receives already
            // carries its directive.
            DirectiveData = new DirectiveDataAdapter(this);
            parameters = new Lazy<IReadOnlyList<ParameterAdapter>>(CollectParameters);
        }
        
        /// <summary>
        /// Copy-style constructor that keeps the other adapter's hierarchy path, info and owner
        /// document provider. It takes a new id and directive object, and it uses the empty id
        /// provider rather than the other adapter's provider. The Info! assertion assumes the
        /// source adapter has an ObjectInfo.
        /// </summary>
        public NetItemDirectiveAdapter(
            Layer3Id id,
            NetItemDirectiveAdapter other,
            DirectiveObject directiveObject) 
            : this(id, other.HierarchyPath, other.Info!, other.GetOwnerDocumentProvider(), NetItemsIdsProvider.EmptyIdProvider,
                directiveObject)
        {
        }

        /// <summary>
        /// Runs once, through the Lazy in the constructor, and the result is cached for the
        /// adapter's lifetime.
        /// </summary>
        private IReadOnlyList<ParameterAdapter> CollectParameters()
        {
            // Entries are keyed by parameter name; AddOrUpdate overwrites an existing entry while
            // TryAdd keeps the first one.
            var parametersCollector = new ParametersCollector(DirectiveObject.GetDirectiveType(), GetCompilationType());
            var projectAdapter = OwnerDocument!.Project;
            // Null when the directive has no nets or is of a kind the constraint lookup does not
            // handle.
            IReadOnlyDictionary<string, string>? constraintManagerParameters = CollectConstraintManagerParameters();
            // The provider holds the same collector instance that is filled below, so evaluating
            // it afterwards sees every parameter added in the switch.
            var parametersProvider = new CompilationParametersProvider(parametersCollector, projectAdapter.ProjectData,
                OwnerDocument.Schematic, this.HierarchyPath, projectAdapter.ProjectOptions, projectAdapter.Annotations, null,
                constraintManagerParameters, projectAdapter.OrigProjectProvider);

            // Other directive kinds, such as NoErc, add nothing and skip formula evaluation, so
            // they end with an empty parameter list.
            switch (DirectiveObject)
            {
                case ParameterSetBase parameterSetBase:
                {
                    AddParametersFromParameterSetBase(parameterSetBase, parametersCollector,
                        out List<ParameterInfo>? netClassParameters, out List<ParameterInfo>? ruleParameters);
                    
                    FormulaEvaluatorUtils.Evaluate(parametersProvider);
                    // Runs after evaluation, so rule parameters get their override raw values only
                    // once formulas have been processed.
                    OverrideRuleParametersRawValuesIfRequired(netClassParameters, ruleParameters);
                    break;
                }
                case Probe probe:
                {
                    AddParametersFromProbe(probe, parametersCollector);
                    FormulaEvaluatorUtils.Evaluate(parametersProvider);
                    break;
                }
            }

            var result = new List<ParameterAdapter>();
            // The key is unused; each entry gets a freshly created Layer3Id, so two adapters never
            // share parameter ids.
            foreach (var (name, info) in parametersCollector.Map)
            {
                result.Add(new ParameterAdapter(Layer3Id.Create(), info, this));
            }
            // Sorting fixes the order that DM_Parameters indexes into and that
            // DM_GetParameterByName scans.
            result.Sort(Comparisons.ParameterAdapterComparison);
            return result;
        }

        /// <summary>
        /// The order of the steps sets precedence. Net classes and rules go in first and
        /// subtype-specific parameters may then overwrite them by name. The generic Parameters list
        /// goes in last through TryAdd, so it never replaces anything added earlier. Each out list
        /// stays null when its source is empty, and OverrideRuleParametersRawValuesIfRequired
        /// relies on that to skip.
        /// </summary>
        private void AddParametersFromParameterSetBase(ParameterSetBase parameterSetBase, ParametersCollector parametersCollector,
            out List<ParameterInfo>? netClassParameters, out List<ParameterInfo>? ruleParameters)
        {
            netClassParameters = default;

            foreach (Parameter netClassParameter in parameterSetBase.GetNetClasses())
            {
                var info = new ParameterInfo(netClassParameter);
                parametersCollector.AddOrUpdate(netClassParameter.Name, info);

                // The list is allocated only on the first item, so null reliably means no net
                // class parameters were found.
                netClassParameters ??= new List<ParameterInfo>();
                netClassParameters.Add(info);
            }

            ruleParameters = default;
            foreach (Parameter ruleParameter in parameterSetBase.GetRules())
            {
                var info = new ParameterInfo(ruleParameter);
                parametersCollector.AddOrUpdate(ruleParameter.Name, info);

                ruleParameters ??= new List<ParameterInfo>();
                ruleParameters.Add(info);
            }

            // A ParameterSet contributes its component classes. A DifferentialPair contributes its
            // pair parameter and pair net classes, overwriting same-named entries from the net
            // class and rule loops.
            if (parameterSetBase is ParameterSet parameterSet)
            {
                foreach (Parameter componentClass in parameterSet.GetComponentClasses())
                {
                    parametersCollector.AddOrUpdate(componentClass.Name, new ParameterInfo(componentClass));
                }
            }
            else if (parameterSetBase is DifferentialPair differentialPair)
            {
                parametersCollector.AddOrUpdate(differentialPair.GetDifferentialPairParameter().Name, 
                    new ParameterInfo(differentialPair.GetDifferentialPairParameter()));
                foreach (Parameter netClassParameter in differentialPair.GetDifferentialPairNetClasses())
                {
                    parametersCollector.AddOrUpdate(netClassParameter.Name, new ParameterInfo(netClassParameter));
                }
            }
            
            foreach (var parameter in parameterSetBase.Parameters)
            {
                // Names that ParameterUtils recognises as directive parameter names are excluded
                // from the generic list.
                if (ParameterUtils.IsDirectiveParameterName(parameter.Name) == false)
                {
                    parametersCollector.TryAdd(parameter.Name, new ParameterInfo(parameter));
                }
            }
        }

        private void AddParametersFromProbe(Probe probe, ParametersCollector parametersCollector)
        {
            foreach (Parameter parameter in probe.GetParameters())
            {
                parametersCollector.AddOrUpdate(parameter.Name, new ParameterInfo(parameter));
            }
            
            // Added last with AddOrUpdate, so the Probe entry is always "True" even if the probe
            // carries a parameter of that name.
            parametersCollector.AddOrUpdate("Probe", new ParameterInfo("Probe", "True"));
        }

        /// <summary>
        /// The source is chosen by net count. No nets returns null. A single net uses the
        /// differential pair's pair parameter and net class ids when the directive is a pair, and
        /// otherwise that net's constraints. Several nets use the pair's net classes for a
        /// differential pair or the net classes for other parameter sets. Any other case returns
        /// null.
        /// </summary>
        private IReadOnlyDictionary<string, string>? CollectConstraintManagerParameters()
        {
            var constraintsData = OwnerDocument!.Project.CompiledData.ConstraintsData;
            // Resolves this object's occurrence from its handle, then asks the owner document
            // which nets that directive occurrence attaches to.
            var id = OwnerDocument.Project.CompiledData.GetObjectsOccurrencesCollector().GetObjectDetails(DM_SchHandle());
            var nets = OwnerDocument.GetDirectiveNets(id).ToList();

            if (nets.IsEmpty())
            {
                return default;
            }

            if (nets.Count == 1)
            {
                if (DirectiveObject is DifferentialPair differentialPair)
                {
                    List<string> differentialPairUniqueIds = new List<string>
                    {
                        differentialPair.GetDifferentialPairParameter().GetUniqueId()
                    };
                    List<string> netClassUniqueIds = differentialPair.GetDifferentialPairNetClasses()
                        .Select(parameter => parameter.GetUniqueId())
                        .ToList();
                    return ConstraintManagerParametersUtils.CollectConstraintParametersFromDifferentialPair(
                        constraintsData, differentialPairUniqueIds,
                        netClassUniqueIds);
                }
                return ConstraintManagerParametersUtils.CollectConstraintParameters(constraintsData, nets[0]);
            }

            // Checked before ParameterSetBase, so a differential pair takes the pair-class path
            // rather than the generic net class path.
            if (DirectiveObject is DifferentialPair directiveDifferentialPair)
            {
                var netClassUniqueIds = directiveDifferentialPair.GetDifferentialPairNetClasses().Select(parameter => parameter.GetUniqueId()).ToList();
                return ConstraintManagerParametersUtils.CollectConstraintParametersFromDifferentialPairClass(constraintsData, netClassUniqueIds, true);
            }

            if (DirectiveObject is ParameterSetBase parameterSetBase)
            {
                var netClassUniqueIds = parameterSetBase.GetNetClasses().Select(parameter => parameter.GetUniqueId()).ToList();
                return ConstraintManagerParametersUtils.CollectConstraintParametersFromNetClass(constraintsData, netClassUniqueIds);
            }

            return default;
        }

        /// <summary>
        /// Appends the net class values to every rule's raw value and escapes the separators. For
        /// example, net classes "A" and "B" with rule raw value "Width=5" give
        /// "Width=5|ClassNames=A;B", which becomes "Width{}5[]ClassNames{}A;B". An empty raw value
        /// yields "ClassNames{}A;B". Nothing happens unless both lists exist.
        /// </summary>
        private void OverrideRuleParametersRawValuesIfRequired(IReadOnlyList<ParameterInfo>? netClassParameters,
            IReadOnlyList<ParameterInfo>? ruleParameters)
        {
            if (netClassParameters == null || ruleParameters == null)
            {
                return;
            }

            string netClasses =
                $"ClassNames={string.Join(";", netClassParameters.Select(netClassParameter => netClassParameter.Value))}";

            foreach (var ruleParameter in ruleParameters)
            {
                string previousValue = ruleParameter.RawValue;
                // The bar separator is added only when a previous value exists. The Replace calls
                // also rewrite any "|" or "=" already in the previous value or in the class names.
                string newValue = (previousValue + (previousValue.Length == 0 ? string.Empty : "|") + netClasses)
                    .Replace("|", "[]")
                    .Replace("=", "{}");
                ruleParameter.SetOverrideRawValue(newValue);
            }
        }

        internal override IDMObjectType ObjectType() => IDMObjectType.eDirective;
        
        public IReadOnlyList<ParameterAdapter> GetParameters() => parameters.Value;
        /// <summary>
        /// These NoErc helpers fall back to false, an empty sequence or null when the directive is
        /// not a NoErc.
        /// </summary>
        public bool IsNoErc() => (DirectiveObject as NoErc) is not null;
        public bool GetSuppressAll() => (DirectiveObject as NoErc)?.GetSuppressAll() ?? false;
        public IEnumerable<TErrorKind> GetErrorKindSetToSuppress() => (DirectiveObject as NoErc)?.GetErrorKindSetToSuppress() ?? Enumerable.Empty<TErrorKind>();
        public string? GetConnectionPairsToSuppress() => (DirectiveObject as NoErc)?.GetConnectionPairsToSuppress();
        /// <summary>
        /// The index refers to the sorted list built by CollectParameters; an index outside 0 to
        /// DM_ParameterCount()-1 throws.
        /// </summary>
        public override RT_Workspace.IParameter DM_Parameters(int argIndex) => parameters.Value[argIndex];
        public override int DM_ParameterCount() => parameters.Value.Count;

        /// <summary>
        /// NoErc directives report a fixed kind string, and all others defer to the base
        /// implementation.
        /// </summary>
        public override string DM_ObjectKindString()
        {
            if (IsNoErc())
            {
                return "No ERC";
            }
            return base.DM_ObjectKindString();
        }

        /// <summary>
        /// Passes the cached parameter list and the owner project's data, schematic, options,
        /// annotations and original project provider into the shared calculation helper.
        /// </summary>
        public override string DM_CalculateParameterValue(RT_Workspace.IParameter argParameter)
        {
            var projectAdapter = OwnerDocument!.Project;
            return GetCalculatedParameterValue(argParameter, GetObjectId(), parameters.Value!, projectAdapter.ProjectData, OwnerDocument.Schematic, HierarchyPath,
                projectAdapter.ProjectOptions, projectAdapter.Annotations, projectAdapter.OrigProjectProvider);
        }
        
        public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdDirective;

        public override string? DM_GetStringParameterValue(string argParameterName)
        {
            return DM_GetParameterByName(argParameterName)?.DM_Value();
        }

        public override RT_Workspace.IParameter? DM_GetParameterByName(string argParameterName)
        {
            // The match is case-insensitive and returns the first match in sorted order, or null
            // when no name matches.
            return parameters.Value.FirstOrDefault(p => string.Equals(p.DM_Name(), argParameterName, StringComparison.OrdinalIgnoreCase));
        }

        public override ISchDataObject? GetSourceObject() => (GetCoreObject() as DirectiveObject)?.SchData;
        /// <summary>
        /// Only the three handled directive kinds are exposed; any other yields null, which also
        /// makes GetSourceObject return null.
        /// </summary>
        public override ICoreObject? GetCoreObject() => DirectiveObject switch
        {
            NoErc noErc => noErc,
            ParameterSetBase parameterSetBase => parameterSetBase,
            Probe probe => probe,
            _ => null
        };
        public override string? DM_ParentID() => null;

        public override bool DM_IsInferredFromHarness() => UDMUtils.IsInferredFromHarness(Info!);
    }
}
