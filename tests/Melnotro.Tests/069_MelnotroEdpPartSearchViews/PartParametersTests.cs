using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.PartSearch.Options.ViewModels;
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
            var part = new ManufacturerPart
            {
                Manufacturer = "Yageo", PartNumber = "RC0603", Category = new CategoryInfo(1, "Resistors"),
                Parameters = new List<Parameter> { new Parameter("Resistance", "10", "kOhm"), new Parameter("Power", "0.1W") },
            };
            var grouping = ParameterGrouping.CreateEmpty();
            grouping.Groups["Most Relevant"] = new List<string> { "Resistance" };
            var extraData = new PartExtraDataViewModel(part.Manufacturer, part.PartNumber, false);

            var model = new PartParameters(part, grouping, null, SharedAppearanceViewModel.Instance, extraData);

            Assert.Equal(new[] { "0.1W", "10kOhm", "RC0603", "Resistors", "Yageo" },
                model.Parameters.Select(p => p.Value).OrderBy(v => v, System.StringComparer.Ordinal));
            Assert.Equal(new[] { "Resistance" }, model.Parameters.Where(p => p.IsMostRelevant).Select(p => p.Name));

            ExtraParameterAdded(model, "REACH", "Compliant");
            ExtraParameterAdded(model, "REACH", "Not compliant");
            Assert.Equal(new[] { "Not compliant" }, model.Parameters.Where(p => p.IsExternal).Select(p => p.Value));

            model.OnPartExtraParametersReset(extraData, System.EventArgs.Empty);
            Assert.DoesNotContain(model.Parameters, p => p.IsExternal);
            Assert.Equal(5, model.Parameters.Count);
        }

        private static void ExtraParameterAdded(PartParameters model, string name, string value) =>
            model.OnPartExtraParametersAdded(null, new ParametersAddedEventArgs(new[]
            {
                new ParameterBaseViewModel(name, value) { IsExternal = true, ExternalParameterId = "provider-1/" + name },
            }));
    }
}
