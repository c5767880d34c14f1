/*
 * Wraps one graphic as a schematic object, serialized to JSON under the type tag "drawingObject".
 */
using ExportProject.Sch.Dto.DrawingObjects;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto
{
    public class DrawingObject : SchematicObject
    {
        [JsonProperty(PropertyName = "graphic")]
        public GraphicalObject Graphic { get; set; }

        public override string Type => "drawingObject";
    }
}
