using Melnotro.Designer.SystemDesign.Interfaces.Units;

namespace Melnotro.Designer.SdDrawing.Interfaces.Units
{
    /// <summary>
    /// Describes a control that should be aware of global measurement unit conversion and measurement system changes.
    /// </summary>
    public interface IUnitControl
    {
        /// <summary>
        /// Services that helps to convert measurement units.
        /// </summary>
        IMeasurementUnitConversionsProvider UnitConversionsProvider { get; set; }

        /// <summary>
        /// Called when global <see cref="DXP.Module.MeasurementUnitPreferences"/> changed options.
        /// </summary>
        /// <remarks> Control should update all values that depend on IUnitConversionService.DefaultMeasurementSystem.</remarks>
        void OnMeasurementSystemChanged();
    }
}
