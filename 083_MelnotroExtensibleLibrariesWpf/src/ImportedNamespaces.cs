// A namespace a file of this part imports and that holds no type it uses; its marker class lets
// the using directive resolve.
namespace Melnotro.ExtensibleLibraries.DataSourceErrors { internal static class NamespaceMarker { } }
