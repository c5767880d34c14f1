/*
 * Supplies the harness document lists of one project file.
 */
using System.Collections.Generic;
using Melnotro.Har.Core.Interfaces;

namespace Melnotro.Har.Core.Project
{
    public class HarnessProjectInfoProvider : IHarnessProjectInfoProvider
    {
        private readonly string projectFilePath;

        public HarnessProjectInfoProvider(string projectFilePath)
        {
            this.projectFilePath = projectFilePath; 
        }

        /// <summary>
        /// Each call builds a new reader that reads the project file again, so the result reflects
        /// the file at call time.
        /// </summary>
        public List<HarnessDocumentInfo> GetDocumentInfoList()
        {
            return PrjHarnessReader.Create(projectFilePath).GetDocumentsInfoList();
        }

        public List<HarnessDocumentInfo> GetExistingDocumentInfoList()
        {
            return PrjHarnessReader.Create(projectFilePath).GetExistingDocumentsInfoList();
        }
    }
}
