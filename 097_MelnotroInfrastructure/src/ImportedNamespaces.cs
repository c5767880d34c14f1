// Namespaces that files of other parts import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace Melnotro.Infrastructure.Logging { }
namespace Melnotro.Infrastructure.Events { }
namespace Melnotro.Infrastructure.Composition.Extensions { }
namespace Melnotro.Infrastructure.Data.Xml { }
namespace Melnotro.Infrastructure.Data.Services { }
