using System;
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.Contracts.InUseService
{
    /// <summary>
    /// A project's state on the server: its version, version control revision and documents.
    /// </summary>
    public class ProjectState
    {
        public string Guid { get; set; }
        public string Version { get; set; }
        public DateTime? VersionDateTime { get; set; }
        public string VcsRevision { get; set; }
        public DateTime? VcsRevisionDateTime { get; set; }
        public List<DocumentState> Documents { get; set; }
    }
}
