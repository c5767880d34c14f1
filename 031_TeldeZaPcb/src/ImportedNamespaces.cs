// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace RT_PCB.Primitives { }
namespace RT_PCB.Enumerations { }
namespace RT_PCB.CustomPad { }
namespace CoreInterfaces { }
namespace Zamm.CollectionUtils { }
namespace TeldeZa.Pcb.Options { }
namespace TeldeZa.Pcb.Comparison.ValueProcessors { }
namespace TeldeZa.Objects { }
namespace TeldeZa.Converters { }
namespace Rt_DesignRuleCheckerSetup.Interfaces { }
namespace RT_LibCompLinks { }
namespace RT_CircuitSimulation { }
namespace Melnotro.RT.Common { }
namespace Melnotro.Dxp.Interfaces.PCB { }
namespace Melnotro.Basic { }
namespace GraphicalInterface { }
namespace Dxp.Interfaces { }
namespace Differences.Interfaces { }
namespace Comparators.Interfaces { }
namespace Melnotro.Edp { }
namespace TeldeZa.Contracts.V2 { }
namespace TeldeZa.Contracts.Json { }
namespace TeldeZa.Contracts.Diff { }
namespace TeldeZa.Pcb.Helpers.Pcb { }
namespace TeldeZa.Pcb.Comparison.Objects.Configurations { }
namespace System.Diagnostics.Metrics { }
