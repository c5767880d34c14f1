// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace Melnotro.Sch.DataModel.Preferences.Enums { }
namespace Melnotro.StoneGeometry.Common { }
namespace RT_ComponentAnnotation { }
namespace RT_ComponentDocumentation { }
