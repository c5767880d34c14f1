// Namespaces the server module imports from which it uses no name: declared empty here.
namespace Imsg { }
namespace Melnotro.Sch.TOM.ArtworkSymbols { }
namespace Melnotro.Sch.TOM.Graph { }
