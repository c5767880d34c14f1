using System.Threading.Tasks;
using Melnotro.Edp.Search.Common.View.Services;
using Xunit;

namespace Melnotro.Tests.ComponentSearchView
{
    /// <summary>
    /// The search panel's events (073's event manager, as 064's search context registers its
    /// filters' apply): changes in quick succession apply once, after the delay.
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

            events.RegisterEventHandlerDelayed("ParameterFiltersChanged", Apply, 100);
            var first = events.RaiseEvent("ParameterFiltersChanged");
            await Task.Delay(20);
            var second = events.RaiseEvent("ParameterFiltersChanged");
            await events.WaitForEventProcessingFinished("ParameterFiltersChanged");
            await Task.WhenAll(first, second);
            Assert.Equal(1, applied);

            events.UnregisterEventHandler("ParameterFiltersChanged", Apply);
            await events.RaiseEvent("ParameterFiltersChanged");
            Assert.Equal(1, applied);
        }
    }
}
