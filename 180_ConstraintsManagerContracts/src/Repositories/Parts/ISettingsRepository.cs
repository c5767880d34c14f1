/*
 * Contract for unit system settings, unit designators, measurement unit states, flags for showing
 * default or only custom values, and precisions from DimPreferences. The getters and the display
 * setters carry IgnoreTrackModification, while ToggleUnitSystem, ChangeUnitSystem and
 * GetBoardUnits do not.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.Repositories.Attributes;
using System.Collections.Generic;

namespace ConstraintsManager.Contracts.Repositories.Parts
{
    public interface ISettingsRepository
    {
        [IgnoreTrackModification]
        string GetUnitSystemDesignator();

        /// <summary>
        /// unitSystem is nullable, so a caller may pass no unit system.
        /// </summary>
        [IgnoreTrackModification]
        string GetUnitDesignator(UnitSystem? unitSystem);

        [IgnoreTrackModification]
        string GetUnitDesignatorByIndex(int index);

        [IgnoreTrackModification]
        IReadOnlyDictionary<string, object> GetMeasurementUnitsStates();

        [IgnoreTrackModification]
        UnitSystem GetCurrentUnitSystem();

        [IgnoreTrackModification]
        bool GetShowDefaultValues();

        [IgnoreTrackModification]
        bool GetShowOnlyObjectsCustomValues();

        [IgnoreTrackModification]
        void SetShowDefaultValues(bool value);

        [IgnoreTrackModification]
        void SetShowOnlyObjectsCustomValues(bool value);

        [IgnoreTrackModification]
        void SetPrecisions(DimPreferences dimPreferences);

        /// <summary>
        /// designator defaults to null. Both unit system changes report their result as a bool.
        /// </summary>
        bool ToggleUnitSystem(string designator = null);

        bool ChangeUnitSystem(UnitSystem unitSystem);

        UnitSystem GetBoardUnits();
    }
}
