// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace RT_Interfaces { }
namespace SharedCore.Utils.X2.Platform.BOM { }
namespace Melnotro.Edp.Classes.ProductManagement { }
