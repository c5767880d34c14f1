// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace Infrastructure.Contracts { }
namespace Melnotro.Dxp.Automation.Integration.SchematicDocuments { }
namespace Melnotro.VariantManager.Contracts.DataModel.IO { }
namespace Melnotro.VariantManager.Contracts.DataModel.Primitives.CreationArguments { }
namespace Melnotro.VariantManager.Extensions { }
namespace Melnotro.VariantManager.IppIntegration.Utils { }
namespace Melnotro.VariantManager.UI.Features.Groups.Dialogs { }
namespace System.Diagnostics.Metrics { }
