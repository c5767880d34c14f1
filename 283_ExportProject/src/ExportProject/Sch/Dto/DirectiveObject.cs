/*
 * Holds one graphic for a directive, serialized to JSON under the type tag "directiveObject".
 */
using System;
using ExportProject.Sch.Dto.DrawingObjects;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto
{
    public class DirectiveObject : SchematicObject
    {
        [JsonProperty(PropertyName = "graphic")]
        public GraphicalObject Graphic { get; set; }

        public override string Type => "directiveObject";
    }
}
