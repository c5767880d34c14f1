/*
 * Implements ISchematicFeatures by copying each value from the schematic features of
 * EDP.GlobalVars.ProductFeatures into a readonly field during construction, after which every
 * accessor just returns its field. Since the fields are set nowhere else, an instance never
 * changes, and picking up switches that change later needs a new instance. Three values are ints
 * (the two library sheet sizes and the undo stack size); the rest are flags.
 */
using RT_ProductFeatureInterfaces;
using RT_ProductFeatures.Types;

namespace Melnotro.Sch.DataModel.Utils;

/// <summary>
/// Takes a snapshot of the product's schematic-editor feature switches when constructed, so later calls
/// return cached values and never go back to the source.
/// </summary>
public class SchematicFeatures : ISchematicFeatures
{
    /// <summary>
    /// Readonly, so only the constructor can assign these; each maps one to one onto the accessor
    /// of the same name.
    /// </summary>
    private readonly int schLibSheetSizeX;
    private readonly int schLibSheetSizeY;
    private readonly bool dialogsInInteractiveProcesses;
    private readonly bool pauseInteractiveProcesses;
    private readonly bool useNewRouter;
    private readonly bool useAutomaticCrossReferences;
    private readonly bool extraPerformanceOptimizations;
    private readonly bool useAutomaticSheetNumbering;
    private readonly bool showRecursiveParametersInIPP;
    private readonly bool groupUndo;
    private readonly int undoStackSize;
    private readonly bool useBitmapTransparencyForPdfExport;
    private readonly bool enableSmartComponentPlacement;
    private readonly bool enableCompactAutopositionForDiscreteParts;
    private readonly bool autoGenerateSupplyNetsRule;
    private readonly bool forceLoadDynamicParametersInIPP;
    private readonly bool advancedNetStaggering;
    private readonly bool optimizeMultipartComponents;

    /// <summary>
    /// All switches are read once here. If the global product features are missing, construction
    /// throws instead of leaving default values in place.
    /// </summary>
    public SchematicFeatures()
    {
        // The null-conditional makes this null both when ProductFeatures is null and when it
        // returns no schematic features; either case ends in the throw below.
        var features = EDP.GlobalVars.ProductFeatures?.GetSchematicFeatures();
        if (features != null)
        {
            // Each source accessor is called exactly once per instance, and values are stored as
            // read, with no range checks on the sizes.
            schLibSheetSizeX = features.SchLibSheetSizeX();
            schLibSheetSizeY = features.SchLibSheetSizeY();
            dialogsInInteractiveProcesses = features.DialogsInInteractiveProcesses();
            pauseInteractiveProcesses = features.PauseInteractiveProcesses();
            useNewRouter = features.UseNewRouter();
            useAutomaticCrossReferences = features.UseAutomaticCrossReferences();
            extraPerformanceOptimizations = features.ExtraPerformanceOptimizations();
            useAutomaticSheetNumbering = features.UseAutomaticSheetNumbering();
            showRecursiveParametersInIPP = features.ShowRecursiveParametersInIPP();
            groupUndo = features.GroupUndo();
            // Copied as is, so a zero or negative size from the source passes straight through to
            // callers.
            undoStackSize = features.UndoStackSize();
            useBitmapTransparencyForPdfExport = features.UseBitmapTransparencyForPdfExport();
            enableSmartComponentPlacement = features.EnableSmartComponentPlacement();
            enableCompactAutopositionForDiscreteParts = features.EnableCompactAutopositionForDiscreteParts();
            autoGenerateSupplyNetsRule = features.AutoGenerateSupplyNetsRule();
            forceLoadDynamicParametersInIPP = features.ForceLoadDynamicParametersInIPP();
            advancedNetStaggering = features.AdvancedNetStaggering();
            optimizeMultipartComponents = features.OptimizeMultipartComponents();

            // Leaving here skips the throw, which is reached only when no features object was
            // obtained.
            return;
        }

        // Construction fails outright, so code that creates this class must be ready for the
        // exception.
        throw new AccessViolationException("SchematicFeatures initialization failed");
    }

    /// <summary>
    /// Returned exactly as read at construction; this class applies no unit conversion or scaling.
    /// </summary>
    public int SchLibSheetSizeX()
    {
        return schLibSheetSizeX;
    }

    public int SchLibSheetSizeY()
    {
        return schLibSheetSizeY;
    }

    public bool DialogsInInteractiveProcesses()
    {
        return dialogsInInteractiveProcesses;
    }

    public bool PauseInteractiveProcesses()
    {
        return pauseInteractiveProcesses;
    }

    public bool UseNewRouter()
    {
        return useNewRouter;
    }

    public bool UseAutomaticCrossReferences()
    {
        return useAutomaticCrossReferences;
    }

    public bool ExtraPerformanceOptimizations()
    {
        return extraPerformanceOptimizations;
    }

    public bool UseAutomaticSheetNumbering()
    {
        return useAutomaticSheetNumbering;
    }

    public bool ShowRecursiveParametersInIPP()
    {
        return showRecursiveParametersInIPP;
    }

    public bool GroupUndo()
    {
        return groupUndo;
    }

    /// <summary>
    /// Returns the count read at construction, unchecked and unclamped.
    /// </summary>
    public int UndoStackSize()
    {
        return undoStackSize;
    }

    public bool UseBitmapTransparencyForPdfExport()
    {
        return useBitmapTransparencyForPdfExport;
    }

    public bool EnableSmartComponentPlacement()
    {
        return enableSmartComponentPlacement;
    }

    public bool EnableCompactAutopositionForDiscreteParts()
    {
        return enableCompactAutopositionForDiscreteParts;
    }

    public bool AutoGenerateSupplyNetsRule()
    {
        return autoGenerateSupplyNetsRule;
    }

    public bool ForceLoadDynamicParametersInIPP()
    {
        return forceLoadDynamicParametersInIPP;
    }

    public bool AdvancedNetStaggering()
    {
        return advancedNetStaggering;
    }

    /// <summary>
    /// Like every accessor here it only reads a field, so it is cheap to call repeatedly and cannot
    /// throw.
    /// </summary>
    public bool OptimizeMultipartComponents()
    {
        return optimizeMultipartComponents;
    }
}
