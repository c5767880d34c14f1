// Namespaces a file imports that declare nothing it uses.
namespace RT_DM_Exports { }
