using System.Runtime.CompilerServices;

// The tests check the via tools' geometry helpers (Common.Utils: grid rounding, a contour's distance and
// closest point), which are internal.
[assembly: InternalsVisibleTo("Melnotro.Tests")]
