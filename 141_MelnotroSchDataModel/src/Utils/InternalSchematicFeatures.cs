/*
 * Fixed ISchematicFeatures answers for the schematic data model. Each bool getter returns a
 * readonly field initialised to false. UndoStackSize returns 50, and the two library sheet-size
 * getters each return 18000. No constructor or method writes the fields, so the values are
 * constant per instance and identical across instances.
 */
namespace Melnotro.Sch.DataModel.Utils;

using RT_ProductFeatureInterfaces;

public class InternalSchematicFeatures : ISchematicFeatures
{
    /// <summary>
    /// Every bool field below is set only by its initialiser. Editing an initialiser is the only
    /// way to change what the matching getter reports.
    /// </summary>
    private readonly bool dialogsInInteractiveProcesses = false;
    private readonly bool pauseInteractiveProcesses = false;
    private readonly bool useNewRouter = false;
    private readonly bool useAutomaticCrossReferences = false;
    private readonly bool extraPerformanceOptimizations = false;
    private readonly bool useAutomaticSheetNumbering = false;
    private readonly bool calculateFormulasInTextFrame = false;
    private readonly bool showRecursiveParametersInIPP = false;
    private readonly bool newIndexingOfSheetSymbols = false;
    private readonly bool internalPullUpDownResistorsExist = false;
    private readonly bool componentClassesAndEnhancementParameterSet = false;
    private readonly bool customNamesForMultifunctionalPins = false;
    private readonly bool sheetSymbolDesignatorAsSpecialString = false;
    private readonly bool liveReferencesToDesignatorsAndNetsInTextFrames = false;
    private readonly bool customDiffPairNaming = false;
    private readonly bool supportForAlternatePartsInMultichannels = false;
    private readonly bool accessibilityOfObjectsOutsideTheOutlineOfSchematicPage = false;
    private readonly bool dynamicCompiler = false;
    private readonly bool groupUndo = false;
    /// <summary>
    /// This is the one non-zero flag value; UndoStackSize reports 50 from here.
    /// </summary>
    private readonly int undoStackSize = 50;
    private readonly bool useBitmapTransparencyForPdfExport = false;
    private readonly bool enableSmartComponentPlacement = false;
    private readonly bool enableCompactAutopositionForDiscreteParts = false;
    private readonly bool autoGenerateSupplyNetsRule = false;
    private readonly bool forceLoadDynamicParametersInIPP = false;
    private readonly bool advancedNetStaggering = false;
    private readonly bool optimizeMultipartComponents = false;

    /// <summary>
    /// Both library sheet dimensions are 18000, so the X and Y getters describe a square. These two
    /// fields have no access modifier and so are private like the rest.
    /// </summary>
    readonly int schLibSheetSizeX = 18000;
    readonly int schLibSheetSizeY = 18000;

    #region ISchematicFeatures Members
    /// <summary>
    /// This returns the fixed width, and SchLibSheetSizeY below returns the equal height.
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

    public bool CalculateFormulasInTextFrame()
    {
        return calculateFormulasInTextFrame;
    }

    public bool ShowRecursiveParametersInIPP()
    {
        return showRecursiveParametersInIPP;
    }

    public bool NewIndexingOfSheetSymbols()
    {
        return newIndexingOfSheetSymbols;
    }

    public bool InternalPullUpDownResistorsExist()
    {
        return internalPullUpDownResistorsExist;
    }

    public bool ComponentClassesAndEnhancementParameterSet()
    {
        return componentClassesAndEnhancementParameterSet;
    }

    public bool CustomNamesForMultifunctionalPins()
    {
        return customNamesForMultifunctionalPins;
    }

    public bool SheetSymbolDesignatorAsSpecialString()
    {
        return sheetSymbolDesignatorAsSpecialString;
    }

    public bool LiveReferencesToDesignatorsAndNetsInTextFrames()
    {
        return liveReferencesToDesignatorsAndNetsInTextFrames;
    }

    public bool CustomDiffPairNaming()
    {
        return customDiffPairNaming;
    }

    public bool SupportForAlternatePartsInMultichannels()
    {
        return supportForAlternatePartsInMultichannels;
    }

    public bool AccessibilityOfObjectsOutsideTheOutlineOfSchematicPage()
    {
        return accessibilityOfObjectsOutsideTheOutlineOfSchematicPage;
    }

    public bool DynamicCompiler()
    {
        return dynamicCompiler;
    }

    public bool GroupUndo()
    {
        return groupUndo;
    }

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

    public bool OptimizeMultipartComponents()
    {
        return optimizeMultipartComponents;
    }
    #endregion
}
