// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty (an empty namespace does not exist for the compiler without a type).
namespace Melnotro.SimData.DocumentViews.Extensions { internal static class NamespaceMarker { } }
