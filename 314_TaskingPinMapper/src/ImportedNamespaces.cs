// Namespaces that the pin mapper's files import and that no file of the tree declares (their types
// are the host's, declared under its interface namespaces).
namespace Melnotro.DocumentBase.Client { }
namespace Melnotro.DatabaseIntf.Client { }
namespace Melnotro.Client.ClientObsolete { }
