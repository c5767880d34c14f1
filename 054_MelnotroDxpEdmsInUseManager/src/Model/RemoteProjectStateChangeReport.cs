using System.Collections.Generic;

namespace Melnotro.Dxp.Edms.InUseManager.Model
{
    /// <summary>
    /// What a server update changed in a project and in each of its documents.
    /// </summary>
    public class RemoteProjectStateChangeReport
    {
        public string ProjectGuid { get; set; }
        public ChangeType ChangeTypes { get; set; }
        public List<RemoteDocumentStateChangeReport> DocumentReports { get; } = new List<RemoteDocumentStateChangeReport>();

        public bool HasChanges => ChangeTypes != ChangeType.None || DocumentReports.Count > 0;
    }
}
