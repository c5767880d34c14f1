/*
 * Collects what a report run produced: written files with their formats and extra lines, each kept
 * in the order added.
 */
using System;
using System.Collections.Generic;
using RT_Comparison.Interfaces;

namespace TeldeZa.Contracts.Report
{
    public class OutputResults
    {
        private readonly List<Tuple<TCMP_OutputFileFormat, string>> outputFiles = new List<Tuple<TCMP_OutputFileFormat, string>>();
        private readonly List<AdditionalLine> additionalLines = new List<AdditionalLine>();

        /// <summary>
        /// Exposes the live list rather than a snapshot, so an add during a caller's enumeration
        /// makes that enumeration throw.
        /// </summary>
        public IEnumerable<Tuple<TCMP_OutputFileFormat, string>> OutputFiles => outputFiles;

        public void AddOutputFile(TCMP_OutputFileFormat format, string fileName)
        {
            outputFiles.Add(new Tuple<TCMP_OutputFileFormat, string>( format, fileName));
        }

        public IEnumerable<AdditionalLine> AdditionalLines => additionalLines;

        public void AddAdditionalLine(AdditionalLine line)
        {
            additionalLines.Add(line);
        }
    }
}
