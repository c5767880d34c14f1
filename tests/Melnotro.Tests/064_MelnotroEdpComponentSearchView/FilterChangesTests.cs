/*
 * Checks the delayed event handling of EventManager and an editable find-similar value. A handler
 * registered with a delay runs once for all raises that arrive within that delay.
 * WaitForEventProcessingFinished is awaited before the count is read, so the delayed run has
 * already happened. The value test moves through invalid, valid and empty text in turn.
 */
using System.Threading.Tasks;
using Melnotro.Data.Dimensional;
using Melnotro.Edp.ComponentSearch.View.Utils;
using Melnotro.Edp.ComponentSearch.View.ViewModels.FindSimilarComponents;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.Services;
using Xunit;

namespace Melnotro.Tests.ComponentSearchView
{
    /// <summary>
    /// The search panel's events (073's event manager, as 064's search context registers its
    /// filters' apply): changes in quick succession apply once, after the delay; a find-similar
    /// value follows its edits, and the sample filters of unmanaged libraries build.
    /// </summary>
    public class FilterChangesTests
    {
        [Fact]
        public async Task Filter_changes_within_the_delay_apply_once_and_an_unregistered_handler_no_more()
        {
            var events = new EventManager();
            int applied = 0;
            Task Apply()
            {
                applied++;
                return Task.CompletedTask;
            }

            // The delay is 100, and the second raise comes 20 after the first, inside that delay,
            // so both raises end in a single call to Apply.
            events.RegisterEventHandlerDelayed("ParameterFiltersChanged", Apply, 100);
            var first = events.RaiseEvent("ParameterFiltersChanged");
            await Task.Delay(20);
            var second = events.RaiseEvent("ParameterFiltersChanged");
            await events.WaitForEventProcessingFinished("ParameterFiltersChanged");
            await Task.WhenAll(first, second);
            Assert.Equal(1, applied);

            events.UnregisterEventHandler("ParameterFiltersChanged", Apply);
            // After the handler is unregistered, a raise completes without calling Apply.
            await events.RaiseEvent("ParameterFiltersChanged");
            Assert.Equal(1, applied);
        }

        [Fact]
        public void An_edited_find_similar_value_follows_its_text_and_the_unmanaged_sample_filters_build()
        {
            // Starts from the text '10' with ohms as the unit.
            var value = new EditableParameterValueViewModel("10", new ValueDescriptor(ValueKind.Double, DimUnitRepository.Units[ElectricResistanceUnit.Ohm]));
            value.EditableValueText = "x";
            // The indexer with an empty name gives the value's error. It is not null for 'x' and
            // becomes null once the text parses.
            Assert.NotNull(value[""]);
            value.EditableValueText = "47";
            Assert.Null(value[""]);
            // 47 ohms is 47 in the standard unit, compared to six decimal places.
            Assert.Equal(47, value.DimValue.Value.ToStandardUnit().Value, 6);
            value.EditableValueText = "";
            // Empty text leaves no DimValue.
            Assert.Null(value.DimValue);

            // The sample filters for unmanaged libraries hold seven fields.
            Assert.Equal(7, UnmanagedCategoryFakeFiltersFactory.GetFakeUnmanagedFilters().FieldFilters.Count);
        }
    }
}
