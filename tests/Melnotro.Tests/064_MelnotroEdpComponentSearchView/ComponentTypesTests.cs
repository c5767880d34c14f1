/*
 * Builds the change-type dialog's model over a settings server whose category and template lookups
 * return fixed lists. It then checks the tree, the preselected type, the search filter and name
 * validation. CreateModelForChangeTypeDialog takes the current type's GUID, and
 * ReloadTreeDataAsync runs before the tree or the selection is read. The server and connection
 * objects answer any member not listed with null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.Interfaces.CategorySettings;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Tests.EdpUI;
using Xunit;

namespace Melnotro.Tests.ComponentSearchView
{
    /// <summary>
    /// Part 064's component types (the change-type dialog's model): the server's types as a tree
    /// with their templates, the component's current type chosen, names checked.
    /// </summary>
    public class ComponentTypesTests
    {
        [Fact]
        public async Task The_change_type_dialog_lists_the_servers_types_and_chooses_the_current_one()
        {
            // Chip (T2) sits under Resistors (T1) and lists template TPL1. Capacitors has a child
            // named CHIP in capitals.
            var chip = new CategoryTagInfo(@"Resistors\Chip\", "T2", "Chip", "T1", new List<string> { "TPL1" }, null);
            var types = new[]
            {
                new CategoryTagInfo(@"Capacitors\", "T3", "Capacitors", "", null, new[] { new CategoryTagInfo(@"Capacitors\CHIP\", "T4", "CHIP", "T3", null, null) }),
                new CategoryTagInfo(@"Resistors\", "T1", "Resistors", "", null, new[] { chip }),
            };
            // Only the first template belongs to T2, and the second has no type.
            var templates = new List<TemplateInfo> { new TemplateInfo("Resistor template", "TPL1", "F1", "Resistors", "T2", "TPL-1"), new TemplateInfo("Other", "TPL2", "F1", "Other", "", "TPL-2") };
            var server = HostFake<IComponentSettingsServerInteraction>.Of((m, a) => m switch
            {
                "GetAllCategories" => Task.FromResult(types),
                "GetAllAvailableTemplatesInfoAsync" => Task.FromResult<IList<TemplateInfo>>(templates),
                _ => null,
            });
            var connection = HostFake<IAfsConnectionInfo>.Of((m, a) => null);
            // T2 is the component's current type, and the model selects it after loading.
            var model = ComponentTypesSettingsViewModel.CreateModelForChangeTypeDialog(
                HostFake<IAfsConnectionsProvider>.Of((m, a) => connection),
                HostFake<IComponentSettingsServerInteractionFactory>.Of((m, a) => server), "T2");

            await model.ReloadTreeDataAsync();

            // Top-level types appear sorted by display name.
            Assert.Equal(new[] { "Capacitors", "Resistors" }, model.Categories.Select(c => c.DisplayValue));
            Assert.Equal("T2", model.SingleSelectedCategory.Guid);
            Assert.Equal("T1", model.SingleSelectedCategory.ParentGuid);
            // The selected type's template ids come from its list, which holds only TPL1.
            Assert.Equal(new[] { "TPL1" }, model.SingleSelectedCategory.Templates.SelectedTemplateIds);

            // Searching 'chi' hides both top-level types, while the matching Chip stays visible.
            model.SearchText.Value = "chi";
            Assert.Equal(new[] { false, false }, model.Categories.Select(c => c.IsVisible));
            Assert.True(model.SingleSelectedCategory.IsVisible);

            // Two types may not share a name.
            Assert.False(model.SingleSelectedCategory.Validate(out var error));
            // The only other type with a similar name is CHIP under Capacitors, which differs from
            // Chip only in case.
            Assert.Contains("Chip", error);
        }
    }
}
