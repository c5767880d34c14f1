using System;

namespace Melnotro.Sdk.DxpAppServer.SharingServiceProxy
{
    /// <summary>
    /// A subject to create in the global sharing service: its name, kind and source, the users
    /// it is shared to, the rights they get and who may change its sharing.
    /// </summary>
    public class DTOCreateSubject
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string Type { get; set; }

        public string SourceId { get; set; }

        public DateTime OriginalTimestamp { get; set; }

        public AccessRight AccessRight { get; set; }

        public string[] ShareToUsernames { get; set; }

        public SharingControl SharingControl { get; set; }
    }
}
