using System.Runtime.CompilerServices;

// The exporter's helpers are internal and tested directly.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
