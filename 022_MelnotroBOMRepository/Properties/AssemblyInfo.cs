using System.Runtime.CompilerServices;

// The repository's component providers and helpers are internal and tested directly.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
