/*
 * A sheet whose stored coordinates are integers scaled by 100000 and offset by a per-document move
 * vector, with Y also negated. The Convert methods map between stored integers and original
 * doubles and reverse each other up to rounding. CopyFieldsTo and SetDefault extend the base sheet
 * with the two move-vector components.
 */
using System.Diagnostics.CodeAnalysis;
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects.ElectronicsSystemDesign;

[SdkPublic]
public class SchDataElectronicsSystemDesignDocument :
    SchDataSheet, ISchDataElectronicsSystemDesignDocument
{
    [SdkPublic]
    public double XCoordMoveVector { get; set; }

    [SdkPublic]
    public double YCoordMoveVector { get; set; }

    public SchDataElectronicsSystemDesignDocument(
        ISch_BasicContainer owner,
        TObjectId objectId) : base(owner, objectId)
    {
    }

    [SdkPublic]
    public override void CopyFieldsTo(ISchDataObject dataObject)
    {
        base.CopyFieldsTo(dataObject);

        // Targets that don't implement the interface receive only the base fields.
        if (dataObject is ISchDataElectronicsSystemDesignDocument copyEsdDocument)
        {
            copyEsdDocument.XCoordMoveVector = XCoordMoveVector;
            copyEsdDocument.YCoordMoveVector = YCoordMoveVector;
        }
    }

    [SdkPublic]
    public override void SetDefault(TUnitSystem unit)
    {
        // Base defaults run first, so the values set below replace any the base assigned.
        base.SetDefault(unit);

        SetColor(0x202020);
        SetAreaColor(0xF4F4F4);
        SetSheetStyle(TSheetStyle.Full);
        SetTitleBlockOn(false);
        SetReferenceZonesOn(false);
        XCoordMoveVector = 0.0;
        YCoordMoveVector = 0.0;
    }

    /* Coordinates must be shifted opposite to what is normally done for other schematic documents,
     * because the origin of any Schematic document is the lower-left corner.
     * However, in an Electronics System Design document the origin is the upper-left corner. */
    [SdkPublic]
    public double ConvertXCoordinateToOriginal(int intXCoord) => intXCoord / 100000d - XCoordMoveVector;

    [SdkPublic]
    public double ConvertYCoordinateToOriginal(int intYCoord) => -intYCoord / 100000d - YCoordMoveVector;

    /// <summary>
    /// Example with XCoordMoveVector 0.5: 2.0 becomes 2.5 × 100000 = 250000, and
    /// ConvertXCoordinateToOriginal(250000) gives 2.5 − 0.5 = 2.0 back.
    /// </summary>
    [SdkPublic]
    public int ConvertXCoordinateToInternal(double origXCoord) =>
        (int)((origXCoord + XCoordMoveVector) * 100000d).RoundStd();

    /// <summary>
    /// Example with YCoordMoveVector 0.5: 2.0 becomes −250000, and
    /// ConvertYCoordinateToOriginal(−250000) gives 2.5 − 0.5 = 2.0. RoundStd runs before the int
    /// cast, so the result is rounded rather than only truncated by the cast.
    /// </summary>
    [SdkPublic]
    public int ConvertYCoordinateToInternal(double origYCoord) =>
        (int)(-(origYCoord + YCoordMoveVector) * 100000d).RoundStd();
}
