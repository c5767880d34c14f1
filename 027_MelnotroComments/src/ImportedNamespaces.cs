// Namespaces the files import and nothing declares.
namespace Melnotro.Comments.Contracts.Helpers { }
namespace Melnotro.Comments.Contracts.LocalApi { }
namespace Melnotro.Comments.Contracts.APIContracts { }
namespace Melnotro.Comments.DataProvider.Helpers { }
