// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace Melnotro.VariantManager.UI.Infrastructure.Extensions { }
namespace Melnotro.VariantManager.UI.Infrastructure.Helpers { }
namespace Melnotro.VariantManager.UI.ViewModels.Parameters.Delegates { }
