using System.Runtime.CompilerServices;

// The internal lookup chain of RuntimeEnvironment (GetProductMode with its accessor delegates) is
// tested directly.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
