/*
 * Acts as the JSON root for one schematic sheet. It groups wiring objects, parts, drawings, sheet
 * symbols, directives and the frame into separate arrays. None of the lists is initialized here,
 * so each stays null until the exporter assigns it.
 */
using System.Collections.Generic;
using ExportProject.PCB.Dto;
using ExportProject.Sch.Dto.WiringObjects;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto
{
    public class SchematicDocument : Document
    {
        /// <summary>
        /// The caller supplies the type string, which is stored in the inherited Type, so the same
        /// class serves whatever schematic document kind the caller names.
        /// </summary>
        public SchematicDocument(string type)
        {
            Type = type;
        }

        [JsonProperty(PropertyName = "wiringObjects")]
        public List<WiringObject> WiringObjects { get; set; }

        [JsonProperty(PropertyName = "parts")]
        public List<Part> Parts { get; set; }

        [JsonProperty(PropertyName = "drawingObjects")]
        public List<DrawingObject> DrawingObjects { get; set; }

        [JsonProperty(PropertyName = "sheetSymbols")]
        public List<SheetSymbol> SheetSymbols { get; set; }

        [JsonProperty(PropertyName = "directiveObjects")]
        public List<DirectiveObject> DirectiveObjects { get; set; }

        [JsonProperty(PropertyName = "schematicFrame")]
        public SchematicFrame SchematicFrame { get; set; }
    }
}
