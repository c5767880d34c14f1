// Namespaces of this library that the tree's files import without using a type of them. A
// namespace only reaches other assemblies through a type, so each holds one internal marker.
namespace Melnotro.Controls.Wpf.AutoComplete { internal static class NamespaceMarker { } }
namespace Melnotro.Controls.Wpf.Behaviors { internal static class NamespaceMarker { } }
namespace Melnotro.Controls.Wpf.Common { internal static class NamespaceMarker { } }
namespace Melnotro.Controls.Wpf.Events { internal static class NamespaceMarker { } }
namespace Melnotro.Controls.Wpf.FileActions { internal static class NamespaceMarker { } }
namespace Melnotro.Controls.Wpf.Fluent.Services { internal static class NamespaceMarker { } }
namespace Melnotro.Controls.Wpf.TreeGrid { internal static class NamespaceMarker { } }
