using System.Runtime.CompilerServices;

// The importer's helpers are internal and tested directly.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
