/*
 * Creates grid rows for found components. Every row shares the factory's command sender, search
 * context and details view model, and rows are made either one at a time or for a whole result
 * page in the page's order.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    /// <summary>
    /// Makes the grid rows of a search context's found components.
    /// </summary>
    public class ComponentViewModelFactory
    {
        private readonly ICommandSender commandSender;
        private readonly SearchContextViewModel searchContext;
        private readonly ComponentSearchViewModel componentSearchViewModel;
        private readonly ComponentDetailsViewModel detailsViewModel;

        public ComponentViewModelFactory(ICommandSender commandSender, SearchContextViewModel searchContext,
            ComponentSearchViewModel componentSearchViewModel, ComponentDetailsViewModel detailsViewModel)
        {
            this.commandSender = commandSender;
            this.searchContext = searchContext;
            this.componentSearchViewModel = componentSearchViewModel;
            this.detailsViewModel = detailsViewModel;
        }

        public ComponentViewModel Create(IComponentInfo component)
            => new ComponentViewModel(component, commandSender, searchContext, detailsViewModel);

        /// <summary>
        /// Makes new row objects on every call, so the same page turned into rows twice gives two
        /// distinct sets of instances.
        /// </summary>
        public IList<ComponentViewModel> Create(SearchResultPage page)
            => page.Items.Select(Create).ToList();
    }
}
