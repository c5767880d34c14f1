using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection.PortableExecutable;
using Melnotro.Performance.StackWalk;

namespace Melnotro.Performance.PE
{
    /// <summary>
    /// Reads what a PE image (dll, exe) on disk says about itself.
    /// </summary>
    public static class PEUtils
    {
        /// <summary>
        /// One record per CodeView entry of the image's debug directory, in directory order; an
        /// image may carry more than one (e.g. a Windows PDB and a portable one). A missing file, a
        /// file that is no PE image or an image without CodeView entries gives an empty list.
        /// </summary>
        public static List<IPdbInfo> ReadPdbInfoListFromPEImage(string imagePath)
        {
            var result = new List<IPdbInfo>();
            if (string.IsNullOrEmpty(imagePath) || !File.Exists(imagePath))
                return result;

            try
            {
                using (var stream = new FileStream(imagePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (var reader = new PEReader(stream))
                {
                    foreach (var entry in reader.ReadDebugDirectory())
                    {
                        if (entry.Type != DebugDirectoryEntryType.CodeView)
                            continue;
                        var codeView = reader.ReadCodeViewDebugDirectoryData(entry);
                        result.Add(new PdbInfo(codeView.Guid, codeView.Age, codeView.Path));
                    }
                }
            }
            catch (BadImageFormatException)
            {
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }

            return result;
        }
    }
}
