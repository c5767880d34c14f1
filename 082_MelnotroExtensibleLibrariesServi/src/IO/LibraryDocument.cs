using System.Runtime.Serialization;

namespace Melnotro.ExtensibleLibraries.Service.IO
{
    /// <summary>A library file: its format version and the library's contents as transfer objects.</summary>
    [DataContract(Name = "ExtensibleLibrary", Namespace = "http://extlib.example/ns/Data/ExtensibleLibraries")]
    internal class LibraryDocument
    {
        [DataMember(Order = 0)]
        public string Version { get; set; }

        [DataMember(Order = 1)]
        public TypeMetadataDto[] Types { get; set; }

        [DataMember(Order = 2, EmitDefaultValue = false)]
        public TypeExtensionMetadataDto[] TypeExtensions { get; set; }

        [DataMember(Order = 3)]
        public EntityDto[] Entities { get; set; }

        [DataMember(Order = 4, EmitDefaultValue = false)]
        public EntityExtensionDto[] EntityExtensions { get; set; }
    }
}
