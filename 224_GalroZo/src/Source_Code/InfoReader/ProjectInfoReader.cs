/*
 * Describes a whole project to the info-reader pipeline, naming it by its project file name and
 * returning its top-level schematic sheets as its documents.
 */
using System.Collections.Generic;
using EDP;
using GalroZo.Properties;
using SelsaRix.InfoReader;
using RT_Workspace;

namespace GalroZo.Source_Code.InfoReader
{
    internal class ProjectInfoReader : IInfoReader
    {
        private readonly IProject _project;

        public ProjectInfoReader(IProject project)
        {
            Utils.ThrowIfNull(project);
            _project = project;
        }

        public string GetConfigurationName()
        {
            // Unlike DocumentInfoReader, the configuration name here is the project file name, not
            // the variant.
            return _project.DM_ProjectFileName();
        }

        public IEnumerable<IDocument> GetDocuments()
        {
            var res = new List<IDocument>();
            var physDocCount = _project.DM_PhysicalDocumentCount();
            for (int i = 0; i < physDocCount; i++)
            {
                IDocument physDoc = _project.DM_PhysicalDocuments(i);
                string physDocKind = physDoc.DM_DocumentKind();
                int physDocIndent = physDoc.DM_IndentLevel();

                // Only schematic documents at indent level 0 or 1 are kept, the same filter
                // ProjectCADDoc uses for its sheets.
                if (physDocKind.Equals("SCH", System.StringComparison.InvariantCultureIgnoreCase) && physDocIndent < 2)
                {
                    res.Add(physDoc);
                }
            }

            return res;
        }

        public string GetFilePath()
        {
            return _project.DM_ProjectFullPath();
        }

        public string GetName()
        {
            return _project.DM_ProjectFileName();
        }

        public string GetPartNumber(string partNumberPropertyName)
        {
            // The requested property name is not used; a project's part number is its project file
            // name.
            return GetName();
        }

        public IProject GetProject()
        {
            return _project;
        }

        public string GetSourceId()
        {
            var projectName = _project.DM_ProjectFileName();
            var variant = _project.DM_CurrentProjectVariant();
            if (variant == null)
                return projectName;

            // A variant is appended after a backslash: a project file Board1 with variant
            // description Lite gives Board1\Lite.
            return $"{projectName}\\{variant.DM_Description()}";
        }
    }
}
