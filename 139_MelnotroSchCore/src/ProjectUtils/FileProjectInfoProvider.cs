/*
 * Supplies a project's document list as read from its project file, optionally overriding each
 * document's predefined state. Each call creates a new PrjPcbReader, so the file is read again
 * every time, and overrides from the path-keyed map are applied before the list is returned.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Sch.Core.ProjectUtils
{
    public class FileProjectInfoProvider : IProjectInfoProvider
    {
        private readonly string projectFilePath;
        private readonly IReadOnlyDictionary<string, SchematicDataState> docsPredefinedStates;

        /// <summary>
        /// With an empty case-insensitive map, no document state is overridden.
        /// </summary>
        public FileProjectInfoProvider(string projectFilePath)
            : this(projectFilePath, new Dictionary<string, SchematicDataState>(StringComparer.OrdinalIgnoreCase))
        {
        }

        public FileProjectInfoProvider(string projectFilePath,
            IReadOnlyDictionary<string, SchematicDataState> docsPredefinedStates)
        {
            this.projectFilePath = projectFilePath;
            this.docsPredefinedStates = docsPredefinedStates;
        }

        public List<DocumentInfo> GetDocumentInfoList()
        {
            PrjPcbReader prjPcbReader = PrjPcbReader.Create(projectFilePath);

            return GetFixedDocumentInfoList(prjPcbReader.GetDocumentsInfoList());
        }

        public List<DocumentInfo> GetExistingDocumentInfoList()
        {
            PrjPcbReader prjPcbReader = PrjPcbReader.Create(projectFilePath);

            return GetFixedDocumentInfoList(prjPcbReader.GetExistingDocumentsInfoList());
        }

        /// <summary>
        /// Documents are matched by FullPath using the supplied map's comparer; each match has its
        /// PredefinedState set in place, and the same list is returned.
        /// </summary>
        private List<DocumentInfo> GetFixedDocumentInfoList(List<DocumentInfo> documentInfoList)
        {
            if (docsPredefinedStates.Count != 0)
            {
                foreach (DocumentInfo documentInfo in documentInfoList)
                {
                    if (docsPredefinedStates.TryGetValue(documentInfo.FullPath, out SchematicDataState dataState))
                    {
                        documentInfo.PredefinedState = dataState;
                    }
                }
            }

            return documentInfoList;
        }
    }
}
