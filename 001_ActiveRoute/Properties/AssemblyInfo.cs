using System.Runtime.CompilerServices;

// The pin swap matcher and the command file reader, which read the routing engine's files, are
// internal and tested directly.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
