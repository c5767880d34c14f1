/*
 * JSON record of a generated 3D data file ID, plus a string-to-string map of graphite files that
 * is filled in place.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ExportProject.Model3D.Dto;

public class Pcb3dDocumentDetails
{
    [JsonProperty(PropertyName = "fileId")]
    public string FileId { get; set; }
    
    [JsonProperty(PropertyName = "graphiteFiles")]
    public Dictionary<string, string> GraphiteFiles { get; } = new();
}
