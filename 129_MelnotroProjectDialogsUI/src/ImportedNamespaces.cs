// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace Melnotro.ProjectDialogs.UI.ViewModels.ConfirmSaveDocumentsDialog.ColumnsViewModels { }
namespace Melnotro.ProjectDialogs.UI.ViewModels.Reporting { }
namespace Melnotro.ProjectDialogs.UI.ViewModels.Shared { }
namespace Melnotro.ProjectDialogs.Interfaces.Constants { }
namespace Melnotro.ProjectDialogs.X2.UI.DialogData { }
namespace Microsoft.WindowsAPICodePack.Shell { }
namespace Melnotro.ProjectDialogs.UI.Common { }
namespace Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog.Common { }
