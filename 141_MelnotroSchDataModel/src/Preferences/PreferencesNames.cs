/*
 * Central string names for stored schematic preferences, plus two enum-to-text mappers.
 * GetUnitName turns a unit system into the Metric or Imperial name constant, and
 * LibraryAutoZoomDescription turns a zoom mode into display text. Both throw
 * ArgumentOutOfRangeException for any enum value they do not list.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.Sch.DataModel.Preferences
{
    public static class PreferencesNames
    {
        public const string SectionSchematicPreferences = "Schematic Preferences";
        public const string MetricName = "Metric";
        public const string ImperialName = "Imperial";
        public const string GridPresetsName = "GridPresets";
        public const string PresetSnapOnName = "PresetSnapOn";
        public const string PresetHotspotOnName = "PresetHotspotOn";
        public const string PresetVisibleOnName = "PresetVisibleOn";
        public const string PresetSnapSizeName = "PresetSnapSize";
        public const string PresetHotSpotSizeName = "PresetHotSpotSize";
        public const string PresetVisibleSizeName = "PresetVisibleSize";
        public const string StringIncrementA = "StringIncA";
        public const string StringIncrementB = "StringIncB";
        public const string StringIncrementRemoveLeadingZero = "StringIncRemoveLeadingZero";

        /// <summary>
        /// eMetric maps to "Metric" and eImperial to "Imperial". Any other value, including an
        /// undefined integer cast to the enum, throws with the parameter name "unit".
        /// </summary>
        public static string GetUnitName(Rt_Schematic.TUnitSystem unit)
        {
            switch (unit)
            {
                case Rt_Schematic.TUnitSystem.eImperial:
                    return ImperialName;
                case Rt_Schematic.TUnitSystem.eMetric:
                    return MetricName;
                default:
                    throw new ArgumentOutOfRangeException("unit", unit, null);
            }
        }

        /// <summary>
        /// Each of the three listed modes maps to fixed text; for example, lazCenter gives
        /// "Center". These strings are literals rather than constants of this class.
        /// </summary>
        public static string LibraryAutoZoomDescription(Rt_Schematic.TLibraryAutoZoom libraryAutoZoom)
        {
            switch (libraryAutoZoom)
            {
                case Rt_Schematic.TLibraryAutoZoom.lazNoZoomChange:
                    return "No Zoom Change";
                case Rt_Schematic.TLibraryAutoZoom.lazRememberLast:
                    return "Remember Last";
                case Rt_Schematic.TLibraryAutoZoom.lazCenter:
                    return "Center";
                default:
                    throw new ArgumentOutOfRangeException("libraryAutoZoom", libraryAutoZoom, null);
            }
        }
    }
}
