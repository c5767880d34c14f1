// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace CodeSmithUtils { }
namespace PCBCore___OLE__coclasses_ { }
namespace RT_Component.Generic { }
namespace RT_Design.Document { }
namespace RT_Design.Document.Format { }
namespace RT_DesignRules { }
namespace RT_DocumentUtilities { }
namespace RT_DocumentUtilities.Building.CGAL { }
namespace RT_DocumentUtilities.PCBToSchBridge.CoreModel { }
namespace RT_Footprint { }
namespace RT_GeometryFactory { }
namespace RT_GeometryInternal { }
namespace RT_Math { }
namespace RT_PCB.Algorithms { }
namespace RT_PCB.Components { }
namespace RT_PCB.UndoRedo { }
namespace RT_Poly { }
namespace RT_Polygon { }
namespace RT_Settings { }
namespace Windows_NT_shared { }
