/*
 * Orders root categories into groups: default libraries first, then access profiles, embedded
 * simulation, local simulation integrated libraries, project libraries, all others, and local
 * search libraries last. Each group is tested with both sides before either side alone, and most
 * groups sort by Value inside. For example, a DefaultLibrary "Z" precedes an AccessProfile "A"
 * because the type test decides before any Value comparison.
 */
using System.Collections.Generic;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.View.Utils;

public class RootCategoryValueComparer : IComparer<CategoryValue>
{
    public int Compare(CategoryValue x, CategoryValue y)
    {
        if (x.Type == CategoryType.DefaultLibrary && y.Type == CategoryType.DefaultLibrary)
        {
            return x.Value.CompareTo(y.Value);
        }
        if (x.Type == CategoryType.DefaultLibrary)
        {
            return -1;
        }

        if (y.Type == CategoryType.DefaultLibrary)
        {
            return 1;
        }

        if (x.Type == CategoryType.AccessProfile && y.Type == CategoryType.AccessProfile)
        {
            return x.Value.CompareTo(y.Value);
        }
        if (x.Type == CategoryType.AccessProfile)
        {
            return -1;
        }

        if (y.Type == CategoryType.AccessProfile)
        {
            return 1;
        }

        if (x.Type == CategoryType.EmbeddedSimulation && y.Type == CategoryType.EmbeddedSimulation)
        {
            return x.Value.CompareTo(y.Value);
        }
        if (x.Type == CategoryType.EmbeddedSimulation)
        {
            return -1;
        }

        if (y.Type == CategoryType.EmbeddedSimulation)
        {
            return 1;
        }

        // Only both flags together count here, and two such entries compare equal, so their
        // relative order is left to the sort.
        if (x.IsLocalSimulationLib && x.IsLocalSimulationIntLib)
        {
            if (!(y.IsLocalSimulationLib && y.IsLocalSimulationIntLib))
            {
                return -1;
            }

            return 0;
        }

        if (y.IsLocalSimulationLib && y.IsLocalSimulationIntLib)
        {
            return 1;
        }

        if (x.IsLocalSearchLibrary && y.IsLocalSearchLibrary)
        {
            return x.Value.CompareTo(y.Value);
        }

        // Unlike the other groups, a local search library sorts after its counterpart. This test
        // runs before the project test, so an entry flagged as both goes to the end.
        if (x.IsLocalSearchLibrary)
        {
            return 1;
        }

        if (y.IsLocalSearchLibrary)
        {
            return -1;
        }

        if (x.IsProjectLibrary && y.IsProjectLibrary)
        {
            return x.Value.CompareTo(y.Value);
        }

        if (x.IsProjectLibrary)
        {
            return -1;
        }

        if (y.IsProjectLibrary)
        {
            return 1;
        }

        if (x.Type == CategoryType.LocalSearchLibraries && y.Type == CategoryType.LocalSearchLibraries)
        {
            return 0;
        }

        return x.Value.CompareTo(y.Value);
    }
}
