// Namespaces that the module's files import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace Melnotro.LayerStackManager.Views.ViewModels { }
namespace Melnotro.Infrastructure.Wpf.Generic.Model { }
namespace Melnotro.DxpStd { }
namespace Melnotro.LayerStackManager.Module.DxpSettings.Odb { }
namespace Rt_DbModel.Interfaces.Abstract { }
namespace DXP.Properties { }
namespace Rt_Helpers { }
namespace Rt_Helpers.Logging { }
namespace Melnotro.LayerStackManager.UI.Layers { }
namespace Melnotro.LayerStackManager.Module.Common { }
namespace Melnotro.LayerStackManager.Module.PcbIntegration.Import { }
namespace Melnotro.LayerStackManager.UI.Components.ImpedanceCalculatorExtension { }
namespace Melnotro.Tools.Infrastructure.Extensions { }
namespace Melnotro.Tools.Infrastructure.Services.VisualServices { }
namespace Melnotro.LayerStackManager.Component.Converters { }
namespace Melnotro.Dxp.Interfaces.Edp { }
namespace Melnotro.LayerStackManager.Rt { }
namespace Melnotro.LayerStackManager.Module.Services { }
namespace Melnotro.LayerStackManager.Force { }
namespace Melnotro.LayerStackManager.Module.Services.Impedance { }
namespace Melnotro.LayerStackManager.UI.ViewModels.Commands { }
namespace Melnotro.LayerStackManager.Module.PcbIntegration.Utils { }
namespace RT_PCB.PrimComponents { }
