// A namespace a file of this part imports and that holds no type it uses; its marker class lets
// the using directive resolve.
namespace Melnotro.MaterialLibrary.Module.ViewModels.Handlers { internal static class NamespaceMarker { } }
