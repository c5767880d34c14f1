// Namespaces the view models import and from which the tree holds no type: declared empty so the
// imports stand.
namespace Melnotro.SDK { }
namespace SIAnalyzer.Contracts.Constants { }
namespace SIAnalyzer.Contracts.DataModel { }
namespace SIAnalyzer.Contracts.DataModel.Interfaces.Common { }
namespace SIAnalyzer.Contracts.DataModel.Interfaces.Specification { }
