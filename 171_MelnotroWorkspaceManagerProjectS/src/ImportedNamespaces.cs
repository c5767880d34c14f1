// The class 171's cross-prober imports statically (`using static NavigationUtils`) and uses nothing
// from: no part declares it in the global namespace (167 holds an internal one of its own namespace).
internal static class NavigationUtils { }
