using System.Runtime.CompilerServices;

// The output configuration is internal and tested directly.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
