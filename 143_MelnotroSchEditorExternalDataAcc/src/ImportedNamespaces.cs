// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace Melnotro.Sch.Compilation.Extensions { }
namespace Melnotro.Sch.Editor.DataReader { }
namespace Melnotro.Sch.Editor.InteractiveUtils { }
