// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace Melnotro.ChangesApplier.Pcb.Utils { }
namespace Melnotro.ChangesApplier.Pcb.Helpers { }
namespace Melnotro.ChangesApplier.Pcb.Runner { }
namespace Melnotro.ChangesApplier.Pcb.Writers { }
namespace Melnotro.ChangesApplier.Pcb.Appliers.Base { }
namespace TeldeZa.Contracts.Comparer.Props { }
namespace TeldeZa.Extensions { }
namespace RT_Comparison.Helpers { }
namespace RT_Comparison.PropsValues { }
namespace RT_Comparison.Data { }
namespace RT_PCB.Interfaces { }
namespace RT_PCB.Geometry { }
namespace RT_Pcb_VtblInterfaces { }
namespace RT_DxpInterfaces { }
namespace RT_Basic { }
namespace ClientServer { }
namespace ChangesUtilities.Kinds { }
namespace DM { }
namespace Differences.Interfaces { }
namespace Melnotro.Shared.Helpers { }
namespace Melnotro.ApiUtils { }
namespace Melnotro.Implementation.Pcb.PcbObjectModel { }

