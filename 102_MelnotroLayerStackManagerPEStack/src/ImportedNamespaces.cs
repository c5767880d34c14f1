// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace Melnotro.ExtensibleLibraries.Components { }
namespace Melnotro.ExtensibleLibraries.Semantics { }
namespace Melnotro.ExtensibleLibraries.Services { }
namespace Melnotro.LayerStackManager.Component.Configuration.OutOfProc { }
namespace Melnotro.LayerStackManager.Implementation.DataModel.Object { }
namespace Melnotro.LayerStackManager.Implementation.Events { }
namespace Melnotro.LayerStackManager.Implementation.Extensions { }
namespace Melnotro.LayerStackManager.Implementation.LayerSchema { }
namespace Melnotro.LayerStackManager.Infrastructure { }
namespace Melnotro.LayerStackManager.LayerStackRuleChecker.Component { }
namespace Melnotro.LayerStackManager.LayerStackRuleChecker.Runtime { }
namespace Melnotro.LayerStackManager.PEStackup.Implementation.Handlers { }
namespace Melnotro.LayerStackManager.Services.Messages { }
namespace Melnotro.LayerStackManager.UI.Messages { }
namespace Melnotro.LayerStackManager.UI.Services { }
