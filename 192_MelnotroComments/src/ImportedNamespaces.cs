// Namespaces the files import and nothing declares.
namespace Melnotro.Comments.ListViewControl { }
namespace Melnotro.Comments.Contracts.Model.EventArgs { }
namespace Melnotro.Comments.Contracts.Presentation { }
