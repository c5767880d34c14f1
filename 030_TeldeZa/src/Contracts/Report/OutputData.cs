/*
 * Input for report output: one document's change set plus the per-net change containers.
 */
using System.Collections.Generic;
using RT_Comparison.Interfaces;

namespace TeldeZa.Contracts.Report
{
    public class OutputData
    {
        public ICMP_DocumentChanges DocumentChanges { get; set; }
        public IEnumerable<IChangesContainer> NetsChanges { get; set; }
    }
}
