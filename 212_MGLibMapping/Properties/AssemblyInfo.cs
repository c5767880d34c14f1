using System.Runtime.CompilerServices;

// The generator base is internal; its mapping rules are tested through a database fake beside the Oracle one.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
