// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace DxpServerSDK { }
namespace DxpServerSDK.Edm.AFS { }
namespace DxpServerSDK.Edm.FCS { }
namespace DxpServerSDK.Extensions { }
namespace Melnotro.Dxp.Edms.VaultCachingClient.AFS.Models { }
namespace Melnotro.Edp.ComponentSearch.Interfaces.Utils { }
namespace Melnotro.Edp.SupplyChain.Contracts.Parameters { }
