/*
 * Builds a found part's parameters view model from three inputs: a part with two parameters of its
 * own, a grouping that marks one of them as most relevant, and an extra-data view model. Provider
 * events then add and reset external parameters, and both change the same Parameters list. A
 * second test saves a parameter column's width through an in-memory settings store and reads it
 * back when the column is built again.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Controls.Wpf.Settings;
using Melnotro.Edp.PartSearch.Views.PartSearch.Options.ViewModels;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid.Columns;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Categories;
using Melnotro.SupplyChain.Views.ViewModels.PartExtraData;
using Xunit;
using PartParameters = Melnotro.Edp.PartSearch.Views.PartSearch.Parameters.ViewModels.ParametersViewModel;

namespace Melnotro.Tests.PartSearchViews
{
    /// <summary>
    /// Part 069's parameters of a found part: its own ones with manufacturer, part number and
    /// category beside them, those the search's grouping lists as most relevant flagged; extra
    /// parameters from a provider replace the earlier ones of the same id and a reset drops them.
    /// </summary>
    public class PartParametersTests
    {
        [Fact]
        public void A_parts_parameters_take_extra_ones_by_id_and_drop_them_on_reset()
        {
            // Resistance has its unit as a separate argument while Power has it inside the value,
            // yet both come out as joined text: 10kOhm and 0.1W.
            var part = new ManufacturerPart
            {
                Manufacturer = "Yageo", PartNumber = "RC0603", Category = new CategoryInfo(1, "Resistors"),
                Parameters = new List<Parameter> { new Parameter("Resistance", "10", "kOhm"), new Parameter("Power", "0.1W") },
            };
            // Only names listed under Most Relevant are flagged; Power is not listed, so just
            // Resistance comes out.
            var grouping = ParameterGrouping.CreateEmpty();
            grouping.Groups["Most Relevant"] = new List<string> { "Resistance" };
            var extraData = new PartExtraDataViewModel(part.Manufacturer, part.PartNumber, false);

            var model = new PartParameters(part, grouping, null, SharedAppearanceViewModel.Instance, extraData);

            // Five values: the two parameters plus manufacturer, part number and category name.
            // They are sorted ordinally before comparing because list order is not checked.
            Assert.Equal(new[] { "0.1W", "10kOhm", "RC0603", "Resistors", "Yageo" },
                model.Parameters.Select(p => p.Value).OrderBy(v => v, System.StringComparer.Ordinal));
            Assert.Equal(new[] { "Resistance" }, model.Parameters.Where(p => p.IsMostRelevant).Select(p => p.Name));

            // Both events carry the same external id, provider-1/REACH, so the second replaces the
            // first and one external parameter remains with the later value.
            ExtraParameterAdded(model, "REACH", "Compliant");
            ExtraParameterAdded(model, "REACH", "Not compliant");
            Assert.Equal(new[] { "Not compliant" }, model.Parameters.Where(p => p.IsExternal).Select(p => p.Value));

            // Reset removes only the external parameters, leaving the five from the part.
            model.OnPartExtraParametersReset(extraData, System.EventArgs.Empty);
            Assert.DoesNotContain(model.Parameters, p => p.IsExternal);
            Assert.Equal(5, model.Parameters.Count);
        }

        [Fact]
        public void A_parameter_columns_saved_width_is_read_back_when_the_columns_are_built_again()
        {
            // Saving and rebuilding go through the same manager and store, so the width of 120
            // read back can only have come from the store.
            var columns = new ColumnSetManager(new MemorySettings());
            var column = columns.CreateColumnViewModel("C1", "Resistance", ColumnType.Parameter, true);
            column.Width = 120;

            columns.SaveColumnSettings("C1", new[] { column });

            Assert.Equal(120, columns.CreateColumnViewModel("C1", "Resistance", ColumnType.Parameter, true).Width.Value);
        }

        /// <summary>
        /// Keeps settings in a dictionary by name. GetOrCreateSetting returns an existing setting
        /// untouched, so a saved value survives a later request made with a different initial
        /// value. SaveSettings has nothing to persist.
        /// </summary>
        private sealed class MemorySettings : ISettingsManager
        {
            private readonly Dictionary<string, ISetting> settings = new Dictionary<string, ISetting>();
            public ISetting GetOrCreateSetting<T>(string name, T value) =>
                settings.TryGetValue(name, out var setting) ? setting : settings[name] = new Melnotro.Edp.UI.Settings.Setting<T>(name, value);
            public ISetting FindExisitingOrCachedSetting<T>(string name, T value) => GetOrCreateSetting(name, value);
            public bool SettingExists(string name) => settings.ContainsKey(name);
            public void SaveSettings() { }
        }

        /// <summary>
        /// Raises the added event with one external parameter whose id is built from the name, so
        /// two calls with the same name share an id.
        /// </summary>
        private static void ExtraParameterAdded(PartParameters model, string name, string value) =>
            model.OnPartExtraParametersAdded(null, new ParametersAddedEventArgs(new[]
            {
                new ParameterBaseViewModel(name, value) { IsExternal = true, ExternalParameterId = "provider-1/" + name },
            }));
    }
}
