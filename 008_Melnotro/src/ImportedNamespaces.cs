// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace Melnotro.Melmedex.Collaboration.Common.Enums { }
namespace Melnotro.Melmedex.Collaboration.Common.Extensions { }
namespace Melnotro.Melmedex.Collaboration.Common.EDM { }
namespace Melnotro.Melmedex.Collaboration.Common.DataSources { }
namespace Melnotro.UI.Components { }
