using System.Runtime.Serialization;

namespace Melnotro.ExtensibleLibraries.Service.IO
{
    /// <summary>
    /// A library file: its format version and the library's contents as transfer objects, under
    /// the root element the material library looks for on a file's second line.
    /// </summary>
    [DataContract(Name = "Library", Namespace = "http://melnotro.com/ns/Data/ExtensibleLibraries/2.0")]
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
