using System;
using Newtonsoft.Json;

namespace Melnotro.Designer.SystemDesign.Services.Serialization.V1
{
    /// <summary>
    /// A document file's core part (core.json): the document's id, the file format's version (a
    /// reader refuses versions above its own) and when it was saved.
    /// </summary>
    [JsonObject]
    public class CoreData
    {
        public int Id { get; set; }

        public int Version { get; set; }

        public DateTime Modified { get; set; }
    }
}
