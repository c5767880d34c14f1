/*
 * Maps a file name to a ReferenceContentType by its extension, using a fixed table of spreadsheet,
 * word-processor and PDF extensions; every other extension, and a name with none, falls back to
 * Default.
 */
using System.Collections.Generic;
using System.IO;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;

namespace Melnotro.Edp.Search.Common.View.Converters
{
    public static class ContentTypeConverter
    {
        private static readonly Dictionary<string, ReferenceContentType> extensionContentTypes =
            new Dictionary<string, ReferenceContentType>
            {
                { ".xls", ReferenceContentType.Excel },
                { ".xlsx", ReferenceContentType.Excel },
                { ".doc", ReferenceContentType.Word },
                { ".docx", ReferenceContentType.Word },
                { ".pdf", ReferenceContentType.Pdf }
            };
        public static ReferenceContentType GetReferenceContentType(string fileName)
        {
            // Lower-casing makes the match case-insensitive, so "Spec.PDF" gives ".pdf" and maps
            // to Pdf; a null name gives a null extension and reaches Default.
            var extension = Path.GetExtension(fileName)?.ToLower();
            if (extension != null && extensionContentTypes.ContainsKey(extension))
                return extensionContentTypes[extension];
            return ReferenceContentType.Default;
        }
        
    }
}
