// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace Melnotro.Common.Tasks { }
namespace Melnotro.Data.Service { }
namespace Melnotro.Data.Utils { }
namespace Melnotro.Dxp.Classes.SystemServices { }
namespace Melnotro.Dxp.Wpf.Extensions { }
namespace Melnotro.Edp.ComponentSearch.Interfaces.Utils { }
namespace Melnotro.Edp.ComponentSearch.Shared { }
namespace Melnotro.Edp.ComponentSearch.View.Models { }
namespace Melnotro.Edp.ComponentSearch.View.Views.Controls { }
namespace Melnotro.Edp.Library.Managed.Dto { }
namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Properties { }
namespace Melnotro.Edp.Search.Common.QueryInterface { }
namespace Melnotro.Edp.Search.Common.View.PartRequest.ViewModels.CommonTemplates { }
