/*
 * Parses harness lines of the form [LOCKED;]Type=entry,entry into definitions keyed
 * case-insensitively by type. Empty lines and lines without '=' are skipped, and a repeated type
 * keeps only its first line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Data.Project.Harness
{
    public static class HarnessFileReader
    {
        public static IReadOnlyDictionary<string, HarnessConnectorDef> Read(string harnessFile)
        {
            Dictionary<string, HarnessConnectorDef> dictionary = new Dictionary<string, HarnessConnectorDef>(StringComparer.OrdinalIgnoreCase);
            foreach (string line in FileHelper.ReadFileSafe(harnessFile))
            {
                if (line.Length != 0)
                {
                    // When the trimmed line begins with LOCKED;, the type text starts after the
                    // first LOCKED;, otherwise at 0, and a nonzero start marks the definition
                    // locked. Example: "  LOCKED;J1=a" gives 2 + 7 = 9.
                    int typeStart = line.TrimStart().StartsWith("LOCKED;", StringComparison.OrdinalIgnoreCase) ? line.IndexOf("LOCKED;", StringComparison.OrdinalIgnoreCase) + "LOCKED;".Length : 0;
                    int separatorIndex = line.IndexOf('=');
                    if (separatorIndex != -1)
                    {
                        string harnessType = line.Substring(typeStart, separatorIndex - typeStart).Trim();
                        if (!dictionary.ContainsKey(harnessType))
                        {
                            HarnessConnectorDef harnessConnectorDef = new HarnessConnectorDef(harnessType, typeStart != 0);
                            // Entries are split on ',' and trimmed, with empty pieces kept, so
                            // "J1=" yields one empty entry.
                            foreach (string entry in from lineSlice in line.Substring(separatorIndex + 1).Split(new[] { ',' }, StringSplitOptions.None)
                                                     select lineSlice.Trim())
                            {
                                harnessConnectorDef.AddEntry(entry);
                            }
                            dictionary.Add(harnessType, harnessConnectorDef);
                        }
                    }
                }
            }
            return dictionary;
        }
    }
}
