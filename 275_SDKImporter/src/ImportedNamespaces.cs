// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace EDCore { }
namespace EDCore.Document.EDDocumentModel { }
namespace EDCore.EnumsAndConsts { }
namespace EDCore.Import { }
namespace EDCore.Structure { }
namespace Melnotro.Client.Sdk.Base { }
namespace Melnotro.Client.Sdk.DXPMain { }
