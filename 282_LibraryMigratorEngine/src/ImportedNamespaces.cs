// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace DxpServerSDK { }
namespace LibraryMigrator.Contracts.Properties { }
namespace LibraryMigrator.Engine.ModelManager.Types.Target { }
namespace Rt_Basic { }
