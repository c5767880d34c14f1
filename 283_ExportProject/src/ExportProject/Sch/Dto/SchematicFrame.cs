/*
 * Describes the sheet frame for JSON export. It covers the reference-zone layout, sheet size,
 * margin, template and title-block settings, the border type, and the frame's own text style. It
 * also owns a list of drawing objects that belong to the frame. Most values are plain copies of
 * sheet settings and are not checked here, so zero sizes or null strings pass straight through to
 * the JSON.
 */
using System;
using System.Collections.Generic;
using ExportProject.Sch.Dto.DrawingObjects;
using ExportProject.Utils;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto
{
    public class SchematicFrame : SchematicObject
    {
        /// <summary>
        /// When this is false, the zone counts below are still written, so a consumer should read
        /// this flag first.
        /// </summary>
        [JsonProperty(PropertyName = "isReferenceZoneEnabled")]
        public bool IsReferenceZoneEnabled { get; set; }

        [JsonProperty(PropertyName = "sheetZoneX")]
        public int SheetZoneX { get; set; }

        [JsonProperty(PropertyName = "sheetZoneY")]
        public int SheetZoneY { get; set; }

        [JsonProperty(PropertyName = "sheetSizeX")]
        public int SheetSizeX { get; set; }

        [JsonProperty(PropertyName = "sheetSizeY")]
        public int SheetSizeY { get; set; }

        [JsonProperty(PropertyName = "ascendingOrder")]
        public bool AscendingOrder { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }

        [JsonProperty(PropertyName = "sheetSize")]
        public string SheetSize { get; set; }

        [JsonProperty(PropertyName = "marginWidth")]
        public int MarginWidth { get; set; }

        [JsonProperty(PropertyName = "templateFileName")]
        public string TemplateFileName { get; set; }

        [JsonProperty(PropertyName = "titleBlockOn")]
        public bool TitleBlockOn { get; set; }

        [JsonProperty(PropertyName = "borderType")]
        public string BorderType { get; set; }

        [JsonProperty(PropertyName = "date")]
        public string Date { get; set; }

        [JsonProperty(PropertyName = "filePath")]
        public string FilePath { get; set; }

        [JsonProperty(PropertyName = "isTemplateVisible")]
        public bool IsTemplateVisible { get; set; }

        [JsonProperty(PropertyName = "textStyle")]
        public TextStyle TextStyle { get; set; }
            
        /// <summary>
        /// The list has no setter and is created with the frame, so it is never null. Callers add
        /// to this one instance rather than replacing it.
        /// </summary>
        [JsonProperty(PropertyName = "drawingObjects")]
        public List<DrawingObject> DrawingObjects { get; } = new List<DrawingObject>();

        /// <summary>
        /// This is a fixed tag that marks the frame among the other schematic objects in the JSON.
        /// </summary>
        public override string Type => "schematicFrame";
    }
}
