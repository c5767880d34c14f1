// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace Melnotro.Dxp.Edms.VaultClient.ClassicClientSyncContext { }
namespace Melnotro.Dxp.Edms.VaultClient.ULB { }
