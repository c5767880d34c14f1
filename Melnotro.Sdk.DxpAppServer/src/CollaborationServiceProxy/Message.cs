using System;

namespace Melnotro.Sdk.DxpAppServer.CollaborationServiceProxy
{
    /// <summary>
    /// One collaboration message of a project as the collaboration service returns it: who sent it
    /// when, from which domain, with its comment (in no file; written from the collaboration panel's
    /// message view models, 008).
    /// </summary>
    public class Message
    {
        public string Guid { get; set; }

        public string ProjectGuid { get; set; }

        public string ProjectName { get; set; }

        public string DomainGuid { get; set; }

        public DateTime CreatedAtUtc { get; set; }

        public string CreatedByGuid { get; set; }

        public string Comment { get; set; }
    }
}
