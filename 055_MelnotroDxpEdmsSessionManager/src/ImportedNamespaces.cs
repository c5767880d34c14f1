// Namespaces the part's files import and no part declares; the files use nothing from them.
namespace Melnotro.Dxp.Edms.Client { }
