// A namespace that files of this part import and that holds no type these files use; declared here
// so that the using directive resolves.
namespace Melnotro.ConstraintsManager.Module.PcbIntegrations.Constants { internal static class NamespaceMarker { } }
namespace Melnotro.ConstraintsManager.Implementation.Abstractions.PcbAccess { }
namespace Melnotro.Dimensional.DxpHelpers { }
namespace RT_ClientServerInterface.Other { }
