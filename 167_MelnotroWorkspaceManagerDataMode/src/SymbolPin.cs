/*
 * Describes one pin of a generated symbol: its name, electrical type, location, side and clock and
 * active-low flags. GetName returns the plain base name, or a bus name when both range bounds are
 * set.
 */
using System;
using EDP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

/// <summary>
/// Symbol pin
/// </summary>
internal class SymbolPin
{
    #region Public API

    public int LocationX { get; set; }

    public int LocationY { get; set; }

    public SymbolGeneratorUtils.SymbolSide Side { get; set; }

    public bool Clock { get; set; }

    public bool ActiveLow { get; set; }

    public TPinElectrical Electric { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="aName">Pin name</param>
    /// <param name="aElectric">Type of pin</param>
    public SymbolPin(string aName, TPinElectrical aElectric)
    {
        baseName = aName;
        Electric = aElectric;
        // Location -1 on both axes marks a position that has not been placed yet, and the side
        // defaults to left.
        LocationY = -1;
        LocationX = -1;
        Side = SymbolGeneratorUtils.SymbolSide.eSymbolSide_Left;
        range1 = -1;
        range2 = -1;
        Clock = false;
        ActiveLow = false;
    }
    #endregion
    #region Non-public implementation

    private string baseName;
    private int range1;
    private int range2;

    /// <summary>
    /// Get a name of the symbol pin
    /// </summary>
    /// <returns></returns>
    public string GetName()
    {
        // If either bound is -1 the pin is a single pin. Otherwise both bounds are printed in
        // stored order, for example "D" with 7 and 0 gives "D[7..0]".
        if (range1 == -1 || range2 == -1)
        { // Single
            return baseName;
        }
        else
        { // Bused
            return baseName + "[" + range1.ToString() + ".." + range2.ToString() + "]";
        }
    }
    #endregion
}
