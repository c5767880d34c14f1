/*
 * Describes a part as placed by a project variant that swaps in an alternate library part, while
 * keeping the designator, hierarchy path and custom-annotation flag of the original part it stands
 * in for. The constructor stores exactly one Variation and that variation's alternate library
 * link, and every library-identity getter reads from that link instead of from the part's own
 * data. CollectParameters builds the alternate part's parameter set in four steps: it merges the
 * variation's parameters with the attributes of the original part's parameters, adds model-type
 * parameters, adds virtual parameters the original part has that are still missing, and then
 * evaluates formulas. IsValidForComparison limits comparison to variants whose alternate footprint
 * differs from the original one.
 */
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Utils.FormulaEvaluator;
using Melnotro.Sch.Core.Design; 
using Melnotro.Sch.Core.Extensions; 
using Melnotro.Sch.Core.InterfaceProviders; 
using Melnotro.Sch.Core.Model; 
using Melnotro.Sch.Data.Project; 
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.SignalCreator.Utils; 
using System.Collections.Generic; 
using System.Linq; 
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.SignalCreator.Project;
using rt_basic;
using RT_Library;
using RT_SchDataModel;
using TObjectId = Rt_Schematic.TObjectId;

namespace Melnotro.Sch.SignalCreator.Model;

public sealed class AlternatePartInfo : PartInfo
{
    /// <summary>
    /// Taken from the variation in the constructor; the library-identity getters below read all
    /// their values from it.
    /// </summary>
    private readonly AlternateLibraryLink alternateLibraryLink;

    public override string UniqueId { get; }

    public override bool IsAlternatePart => true;

    /// <summary>
    /// When true, CollectParameters looks up the library counterpart of the Comment parameter with
    /// GetComment rather than by name.
    /// </summary>
    public bool HasComponentDefinition { get; set; } = true;

    /// <summary>
    /// Returns the single variation added by the constructor; AddVariation refuses any further
    /// ones, so First() always returns it.
    /// </summary>
    public Variation Variation => GetVariations().First();

    public override int ProjectVariantIndex => ProjectVariant.Index;

    /// <summary>
    /// Supplies the designator info, hierarchy path and parameter attributes that this alternate
    /// inherits.
    /// </summary>
    public PartInfo OriginalPartInfo { get; }

    /// <summary>
    /// When no designator info is passed, the ??= in the base call fills the parameter with a new
    /// PartFullDesignatorInfo built from the original part's designator info before the base
    /// constructor receives it.
    /// </summary>
    public AlternatePartInfo(Layer3Id id,
                             PartInfo originalPartInfo,
                             string footprint,
                             Part part,
                             ICompiledData compiledData,
                             IEnumerable<PinInfo> pins,
                             Variation variation,
                             ProjectVariant projectVariant,
                             PartFullDesignatorInfo fullDesignatorInfoToUse = null)
        : base(id,
               fullDesignatorInfoToUse ??= new PartFullDesignatorInfo(originalPartInfo.FullDesignatorInfo),
               footprint,
               part,
               originalPartInfo.HierarchyPath,
               originalPartInfo.HasCustomAnnotation,
               compiledData)
    {
        UniqueId = part.GetUniqueId();

        AddPins(pins);
        // Calls the base implementation directly because the override below throws; this is the
        // only path by which a variation gets added.
        base.AddVariation(variation);

        OriginalPartInfo = originalPartInfo;
        ProjectVariant = projectVariant;

        if (variation.AlternateLibraryLink != null)
        {
            alternateLibraryLink = variation.AlternateLibraryLink;
        }
    }

    /// <summary>
    /// Throws every time, which keeps the one-variation rule that the Variation property depends
    /// on.
    /// </summary>
    public override void AddVariation(Variation variation)
    {
        throw new System.InvalidOperationException(
            $"{nameof(AlternatePartInfo)} can keep only own {nameof(Variation)}.");
    }

    /// <summary>
    /// Builds the parameter map in four passes: variation parameters, model-type parameters,
    /// virtual parameters of the original part not yet present, and finally formula evaluation,
    /// which runs only if some value is a formula. The original part's parameters, read through
    /// OriginalPartInfo.GetParameters, supply the description, visibility, virtual and sync flags
    /// for each name they share with the variation.
    /// </summary>
    protected override IReadOnlyDictionary<string, ParameterInfo> CollectParameters(ICompiledData compiledData)
    {
        ProjectData project = compiledData.Project;
        ParametersCollector parametersCollector = new ParametersCollector(TObjectId.eSchComponent, project);

        IReadOnlyDictionary<string, string> variationParameters = Variation.GetParameters();
        IReadOnlyDictionary<string, ParameterInfo> orgParameters = OriginalPartInfo.GetParameters();

        foreach (string variationParameterName in variationParameters.Keys)
        {
            string paramValue = variationParameters[variationParameterName];
            // The marker value "<no parameter>", matched in any case, means the variation removes
            // the parameter: it is skipped when the part has no such parameter, and otherwise kept
            // with an empty value.
            if ("<no parameter>".Equals(paramValue, System.StringComparison.OrdinalIgnoreCase))
            {
                if (Part.GetParameter(variationParameterName) == null)
                {
                    continue;
                }

                paramValue = string.Empty;
            }

            ParameterInfo paramInfo;
            // For a name the original part also has, its attributes are kept, and the library
            // definition's matching parameter supplies the last parameter id and, when found, the
            // parameter data.
            if (orgParameters.TryGetValue(variationParameterName, out ParameterInfo orgParamInfo))
            {
                ISchDataParameter lastParam;
                if (HasComponentDefinition && variationParameterName.Equals("Comment", System.StringComparison.OrdinalIgnoreCase))
                {
                    // Comment is read through GetComment when a component definition exists; any
                    // other name, or Comment without a definition, is looked up by name.
                    lastParam = Variation.PartDefinition?.SchData.GetComment();
                }
                else
                {
                    lastParam = Variation.PartDefinition?.SchData.GetParameterByName(variationParameterName);
                }

                // The id is empty when there is no part definition or no matching parameter.
                string lastParamId = lastParam?.GetUniqueId() ?? string.Empty;

                paramInfo = new ParameterInfo(variationParameterName,
                                              string.Empty,
                                              paramValue,
                                              lastParamId,
                                              orgParamInfo.Description,
                                              orgParamInfo.IsVisible,
                                              orgParamInfo.IsVirtual,
                                              orgParamInfo.AllowLibSync,
                                              orgParamInfo.AllowDbSync);
                if (lastParam != null)
                {
                    paramInfo.SetParameterData(lastParam);
                }
            }
            else
            {
                // A parameter new to this variant gets default attributes: visible only for
                // Comment, virtual only for Designator, and both sync flags on.
                paramInfo = new ParameterInfo(variationParameterName,
                                              string.Empty,
                                              paramValue,
                                              string.Empty,
                                              string.Empty,
                                              "Comment".Equals(variationParameterName,
                                                               System.StringComparison.OrdinalIgnoreCase),
                                              "Designator".Equals(variationParameterName,
                                                                  System.StringComparison.OrdinalIgnoreCase),
                                              true,
                                              true);
            }

            parametersCollector.AddOrUpdate(variationParameterName, paramInfo);
        }

        // Necessary for evaluating 'Model Type.*' formulas
        IEnumerable<(string, string)> modelTypeResult =
            IoCProvider.Resolve<IModelTypesProvider>().GetModelTypes();
        // Each model-type pair gives an implementation kind (Item1) and a parameter name (Item2).
        // The value is the model name of the part's current implementation of that kind, or empty
        // when there is none, and the parameter is added as hidden and virtual.
        foreach ((string, string) modelType in modelTypeResult)
        {
            string currentModelNameValue = string.Empty;
            ISchDataImplementation impl =
                Part.SchData.GetCurrentImplementation(modelType.Item1);
            if (impl != null)
            {
                currentModelNameValue = impl.GetModelName();
            }

            string paramName = modelType.Item2;
            ParameterInfo paramInfo = new ParameterInfo(paramName,
                                                        string.Empty,
                                                        currentModelNameValue,
                                                        string.Empty,
                                                        string.Empty,
                                                        false,
                                                        true,
                                                        false,
                                                        true);
            parametersCollector.AddOrUpdate(paramName, paramInfo);
        }

        // Add the virtual parameters of the original part that are not collected yet
        foreach (ParameterInfo orgParam in orgParameters.Values.Where(orgParam =>
                                                                          orgParam.IsVirtual &&
                                                                          !parametersCollector.Map
                                                                                              .ContainsKey(orgParam
                                                                                                          .Name)))
        {
            parametersCollector.AddOrUpdate(orgParam.Name, orgParam);
        }

        ProjectOptions projectOptions = compiledData.ProjectOptions;
        Annotations annotations = compiledData.Annotations;
        // Extra names offered to the full formula evaluator: the alternate footprint and the
        // variant description.
        Dictionary<string, string> additionalParametersMap = new Dictionary<string, string>
                                                             {
                                                                 { "CurrentFootprint", Footprint },
                                                                 { "VariantName", ProjectVariant.Description }
                                                             };

        // Evaluation is skipped when no value is a formula string; EvaluateFast is tried first,
        // and the full evaluator runs only when it returns false.
        if (parametersCollector.Map.Values.Any(p => p.Value.IsFormulaString()))
        {
            if (!parametersCollector.EvaluateFast())
            {
                FormulaEvaluatorUtils.Evaluate(
                    new CompilationParametersProvider(parametersCollector,
                                                      project,
                                                      Part.GetSchematic(project),
                                                      HierarchyPath,
                                                      projectOptions,
                                                      annotations,
                                                      ProjectVariant,
                                                      additionalParametersMap,
                                                      compiledData.OrigProjectProvider));
            }
        }

        return parametersCollector.Map;
    }

    /// <summary>
    /// The designator's stored location is offset by the part's location; for example, a designator
    /// at (10, 5) on a part at (100, 200) yields (110, 205).
    /// </summary>
    public override Point GetDesignatorLocation()
    {
        rt_basic.TLocation loc = Part.SchData.GetDesignator().GetLocation();
        return new Point(loc.X + Part.Location.X, loc.Y + Part.Location.Y);
    }

    public override string GetSourceLibraryName()
    {
        return alternateLibraryLink.SourceLibraryName;
    }

    /// <summary>
    /// GetLibraryReference, GetDesignItemId and GetSymbolReference all return the link's
    /// DesignItemId.
    /// </summary>
    public override string GetLibraryReference()
    {
        return alternateLibraryLink.DesignItemId;
    }

    public override TLibIdentifierKind GetLibIdentifierKind()
    {
        return alternateLibraryLink.LibIdentifierKind;
    }

    public override string GetLibraryIdentifier()
    {
        return alternateLibraryLink.LibraryIdentifier;
    }

    public override string GetDesignItemId()
    {
        return alternateLibraryLink.DesignItemId;
    }

    public override string GetSymbolReference()
    {
        return alternateLibraryLink.DesignItemId;
    }

    public override bool GetUseLibraryName()
    {
        return alternateLibraryLink.UseLibraryName;
    }

    public override bool GetUseDbTableName()
    {
        return alternateLibraryLink.UseDbTableName;
    }

    public override string GetDatabaseTableName()
    {
        return alternateLibraryLink.DatabaseTableName;
    }

    public override string GetVaultGuid()
    {
        return alternateLibraryLink.VaultGuid;
    }

    public override string GetItemGuid()
    {
        return alternateLibraryLink.ItemGuid;
    }

    public override string GetRevisionGuid()
    {
        return alternateLibraryLink.RevisionGuid;
    }

    /// <summary>
    /// True only when the variant overwrites PCB footprints and the footprints of the two owner
    /// parts differ ignoring case; for example, "SOIC8" against "soic8" gives false.
    /// </summary>
    public override bool IsValidForComparison()
    {
        return ProjectVariant.OverwritePcbFootprint &&
               !GetOwnerPart().Footprint.Equals(OriginalPartInfo.GetOwnerPart().Footprint,
                                                System.StringComparison.OrdinalIgnoreCase);
    }
}
