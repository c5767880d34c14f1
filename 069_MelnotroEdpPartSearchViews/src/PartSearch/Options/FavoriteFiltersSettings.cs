/*
 * Read-only wrapper around a list of favorite filter entries; the constructor stores the list
 * reference as passed, so callers can still change its contents.
 */
using System.Collections.Generic;
using Melnotro.Edp.Search.Common.View.Models;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Options
{
    public sealed class FavoriteFiltersSettings
    {
       public List<FavoriteFilterSetting> FavoriteFiltersInfo { get; }

        public FavoriteFiltersSettings(List<FavoriteFilterSetting> favoriteFiltersInfo)
        {
            FavoriteFiltersInfo = favoriteFiltersInfo;
        }
    }
}
