// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace EDP.Documents { }
namespace InstDataHandler.Classes { }
namespace InstDataInterfaces.Interfaces { }
namespace ISch.Classes { }
namespace Melnotro.Dxp.Protocols.Interfaces { }
namespace PCB.Library { }
namespace RT_Basic { }
namespace RT_Project { }
namespace SchInterfaces { }
