/*
 * Returns the directory of the assembly file that contains this code.
 */
using System.IO;
using System.Reflection;

namespace Workflow.Util
{
    internal class ExtensionHelper
    {
        public static string GetExtensionFolder()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
    }
}
