// The namespace the version-control providers import; its provider, project, vault and
// preferences base classes come with the parts that derive from them (322, 323). Declared here so
// that the using directives of the parts built so far resolve.
namespace Melnotro.Vcs.Common.Classes { internal static class NamespaceMarker { } }
