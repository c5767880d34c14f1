using System;
using System.Collections.Generic;
using System.Linq;
using VaultExplorer.Datalayer.Entities;
using VaultExplorer.Datalayer.Services.ItemsSearch;

namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Models
{
    /// <summary>    Defines a data structure used when the component search completes.</summary>
    public struct ComponentsSearchResult
    {
        /// <summary>    Gets or sets a value indicating whether the search found something new.    </summary>
        public bool AddedNewData { get; set; }

        /// <summary>    Gets or sets a value indicating whether the search completed.    </summary>
        public bool IsCompleted { get; set; }

        /// <summary>    Gets or sets the filter guid.    </summary>
        public string SearchFilterGUID { get; set; }

        /// <summary>    Gets or sets the focused revision identifier.    </summary>
        public string FocusedRevisionID { get; set; }

        /// <summary>    Gets or sets the components.    </summary>
        public List<ItemBase> Components { get; set; }

        /// <summary>    Gets or sets all parameters, with name and type pairs.    </summary>
        public IDictionary<string, string> AllParameters { get; set; }

        /// <summary>    Gets or sets a list of required parameters.    </summary>
        public IList<string> RequiredParameters { get; set; }

        /// <summary>    Gets or sets the request.    </summary>
        public VaultSearchRequest Request { get; set; }

        /// <summary>    Gets or sets the number of the total items.</summary>
        public int TotalCount { get; set; }

        /// <summary>    Returns a string that represents the current object.    </summary>
        public override string ToString() =>
            $"ComponentsSearchResult(FilterGUID:{SearchFilterGUID},{Environment.NewLine}" +
            $", Components:[{string.Join(";", Components.Select(c => c.HRID))}])";
    }
}
