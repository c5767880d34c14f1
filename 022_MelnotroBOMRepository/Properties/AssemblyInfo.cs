using System.Runtime.CompilerServices;

// The repository's component providers and helpers are internal and tested directly.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
// The output jobs (020) read a release item's newest revision through its vault extensions.
[assembly: InternalsVisibleTo("Melnotro.BOM.Output")]
