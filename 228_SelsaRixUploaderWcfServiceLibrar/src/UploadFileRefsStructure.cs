/*
 * Holds a list of reference items. Each item pairs one source identifier with its file references,
 * and each reference records a property name, a file name and a file link.
 */
using System.Collections.Generic;

namespace SelsaRix.UploaderWcfServiceLibrary
{
    internal class UploadFileRefsStructure
    {
        public List<ReferenceItem> items = new List<ReferenceItem>();

        //internal used classes
        public class ReferenceItem
        {
            public string sourceId;
            public List<FileReference> fileRefs = new List<FileReference>();
        }
        public class FileReference
        {
            public string propertyName;
            public string fileName;
            public string fileLink;
        }
    }
}
