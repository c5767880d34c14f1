using System.Collections.Generic;
using System.Text;

namespace Melnotro.Dxp.Edms.InUseManager.Model
{
    /// <summary>
    /// A locally open server project and its documents' states.
    /// </summary>
    public class LocalProjectState
    {
        public string ProjectGuid { get; set; }
        public string ProjectName { get; set; }
        public string ProjectFullPath { get; set; }
        public string ProjectFolder { get; set; }
        public bool IsReadOnly { get; set; }
        public List<LocalDocumentState> DocumentStates { get; set; } = new List<LocalDocumentState>();

        public override string ToString() => $"{ProjectName} [{ProjectGuid}]{(IsReadOnly ? " (ReadOnly)" : string.Empty)}";

        /// <summary>
        /// The project line followed by one indented line a document.
        /// </summary>
        public string ToDetailedString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(ToString());
            foreach (var documentState in DocumentStates)
            {
                sb.AppendLine($"    {documentState}");
            }
            return sb.ToString();
        }
    }
}
