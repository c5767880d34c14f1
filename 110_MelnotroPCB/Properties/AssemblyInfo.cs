using System.Runtime.CompilerServices;

// The managed implementation factory, as the host reaches it, is internal and tested directly.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
