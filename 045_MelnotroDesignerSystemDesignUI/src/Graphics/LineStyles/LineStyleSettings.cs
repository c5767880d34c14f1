/*
 * Holds the dash-pattern and thickness presets for line styles and answers lookups by preset id
 * through two dictionaries built from them. Assigning either preset list rebuilds its dictionary.
 * The lookup methods read only the dictionaries. Clone copies the presets and assigns them through
 * the same setters, so the copy's dictionaries are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Dxp.Interfaces.EditorManager.CustomStyles;

namespace Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

public class LineStyleSettings : ICloneable
{
    /// <summary>
    /// Maps each preset Id to its pattern and is filled from dashPatternPresets; Dictionary.Add
    /// throws on a repeated Id, so preset ids must be unique.
    /// </summary>
    private Dictionary<int, double[]> dashPatternsCache = new();
    private Dictionary<int, double> thicknessesCache = new();
    private IEnumerable<LineDashPatternPreset> dashPatternPresets;
    private IEnumerable<LineThicknessPreset> thicknessPresets;

    public LineStyleSettings()
    {
        dashPatternPresets = new List<LineDashPatternPreset>();
        thicknessPresets = new List<LineThicknessPreset>();
    }

    public IEnumerable<LineDashPatternPreset> DashPatternPresets
    {
        get => dashPatternPresets;
        set
        {
            // When CollectionHelper.SequenceEqual judges the new sequence equal to the current
            // one, both the list and its cache stay as they are.
            if (CollectionHelper.SequenceEqual(dashPatternPresets, value))
            {
                return;
            }

            dashPatternPresets = value;

            dashPatternsCache.Clear();
            foreach (var preset in value)
            {
                dashPatternsCache.Add(preset.Id, preset.DashPattern);
            }
        }
    }

    public double[] GetDashPatternById(int id)
    {
        // An empty cache is refilled from the presets before the lookup; an unknown id yields null
        // rather than throwing.
        if (CollectionHelper.IsNullOrEmpty(dashPatternsCache) && !CollectionHelper.IsNullOrEmpty(dashPatternPresets))
        {
            foreach (var preset in dashPatternPresets)
            {
                dashPatternsCache.Add(preset.Id, preset.DashPattern);
            }
        }

        if (!dashPatternsCache.TryGetValue(id, out var dashPattern))
        {
            return null;
        }

        return dashPattern;
    }

    public int MaxDashPatternPresetId { get; set; }

    public IEnumerable<LineThicknessPreset> ThicknessPresets
    {
        get => thicknessPresets;
        // There is no equality check here, so every assignment clears and rebuilds the thickness
        // cache.
        set
        {
            thicknessPresets = value;

            thicknessesCache.Clear();
            foreach (var preset in value)
            {
                thicknessesCache.Add(preset.Id, preset.Thickness);
            }
        }
    }

    /// <summary>
    /// Unlike dash patterns, an unknown id falls back to a thickness of 3: with no preset 99,
    /// GetThicknessById(99) returns 3.
    /// </summary>
    public double GetThicknessById(int id)
    {
        if (!thicknessesCache.TryGetValue(id, out double thickness))
        {
            return 3d;
        }

        return thickness;
    }

    public int MaxThicknessPresetId { get; set; }

    /// <summary>
    /// Each preset goes through its own Clone into a new array, and the arrays are assigned via the
    /// setters, which build the copy's caches.
    /// </summary>
    public LineStyleSettings Clone()
    {
        return new LineStyleSettings
        {
            DashPatternPresets = DashPatternPresets.Select(p => p.Clone()).ToArray(),
            MaxDashPatternPresetId = MaxDashPatternPresetId,
            ThicknessPresets = ThicknessPresets.Select(p => p.Clone()).ToArray(),
            MaxThicknessPresetId = MaxThicknessPresetId
        };
    }

    object ICloneable.Clone()
    {
        return Clone();
    }
}
