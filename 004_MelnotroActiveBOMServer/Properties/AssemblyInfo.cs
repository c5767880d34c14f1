using System.Runtime.CompilerServices;

// The comparison helpers are internal and tested directly.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
