using System.Collections.Generic;
using DXP;

using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Indperndently collected list of harness definitions which aggregates all the harness files from
    /// the parent project.
    /// <remarks>Optimized for on-demand project-specific harness definitions level</remarks>    
    /// </summary>
    internal class HarnessDefinitions_Project : HarnessDefinitions_Abstract
    {
        private Project fProject;

        public HarnessDefinitions_Project(Project aProject)
        {
            fProject = aProject;
        }

        /// <summary>
        /// A full reload happens only when at least one HARNESS document is new or has been
        /// rewritten. A removed file alone does not trigger a reload.
        /// </summary>
        public override void LoadHarnessDefinitions()
        {
            //Always reload project harness list if project reference changed (even null)
            if (fProject == null)
            {
                FreeAndClearAllHarnessDefinitions();
                return;
            }

            //Optimization - ignore reload if nothing changed
            bool bFilesModified = false;
            for(int i = 0; i < fProject.LogicalDocuments.Count; i++)
            {
                var doc = fProject.LogicalDocuments[i];
                if (!StringUtils.SameText(doc.DocumentKind(), "HARNESS"))
                    continue;

                var harnessDoc = (DocumentHarnessDefinitions)doc;
                // Collect definitions from harness files that have changed on disk
                if (FileModifiedSinceLastLoad(harnessDoc.FullPath))
                {
                    bFilesModified = true;
                    break;
                }
            }

            if (!bFilesModified)
                return; //Nothing modified in harness definition files - skip reload

            FreeAndClearAllHarnessDefinitions();

            // Collect all nested harness definitions into single list
            var harnessDefinitionsList = new List<HarnessDefinition>();

            for (int i = 0; i < fProject.LogicalDocuments.Count; i++)
            {
                var doc = fProject.LogicalDocuments[i];
                if (!StringUtils.SameText(doc.DocumentKind(), "HARNESS"))
                    continue;
                var harnessDefDoc = (DocumentHarnessDefinitions)doc;
                LoadHarnessFile(harnessDefDoc, harnessDefinitionsList);
                // The load time is recorded from the file after parsing, so a write made during
                // parsing can go unnoticed.
                HarnessFileLoaded(harnessDefDoc.FullPath);
            }

            //Register all collected harness definitions accouning on locks and locations
            RegisterAllHarnessDefinitions(harnessDefinitionsList);
        }

        public override string GetState_Name()
        {
            return fProject.ProjectFileName();
        }
    }
}
