using System.Runtime.CompilerServices;

// The block creator's pairing keys are internal and tested directly.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
