/*
 * Maps keys to SVG file contents. The dictionary is created once and cannot be replaced, only
 * filled.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto
{
    public class SvgDetails
    {
        [JsonProperty(PropertyName = "svgFiles")]
        public Dictionary<string, string> SvgFiles { get; } = new Dictionary<string, string>();
    }
}
