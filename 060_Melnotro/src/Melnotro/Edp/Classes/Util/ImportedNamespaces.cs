// A namespace that part 079 imports and that holds no type it uses. A namespace only reaches other
// assemblies through a type, so it holds one internal marker.
namespace Melnotro.Edp.Classes.Util { internal static class NamespaceMarker { } }
