// Namespaces that the workflow's files import and that no file of the tree declares.
namespace Melnotro.DXP.Shell.API { }
namespace Workflow.Util.Utilities { }
namespace Workflow.Util.Rpc { }
namespace Workflow.Util.DesignDataPackager { }
namespace Workflow.Models { }
namespace Workflow.Views.BaseControls { }
