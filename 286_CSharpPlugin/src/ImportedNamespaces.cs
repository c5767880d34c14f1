// Namespaces that the files of this part import (from other versions of the code) and that hold nothing
// they use: declared empty, so the imports stand.

namespace Geometry.TopologyExtractor { }
namespace GraphicalEditor.Implementation.WPF { }
namespace Contracts { }
namespace iCApi.iCApiSession { }
namespace iCApi.iCApiSessionCalls { }
namespace iCApiReply { }
namespace iCApiSystem { }
namespace Models.MBA { }
namespace SimpleIoC { }
namespace CSharpPlugin.Import { }
namespace CSharpPlugin.Util { }
namespace CSharpPlugin.EdpCommon { }
namespace CSharpPlugin.Parts.StatusBar { }
namespace DelphiTypes { }
namespace RT_Interfaces { }
namespace RT_ModelTree { }
namespace RT_MBA.Document { }
namespace RT_MBA.Command { }
