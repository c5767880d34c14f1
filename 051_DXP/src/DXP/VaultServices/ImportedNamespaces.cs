// A namespace that part 035 imports and that holds no type it uses. A namespace only reaches other
// assemblies through a type, so it holds one internal marker.
namespace DXP.VaultServices { internal static class NamespaceMarker { } }
