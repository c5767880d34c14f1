using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Melnotro.Dxp.Edms.InUseManager.Model
{
    /// <summary>
    /// A document of a server project: its version and who uses it.
    /// </summary>
    public class RemoteDocumentState : ICloneable
    {
        public string RelativePath { get; set; }
        public string Version { get; set; }
        public List<RemoteUsageInfo> Usages { get; set; } = new List<RemoteUsageInfo>();

        public object Clone()
        {
            var clone = (RemoteDocumentState)MemberwiseClone();
            clone.Usages = Usages.Select(u => (RemoteUsageInfo)u.Clone()).ToList();
            return clone;
        }

        public override string ToString() => $"{RelativePath} ({Version}): {string.Join(", ", Usages)}";

        /// <summary>One line per usage, each indented by the given number of spaces.</summary>
        public string ToUsersDetailsString(int indent)
        {
            var sb = new StringBuilder();
            foreach (var usage in Usages)
            {
                sb.AppendLine($"{new string(' ', indent)}{usage} {usage.LastUpdatedAt?.ToLocalTime()}");
            }
            return sb.ToString();
        }
    }
}
