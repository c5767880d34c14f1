// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace Melnotro.PCB.CollaborateMerge.Module.Factories.Interfaces { }
namespace Melnotro.PCB.CollaborateMerge.Module.VaultCommunication.Adapters.Interfaces { }
namespace Melnotro.PCB.CollaborateMerge.Module.VaultCommunication.Adapters.Real { }
namespace Melnotro.PCB.CollaborateMerge.Module.VaultCommunication.Services.Interfaces { }
namespace Melnotro.PCB.CollaborateMerge.Module.ViewModels.Notifications { }
namespace PCBServer { }
