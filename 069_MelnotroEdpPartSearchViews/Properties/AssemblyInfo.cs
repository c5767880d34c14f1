using System.Runtime.CompilerServices;

// The filter converter and the shared appearance are internal; the part's rules are tested through them.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
