/*
 * Base JSON record for an exported document, mapping each property to a fixed camel-case name.
 * ModificationTime is written as "modificationDate" and Id as "_id". Subclasses such as
 * PcbDocument set Type.
 */
using System;
using Newtonsoft.Json;

namespace ExportProject.PCB.Dto;

public class Document
{
    [JsonProperty(PropertyName = "_id")]
    public string Id { get; set; }
    [JsonProperty(PropertyName = "uniqueId")]
    public string UniqueId { get; set; }
    [JsonProperty(PropertyName = "name")]
    public string Name { get; set; }
    [JsonProperty(PropertyName = "projectId")]
    public string ProjectId { get; set; }
    [JsonProperty(PropertyName = "type")]
    public string Type { get; set; }
    [JsonProperty(PropertyName = "modificationDate")]
    public DateTime ModificationTime { get; set; }

    [JsonProperty(PropertyName = "modelVersion")]
    public int ModelVersion { get; set; }

    [JsonProperty(PropertyName = "compiled")]
    public bool Compiled { get; set; }
}
