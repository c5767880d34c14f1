// Namespaces that files of other parts import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace Melnotro.Infrastructure.Wpf.Generic.Model { }
