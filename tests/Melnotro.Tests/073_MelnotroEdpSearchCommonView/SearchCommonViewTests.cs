/*
 * Checks three view-model building blocks in isolation. The named event manager counts freezes,
 * and the references loader loads once and lets a provider's datasheet replace the internal one.
 * Compared parameters are ordered and highlighted, and parameter names are ranked by the preferred
 * patterns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Edp.Search.Common.View.Services;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;
using Melnotro.Edp.Search.Common.View.ViewModels.Parameters;
using Xunit;

namespace Melnotro.Tests.SearchCommonView
{
    /// <summary>
    /// The rules the search views' view models rest on: named events that freezes hold back,
    /// loaders that load once, compared parameters and the parameters shown first.
    /// </summary>
    public class SearchCommonViewTests
    {
        [Fact]
        public async Task A_frozen_event_runs_no_handler_until_each_freeze_is_undone()
        {
            var events = new EventManager();
            var calls = new List<string>();
            // Two handlers on one name both run, in registration order, when the event is raised.
            events.RegisterEventHandler("CategorySelected", () => { calls.Add("first"); return Task.CompletedTask; });
            events.RegisterEventHandler("CategorySelected", () => { calls.Add("second"); return Task.CompletedTask; });

            // Freezes are counted: after two freezes one unfreeze is not enough, so the first two
            // raises run nothing and only the third runs both handlers. Raising a name that has no
            // handlers does nothing.
            events.Freeze("CategorySelected");
            events.Freeze("CategorySelected");
            await events.RaiseEvent("CategorySelected");
            events.Unfreeze("CategorySelected");
            await events.RaiseEvent("CategorySelected");
            events.Unfreeze("CategorySelected");
            await events.RaiseEvent("CategorySelected");
            await events.RaiseEvent("ParameterFiltersChanged");

            Assert.Equal(new[] { "first", "second" }, calls);
        }

        [Fact]
        public async Task References_are_loaded_once_and_an_internal_datasheet_gives_way_to_a_providers()
        {
            var loads = 0;
            var references = new ReferencesViewModel(() =>
            {
                loads++;
                return Task.FromResult<IList<ReferenceViewModel>>(new List<ReferenceViewModel> { new ReferenceViewModel("Datasheet", "https://example.com/d.pdf", true) });
            }, () => false);

            // Start and LoadAsync together leave the counter at 1, so the loader function runs
            // only once.
            references.Start();
            await references.LoadAsync();
            // The loaded reference passes true as its third argument, and the provider datasheet
            // replaces it, leaving a single reference.
            references.AddExternalDatasheetIfNecessary("Provider datasheet", "https://example.com/p.pdf");

            Assert.Equal(1, loads);
            Assert.Equal(LoaderState.Ready, references.State);
            Assert.True(references.HasResult);
            Assert.Equal("Provider datasheet", references.References.Single().Caption);
        }

        [Fact]
        public void Compared_parameters_list_differences_first_and_the_preferred_names_rank_by_pattern()
        {
            // Voltage exists only on the right side and comes first, then Tolerance with its
            // differing values; both are highlighted. Power is equal on both sides, so it comes
            // last and is not highlighted.
            var compare = new ParametersCompareViewModel(
                new List<ParameterViewModel> { new ParameterViewModel("Tolerance", "1%"), new ParameterViewModel("Power", "0.1W") },
                new List<ParameterViewModel> { new ParameterViewModel("Tolerance", "5%"), new ParameterViewModel("Power", "0.1W"), new ParameterViewModel("Voltage", "50V") });
            // Asks for 3 names; PN and Color are not among them. The result order is Power,
            // value_1, Tolerance, not the input order, so the ranking decides it.
            var preferred = ParametersViewModelBase.PreferredParameters.GetFirst(3, new[] { "Tolerance", "PN", "value_1", "Power", "Color" }, name => name, true);

            Assert.Equal(new[] { "Voltage", "Tolerance", "Power" }, compare.Parameters.Select(p => p.Name));
            Assert.Equal(new[] { true, true, false }, compare.Parameters.Select(p => p.IsHighlighted));
            // Clipboard text is the name, then the left and right values, separated by tabs.
            Assert.Equal("Tolerance\t1%\t5%", compare.Parameters[1].GetClipboardData());
            Assert.Equal(new[] { "Power", "value_1", "Tolerance" }, preferred);
        }
    }
}
