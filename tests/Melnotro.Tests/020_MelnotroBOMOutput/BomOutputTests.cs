/*
 * Tests how the host's output factory builds BOM output job settings from a generator that leads
 * to a predefined output. That output supplies the output type, the sort order and the visible
 * order. The settings are exported to a ';'-separated parameter string and imported back, and the
 * result must match exactly. A BOM set imported from a '|'-separated string is applied to a
 * BomOutputConfiguration and then compared against it. A violations output exports an empty
 * string, and a generator with no extra info still gets settings that export something.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM;
using Melnotro.ActiveBOM.Options;
using Melnotro.BOM.Output.Config;
using Melnotro.BOM.Output.OutputJob;
using Melnotro.BOM.Report;
using Melnotro.Tests.GalroZo;
using RT_Outputs;
using RT_Workspace;
using Xunit;
using ParameterList = Melnotro.BOM.ParameterList;

namespace Melnotro.Tests.BOMOutput
{
    /// <summary>
    /// A BOM output job's settings as the host's output factory makes, keeps and reads them back,
    /// and a BOM set applied to an output's configuration (the report's rule, 021).
    /// </summary>
    public class BomOutputTests
    {
        /// <summary>
        /// The factory reaches the predefined output through generator, extra info, outputer and
        /// predefined output in turn. The generator also offers IOutputGeneratorWithExtraInfo, so
        /// this chain can be followed; the generator built further down lacks it.
        /// </summary>
        private static IOutputGenerator Generator(string outputType, string sortOrder, string visibleOrder)
        {
            var predefined = HostObject.Of<IPredefinedOutput>(new Dictionary<string, Func<object[], object>>
            {
                ["DM_SetName"] = a => outputType,
                ["DM_SortOrder"] = a => sortOrder,
                ["DM_VisibleOrder"] = a => visibleOrder,
            });
            var outputer = HostObject.Of<IOutputer>(new Dictionary<string, Func<object[], object>> { ["DM_PredefinedOutput"] = a => predefined });
            var extraInfo = HostObject.Of<IOutputerExtraInfo_Outputer>(new Dictionary<string, Func<object[], object>> { ["GetOutputConfiguration"] = a => outputer });
            var project = HostObject.Of<IProject>(new Dictionary<string, Func<object[], object>> { ["DM_ProjectFullPath"] = a => "Board.PrjPcb" });
            return HostObject.Of<IOutputGenerator>(new Dictionary<string, Func<object[], object>>
            {
                ["GetProject"] = a => project,
                ["GetDocumentPath"] = a => "[Project]",
                ["GetExtraInfo"] = a => extraInfo,
            }, typeof(IOutputGeneratorWithExtraInfo));
        }

        [Fact]
        public void AnOutputJobsSettingsTakeThePredefinedOrdersAndComeBackAsSaved()
        {
            var factory = new OutputFactory();
            // "Comment=Down" sorts by Comment, and "Comment=100|Quantity=60" shows two columns
            // with widths of 100 and 60.
            var settings = factory.CreateSettings(Generator("BOM_PartType", "Comment=Down", "Comment=100|Quantity=60"));
            settings.ExportToParameters(out var saved, ';');

            // The reloaded settings start with empty orders, so every value asserted below must
            // come from the saved string.
            var reloaded = factory.CreateSettings(Generator("BOM_PartType", "", ""));
            reloaded.ImportFromParameters(saved, ';');
            var configuration = new BomOutputConfiguration(reloaded.Settings);

            Assert.Equal(new[] { Tuple.Create("Comment", 100), Tuple.Create("Quantity", 60) }, configuration.VisibleOrder);
            Assert.Equal("Comment", Assert.Single(configuration.SortOrder).Item1);
            // The generator supplies no group order, so Comment then Footprint come from the
            // settings themselves.
            Assert.Equal(new[] { "Comment", "Footprint" }, configuration.GroupOrder.Select(g => g.Item1));
            Assert.Equal(BomOutputConfiguration.Defaults.General.SupplierCurrency, configuration.General.SupplierCurrency);
            reloaded.ExportToParameters(out var savedAgain, ';');
            // Export, import and export again give the same string, so the round trip neither
            // loses nor adds a setting.
            Assert.Equal(saved, savedAgain);

            // For a violations output, the export stays empty even though a sort order is
            // supplied.
            var violations = factory.CreateSettings(Generator("BOM_Violations", "Comment=Down", ""));
            violations.ExportToParameters(out var none, ';');
            Assert.Equal("", none);

            // A generator that offers no extra info (no outputer) gets the default settings.
            var project = HostObject.Of<IProject>(new Dictionary<string, Func<object[], object>> { ["DM_ProjectFullPath"] = a => "Board.PrjPcb" });
            factory.CreateSettings(HostObject.Of<IOutputGenerator>(new Dictionary<string, Func<object[], object>> { ["GetProject"] = a => project, ["GetDocumentPath"] = a => "[Project]" }))
                .ExportToParameters(out var plain, ';');
            Assert.NotEqual("", plain);
        }

        [Fact]
        public void ABomSetAppliedToAnOutputConfigurationIsChangedOnlyByViewColumnsFilterOrFitting()
        {
            var bomSet = new BomSet();
            // In the flat view's column list, "Quantity=" has no width; it is expected below to
            // read as 100, while Comment keeps its 120.
            bomSet.ImportFrom(ParameterList.FromString(
                "Name=Purchase|ViewMode=FlatView|ShowNotFitted=True|SortOrder=Comment=Descending|Columns.FlatView=\"Comment=120!Quantity=\"|Filter.FlatView=[Quantity] > 1", '|', true));
            var configuration = BomOutputConfiguration.Defaults;

            bomSet.ApplyTo(configuration);

            // "FlatView" in the set becomes the Flat view mode.
            Assert.Equal(ActiveBomViewMode.Flat, configuration.General.ViewType);
            Assert.Equal(new[] { Tuple.Create("Comment", 120), Tuple.Create("Quantity", 100) }, configuration.VisibleOrder);
            Assert.Equal("[Quantity] > 1", configuration.Filter);
            // Comparing straight after applying finds no change. A different sort order doesn't
            // count as a change, but turning off NotFitted does, because the set asked for
            // ShowNotFitted=True.
            Assert.False(bomSet.IsChangedAgainst(configuration));
            configuration.SortOrder.Set("Designator=Up");
            Assert.False(bomSet.IsChangedAgainst(configuration));
            configuration.General.NotFitted = false;
            Assert.True(bomSet.IsChangedAgainst(configuration));
        }
    }
}
