using System.Runtime.CompilerServices;

// The providers' factory and loaders are internal and tested directly (the providers' manager
// subscribes through WPF's weak events, which Mono lacks).
[assembly: InternalsVisibleTo("Melnotro.Tests")]
