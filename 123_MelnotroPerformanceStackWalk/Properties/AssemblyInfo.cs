using System.Runtime.CompilerServices;

// The ReadyToRun reader, which names ahead-of-time compiled code from the image file, is internal
// and tested directly.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
