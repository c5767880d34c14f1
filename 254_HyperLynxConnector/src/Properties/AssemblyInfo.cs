using System.Runtime.CompilerServices;

// The import steps are internal and tested directly.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
