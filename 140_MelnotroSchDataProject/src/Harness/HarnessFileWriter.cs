/*
 * Writes definitions back in the line format HarnessFileReader parses, one line per definition
 * ordered by HarnessType. The whole text goes to FileHelper.WriteFileSafe in one call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Data.Project.Harness
{
    public static class HarnessFileWriter
    {
        public static void Write(string harnessFile, IEnumerable<HarnessConnectorDef> harnessDefinitions)
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (HarnessConnectorDef harnessDef in harnessDefinitions.OrderBy((HarnessConnectorDef harnessDef) =>
            {
                return harnessDef.HarnessType;
            }))
            {
                // Locked definitions get the LOCKED; prefix, which the reader turns back into the
                // lock flag.
                if (harnessDef.IsLocked)
                {
                    stringBuilder.Append("LOCKED;");
                }
                stringBuilder.Append(harnessDef.HarnessType);
                stringBuilder.Append('=');
                List<string> entries = harnessDef.Entries;
                foreach (string entry in entries.TakeAllButLast<string>())
                {
                    stringBuilder.Append(entry);
                    stringBuilder.Append(',');
                }
                // For an empty entry list LastOrDefault is null, so the line ends right after '='.
                string lastEntry = entries.LastOrDefault<string>();
                if (lastEntry != null)
                {
                    stringBuilder.Append(lastEntry);
                }
                stringBuilder.AppendLine();
            }
            FileHelper.WriteFileSafe(harnessFile, stringBuilder.ToString());
        }
    }
}
