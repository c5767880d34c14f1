// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace Melnotro.Edp.Classes.Exceptions { }
