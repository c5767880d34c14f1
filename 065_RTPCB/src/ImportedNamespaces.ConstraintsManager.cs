// A host namespace that 038's PCB mapping imports and that holds no type its files use; it holds
// one internal marker class that nothing uses, so the using directive resolves.
namespace Melnotro.Internal { internal static class NamespaceMarker { } }
