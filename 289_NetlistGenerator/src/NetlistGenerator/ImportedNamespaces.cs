// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty (an empty namespace does not exist for the compiler without a type).
namespace NetlistGenerator.Generators.ElementGenerators { internal static class NamespaceMarker { } }
namespace Melnotro.Data.Dimensional.Models { internal static class NamespaceMarker { } }
