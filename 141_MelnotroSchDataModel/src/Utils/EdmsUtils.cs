/*
 * Decides from the file system whether a file belongs to a file-less model. IsFileLessFileModel
 * requires three things: the file is not a .CmpLib, a Revision.Info file sits beside it, and its
 * folder holds at least one .CmpLib file. The second check reuses IsRevisionInfoFileExists.
 */
using OccProxy;
namespace Melnotro.Sch.DataModel.Utils;

using System;
using System.IO;
using System.Linq;
using RT_ClientServerInterface;
using SCHInterfaces;

public static class EdmsUtils
{
    public const string FileLessEditingRevisionInfoFileName = "Revision.Info";
    
    public const int ProjectAddNewFile = 33;

    public static bool IsRevisionInfoFileExists(string filePath)
    {
        var directoryName = Path.GetDirectoryName(filePath);
        // Path.GetDirectoryName gives null for a root or null path, which counts as no revision
        // file.
        if (directoryName == null)
        {
            return false;
        }

        return File.Exists(Path.Combine(directoryName, FileLessEditingRevisionInfoFileName));
    }

    public static bool IsFileLessFileModel(string filePath)
    {
        var directoryName = Path.GetDirectoryName(filePath);

        return !string.Equals(Path.GetExtension(filePath), ".CmpLib",
                              StringComparison.OrdinalIgnoreCase)
               && IsRevisionInfoFileExists(filePath)
               && directoryName != null
               && Directory.GetFiles(directoryName, "*.CmpLib")
                           .Any();
    }

}
