// Namespaces that files of this part import and that hold no type these files use; declared here
// so that their using directives resolve.
namespace TeldeZa.Serializers { }
namespace RT_Server { }
namespace RT_Basic { }
namespace RT_HostControls { }
namespace RT_HeadCollectManager { }
namespace System.StateManagement { }
