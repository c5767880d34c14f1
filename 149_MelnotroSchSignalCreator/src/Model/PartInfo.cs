using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Controls;
using Melnotro.Sch.Base.EdpUtils;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.UDM.AdaptersHelpers;
using Melnotro.Sch.Base.Utils.FormulaEvaluator;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.SignalCreator.Extensions;
using Melnotro.Sch.SignalCreator.Log;
using Melnotro.Sch.SignalCreator.ModelUtils;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Utils;
using Sch.Base.Extensions;
using RT_Library;

namespace Melnotro.Sch.SignalCreator.Model;

/// <summary>
/// The Part class represents an instance of a part in the project.
/// </summary>
public class PartInfo : Layer3ObjectBase, IPartInfo
{

    /// <summary>
    /// Either supplied by the caller or filled lazily from the compiled data on first access.
    /// </summary>
    private readonly Lazy<IReadOnlyDictionary<string, ParameterInfo>> parameters;
    private readonly Lazy<IReadOnlyList<string>> componentClasses;

    /// <summary>
    /// Pins added here get their Part set to this instance.
    /// </summary>
    private readonly ObjectInfoCollection<PinInfo> pins = new(4);

    private readonly List<Variation> variations = new();

    private MultiPartInfo? ownerPart;

    /// <summary>
    /// The <see cref="PartFullDesignatorInfo" />, which contains the full design identifier of the component (the physical and logical designator values, including the part).
    /// </summary>
    public PartFullDesignatorInfo FullDesignatorInfo { get; }

    /// <summary>
    /// The what footprint on the schematic has been placed for this part instance.
    /// </summary>
    public string Footprint { get; }

    /// <summary>
    /// The actual non-compiled part on the schematic sheet.
    /// </summary>
    public Part Part { get; }

    /// <summary>
    /// The path upon the hierarchy of schematic sheets to this part instance.
    /// </summary>
    public HierarchyPath HierarchyPath { get; }

    /// <summary>
    /// The what project variant was applied to this part instance.
    /// </summary>
    public ProjectVariant? ProjectVariant { get; protected set; }

    /// <summary>
    /// True if any part replacement happened on this specific instance of the component on the page.
    /// </summary>
    public bool HasCustomAnnotation { get; }

    /// <inheritdoc />
    public virtual string UniqueId => Part.GetUniqueId();

    /// <inheritdoc />
    public virtual bool IsAlternatePart => false;

    /// <inheritdoc />
    public virtual int ProjectVariantIndex => -1;

    public string? EsdKeyComponentId => Part.EsdKeyComponentId;

    /// <summary>
    /// Initializes a new instance of <see cref="PartInfo"/>.
    /// </summary>
    /// <param name="id">A unique identifier for this object.</param>
    /// <param name="fullDesignatorInfo">The full designator of this object.</param>
    /// <param name="footprint">The assigned footprint of this object.</param>
    /// <param name="part">The reference to the schematic part.</param>
    /// <param name="hierarchyPath">Reference to the sheet path of this part instance.</param>
    /// <param name="hasCustomAnnotation">True if part designator has been replaced in this specific instance of the part.</param>
    /// <param name="compiledData">The compiled data.</param>
    /// <param name="parameters">The parameters lazy.</param>
    public PartInfo(Layer3Id id, PartFullDesignatorInfo fullDesignatorInfo, string footprint, Part part,
        HierarchyPath hierarchyPath,
        bool hasCustomAnnotation, ICompiledData compiledData,
        Lazy<IReadOnlyDictionary<string, ParameterInfo>>? parameters = null) 
        : base(id)
    {
        this.FullDesignatorInfo = fullDesignatorInfo;
        this.Footprint = footprint;
        this.Part = part;
        this.HierarchyPath = hierarchyPath;
        this.HasCustomAnnotation = hasCustomAnnotation;

        // The lambdas capture compiledData, so it stays referenced until the first access of each
        // lazy value.
        this.parameters = parameters ??
                          new Lazy<IReadOnlyDictionary<string, ParameterInfo>>(() => CollectParameters(compiledData));
        this.componentClasses = new Lazy<IReadOnlyList<string>>(() => CollectComponentClasses(compiledData.Project));
    }

    /// <inheritdoc />
    public IReadOnlyObjectInfoCollection<PinInfo> GetPins() => pins;

    public void AddPin(PinInfo pin) => AddPins(new[] { pin });

    /// <summary>
    /// Method to add new pins to this part.
    /// </summary>
    /// <param name="newPins">An enumeration of new pins to add.</param>
    protected void AddPins(IEnumerable<PinInfo> newPins) 
    {
        foreach (var pin in newPins) 
        {
            pin.Part = this;
            pins.Add(pin);
        }
    }

    /// <inheritdoc />
    public IEnumerable<Variation> GetVariations() => variations;

    /// <summary>
    /// Method to add a variation to this part.
    /// </summary>
    /// <param name="variation">The variation to add.</param>
    public virtual void AddVariation(Variation variation)
    {
        variations.Add(variation);
    }

    /// <inheritdoc />
    /// <remarks>
    /// This method does not take into account multi-channel case and returns what's being asked for.
    /// <seealso cref="GetSubParts"/>
    /// </remarks>
    public ParameterInfo? GetParameter(string parameterName)
    {
        GetParameters().TryGetValue(parameterName, out var parameterInfo);
        return parameterInfo;
    }

    /// <inheritdoc />
    /// <remarks>
    /// This method does not take into account multi-channel case and returns what's being asked for.
    /// <seealso cref="GetSubParts"/>
    /// </remarks>
    public IReadOnlyDictionary<string, ParameterInfo> GetParameters() => parameters.Value;

    /// <summary>
    /// Virtual method to parameter collection after compilation
    /// </summary>
    /// <param name="compiledData">The compiled data.</param>
    /// <exception cref="ArgumentException">
    /// Thrown when the Part field is <c>null</c>, since this should happen only for multi-part case,
    /// where this method should yeild the same object.
    /// Otherwise, should not happened.
    /// </exception>
    protected virtual IReadOnlyDictionary<string, ParameterInfo> CollectParameters(ICompiledData compiledData)
    {
        if (this.Part?.SchData == null)
            throw new ArgumentException("Part field & its SchData property should never be NULL on the instance of PartInfo class.");

        var parametersCollector = this.Part.GetParametersFromPart(this.HierarchyPath, compiledData.Project);

        EvaluateParametersValues(parametersCollector, compiledData, this.ProjectVariant);
        // Varied values are gathered only for parts with variations that are not alternate parts;
        // alternate parts return their own values.
        if (variations.Count != 0 && !IsAlternatePart)
            CollectParametersVariedValues(parametersCollector, compiledData);

        return parametersCollector.Map;
    }

    private void CollectParametersVariedValues(ParametersCollector parametersCollector, ICompiledData compiledData)
    {
        foreach (var variation in variations)
        {
            var variationParameters = variation.GetParameters();
            var projectVariant = compiledData.ProjectVariants.FirstOrDefault(projVariant =>
                                                                                 projVariant.Id == variation.ProjectVariantId);

            // Skips variations with no parameters or whose project variant is not among the
            // compiled variants.
            if (variationParameters.Count == 0 || projectVariant == null)
            {
                continue;
            }

            // if the current part is assigned with a part variation which specifies a different footprint, and overwrite the footprint from PCB file
            // then this variation should be ignored
            if (projectVariant is {OverwritePcbFootprint: true} &&
                !variation.IsSamePart(Footprint) && !variation.HasSameFootprint(Footprint))
            {
                continue;
            }

            var variedParameters = new List<ParameterInfo>();
            var parametersCollectorVaried =
                new ParametersCollector(parametersCollector.OwnerType, parametersCollector.CompilationType);

            foreach (var parameterInfo in parametersCollector.Map)
            {
                var parameterName = parameterInfo.Key;
                // Parameters not in the variation, or not allowed to vary, keep their current
                // value so formulas in the varied set can still evaluate against them.
                if (!variationParameters.TryGetValue(parameterName, out var variedParameterValue) ||
                    !ParameterUtils.CanParameterBeVaried(parameterName))
                {
                    parametersCollectorVaried.AddOrUpdate(parameterName, new ParameterInfo(parameterName, parameterInfo.Value.Value));
                    continue;
                }
                var variedParameter = new ParameterInfo(parameterName, variedParameterValue);
                variedParameters.Add(variedParameter);
                parametersCollectorVaried.AddOrUpdate(parameterName, variedParameter);
            }

            // if we have not applied any variation - continue
            if (variedParameters.Count == 0)
            {
                continue;
            }

            var projectVariantDescription = projectVariant.Description;
            // Evaluated against the variation's project variant so formulas yield the varied
            // result.
            EvaluateParametersValues(parametersCollectorVaried, compiledData, projectVariant);

            foreach (var variedParameter in variedParameters)
            {
                if (!parametersCollector.Map.TryGetValue(variedParameter.Name, out var currentParameter))
                {
                    continue;
                }

                // Only values that actually differ after evaluation are recorded against the
                // variant description, compared case-sensitively.
                if (!string.Equals(variedParameter.Value, currentParameter.Value, StringComparison.Ordinal))
                {
                    currentParameter.AddVariedValue(projectVariantDescription, variedParameter.Value);
                }
            }
        }
    }

    private void EvaluateParametersValues(ParametersCollector parametersCollector, ICompiledData compiledData,
        ProjectVariant? projectVariantToUse)
    {
        var project = compiledData.Project;
        var projOptions = compiledData.ProjectOptions;
        var annotations = compiledData.Annotations;

        // Evaluation is skipped when no parameter value is a formula.
        if (parametersCollector.Map.Values.Any(p => FormulasUtils.IsFormulaString(p.Value))) 
        {
            var dynamicTokenValues = new Dictionary<string, string>
            {
                { "CurrentFootprint", Footprint },
                { "VariantName", "[No Variations]" }
            };

            // The full evaluator runs only when the fast path reports it could not finish.
            if (!parametersCollector.EvaluateFast())
                FormulaEvaluatorUtils.Evaluate(new CompilationParametersProvider(parametersCollector, project, Part.GetSchematic(project),
                    HierarchyPath, projOptions, annotations, projectVariantToUse, dynamicTokenValues, compiledData.OrigProjectProvider));
        }
    }


    /// <inheritdoc />
    public IReadOnlyList<string> GetComponentClasses() => componentClasses.Value;

    /// <summary>
    /// Collects distinct "CompClassName" values, matched case-insensitively on both name and value,
    /// keeping first-seen order.
    /// </summary>
    private IReadOnlyList<string> CollectComponentClasses(ProjectData project)
    {
        var componentClasses = new List<string>();
        foreach (var parameter in Part.GetParametersFromParameterSetsConnectedToPartBlankets(HierarchyPath, project))
        {
            if (!"CompClassName".Equals(parameter.Name, StringComparison.OrdinalIgnoreCase))
                continue;
            if (!componentClasses.Contains(parameter.Value, StringComparer.OrdinalIgnoreCase))
                componentClasses.Add(parameter.Value);
        }

        return componentClasses;
    }

    /// <inheritdoc />
    public IPartInfo GetOwnerPart()
    {
        // A part with no multi-part owner is its own owner.
        return ownerPart ?? (IPartInfo)this;
    }

    public void SetOwnerPart(MultiPartInfo newOwnerPart) 
    {
        ownerPart = newOwnerPart;
    }

    /// <inheritdoc />
    public IEnumerable<PartInfo> GetSubParts() 
    {
        yield return this;
    }

    /// <inheritdoc />
    public virtual Point GetDesignatorLocation()
    {
        return Part.SchData.GetDesignator().GetLocation().ToPoint();
    }

    /// <summary>
    /// The Source Library Name for the part.
    /// </summary>
    /// <remarks>
    /// NOTE: This is the library from which the part was placed into the schematic document. The CSV exporter was using this
    /// library name instead of the ComponentLink2LibraryName property, even though they are the same without using a database.
    /// The BOM Now needs to retrieve the source library name for the part, which means reading it directly from the
    /// schematic document via the SchData object.
    /// </remarks>
    public virtual string GetSourceLibraryName() => Part.SchData.GetSourceLibraryName();

    /// <summary>
    /// The Library reference for the part - generally the name of the part in the library.
    /// </summary>
    public virtual string GetLibraryReference() => Part.SchData.GetLibReference();

    /// <summary>
    /// The type of identifier being used by this component to identify its source library.
    /// </summary>
    public virtual TLibIdentifierKind GetLibIdentifierKind()
        => PartAdapterHelper.GetLibIdentifierKind(Part.SchData.GetUseLibraryName(),
                                                  Part.SchData.GetSourceLibraryName(),
                                                  Part.SchData.GetVaultGUID());

    /// <summary>
    /// Calculate library identifier.
    /// </summary>
    public virtual string GetLibraryIdentifier()
        => GetLibIdentifierKind().CalculateLibraryIdentifier(Part.SchData.GetSourceLibraryName(),
                                                             Part.SchData.GetUseDBTableName() ? Part.SchData.GetDatabaseTableName() : string.Empty,
                                                             Part.SchData.GetVaultGUID());

    /// <summary>
    /// The Design Item Id value stored with the part.
    /// </summary>
    public virtual string GetDesignItemId() => Part.SchData.GetDesignItemId();

    /// <summary>
    /// The component's symbol reference.
    /// </summary>
    public virtual string GetSymbolReference() => Part.SchData.GetLibReference();

    /// <summary>
    /// Determines whether or not the use library name is used.
    /// </summary>
    public virtual bool GetUseLibraryName() => Part.SchData.GetUseLibraryName();

    /// <summary>
    /// Determines whether or not the database table name is used.
    /// </summary>
    public virtual bool GetUseDbTableName() => Part.SchData.GetUseDBTableName();

    /// <summary>
    /// The database table name in Melnotro 365, or 'Manufacturer Parts Search' name from Octopart.
    /// </summary>
    public virtual string GetDatabaseTableName() => Part.SchData.GetDatabaseTableName();

    /// <summary>
    /// The vault guid for a vault source library name.
    /// </summary>
    public virtual string GetVaultGuid() => Part.SchData.GetVaultGUID();

    /// <summary>
    /// The item guid for a vault source library name.
    /// </summary>
    public virtual string GetItemGuid() => Part.SchData.GetItemGUID();

    /// <summary>
    /// The revision guid for a vault source library name.
    /// </summary>
    public virtual string GetRevisionGuid() => Part.SchData.GetRevisionGUID();

    /// <summary>
    /// Check if the part is valid for checking clashes by checking it's in-bom state.
    /// </summary>
    /// <returns>Returns true if the part should be added to clash logic.</returns>
    public virtual bool IsValidForComparison() => true;

    /// <summary>
    /// A "?" anywhere in the component physical designator marks it as not annotated, e.g. "R?" or
    /// "U?A".
    /// </summary>
    public bool IsAnnotated() => this.FullDesignatorInfo.ComponentPhysicalDesignator.IndexOf('?') == -1;
}
