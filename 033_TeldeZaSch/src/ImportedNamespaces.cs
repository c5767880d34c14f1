// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace Melnotro.Forage { }
namespace Melnotro.Forage.Helpers { }
namespace Rt_Basic { }
namespace Rt_Object { }
namespace TeldeZa.Contracts.Reporting { }
namespace TeldeZa.Sch.Properties { }
