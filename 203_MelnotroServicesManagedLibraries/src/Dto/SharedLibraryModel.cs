/*
 * Shape of one shared library as deserialized from the service. The client returns it on its own
 * for the default library and in a list inside the managed-libraries response.
 */
using System;

namespace Melnotro.Services.ManagedLibraries.Contracts.Dto
{
    public class SharedLibraryModel
    {
        public string Guid { get; set; }
        public string Hrid { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string CreatedByGuid { get; set; }
        public DateTime CreatedAt { get; set; }
        public string LastModifiedByGuid { get; set; }
        public DateTime LastModifiedAt { get; set; }
        public bool IsActive { get; set; }
        public Uri HostingUrl { get; set; }
        /// <summary>
        /// If the JSON omits this value, it stays at the enum default, Undefined (0).
        /// </summary>
        public SharedLibraryType LibraryType { get; set; }
    }
}
