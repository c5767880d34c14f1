using System.Runtime.CompilerServices;

// The tests compile a project's EDIF document (DocumentEDIF, internal) and read the parts and nets it holds.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
