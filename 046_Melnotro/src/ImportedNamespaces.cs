// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace RT_UnifiedDataModel { }
namespace Rt_RawDataTypeDefinitions { }
namespace RT_SchematicInterfaces { }
namespace RT_PrimitiveContainerQueryTypes { }
namespace RT_PrimitiveContainerQueryOptions { }
namespace RT_PCBPrimitives { }
namespace DW { }
namespace RT_Schematic { }
namespace Melnotro.DesignReuse.Contracts.Services { }
