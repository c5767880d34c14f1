// Namespaces the part's files import that no file declares.
namespace VaultExplorer.Common.Utils.Tasks { }
