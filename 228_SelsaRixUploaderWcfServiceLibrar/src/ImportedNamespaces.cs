// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve (an empty namespace of another assembly is not seen by
// the compiler, so the SelsaRix.GarmeTia ones are declared here too).
namespace SelsaRix.GarmeTia.Dto { }
namespace SelsaRix.GarmeTia.Models.Import { }
namespace SelsaRix.GarmeTia.Models.GetSet { }
namespace SelsaRix.GarmeTia.Models.Reference { }
namespace SelsaRix.UploaderWcfServiceLibrary.Session.Exceptions { }
