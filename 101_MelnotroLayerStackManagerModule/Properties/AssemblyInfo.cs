using System.Runtime.CompilerServices;

// The module's KVL serializer engine (the ".stackup" format), which its container registers, is
// internal and tested directly.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
