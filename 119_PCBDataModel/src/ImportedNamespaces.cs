// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace PCBDataModel.Interfaces.Transaction { }
namespace PCBDataModel.Interfaces.SafeChangedList { }
namespace Melnotro.Dxp.Interfaces.Types { }
namespace Melnotro.Edp.Interfaces.EdpV7_DASA { }
