/*
 * Checks options page logic without opening a window: the factory's routing of server and page
 * names, and provider behaviors that hide properties per primitive. It also covers schematic
 * preference load and apply, the harness general view model and the multi-board tree filter.
 * SchPreferences installs a global client whose SCH module returns preferences backed by a
 * dictionary, so a test reads the pages' writes from that dictionary. Dispose resets the client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Host;
using Melnotro.Designer.InteractiveProperties.Contracts;
using Melnotro.Designer.InteractiveProperties.Views;
using Melnotro.OptionsPages.Service;
using Melnotro.OptionsPages.Service.Models.MultiboardAssembly;
using Melnotro.OptionsPages.Service.Proivider.PrimitiveDefaults;
using Melnotro.OptionsPages.Service.ViewModels.Harness;
using Melnotro.OptionsPages.Service.ViewModels.MutliboardAssembly;
using RT_ClientServerInterface;
using Rt_Schematic;
using Xunit;

namespace Melnotro.Tests.OptionsPagesService
{
    /// <summary>
    /// The options pages' rules that run without a WPF window: which provider serves a page, the
    /// properties a page hides per primitive, the schematic preferences a page loads and applies,
    /// the harness general page's state and the multi-board assembly tree's filter.
    /// </summary>
    public class OptionsPagesServiceTests : IDisposable
    {
        public void Dispose() => DXP.GlobalVars.Client = null;

        // A view model of the panel for one primitive (its title), with the properties the pages name.
        private class PrimitiveViewModel(string title) : StrictlyTypedViewModel
        {
            public override Type DataObjectType => typeof(object);
            /// <summary>
            /// The title is all that tells two instances apart, so any difference in behaviors
            /// comes from the title alone.
            /// </summary>
            public override string DataObjectTypeDisplayName => title;
            public bool OverrideLibraryPrimitive { get; set; }
        }

        // The host's schematic server (SCH) with its preferences, as the pages reach it through the client.
        private static Dictionary<string, object> SchPreferences(Dictionary<string, object> values)
        {
            // The override getters and setters read and write values by key. A getter throws
            // KeyNotFoundException if its key was never set.
            var preferences = HostObject.Of<ISch_Preferences>(new Dictionary<string, Func<object[], object>>
            {
                ["Get_DefaultPrimOverridesLibraryDesignator"] = _ => values["Designator"],
                ["Set_DefaultPrimOverridesLibraryDesignator"] = a => { values["Designator"] = a[0]; return null; },
                ["Get_DefaultPrimOverridesLibraryComment"] = _ => values["Comment"],
                ["Set_DefaultPrimOverridesLibraryComment"] = a => { values["Comment"] = a[0]; return null; },
                ["Get_SheetStyle_XSize"] = a => (TSheetStyle)a[0] == TSheetStyle.eSheet_A4 ? 11690000 : 110000000,
                ["Get_SheetStyle_YSize"] = a => (TSheetStyle)a[0] == TSheetStyle.eSheet_A4 ? 8270000 : 85000000,
            });
            // The module object also implements ISch_ServerInterface.
            var sch = HostObject.Of<IServerModule>(new Dictionary<string, Func<object[], object>>
            {
                ["GetState_SchPreferences"] = _ => preferences,
            }, typeof(ISch_ServerInterface));
            DXP.GlobalVars.Client = HostObject.Of<IClient>(new Dictionary<string, Func<object[], object>>
            {
                ["GetServerModuleByName"] = a => (string)a[0] == "SCH" ? sch : null,
            });
            // Returns the same dictionary, so the caller sees what the pages write.
            return values;
        }

        [Fact]
        public void A_page_is_served_by_the_provider_of_its_server_and_name_up_to_its_wpf_view()
        {
            var factory = new OptionsPagesFactory(null, null, null);
            var actions = HostObject.Of<IOptionPageActions>(new Dictionary<string, Func<object[], object>>());

            // A registered page reaches its provider, whose view (a WPF control) Mono cannot load.
            foreach (var (server, page) in new[] { ("PCB", "DefPrimitives"), ("SCH", "DefPrimitives"), ("SystemDesigner", "PrimitiveDefaults"), ("SCH", "DefHarnessPrimitives"), ("SCH", "HarnessGeneral") })
                Assert.Contains("PresentationFramework", Assert.Throws<System.IO.FileNotFoundException>(() => { factory.CreateOptionsPage(server, page, actions); }).Message);

            // DefHarnessPrimitives is listed above only for SCH, and CAM not at all. These pairs
            // throw KeyNotFoundException instead of reaching a view.
            Assert.Throws<KeyNotFoundException>(() => { factory.CreateOptionsPage("PCB", "DefHarnessPrimitives", actions); });
            Assert.Throws<KeyNotFoundException>(() => { factory.CreateOptionsPage("CAM", "DefPrimitives", actions); });
        }

        [Fact]
        public void A_page_hides_the_properties_listed_for_every_primitive_and_those_of_the_primitive_shown()
        {
            var provider = new PrimitiveDefaultsOptionsPCBProvider(null, null);
            var component = new PrimitiveViewModel("Component");
            var rectangle = new PrimitiveViewModel("Rectangle");
            // Each view model gets the behaviors the provider returns for it.
            foreach (var viewModel in new[] { component, rectangle })
                foreach (var behavior in provider.GetBehaviors(viewModel))
                    viewModel.AddBehavior(behavior);

            // X is hidden for every primitive, SourceDesignator only for Component and Width only
            // for Rectangle. Layer stays visible.
            Assert.False(component.IsPropertyVisible("X"));
            Assert.False(rectangle.IsPropertyVisible("X"));
            Assert.False(component.IsPropertyVisible("SourceDesignator"));
            Assert.True(rectangle.IsPropertyVisible("SourceDesignator"));
            Assert.False(rectangle.IsPropertyVisible("Width"));
            Assert.True(component.IsPropertyVisible("Width"));
            Assert.True(component.IsPropertyVisible("Layer"));
        }

        [Fact]
        public void The_schematic_page_excludes_a_bus_entrys_coordinates_from_hiding_but_only_for_a_bus_entry()
        {
            var provider = new PrimitiveDefaultsOptionsSCHProvider(null, null);
            var busEntry = new PrimitiveViewModel("Bus Entry");
            var wire = new PrimitiveViewModel("Wire");
            foreach (var viewModel in new[] { busEntry, wire })
                foreach (var behavior in provider.GetBehaviors(viewModel))
                    viewModel.AddBehavior(behavior);

            // For Bus Entry, X2 stays visible while Rotation is hidden. A wire still hides X2.
            Assert.True(busEntry.IsPropertyVisible("X2"));
            Assert.False(busEntry.IsPropertyVisible("Rotation"));
            Assert.False(wire.IsPropertyVisible("X2"));
        }

        [Fact]
        public void The_schematic_page_loads_and_applies_the_library_override_of_designators_and_comments_only()
        {
            // The preferences start with the Designator override on and the Comment override off.
            var preferences = SchPreferences(new Dictionary<string, object> { ["Designator"] = true, ["Comment"] = false });
            var provider = new PrimitiveDefaultsOptionsSCHProvider(null, null);
            var designator = new PrimitiveViewModel("Designator");
            var comment = new PrimitiveViewModel("Comment") { OverrideLibraryPrimitive = true };
            var wire = new PrimitiveViewModel("Wire") { OverrideLibraryPrimitive = true };

            // SetInitialState copies each preference into the Designator and Comment view models.
            // It leaves the wire's true value alone.
            foreach (var viewModel in new[] { designator, comment, wire })
                provider.SetInitialState(viewModel);
            Assert.True(designator.OverrideLibraryPrimitive);
            Assert.False(comment.OverrideLibraryPrimitive);
            Assert.True(wire.OverrideLibraryPrimitive);

            // Flipping both values and applying them writes each one back under its own key.
            designator.OverrideLibraryPrimitive = false;
            comment.OverrideLibraryPrimitive = true;
            provider.ApplyChanges(designator);
            provider.ApplyChanges(comment);
            Assert.Equal(false, preferences["Designator"]);
            Assert.Equal(true, preferences["Comment"]);
        }

        [Fact]
        public void The_harness_general_page_shows_the_sheet_size_in_its_unit_and_is_modified_until_committed()
        {
            // Installs the SCH client for the sheet sizes. The override keys are left absent.
            SchPreferences(new Dictionary<string, object>());
            // LengthUnit and SheetStyle live in stored and are read and written only through the
            // page params.
            var stored = new Dictionary<string, int> { ["LengthUnit"] = (int)THarnessLengthUnit.eMillimeter, ["SheetStyle"] = (int)TSheetStyle.eSheet_A4 };
            var pageParams = HostObject.Of<IHarnessGeneralOptionsPageParams>(new Dictionary<string, Func<object[], object>>
            {
                ["GetLengthUnit"] = _ => stored["LengthUnit"],
                ["SetLengthUnit"] = a => { stored["LengthUnit"] = (int)a[0]; return null; },
                ["GetSheetStyle"] = _ => stored["SheetStyle"],
                ["SetSheetStyle"] = a => { stored["SheetStyle"] = (int)a[0]; return null; },
            });
            var actions = HostObject.Of<IOptionPageActions>(new Dictionary<string, Func<object[], object>>
            {
                ["GetOptionPageParams"] = _ => pageParams,
                ["SetInitialState"] = _ => null,
                ["ResetToDefault"] = _ => null,
            });
            var viewModel = new HarnessGeneralViewModel();
            viewModel.Init(actions, null);

            Assert.Equal(18, viewModel.SheetStyles.Count);
            // 11690000 by 8270000 correspond to 1169 by 827 mil, as the mil line shows. 1169 ×
            // 0.0254 = 29.6926 and 827 × 0.0254 = 21.0058, shown to three decimals as 29.693mm x
            // 21.006mm.
            Assert.Equal("29.693mm x 21.006mm", viewModel.SheetSizeDescription);
            Assert.Equal("(1169mil x 827mil)", viewModel.SheetSizeDescriptionInMils);
            Assert.False(viewModel.IsModified);

            // Changing the unit marks the page modified and redraws the size (29.6926 mm becomes
            // 2.969 cm), but stored keeps millimetres until CommitChanges.
            viewModel.LengthUnit = THarnessLengthUnit.eCentimeter;
            Assert.True(viewModel.IsModified);
            Assert.Equal("2.969cm x 2.101cm", viewModel.SheetSizeDescription);
            Assert.Equal((int)THarnessLengthUnit.eMillimeter, stored["LengthUnit"]);

            // Committing writes the unit through SetLengthUnit and clears IsModified.
            viewModel.CommitChanges();
            Assert.False(viewModel.IsModified);
            Assert.Equal((int)THarnessLengthUnit.eCentimeter, stored["LengthUnit"]);

            // Defaults: the page shows A and millimetres, which differ from the committed state.
            viewModel.SetDefaultState();
            Assert.Equal(TSheetStyle.eSheetA, viewModel.SelectedSheetStyle);
            Assert.Equal(THarnessLengthUnit.eMillimeter, viewModel.LengthUnit);
            Assert.True(viewModel.IsModified);
        }

        [Fact]
        public void The_multiboard_tree_keeps_the_nodes_whose_caption_holds_the_filter_and_hangs_children_under_kept_parents()
        {
            // Makes a tree item from an id, a name and a parent id.
            MultiboardComponentViewModel Node(string id, string name, string parentId) =>
                new MultiboardComponentViewModel(new MultiboardComponentData { Id = id, Name = name, ParentId = parentId });
            var assembly = Node("A", "Main Assembly", null);
            var board = Node("B", "Board One", "A");
            var cable = Node("C", "Cable", "A");
            // The flat list is linked by ParentId. A has no parent and is the only root, and B and
            // C hang under it in input order.
            var tree = new MultiboardTreeViewModel(new IMultiboardAssemblyTreeItemViewModel[] { assembly, board, cable });

            Assert.Equal(new IMultiboardAssemblyTreeItemViewModel[] { assembly }, tree.RootItems);
            Assert.Equal(new IMultiboardAssemblyTreeItemViewModel[] { board, cable }, assembly.Children);

            // The filter ignores case: board matches Board One, and ASSEMBLY matches Main
            // Assembly.
            tree.Filter = "board";
            // Board One matches while its parent does not, so it becomes a root itself.
            Assert.Equal(new IMultiboardAssemblyTreeItemViewModel[] { board }, tree.RootItems);

            tree.Filter = "ASSEMBLY";
            Assert.Equal(new IMultiboardAssemblyTreeItemViewModel[] { assembly }, tree.RootItems);
            // The parent is kept but no child matches, so its Children list is empty.
            Assert.Empty(assembly.Children);
        }
    }
}
