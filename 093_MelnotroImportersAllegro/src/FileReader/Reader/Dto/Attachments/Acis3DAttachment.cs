/*
 * Declares an attachment type built from a relative path that is passed to Map3DAttachment. It
 * overrides SaveToFile with an empty body, so a call to that method creates no file.
 */
using System.IO;
using Melnotro.Importers.Allegro.FileReader.BoardData;
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto.Attachments
{

    internal class Acis3DAttachment : Map3DAttachment
    {
        public Acis3DAttachment(string relPath) : base(relPath)
        {
            
        }

        protected override void SaveToFile(Stream stream, string fileName)
        {
           
        }
    }
}
