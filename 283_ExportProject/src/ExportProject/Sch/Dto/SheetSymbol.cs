/*
 * Describes a sheet symbol for JSON export. Its name and file name are labels, and DocumentId can
 * link it to another document. It holds its sheet entries and an IsManaged flag, which the
 * exporter sets for any symbol type other than normal.
 */
using System.Collections.Generic;
using ExportProject.Sch.Dto.DrawingObjects;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto
{
    public class SheetSymbol : SchematicObject
    {
        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }

        [JsonProperty(PropertyName = "name")]
        public Label Name { get; set; }

        [JsonProperty(PropertyName = "fileName")]
        public Label FileName { get; set; }

        /// <summary>
        /// Nothing here sets this, so it stays null unless some other code fills it in.
        /// </summary>
        [JsonProperty(PropertyName = "documentId")]
        public string DocumentId { get; set; }

        [JsonProperty(PropertyName = "sheetEntries")]
        public List<SheetEntry> SheetEntries { get; set; }

        [JsonProperty(PropertyName = "isManaged")]
        public bool IsManaged { get; set; }

        public override string Type => "sheetSymbol";
    }
}
