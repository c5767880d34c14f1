/*
 * Feeds the parameters visible to one schematic object at a hierarchy position to a consumer
 * callback. Each Fill method covers one source and tags it with a level: 0 project, 1 sheet
 * symbols, 2 document, 3 variant, 4 special strings and additional, 5 object containers, 6 script
 * formula. Values sent through CollectParameter are also recorded in allParameters, which
 * FillSpecialStringsParameters scans for version-control references. FillProjectParameters also
 * fills ProjectParameters, which FillDocumentParameters reads for recursive values. Those readers
 * therefore only see fills that ran before them. Special-string values go straight to the consumer
 * and are never recorded.
 */
using System.Collections.Concurrent;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Utils.SpecialStrings;
using RT_ProductFeatureInterfaces;
using RT_SchDataModel;
using static Rt_EDMS.Consts;
using SCHInterfaces;
using SchematicId = Rt_Schematic.TObjectId;

namespace Melnotro.Sch.SignalCreator.Utils;

public class SchematicParametersProvider : IParametersProvider
{
    /// <summary>
    /// Null means there are no extra parameters to report.
    /// </summary>
    private readonly IReadOnlyDictionary<string, string>? additionalParameters;

    public bool IsHierarchical => !HierarchyPath.IsEmpty();

    private SchGraphicalObject SchGraphicalObject { get; }

    protected ProjectData ProjectData { get; }

    protected SchematicData SchematicData { get; }

    protected HierarchyPath HierarchyPath { get; }

    protected ProjectOptions ProjectOptions { get; }

    protected Annotations Annotations { get; }

    protected ProjectVariant? Variant { get; }

    protected IOriginalProjectProvider OrigProjectProvider { get; }

    /// <summary>
    /// Project parameter values by name, case-insensitive, written by FillProjectParameters and
    /// read for recursive substitution.
    /// </summary>
    protected Dictionary<string, string> ProjectParameters { get; } =
        new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Every name passed through CollectParameter, with the last value written for that name
    /// winning.
    /// </summary>
    private readonly Dictionary<string, string> allParameters = new(17, StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Static, so the feature setting is resolved once when the type initializes and later changes
    /// are not seen.
    /// </summary>
    protected static readonly bool ShowRecursiveParameters = IoCProvider.Resolve<ISchematicFeatures>().ShowRecursiveParametersInIPP();

    public SchematicParametersProvider(SchGraphicalObject schGraphicalObject, ProjectData projectData, SchematicData schematicData, HierarchyPath hierarchyPath,
        ProjectOptions projectOptions, Annotations annotations, ProjectVariant? variant, IReadOnlyDictionary<string, string>? additionalParameters,
        IOriginalProjectProvider origProjectProvider)
    {
        SchGraphicalObject = schGraphicalObject;
        ProjectData = projectData;
        SchematicData = schematicData;
        HierarchyPath = hierarchyPath;
        ProjectOptions = projectOptions;
        Annotations = annotations;
        Variant = variant;
        OrigProjectProvider = origProjectProvider;
        this.additionalParameters = additionalParameters;
    }

    /// <summary>
    /// Regular parameters come before managed ones. A managed parameter sharing a name is reported
    /// again and overwrites the ProjectParameters entry.
    /// </summary>
    public void FillProjectParameters(Action<string, string, int> parametersConsumer)
    {
        foreach (var parameter in ProjectOptions.Parameters)
        {
            CollectParameter(parametersConsumer, parameter.Key, parameter.Value, 0);
            ProjectParameters[parameter.Key] = parameter.Value;
        }

        foreach (var managedParameter in ProjectOptions.ManagedParameters)
        {
            CollectParameter(parametersConsumer, managedParameter.Key, managedParameter.Value, 0);
            ProjectParameters[managedParameter.Key] = managedParameter.Value;
        }
    }

    public void FillHierarchyParameters(Action<string, string, int> parametersConsumer)
    {
        Dictionary<string, string>? sheetSymbolsParameters = null;

        void AddSheetSymbolParameterIfNew(Parameter parentSheetSymbolParameter)
        {
            // Created lazily, so symbols without parameters allocate nothing.
            sheetSymbolsParameters ??= new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var newSheetSymbolParameterName = parentSheetSymbolParameter.Name;
            // The walk starts at the bottom, so the nearest sheet symbol wins. Example: bottom
            // Voltage=3V3 and parent Voltage=5V report 3V3.
            if (!sheetSymbolsParameters.ContainsKey(newSheetSymbolParameterName))
                sheetSymbolsParameters.Add(newSheetSymbolParameterName, parentSheetSymbolParameter.Value);
        }

        if (!HierarchyPath.IsEmpty())
            CollectParameter(parametersConsumer, "SheetSymbolDesignator",
                HierarchyPath.GetBottomDesignator(), 1);

        for (var hierarchyPath = HierarchyPath; !hierarchyPath.IsEmpty(); hierarchyPath = hierarchyPath.MoveUp())
        {
            // The null-forgiving access requires each path level to name an existing sheet symbol.
            var parentSheetSymbol = ProjectData.GetSchematic(hierarchyPath.GetBottomSchematicId()).GetObject<SheetSymbol>(hierarchyPath.GetBottomId())!;
            foreach (var parameter in parentSheetSymbol.Parameters)
                AddSheetSymbolParameterIfNew(parameter);
        }

        if (sheetSymbolsParameters is not null)
            foreach (var sheetSymbolsParameter in sheetSymbolsParameters)
                CollectParameter(parametersConsumer, sheetSymbolsParameter.Key, sheetSymbolsParameter.Value, 1);
    }

    public virtual void FillDocumentParameters(Action<string, string, int> parametersConsumer)
    {
        foreach (var parameter in SchematicData.Parameters)
        {
            // An override value takes precedence. Otherwise the text comes from the owning
            // ISchParameter, preferring an overridden display string. Parameters whose owner is
            // not an ISchParameter are skipped.
            if (ParameterUtils.TryGetParameterOverrideValue(parameter, SchematicData, HierarchyPath, CompilationType.eLogical, Annotations,
                    out var value))
            {
                CollectParameter(parametersConsumer, parameter.Name, value, 2);
            }
            else
            {
                if (((ISchDataObject)parameter.SchData).GetOwner() is ISchParameter schParameter)
                {
                    var parameterValue = schParameter.GetState_IsDisplayStringOverridden()
                        ? schParameter.GetState_OverrideDisplayString()
                        : schParameter.GetState_Text();

                    if (ShowRecursiveParameters)
                    {
                        // An empty or asterisk value is replaced by a project parameter of the
                        // same name, if one exists; otherwise it is reported unchanged.
                        if (string.IsNullOrEmpty(parameterValue) || parameterValue.IsAsterisk())
                        {
                            if (ProjectParameters.TryGetValue(parameter.Name, out var pp))
                            {
                                parameterValue = pp;
                            }
                        }
                    }

                    CollectParameter(parametersConsumer, parameter.Name, parameterValue, 2);
                }
            }
        }
    }

    public void FillVariantParameters(Action<string, string, int> parametersConsumer)
    {
        if (Variant is not null)
            foreach (var parameter in Variant.Parameters)
                CollectParameter(parametersConsumer, parameter.Key, parameter.Value, 3);
    }

    public virtual void FillObjectParameters(Action<string, string, int> parametersConsumer)
    {
        if (SchGraphicalObject is SchLabel label)
        {
            // Containers are pushed from the label outward, stopping before the document.
            // Enumerating the stack yields the outermost first, so inner containers' parameters
            // are reported later.
            var containers = new Stack<IBasicContainer>();

            for (var container = GetOwnerContainer(label); container is not null && container is not ISchDocument; container = GetOwnerContainer(container))
                containers.Push(container);

            foreach (var container in containers)
                foreach (var schParameter in SchIterator.GetObjects<ISchParameter>((container as IDataObjectOwner)?.GetDataObject()))
                    CollectParameter(parametersConsumer, schParameter.GetState_Name(), schParameter.GetState_Text(), 5);

            // The owner component's current footprint is reported last, at level 5.
            CollectParameter(parametersConsumer, "CurrentFootprint", label.GetOwnerComponentCurrentFootprint(),
                5);
        }
    }

    public void FillScriptFormula(string value, Action<string, string, int> parametersConsumer)
    {
        CollectParameter(parametersConsumer, "CalculateFormula", value,
            6);
    }

    public void FillSpecialStringsParameters(Action<string, string, int> parametersConsumer)
    {
        // Passing allParameters lets the version-control check see values collected so far. The
        // consumer is called directly, so these values are not recorded.
        foreach (var p in ParameterUtils.CollectSpecialStringsParameters(ProjectData, SchematicData, OrigProjectProvider, allParameters))
            parametersConsumer(p.Key, p.Value, 4);
    }

    public void FillAdditionalParameters(Action<string, string, int> parametersConsumer)
    {
        if (additionalParameters is not null)
            foreach (var parameter in additionalParameters)
                CollectParameter(parametersConsumer, parameter.Key, parameter.Value, 4);
    }

    public void HandleParameterProcessed(string parameterName)
    {
        // Reading the flag first avoids rewriting it once it is already set.
        if (!ProjectData.ProjectContentTracker.SheetSymbolDesignatorInUse &&
            "SheetSymbolDesignator".Equals(parameterName, StringComparison.OrdinalIgnoreCase))
            ProjectData.ProjectContentTracker.SheetSymbolDesignatorInUse = true;
    }

    /// <summary>
    /// Does nothing in this class; being virtual, a subclass can act on the calculated values.
    /// </summary>
    public virtual void ApplyResults(IReadOnlyDictionary<string, string> calculatedParameters)
    {
    }

    protected void CollectParameter(Action<string, string, int> parametersConsumer, string parameterName, string parameterValue,
        int level)
    {
        parametersConsumer(parameterName, parameterValue, level);
        allParameters[parameterName] = parameterValue;
    }

    private static IBasicContainer? GetOwnerContainer(IBasicContainer container)
        => container.GetState_Container() ?? container.GetState_OriginalContainer();
}
