// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace Melnotro.Dxp.Classes.Dto { }
namespace Melnotro.Dxp.Classes.URL { }
namespace Melnotro.Sdk.DxpAppServer.ProjectsProxy.ServerExceptions { }
namespace Melnotro.Sdk.DxpAppServer.Vaultv2Proxy.ServerExceptions { }
namespace Melnotro.Dxp.Interfaces.Utils { }
