/*
 * Moves silkscreen clipper settings between the board's IPCB_SilkscreenClipperSettings and the
 * dialog model, and controls which length unit the dialog displays. Initialize reads every setting
 * into the view-model, then picks metric or imperial from the board's display unit; ApplyChanges
 * writes the model back. Lengths cross this boundary as integer board coordinates, at 10000 per
 * mil. The unit choice lives both in the dimPreferences field and in the global
 * DimPreferences.Current.
 */
using Melnotro.Data.Dimensional;
using Melnotro.PCB.Dialogs.SilkScreenDialogs.Models;
using Melnotro.PCB.Dialogs.SilkScreenDialogs.ViewModels;
using RT_PCB;
using System;
using System.Linq;

namespace Melnotro.PCB.Dialogs.SilkScreenDialogs.Repositories;

public sealed class SilkScreenDialogRepository : ISilkScreenDialogRepository
{
    private readonly IPCB_Board board;
    private readonly IPCB_SilkscreenClipperSettings settings;

    /// <summary>
    /// Last unit preferences built by ChangeUnitSystem; null until Initialize or ChangeUnits runs.
    /// </summary>
    private DimPreferences dimPreferences;

    public SilkScreenDialogRepository(IPCB_Board board, IPCB_SilkscreenClipperSettings settings)
    {
        this.board = board;
        this.settings = settings;
    }

    public void ApplyChanges(ISilkScreenSettingsModel model)
    {
        settings.SetSelectedOnly(model.SilkScreenObjectType == SilkScreenObjectType.Selected);
        // The single ClearanceDistance is written to both the board-shape distance and the
        // solder-mask distance.
        int schDistanceDblCoords = LengthToPcbCoords(model.ClearanceDistance);
        settings.SetDistanceToBoardShape(schDistanceDblCoords);
        settings.SetDistanceToSolderMask(schDistanceDblCoords);
        int minLengthDblCoords = LengthToPcbCoords(model.MinimumRemainingLength);
        settings.SetMinimumLength(minLengthDblCoords);
        settings.SetMoveText(model.AutoMoveText);
        settings.SetDeleteOutside(model.DeleteOutsideBoardShape);
        settings.SetIncludeLockedPrims(model.ClipLockedComponents);
        // One UseDesignRules flag switches both the board clearance rule and the solder hole rule.
        settings.SetUseBoardClearanceRule(model.UseDesignRules);
        settings.SetUseToSolderHoleRule(model.UseDesignRules);
        settings.SetUseClearanceToExposedCopper(model.UseClearanceToExposedCopper);
        int maxMoveDblCoords = LengthToPcbCoords(model.AutoMoveMaxDistance);
        settings.SetMaxMoveDistance(maxMoveDblCoords);
        settings.SetFillRegionAction(model.FillAndRegionAction);
        settings.SetLayerScope(model.OverlayLayer);
    }

    public void Initialize(SilkScreenDialogViewModel model)
    {
        model.SilkScreenObjectType = settings.GetSelectedOnly() ? SilkScreenObjectType.Selected : SilkScreenObjectType.All;
        model.MinimumRemainingLength = CoordToLengthMils(settings.GetMinimumLength()) * Length.Mil;
        // Shows the larger of the two stored distances; for example, 50000 and 80000 coordinates
        // give 8 mil.
        model.ClearanceDistance = CoordToLengthMils(Math.Max(settings.GetDistanceToSolderMask(), settings.GetDistanceToBoardShape())) * Length.Mil;
        model.AutoMoveText = settings.GetMoveText();
        model.DeleteOutsideBoardShape = settings.GetDeleteOutside();
        model.ClipLockedComponents = settings.GetIncludeLockedPrims();
        model.IsLibrary = (board as PCBInterfaces.IPCB_Board2).GetState_IsLibrary();
        // Either rule flag turns the option on when read, but on a library board it is always off.
        model.UseDesignRules = (settings.GetUseBoardClearanceRule() | settings.GetUseToSolderHoleRule()) && !model.IsLibrary;
        model.UseClearanceToExposedCopper = settings.GetUseClearanceToExposedCopper();
        model.AutoMoveMaxDistance = CoordToLengthMils(settings.GetMaxMoveDistance()) * Length.Mil;
        model.FillAndRegionAction = settings.GetFillRegionAction();
        model.OverlayLayer = settings.GetLayerScope();
        // A null board compares unequal to eImperial, so metric is selected.
        ChangeUnitSystem(board?.GetState_DisplayUnit() == TUnit.eImperial ? UnitSystem.Imperial : UnitSystem.Metric);
    }

    public void ChangeUnits()
    {
        // Without earlier preferences the first call selects metric; after that, each call flips
        // between the two systems.
        if (dimPreferences == null)
            ChangeUnitSystem(UnitSystem.Metric);
        else
            ChangeUnitSystem(dimPreferences.System == UnitSystem.Metric ? UnitSystem.Imperial : UnitSystem.Metric);
    }

    /// <summary>
    /// 1 mil is 10000 coordinates, so 25000 coordinates become 2.5 mil.
    /// </summary>
    private static double CoordToLengthMils(int argC) => 1d * argC / 10000d;
    private static int LengthToPcbCoords(LengthValue lengthValue) => MilsToCoord(lengthValue.ConvertTo(LengthUnit.Mils).Value);
    /// <summary>
    /// Convert.ToInt32 rounds to the nearest integer, with halves going to even, and throws
    /// OverflowException outside the int range. For example, 0.25 mm is about 9.8425 mil, which
    /// gives 98425 coordinates.
    /// </summary>
    private static int MilsToCoord(double argM) => Convert.ToInt32(MilsToRealCoord(argM));
    private static double MilsToRealCoord(double argM) => argM * 10000d;

    private void ChangeUnitSystem(UnitSystem unitSystem)
    {
        string unitSystemDesignator = unitSystem == UnitSystem.Imperial ? "mil" : "mm";
        // Picks the length unit whose designator is "mil" or "mm". If none matches, the
        // preferences below are published without any change to length.
        IDimUnit silkScreenUnit = DimUnitRepository.UnitsByDimension[Dimension.Length].FirstOrDefault(x1 => x1.Designator == unitSystemDesignator);
        // Works on a new DimPreferences built from the current one, or on as-is auto-precision
        // defaults the first time.
        DimPreferences dimPreferences = this.dimPreferences != null
            ? new DimPreferences(this.dimPreferences)
            : DimPreferences.CreateAsIsUnitAutoPrecisionPreferences();

        if (silkScreenUnit != null)
        {
            DimPreferences.Current = this.dimPreferences;
            dimPreferences.System = silkScreenUnit.System;
            DimUnitPreferences selectedUnitForDimension = dimPreferences.UnitPreferences.Dictionary.GetOrDefault(Dimension.Length);
            DimUnitPreferences timeDimPreference = selectedUnitForDimension != null
                ? new DimUnitPreferences(selectedUnitForDimension)
                : new DimUnitPreferences(Dimension.Length);
            timeDimPreference.DimUnitId = silkScreenUnit.Id;
            // The Length entry is fixed to silkScreenUnit, with automatic unit selection turned
            // off.
            timeDimPreference.AutoUnitSelection = false;
            timeDimPreference.System = silkScreenUnit.System;
            timeDimPreference.ExponentialThreshold = 9;
            // The old Length entry is removed before the new one is added, so the new entry takes
            // its place.
            dimPreferences.UnitPreferences.RemoveByKey(Dimension.Length);
            dimPreferences.UnitPreferences.Add(timeDimPreference);
        }

        // Length formatting that reads DimPreferences.Current now uses this unit; the field keeps
        // it for the next toggle.
        DimPreferences.Current = dimPreferences;
        this.dimPreferences = dimPreferences;
    }
}
