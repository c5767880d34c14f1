// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace Melnotro.GraphicalInterface { }
namespace Melnotro.GraphicalViewConfigurationInterface { }
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Shared.Viewmodels { }
namespace Melnotro.RT_ClientServerInterface { }
