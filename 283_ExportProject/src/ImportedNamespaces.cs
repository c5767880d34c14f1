// Namespaces that the export's files import and that no file of the tree declares.
namespace ExportProject.Sch.Dto.DirectiveObjects.Dto { }
