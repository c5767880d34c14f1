// Namespaces the data layer's files import and use nothing from; no part declares them.
namespace VaultExplorer.Datalayer.Logging { }
namespace VaultExplorer.Datalayer.Extensions { }
namespace Melnotro.Sdk.DxpAppServer.Core.Vault { }
namespace Melnotro.Sdk.DxpAppServer.Contracts.ContractsBase.Service.Models { }
namespace Melnotro.Sdk.DxpAppServer.Contracts.SearchService.Model.Requests { }
namespace VaultExplorer.Common.Enums { }
