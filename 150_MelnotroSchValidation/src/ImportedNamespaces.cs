// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace Melnotro.Sch.Base.Design { }
namespace Melnotro.Sch.Compilation.Compiled { }
namespace Melnotro.Sch.Compilation.Compiled.Connections { }
namespace Melnotro.Sch.Compilation.Errors { }
namespace Melnotro.Sch.Compilation.Exceptions { }
namespace Melnotro.Sch.Compilation.Extensions { }
namespace Melnotro.Sch.Compilation.Utils { }
namespace Melnotro.Sch.Core.Compiled { }
namespace Melnotro.Sch.Core.Design.Device { }
namespace Melnotro.Sch.Core.Model.ErrorInfo { }
namespace Melnotro.Sch.Core.VariantManagement { }
namespace Melnotro.Sch.Interfaces.Services { }
namespace Melnotro.Sch.Interfaces.SolutionValidation { }
namespace Melnotro.Sch.Layer2Base.Design.Model { }
namespace Melnotro.Sch.SignalCreator.Parsing { }
namespace Melnotro.Sch.Validation.Checks.GenericChecks { }
namespace Melnotro.Sch.Validation.Checks.Renameable { }
