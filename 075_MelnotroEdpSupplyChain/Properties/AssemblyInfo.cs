using System.Runtime.CompilerServices;

// The supply chain's start with the vaults it is handed and the managers' set update are internal
// and tested directly (the plug-in's module needs WPF, which Mono cannot load).
[assembly: InternalsVisibleTo("Melnotro.Tests")]
