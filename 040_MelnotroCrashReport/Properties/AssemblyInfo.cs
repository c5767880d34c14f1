using System.Runtime.CompilerServices;

// ReportBuilder, which writes and reads the tagged sections of an exception's Source, is internal
// and tested directly.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
