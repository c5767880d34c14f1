/*
 * Builds the read-only list of global analyzer settings for a document as label and display-string
 * pairs. Stored simulation values are turned into text using the user's dimension preferences and
 * the document's current-density unit. The value converters are called directly with a
 * value-plus-preference array. Some items are emitted only when a unit is configured for their
 * dimension, or when a setting enables them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.IO.Compression;
using Melnotro.Data.Dimensional;
using Autofac;
using Messaging.Bus;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using PDNAnalyzer.Contracts.Commands.Controller;
using PDNAnalyzer.Contracts.Commands.MessageBox;
using PDNAnalyzer.Contracts.Commands.Navigator;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.Contracts.DataModel.Settings;
using PDNAnalyzer.Contracts.DataModel.Visualization;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Reporting;
using PDNAnalyzer.DataModel.Settings;
using PDNAnalyzer.DataModel.Visualization;
using PDNAnalyzer.Properties;
using PDNAnalyzer.UI.Converters;
using PDNAnalyzer.Contracts.Exceptions;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        /// <summary>
        /// This is a lazy iterator, so nothing is read or converted until enumeration, and each
        /// enumeration reads the document's settings again. The order is fixed. Seven items are
        /// always produced and up to four more are conditional, for a maximum of eleven:
        /// conductivities, temperatures, coefficient, two layer current densities, via plating
        /// thickness, via current density, mesh size, then skip ground.
        /// </summary>
        private IEnumerable<IAnalyzerGlobalSettingsItem> GetGlobalSettingsCollection(IPDNADocument document, DimPreferences dimPreferences)
        {
            // The invariant culture is used only for formatting the length values below. The
            // converter calls pass the current culture instead.
            var currentCulture = CultureInfo.InvariantCulture;
            var visualisationSettings = document.VisualisationSettings;
            var simulationSettings = document.SimulationSettings;
            var conductivityValueConverter = new ConductivityValueConverter();
            var currentDensityValueConverter = new CurrentDensityValueConverter();

            // Each converter gets an array of the raw value and its unit context. The target type
            // and parameter are passed as null. The result object's ToString() becomes the
            // displayed text.
            var metalConductivityConverted = conductivityValueConverter.Convert(
                new object[]
                {
                    simulationSettings.WorkConductivity,
                    dimPreferences
                },
                null,
                null,
                CultureInfo.CurrentCulture);
            var metalConductivityItem = new AnalyzerGlobalSettingsItem("Metal conductivity", metalConductivityConverted.ToString());

            yield return metalConductivityItem;

            var metalBaseConductivityConverted = conductivityValueConverter.Convert(
                new object[]
                {
                    simulationSettings.BaseConductivity,
                    dimPreferences
                },
                null,
                null,
                CultureInfo.CurrentCulture);
            var metalBaseConductivityItem = new AnalyzerGlobalSettingsItem("Metal base conductivity", metalBaseConductivityConverted.ToString());

            yield return metalBaseConductivityItem;

            // Temperatures are stored in nanokelvin and converted to the unit whose id is cast to
            // TemperatureUnit. Both strings are built before either item is yielded, and both
            // items are skipped when no temperature unit is set.
            var temperatureUnitPreferences = dimPreferences.UnitPreferences.GetByKey(Dimension.Temperature);

            if (temperatureUnitPreferences.DimUnitId != null)
            {
                var metalBaseTemperatureString = new TemperatureValue(simulationSettings.BaseTemperature, TemperatureUnit.NanoKelvin)
                    .ConvertTo((TemperatureUnit)temperatureUnitPreferences.DimUnitId.Value.UnitId)
                    .ToString();

                var metalWorkTemperatureString = new TemperatureValue(simulationSettings.WorkTemperature, TemperatureUnit.NanoKelvin)
                    .ConvertTo((TemperatureUnit)temperatureUnitPreferences.DimUnitId.Value.UnitId)
                    .ToString();

                var metalBaseTemperatureItem = new AnalyzerGlobalSettingsItem("Metal base temperature", metalBaseTemperatureString);

                yield return metalBaseTemperatureItem;

                var metalWorkTemperatureItem = new AnalyzerGlobalSettingsItem("Metal work temperature", metalWorkTemperatureString);

                yield return metalWorkTemperatureItem;
            }

            var metalTemperatureCoefficient = new TemperatureCompensationToStringConverter().Convert(
            new object[]
            {
                simulationSettings.TemperatureCompensation,
                dimPreferences,
            },
            null,
            null,
            CultureInfo.CurrentCulture);
            var metalTemperatureCoefficientItem = new AnalyzerGlobalSettingsItem("Metal temperature coefficient", metalTemperatureCoefficient.ToString());

            yield return metalTemperatureCoefficientItem;

            // The current-density items take their unit from the document's visualisation
            // settings, not from dimPreferences.
            var maxCurrentDensityConverted = currentDensityValueConverter.Convert(
            new object[]
                {
                    simulationSettings.SurfaceLayersMaxCurrentDensity,
                    visualisationSettings.CurrentDensityUnit
                },
                null,
                null,
                CultureInfo.CurrentCulture);

            var conductorMaxCurrentDensitySLItem = new AnalyzerGlobalSettingsItem("Conductor Max Current Density for Surfase Layers", maxCurrentDensityConverted.ToString());

            yield return conductorMaxCurrentDensitySLItem;

            var maxCurrentDensityConvertedIL = currentDensityValueConverter.Convert(
                new object[]
                    {
                        simulationSettings.InternalLayersMaxCurrentDensity,
                        visualisationSettings.CurrentDensityUnit
                    },
                    null,
                    null,
                    CultureInfo.CurrentCulture);

            var conductorMaxCurrentDensityILItem = new AnalyzerGlobalSettingsItem("Conductor Max Current Density for Internal Layers", maxCurrentDensityConvertedIL.ToString());

            yield return conductorMaxCurrentDensityILItem;

            // This Length preference also controls the mesh-size item further down. Lengths are
            // stored in nanometers, so a stored 35000 becomes 35 when the preferred unit is
            // micrometers. With no length unit set, both length items are omitted.
            var platingMetalThicknessUnitPreferences = dimPreferences.UnitPreferences.GetByKey(Dimension.Length);

            if (platingMetalThicknessUnitPreferences.DimUnitId != null)
            {
                var viaPlatingThickness =
                    new LengthValue(
                            simulationSettings.ViaPlatingThickness,
                            LengthUnit.Nanometer).
                        ConvertTo(platingMetalThicknessUnitPreferences.DimUnitId.Value).ToString(currentCulture, null);

                var viaPlatingThicknessItem = new AnalyzerGlobalSettingsItem("Via plating thickness", viaPlatingThickness);

                yield return viaPlatingThicknessItem;
            }

            // This value uses the same value-plus-unit pairing as the layer current densities, so
            // all three share one unit.
            var maxAllowedCurrentDensity = new CurrentDensityValueConverter().Convert(new object[]
            {
                document.SimulationSettings.ViaMaxCurrentDensity,
                document.VisualisationSettings.CurrentDensityUnit
            },
              null,
              null,
              CultureInfo.CurrentCulture);

            var maxViaCurrentDensityItem = new AnalyzerGlobalSettingsItem("Max Via Current Density", maxAllowedCurrentDensity.ToString());

            yield return maxViaCurrentDensityItem;

            // Mesh size is listed only when the setting enables it and a length unit is
            // configured. If either condition fails, no item is produced rather than an empty one.
            if (simulationSettings.UseSimulationMeshSize && platingMetalThicknessUnitPreferences.DimUnitId != null)
            {
                var simulationMeshSize = new LengthValue(simulationSettings.SimulationMeshSize, LengthUnit.Nanometer)
                    .ConvertTo(platingMetalThicknessUnitPreferences.DimUnitId.Value).ToString(currentCulture, null);

                var simulationMeshSizeItem = new AnalyzerGlobalSettingsItem("Simulation Mesh Size", simulationMeshSize);

                yield return simulationMeshSizeItem;
            }

            // This value is shown as its raw ToString() output without a converter. It is always
            // the last item.
            var skipGroundItem = new AnalyzerGlobalSettingsItem("Skip ground", simulationSettings.SkipGround.ToString());

            yield return skipGroundItem;

        }
    }
}
