// Namespaces the SI analyzer's files import and from which the tree holds no type (other versions'
// homes of types that stand elsewhere here): declared empty so the imports stand.
namespace SIAnalyzer.UI.Controls { }
namespace SIAnalyzer.UI.Messaging { }
namespace SIAnalyzer.UI.ViewModels.Controls.SpecificationPopup { }
