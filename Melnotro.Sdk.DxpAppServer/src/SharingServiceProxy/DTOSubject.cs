using System;

namespace Melnotro.Sdk.DxpAppServer.SharingServiceProxy
{
    /// <summary>
    /// A subject (a project) shared through the global sharing service: its id, the tenant it
    /// comes from, who created it, its parameters and what the user may do with it.
    /// </summary>
    public class DTOSubject
    {
        public string Id { get; set; }

        public string SourceId { get; set; }

        /// <summary>The id of the shared object (a project's GUID) in its tenant.</summary>
        public string OriginalId { get; set; }

        public string Description { get; set; }

        public string CreatedBy { get; set; }

        public string CreatedByFirstName { get; set; }

        public string CreatedByLastName { get; set; }

        public DateTime OriginalTimestamp { get; set; }

        public bool CanDownload { get; set; }

        public SharingControl SharingControl { get; set; }

        public bool CanUpdateSharingControl { get; set; }

        public DTOSubjectParameter[] Parameters { get; set; }

        /// <summary>The page of the subject's 3D PCB preview.</summary>
        public string Preview3DPCBUrl { get; set; }
    }
}
