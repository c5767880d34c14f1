/*
 * Builds the file name for one depth by inserting the depth after the leading number of the
 * template name. For example, "1.Board.SchDoc" at depth 2 becomes "1.2.Board.SchDoc" in the same
 * directory. The subcircuit id is ignored.
 */
using System.IO;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Core.Subcircuit.Project.Utils
{
    class SubcircuitDocumentCachePathBuilder: ISubcircuitDocumentPathBuilder
    {
        public string GetSubcircuitFilePath(string basePath, string subcircuitId, int depth)
        {
            var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(basePath);
            // The name must contain a '.'; IndexOf returns -1 without one, and Substring would
            // then throw.
            var pathHeadIndex = fileNameWithoutExtension.IndexOf('.');
            var newFileName =
            $"{fileNameWithoutExtension.Substring(0, pathHeadIndex)}.{depth}{fileNameWithoutExtension.Substring(pathHeadIndex)}{Path.GetExtension(basePath)}";

            return Path.Combine(PathHelper.GetDirectoryName(basePath), newFileName);
        }
    }
}
