// The SDK under its newer namespace names. Plug-ins (219 ...) import these namespaces but name the SDK's
// types through PCB / SCH / EDP / DXP; declared here so that their using directives resolve.
namespace Melnotro.SDK { internal static class NamespaceMarker { } }
namespace Melnotro.SDK.Interfaces { internal static class NamespaceMarker { } }
