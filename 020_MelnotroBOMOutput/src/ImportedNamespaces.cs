// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace Melnotro.ActiveBOM.Contracts { }
namespace Melnotro.BOM.Common.XTraceLogging { }
namespace Melnotro.BOM.Config { }
namespace Melnotro.BOM.DataStorage { }
namespace Melnotro.BOM.DataStorage.Documents { }
namespace Melnotro.BOM.Report.OutputConfiguration { }
namespace Melnotro.BOM.Report.Reporting { }
namespace Melnotro.Dxp.Contracts { }
namespace Melnotro.Dxp.Interfaces.Common { }
namespace Melnotro.Dxp.Service.Contracts.Generics { }
namespace Melnotro.Dxp.System.ThirdParty { }
namespace Melnotro.Edp.Interfaces.Edms { }
namespace Melnotro.Edp.Interfaces.Exports { }
namespace RT_TypedValue { }
