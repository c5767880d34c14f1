/*
 * Holds one process-wide service and filter comparer that Init sets. Both are null until Init
 * runs, so it must be called first, and a later call replaces both.
 */
using Melnotro.GenericComponents.Contracts.Filters;

namespace Melnotro.GenericComponents.Contracts
{
    public static class GenericComponentsServiceEntry 
    {
        public static IGenericComponentsService Instance { get; private set; }
        
        public static IGenericTypedFiltersComparer GenericTypedFiltersComparer { get; private set; }

        public static void Init(IGenericComponentsService instance, IGenericTypedFiltersComparer genericTypedFiltersComparer)
        {
            Instance = instance;
            GenericTypedFiltersComparer = genericTypedFiltersComparer;
        }
    }
}
