// Namespaces that the files of this part import and that hold no type these files use; declared
// here so that their using directives resolve.
namespace DXP.EDMS.Entities { }
namespace Melnotro.DOM { }
namespace Melnotro.Interfaces { }
