using System.Runtime.CompilerServices;

// The importers' feature switches (Melnotro.Importers.Allegro.Utils.InternalOptionsHelper) are
// internal; the Allegro and Expedition importers read them.
[assembly: InternalsVisibleTo("Melnotro.Importers.Allegro")]
[assembly: InternalsVisibleTo("Melnotro.Importers.Expedition")]
