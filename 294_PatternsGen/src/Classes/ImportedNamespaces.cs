// A namespace BaseTool imports without using anything from it; declared so that its using directive resolves.
namespace PatternsGen.Classes.Interfaces { internal static class NamespaceMarker { } }
