/*
 * Event data for a started search, carrying a single IsSearchMore flag that can still change after
 * construction.
 */
using System;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels
{
    public class SearchStartedEventArgs : EventArgs
    {
        public bool IsSearchMore { get; set; }

        public SearchStartedEventArgs(bool isSearchMore)
        {
            this.IsSearchMore = isSearchMore;
        }
    }
}
