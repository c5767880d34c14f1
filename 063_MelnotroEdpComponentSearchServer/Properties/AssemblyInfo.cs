using System.Runtime.CompilerServices;

// The server search sources, their enumerators and helpers are internal and tested directly.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
