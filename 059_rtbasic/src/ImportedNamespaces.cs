// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace rt_common { }
namespace rt_desktop { }
namespace rt_impl { }
namespace DXPServerAPI_v1 { }
namespace Melnotro.Altova.RxSettings.Version1 { }
namespace Melnotro.Server.API.Defines { }
