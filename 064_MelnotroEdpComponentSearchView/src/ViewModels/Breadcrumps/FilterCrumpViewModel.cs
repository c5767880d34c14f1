/*
 * Groups the value crumbs shown under one filter name; both references are set once in the
 * constructor.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.Breadcrumps
{
    public class FilterCrumpViewModel
    {
        public FilterCrumpViewModel(string name, List<CrumpValueViewModel> values)
        {
            Name = name;
            Values = values;
        }

        public string Name { get; }

        public List<CrumpValueViewModel> Values { get; }
    }
}
