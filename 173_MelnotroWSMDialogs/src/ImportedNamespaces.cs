// Namespaces the part's files import that no part declares and from which they use nothing; each
// holds one internal marker class, since an empty namespace does not reach the compiler.
namespace Melnotro.Common.Extensions { internal static class NamespaceMarker { } }
namespace Melnotro.WSM.Dialogs.Entities { internal static class NamespaceMarker { } }
