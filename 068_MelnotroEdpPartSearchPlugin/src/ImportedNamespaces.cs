// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace Melnotro.Edp.Classes.Community.Core.Interfaces { }
namespace Melnotro.Edp.Classes.DataCollector { }
namespace Melnotro.Edp.Classes.Licensing { }
namespace Melnotro.Edp.EDMServer.Classes.DxpServerSdk { }
namespace Melnotro.Edp.PartSearch.Interfaces.RecentParts { }
namespace Melnotro.Edp.PartSearch.Plugin.VariationManagement { }
namespace Melnotro.Edp.PartSearch.Plugin.VariationManagement.Base { }
namespace Melnotro.Edp.PartSearch.Plugin.VariationManagement.Loaders { }
namespace Melnotro.Edp.PartSearch.Plugin.VariationManagement.Model { }
namespace Melnotro.Edp.PartSearch.Plugin.VariationManagement.UI { }
namespace Melnotro.Edp.PartSearch.Plugin.VaultIntegration { }
namespace Melnotro.Edp.PartSearch.Plugin.View.Panels { }
namespace Melnotro.Edp.PartSearch.Plugin.Views { }
namespace Melnotro.Edp.PartSearch.Views.SupplyChain.EditingEntity { }
namespace Melnotro.Edp.Search.Common.Extensions { }
namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Units { }
namespace Melnotro.Edp.Search.Common.View.Utils.Extensions { }
namespace Melnotro.Edp.Search.Common.View.ViewModels.Wrappers { }
namespace Melnotro.Edp.SupplyChainSource { }
namespace RT_TabbedPages { }
