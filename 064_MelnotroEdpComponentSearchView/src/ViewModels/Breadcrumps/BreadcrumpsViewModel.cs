/*
 * Holds the breadcrumb state of the search view: keyword, multiple-keyword, similar-search and
 * filter crumbs, each with its own visibility flag. Each Update method rebuilds one crumb and
 * recomputes its flag. It then raises change notices for the crumb, the flag and IsCrumpsVisible,
 * which is derived from the four flags and has no setter of its own. Acting crumbs share the
 * executor given at construction.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.Breadcrumps
{
    public class BreadcrumpsViewModel : ViewModelBase
    {
        private readonly BreadcrumpsCommandsExecutor commandsExecutor;

        public BreadcrumpsViewModel(BreadcrumpsCommandsExecutor commandsExecutor)
        {
            this.commandsExecutor = commandsExecutor;
        }

        public List<FilterCrumpViewModel> FilterCrumps { get; set; }

        public CrumpValueViewModel KeywordCrump { get; private set; }

        public SimilarSearchCrumpViewModel SimilarSearchCrump { get; private set; }

        public CrumpValueViewModel MultipleKeywordsCrumb { get; private set; }

        public bool IsFilterCrumpsVisible { get; private set; }

        public bool IsKeywordCrumpVisible { get; private set; }

        public bool IsSimilarSearchCrumpVisible { get; private set; }

        public bool IsMultipleKeywordsCrumbVisible { get; private set; }

        /// <summary>
        /// One visible kind is enough; for example a keyword alone shows the bar even with no
        /// filters.
        /// </summary>
        public bool IsCrumpsVisible => IsKeywordCrumpVisible
                                     || IsFilterCrumpsVisible
                                     || IsSimilarSearchCrumpVisible
                                     || IsMultipleKeywordsCrumbVisible;

        public void UpdateSimilarSearchCrump(ComponentViewModel component)
        {
            // With a null component the previous SimilarSearchCrump stays assigned and is only
            // hidden by the flag.
            if (component != null)
            {
                SimilarSearchCrump = new SimilarSearchCrumpViewModel(component);
            }             
            
            IsSimilarSearchCrumpVisible = component != null;
            RaisePropertyChanged(nameof(SimilarSearchCrump));
            RaisePropertyChanged(nameof(IsSimilarSearchCrumpVisible));
            RaisePropertyChanged(nameof(IsCrumpsVisible));
        }

        public void UpdateFilterCrumps(IEnumerable<FilterGroup> filters)
        {
            // One crumb per filter group, in input order; filters must not be null, since Select
            // throws on a null source.
            FilterCrumps = filters.Select(x => FilterCrumpViewModelFactory.Create(x, commandsExecutor)).ToList();
            IsFilterCrumpsVisible = FilterCrumps.Any();
            RaisePropertyChanged(nameof(FilterCrumps));
            RaisePropertyChanged(nameof(IsFilterCrumpsVisible));
            RaisePropertyChanged(nameof(IsCrumpsVisible));
        }

        public void UpdateKeywordCrump(string keyword)
        {
            // The crumb is built even for a null or empty keyword; the flag hides it then.
            KeywordCrump = new KeywordValueCrumpViewModel(keyword, commandsExecutor);
            IsKeywordCrumpVisible = !string.IsNullOrEmpty(keyword);
            RaisePropertyChanged(nameof(KeywordCrump));
            RaisePropertyChanged(nameof(IsKeywordCrumpVisible));
            RaisePropertyChanged(nameof(IsCrumpsVisible));
        }

        public void UpdateMultipleKeywordsCrumb(List<string> keys)
        {
            // The crumb is built without the keys; the list only sets visibility, and null or
            // empty both give false.
            MultipleKeywordsCrumb = new MultipleSearchValuesCrumbViewModel(commandsExecutor);
            IsMultipleKeywordsCrumbVisible = keys?.Any() ?? false;
            RaisePropertyChanged(nameof(MultipleKeywordsCrumb));
            RaisePropertyChanged(nameof(IsMultipleKeywordsCrumbVisible));
            RaisePropertyChanged(nameof(IsCrumpsVisible));
        }
    }
}
