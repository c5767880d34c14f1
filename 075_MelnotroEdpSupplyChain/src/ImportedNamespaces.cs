// Namespaces that 075's files import and no part declares; nothing is used from them.
namespace Melnotro.Edp.SupplyChain.Contracts.Afs { }
