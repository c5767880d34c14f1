// A namespace that files of this part import and that holds no type these files use; declared
// here so that their using directives resolve.
namespace Melnotro.Designer.InteractiveProperties.Contracts.ViewModels { }
