using System.Runtime.CompilerServices;

// The local library sources, their components and the internal options are internal and tested
// directly.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
