// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace PDNAnalyzer.UI.Infrastructure.Services { }
namespace PDNAnalyzer.UI.Infrastructure.Messages { }
namespace PDNAnalyzer.UI.Infrastructure.Mediator { }
namespace PDNAnalyzer.UI.Infrastructure.ViewModels.Messages { }
namespace PDNAnalyzer.UI.ViewModels.VoltageDependentComponentsViewModels { }
namespace PDNAnalyzer.UI.ViewModels.ViewModelItems.Device { }
namespace PDNAnalyzer.UI.Views.UserControls { }
namespace PDNAnalyzer.Contracts.DataModel.Interfaces.Devices { }
namespace PDNAnalyzer.Contracts.Converters { }
namespace WpfGraphControl.Extensions { }
