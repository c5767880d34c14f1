// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace Melnotro.Dxp.Infrastructure.Data.BufferPool { }
namespace Melnotro.Sch.Base.Enum { }
namespace Melnotro.Sch.Base.Utils.Strings { }
namespace Melnotro.Sch.Core.Enum { }
namespace Melnotro.Sch.Core.Expander { }
namespace Melnotro.Sch.Core.Utils.Part { }
namespace Melnotro.Sch.Core.Utils.StringParameters { }
namespace Melnotro.Sch.Data.Engine { }
namespace Melnotro.Sch.Data.Project.Documents { }
namespace Melnotro.Sch.DataModel.Hierarchy.Extensions { }
namespace Melnotro.Sch.SignalCreator.Compile { }
namespace Melnotro.Sch.SignalCreator.Log { }
namespace Melnotro.Sch.SignalCreator.Selections { }
namespace BundlePhysical { }
namespace Melnotro.Sch.SignalCreator.Sch.SignalCreator.Project.Annotation { }
namespace Sch.Base.Extensions { }
// A type that a file of this part imports (using static) and from which it uses nothing.
namespace Melnotro.Sch.SignalCreator.Project { internal static class HierarchyTree { } }
