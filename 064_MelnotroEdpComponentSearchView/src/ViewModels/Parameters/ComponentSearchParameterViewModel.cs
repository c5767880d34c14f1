/*
 * A parameter whose favorite flag is stored in the shared appearance's FavoriteParameters under
 * the key "Name/category". The setter keeps that dictionary in step and raises IsFavoriteChanged.
 * SetCategoryIdAndUpdateFavoriteSetting must run first so that the key includes the category.
 */
using System;
using Melnotro.Edp.Search.Common.View.ViewModels.Parameters;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.Parameters
{
    public class ComponentSearchParameterViewModel : ParameterViewModel
    {
        private string? categoryKey;

        private bool isFavorite;
        public override bool IsFavorite
        {
            get => isFavorite;
            set
            {
                // Setting the same value again returns early, so no dictionary write and no event
                // happen.
                if (this.isFavorite == value)
                {
                    return;
                }

                this.Set(ref isFavorite, value);
                if (SharedAppearance != null
                    && SharedAppearance.FavoriteParameters != null)
                {
                    // Clearing the flag removes an existing key. If the key is absent, the else
                    // branch stores false. Setting the flag stores true.
                    if (SharedAppearance.FavoriteParameters.ContainsKey(ParameterKey)
                        && !isFavorite)
                    {
                        SharedAppearance.FavoriteParameters.Remove(ParameterKey);
                    }
                    else
                    {
                        SharedAppearance.FavoriteParameters[ParameterKey] = isFavorite;
                    }
                }

                this.IsFavoriteChanged?.Invoke(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Example: name "Height" and category "abc" give "Height/abc". Before a category is set,
        /// the key is "Height/".
        /// </summary>
        public string ParameterKey => Name + "/" + categoryKey;

        public event EventHandler IsFavoriteChanged;

        public ComponentSearchParameterViewModel(string name, string value, SharedAppearanceViewModel sharedAppearanceViewModel = null) : base(name, value, sharedAppearanceViewModel)
        {

        }

        public void SetCategoryIdAndUpdateFavoriteSetting(string categoryKey)
        {
            this.categoryKey = categoryKey;
            // True only when the key exists and its stored value is true. A null dictionary yields
            // false.
            IsFavorite = (SharedAppearance.FavoriteParameters?.ContainsKey(ParameterKey) ?? false)
                         && SharedAppearance.FavoriteParameters[ParameterKey];
        }

        public bool IsSavedAsFavorite()
        {
            return SharedAppearance.FavoriteParameters.ContainsKey(ParameterKey)
                   && SharedAppearance.FavoriteParameters[ParameterKey];
        }
    }
}
