/*
 * Declares a single check of whether a path exists.
 */
namespace Workflow.EDA.Wrappers
{
    public interface IFileWrapper
    {
        bool Exists(string path);
    }
}
