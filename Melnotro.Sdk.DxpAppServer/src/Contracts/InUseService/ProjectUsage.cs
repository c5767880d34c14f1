using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.Contracts.InUseService
{
    /// <summary>
    /// What the session's user does with a project's documents (paths relative to the project folder).
    /// </summary>
    public class ProjectUsage
    {
        public string Guid { get; set; }
        public List<string> EditedDocuments { get; set; }
        public List<string> ViewedDocuments { get; set; }
        public List<string> ObservedDocuments { get; set; }
        public List<string> ClosedDocuments { get; set; }
    }
}
