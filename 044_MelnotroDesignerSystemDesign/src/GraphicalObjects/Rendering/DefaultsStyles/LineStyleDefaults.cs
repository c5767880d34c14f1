/*
 * Builds the catalogue of line presets: seven thickness presets and six dash-pattern presets, each
 * with a numeric Id and a display name, gathered into one LineStyleSettings object. Every preset
 * property constructs a fresh object on each read. LineStyleSettings is created once on first
 * access and then cached, so its lists keep the instances made at that moment. Line styles
 * elsewhere point at presets through ThicknessPresetId and DashPatternPresetId.
 */
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.DefaultsStyles;

public class LineStyleDefaults
{
    private LineStyleSettings lineStyleSettings;
    
    /// <summary>
    /// The ??= builds the settings only while the field is still null, and later reads return the
    /// same object. In both lists the order matches the Ids, so a preset's index equals its Id; for
    /// example, index 2 in ThicknessPresets is Thick.
    /// </summary>
    public LineStyleSettings LineStyleSettings => lineStyleSettings ??= new()
    {
        ThicknessPresets = new List<LineThicknessPreset>
        {
            ThicknessPresetThin, ThicknessPresetNormal, ThicknessPresetThick, ThicknessPresetThick2, ThicknessPresetThick3, ThicknessPresetThick4, ThicknessPresetThick5
        },
        DashPatternPresets = new List<LineDashPatternPreset>
        {
            DashPatternPresetSolid,
            DashPatternPresetDashed,
            DashPatternPresetPhantom,
            DashPatternPresetChain,
            DashPatternPresetCenter,
            DashPatternPresetStitch
        }
    };
    
    /// <summary>
    /// Thickness Ids run from 0 to 6 while the MmsToPoints argument grows through 0.1, 0.2, 0.5, 1,
    /// 2, 3 and 4. ThicknessPresetId = 2 in the block and module defaults therefore names Thick,
    /// built from 0.5.
    /// </summary>
    public LineThicknessPreset ThicknessPresetThin => new()
    {
        Id = 0,
        Name = "Thin",
        Thickness = MeasurementUnitsHelper.MmsToPoints(0.1)
    };

    public LineThicknessPreset ThicknessPresetNormal => new()
    {
        Id = 1,
        Name = "Normal",
        Thickness = MeasurementUnitsHelper.MmsToPoints(0.2)
    };

    public LineThicknessPreset ThicknessPresetThick => new()
    {
        Id = 2,
        Name = "Thick",
        Thickness = MeasurementUnitsHelper.MmsToPoints(0.5)
    };

    public LineThicknessPreset ThicknessPresetThick2 => new()
    {
        Id = 3,
        Name = "Thick(2)",
        Thickness = MeasurementUnitsHelper.MmsToPoints(1.0)
    };

    public LineThicknessPreset ThicknessPresetThick3 => new()
    {
        Id = 4,
        Name = "Thick(3)",
        Thickness = MeasurementUnitsHelper.MmsToPoints(2.0)
    };

    public LineThicknessPreset ThicknessPresetThick4 => new()
    {
        Id = 5,
        Name = "Thick(4)",
        Thickness = MeasurementUnitsHelper.MmsToPoints(3.0)
    };

    public LineThicknessPreset ThicknessPresetThick5 => new()
    {
        Id = 6,
        Name = "Thick(5)",
        Thickness = MeasurementUnitsHelper.MmsToPoints(4.0)
    };

    #region DashPatternPresets

        /// <summary>
        /// Solid is the only preset with a null DashPattern, and the other five carry an even count
        /// of values (two, four or six).
        /// </summary>
        public LineDashPatternPreset DashPatternPresetSolid => new()
        {
            Id = 0,
            Name = "Solid",
            DashPattern = null,
            IsSystem = true
        };

        public LineDashPatternPreset DashPatternPresetDashed => new()
        {
            Id = 1,
            Name = "Dashed",
            DashPattern = [2.5, 1.25],
            IsSystem = true
        };

        public LineDashPatternPreset DashPatternPresetPhantom => new()
        {
            Id = 2,
            Name = "Phantom",
            DashPattern = [12.5, 2.5, 2.5, 2.5, 2.5, 2.5],
            IsSystem = true
        };

        public LineDashPatternPreset DashPatternPresetChain => new()
        {
            Id = 3,
            Name = "Chain",
            DashPattern = [12.5, 2.5, 2.5, 2.5],
            IsSystem = true,
        };

        public LineDashPatternPreset DashPatternPresetCenter => new()
        {
            Id = 4,
            Name = "Center",
            DashPattern = [30, 2.5, 2.5, 2.5],
            IsSystem = true
        };

        public LineDashPatternPreset DashPatternPresetStitch => new()
        {
            Id = 5,
            Name = "Stitch",
            DashPattern = [1, 1.25],
            IsSystem = true
        };

    #endregion
}
