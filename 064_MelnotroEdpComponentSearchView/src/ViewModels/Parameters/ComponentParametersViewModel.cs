/*
 * Turns a parameter dictionary into parameter view models whose favorite flags are kept per
 * category in the shared appearance's FavoriteParameters, and loads component health issues for
 * DataManagement sources. The constructor stores the source type and category key and starts the
 * issue lookup. It sets a fixed preferred list for PCB library sources. It then gives each
 * parameter the category key, so that its favorite flag is read back from the shared favorites,
 * and listens for flag changes. Saved favorites decide which parameters count as most relevant.
 * Resetting clears every flag and the whole shared favorites dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ComponentHealth.Common;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.Search.Common.View.ViewModels.Parameters;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;
using Melnotro.Edp.UI.Controls.ComponentHealth;
using Melnotro.SupplyChain.Views.ViewModels.PartExtraData;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.Parameters
{
    public class ComponentParametersViewModel : ParametersViewModel
    {
        private string currentCategoryKey;
        private SearchSourceType searchSourceType;
        private bool hasIssues;

        /// <summary>
        /// Expression-bodied, so each read builds a new list of the four names.
        /// </summary>
        private static List<string> PcbLibPrefferedParameters => new List<string>()
        {
            "Name","Description", "Height", "Pad Count"
        };

        /// <summary>
        /// Stays null unless the source is PCBLibrary.
        /// </summary>
        public override ListOfPreferences? SpecificPrefferedParameters { get; }

        public override bool IsFavoriteEnabled => true;

        public override bool HasIssues
        {
            get => hasIssues;
            protected set => Set(ref hasIssues, value);
        }

        public ComponentParametersViewModel(IReadOnlyDictionary<string,string> parameters,
            SharedAppearanceViewModel sharedAppearance,
            SearchSourceType currentSearchSourceType,
            string currentCategoryKey, string componentItemGuid) : base(parameters, sharedAppearance)
        {
            searchSourceType = currentSearchSourceType;
            this.currentCategoryKey = currentCategoryKey;
            // InitIssues hands control back to the constructor at its first await, so the issues
            // and HasIssues are filled in later, when the health service answers.
            InitIssues(componentItemGuid);

            if (searchSourceType == SearchSourceType.PCBLibrary)
            {
                this.SpecificPrefferedParameters = new ListOfPreferences(PcbLibPrefferedParameters);
            }
            
            // The cast expects every entry to be a ComponentSearchParameterViewModel, which is the
            // type CreateParameter returns; any other type throws InvalidCastException. Removing
            // the handler before adding it means each parameter keeps only one subscription, even
            // if it was already attached.
            Parameters.Cast<ComponentSearchParameterViewModel>().ToList().ForEach(p =>
            {
                p.SetCategoryIdAndUpdateFavoriteSetting(currentCategoryKey);
                p.IsFavoriteChanged -= FavoriteParameterChanged;
                p.IsFavoriteChanged += FavoriteParameterChanged;
            });

            if (currentSearchSourceType == SearchSourceType.SupplyChain)
            {
                // Only the first parameter named "Component Type" is removed, and only for
                // SupplyChain sources.
                var prm = Parameters.FirstOrDefault(p => p.Name == "Component Type");
                if (prm is not null)
                {
                    Parameters.Remove(prm);
                }
            }
        }

        /// <summary>
        /// Returns without effect for any source other than DataManagement and for a null or empty
        /// guid. A null service result leaves ComponentIssues and HasIssues unchanged.
        /// </summary>
        private async void InitIssues(string componentItemGuid)
        {
            if (searchSourceType != SearchSourceType.DataManagement || string.IsNullOrEmpty(componentItemGuid))
            {
                return;
            }

            var result = await ComponentHealthService.GetComponentIssues(componentItemGuid);
            if (result == null)
            {
                return;
            }

            // The replace suppresses change events, so the single explicit notification afterwards
            // tells bindings about the whole new collection.
            ComponentIssues.ReplaceAllSuppressChangeEvents(result);
            OnPropertyChanged(nameof(ComponentIssues));
            HasIssues = ComponentIssues.Any();
        }


        /// <summary>
        /// When no parameter is saved as favorite, the base selection is marked favorite. Each
        /// IsFavorite = true writes the key into the shared favorites, so the final query then
        /// returns those parameters. Example: no favorites saved and the base picks 3, so those 3
        /// become favorites and are returned. When favorites already exist, all of them are
        /// returned, and count is used only by the base call.
        /// </summary>
        protected override IList<ParameterViewModel> GetMostRelevantParameters(IReadOnlyCollection<ParameterViewModel> parameters, int count)
        {
            var favoriteParams = parameters.Where(IsFavoriteParameter);
            if (!favoriteParams.Any())
            {
                var mostRelevantParams = base.GetMostRelevantParameters(parameters, count);
                foreach (ComponentSearchParameterViewModel param in mostRelevantParams)
                {
                    param.IsFavorite = true;
                }
            }

            return parameters.Where(IsFavoriteParameter).ToList();
        }

        protected override ParameterViewModel CreateParameter(KeyValuePair<string, string> param)
        {
            return new ComponentSearchParameterViewModel(param.Key, param.Value, this.SharedAppearance);
        }

        /// <summary>
        /// Clearing each flag removes that parameter's key. Clearing the dictionary afterwards also
        /// drops the favorites saved under other categories. The forced update then redraws the
        /// visible set.
        /// </summary>
        protected override void ResetFavoriteSettings()
        {
            Parameters.Cast<ComponentSearchParameterViewModel>().ToList()
                .ForEach(p=> p.IsFavorite = false);
            SharedAppearance.FavoriteParameters.Clear();
            UpdateVisibleParameters(forceUpdate: true);
        }

        /// <summary>
        /// Any flag change may alter how many favorites remain, so bindings on
        /// MultipleFavoriteParameterRemaining are told to re-read it.
        /// </summary>
        private void FavoriteParameterChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(MultipleFavoriteParameterRemaining));
        }

        /// <summary>
        /// True only for this parameter type when its shared favorites entry exists and is true.
        /// </summary>
        private bool IsFavoriteParameter(ParameterViewModel parameter)
        {
            return parameter is ComponentSearchParameterViewModel csp &&
                   csp.IsSavedAsFavorite()
                ;
        }
    }
}
