/*
 * Checks whether a file exists by delegating to File.Exists behind the IFileWrapper interface.
 */
using System.IO;
using Workflow.Util.Utilities;
using System.Diagnostics.CodeAnalysis;

namespace Workflow.EDA.Wrappers
{
    [ExcludeFromCodeCoverage]
    public class FileWrapper : IFileWrapper
    {
        public bool Exists(string path)
        {
            return File.Exists(path);
        }
    }
}
