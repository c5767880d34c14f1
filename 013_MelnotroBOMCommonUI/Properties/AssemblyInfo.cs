using System.Runtime.CompilerServices;

// Part 004's comments layer reads the add-comment cursor from the assembly's resources.
[assembly: InternalsVisibleTo("Melnotro.ActiveBOM.Server")]
