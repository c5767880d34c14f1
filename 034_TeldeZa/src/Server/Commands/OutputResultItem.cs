/*
 * Pairs one document's changes with its SVG export results, so that FillReport can attach them
 * after the loop.
 */
using TeldeZa.Contracts.Report;
using RT_Comparison.Interfaces;

namespace TeldeZa.Server.Commands
{
    class OutputResultItem
    {
        public OutputResultItem(ICMP_DocumentChanges documentChanges, OutputResults outputResults)
        {
            DocumentChanges = documentChanges;
            OutputResults = outputResults;
        }

        public ICMP_DocumentChanges DocumentChanges { get; }
        public OutputResults OutputResults { get; }
    }
}
