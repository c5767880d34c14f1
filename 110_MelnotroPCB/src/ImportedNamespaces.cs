// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace Core3 { }
namespace CoordPoint_intf { }
namespace Datalib { }
namespace DxpAdapters { }
namespace Keepout_intf { }
namespace Layerstack_V7_intf { }
namespace Pcb.Support.Tool { }
namespace PCBDataModel.Interfaces.CommonQueryTypes { }
namespace PCBDataModel.Interfaces.SpecialStringNode { }
namespace Polygon_intf { }
namespace PolygonPour_intf { }
namespace PxUtils { }
namespace RegionShape_intf { }
namespace RT_Arcs { }
namespace RT_File { }
namespace RT_GraphicView { }
namespace RT_IconWrapper { }
namespace RT_MP { }
namespace RT_Shape_factory { }
namespace RT_UndoRedo { }
namespace xPCBTypes_v2 { }
namespace ParameterList_intf { }
