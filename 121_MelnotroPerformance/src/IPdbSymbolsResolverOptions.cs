/*
 * Holds the settings for symbol lookup: search paths, a cache path and two feature flags.
 */
using System.Collections.Generic;

namespace Melnotro.Performance;

public interface IPdbSymbolsResolverOptions {
    IList<string> PdbPaths { get; }
    string? PdbCachePath { get; set; }
    bool SearchInWeb { get; set; }
    bool ConvertMapToPdb { get; set; }
}
