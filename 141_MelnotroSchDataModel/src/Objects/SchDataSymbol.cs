/*
 * Stores an IEEE symbol's kind, orientation, mirroring, line width and scale factor, copies them
 * onto another symbol object and resets them to defaults.
 */
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataSymbol : SchDataGraphicalObject, ISchDataSymbol, ISchDataGraphicalObject, ISchDataContainer, ISchDataObject
{
    private bool isMirrored;

    private TSize lineWidth;

    private TRotationBy90 orientation;

    private int scaleFactor;

    private TIeeeSymbol symbol;

    public SchDataSymbol(ISch_BasicContainer owner, TObjectId objectId) : base(owner, objectId)
    {
    }

    public bool GetIsMirrored() => isMirrored;

    public void SetIsMirrored(bool argValue) => isMirrored = argValue;

    public TSize GetLineWidth() => lineWidth;

    public void SetLineWidth(TSize argValue) => lineWidth = argValue;

    public TRotationBy90 GetOrientation() => orientation;

    public void SetOrientation(TRotationBy90 argValue) => orientation = argValue;

    public int GetScaleFactor() => scaleFactor;

    public void SetScaleFactor(int argValue) => scaleFactor = argValue;

    public TIeeeSymbol GetSymbol() => symbol;

    public void SetSymbol(TIeeeSymbol argValue) => symbol = argValue;

    public override void CopyFieldsTo(ISchDataObject argDataObject)
    {
        base.CopyFieldsTo(argDataObject);
        // When the target is not an ISchDataSymbol, only the base class fields are copied.
        if (argDataObject is not ISchDataSymbol argDataObject2)
        {
            return;
        }
        argDataObject2.SetOrientation(orientation);
        argDataObject2.SetSymbol(symbol);
        argDataObject2.SetIsMirrored(isMirrored);
        argDataObject2.SetLineWidth(lineWidth);
        argDataObject2.SetScaleFactor(scaleFactor);
    }

    public override void SetDefault(TUnitSystem argUnit)
    {
        base.SetDefault(argUnit);
        // A defaulted symbol is unrotated, not mirrored, has zero line width and uses the desink
        // symbol kind.
        symbol = TIeeeSymbol.desink;
        // The default scale comes from a table keyed by unit system, so argUnit selects the entry
        // and symbols defaulted under different units can get different scales.
        scaleFactor = Rt_Schematic.Consts.cDefaultIEESymbolScale[argUnit];
        orientation = TRotationBy90.eRotate0;
        lineWidth = TSize.eZeroSize;
        isMirrored = false;
        // The directive color from color preferences is applied after the base defaults, so it
        // replaces any color those set.
        SetColor(SchDataColorPreferences.Instance.GetDirective());
    }
}
