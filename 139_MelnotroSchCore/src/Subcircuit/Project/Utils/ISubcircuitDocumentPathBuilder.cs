/*
 * Declares building a subcircuit file path from a base path, an id and a depth.
 */
namespace Melnotro.Sch.Core.Subcircuit.Project.Utils;
internal interface ISubcircuitDocumentPathBuilder
{
    string GetSubcircuitFilePath(string basePath, string subcircuitId, int depth);
}
