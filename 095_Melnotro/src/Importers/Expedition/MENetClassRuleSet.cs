namespace Melnotro.Importers.Expedition;

using RT_Importer;

public static class MENetClassRuleSet
{
/* =============================================================================
   TMENetClassRuleSet
   ============================================================================= */
public class TMENetClassRuleSet
{
/*-----------------------------------------------------------------------------
|   TMENetClassRuleSet()
+-----------------------------------------------------------------------------*/

private string fName;

private int[] fMinWidth;

private int[] fDefaultWidth;

private int[] fMaxWidth;

private double[] fImpedance;

private int[] fDiffPairSpacing;

#region Public Interface
    /// <summary>
    /// Constructor method for the TMENetClassRuleSet class.
    /// </summary>
    /// <param name="name"></param>
    /// <param name="maxSignalLayers">
    /// Given that MELayer 1 refers to the first signal layer, the maximum max value for MELayer is maxSignalLayers.
    /// The size of the array for each property is maxSignalLayers + 1, so the max valid value of the index is maxSignalLayers.
    /// </param>
public TMENetClassRuleSet(string name, int maxSignalLayers)
{
    fName = name;
    // Arrays are sized maxSignalLayers + 1 so layer numbers index directly from 1; index 0 is
    // unused.
    Array.Resize(ref fMinWidth, maxSignalLayers + 1);
    Array.Resize(ref fDefaultWidth, maxSignalLayers + 1);
    Array.Resize(ref fMaxWidth, maxSignalLayers + 1);
    Array.Resize(ref fImpedance, maxSignalLayers + 1);
    Array.Resize(ref fDiffPairSpacing, maxSignalLayers + 1);
}

public void AddMinWidth(int mELayer, int width)
{
    // Layers above the array size are dropped silently; negative layers are not checked and throw.
    if (mELayer <= fMinWidth.Length - 1)
    {
        fMinWidth[mELayer] = width;
    }
}

public void AddDefaultWidth(int mELayer, int width)
{
    if (mELayer <= fDefaultWidth.Length - 1)
    {
        fDefaultWidth[mELayer] = width;
    }
}

public void AddMaxWidth(int mELayer, int width)
{
    if (mELayer <= fMaxWidth.Length - 1)
    {
        fMaxWidth[mELayer] = width;
    }
}

public void AddImpedance(int mELayer, double impedance)
{
    if (mELayer <= fImpedance.Length - 1)
    {
        fImpedance[mELayer] = impedance;
    }
}

public void AddDiffPairSpacing(int mELayer, int spacing)
{
    if (mELayer <= fDiffPairSpacing.Length - 1)
    {
        fDiffPairSpacing[mELayer] = spacing;
    }
}

/**
 * @param layerDefs aviod using Gv variables to increase re-usability
*/
public void WriteLog(MELayerDefs.TMELayerDefs layerDefs)
{
    var logSection = TranslateUtils.GetLogSection();
    var logSubSection = logSection.AddSubSection("Net Class Rule Set: " + fName);
    // Logs layers 1 to the MaxSignalLayer of layerDefs, which must not exceed the size given to
    // the constructor or indexing throws.
    for (int mELayer = 1, maxSignalLayer = layerDefs.MaxSignalLayer(); mELayer <= maxSignalLayer; mELayer++)
    {
        var logSubsectionForLayer = logSubSection.AddSubSection("Rules For Layer " + mELayer + ".");
        // The current log section is switched per layer so nested messages land under it, then
        // restored.
        TranslateUtils.SetLogSection(logSubsectionForLayer);
        logSubsectionForLayer.AddLogMessage("Min Width                 : " + TranslateUtils.MECoordToDisplayUnit(fMinWidth[mELayer]));
        logSubsectionForLayer.AddLogMessage("Typical Width             : " + TranslateUtils.MECoordToDisplayUnit(fDefaultWidth[mELayer]));
        logSubsectionForLayer.AddLogMessage("Expansion Width           : " + TranslateUtils.MECoordToDisplayUnit(fMaxWidth[mELayer]));
        logSubsectionForLayer.AddLogMessage("Typical Impedance         : " + TranslateUtils.MEDoubleToStr(fImpedance[mELayer]));
        logSubsectionForLayer.AddLogMessage("Differential Pair Spacing : " + TranslateUtils.MECoordToDisplayUnit(fDiffPairSpacing[mELayer]));
        TranslateUtils.SetLogSection(logSubSection);
    }
    TranslateUtils.SetLogSection(logSection);
}

/// <summary>
/// Gets the Name field. This property is read-only.
/// </summary>
public string Name
{
    get
    {
        return fName;
    }
}
#endregion
}

/*---------------------------------------------------------------------------*/
}
