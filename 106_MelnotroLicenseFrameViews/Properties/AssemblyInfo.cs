using System.Runtime.CompilerServices;

// The frame's bootstrap and its allowed-operations cache are internal and tested directly (under
// Mono its views cannot be built).
[assembly: InternalsVisibleTo("Melnotro.Tests")]
