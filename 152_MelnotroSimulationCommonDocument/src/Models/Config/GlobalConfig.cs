/*
 * Finds and keeps the simulation configuration of a schematic's project, using two static
 * per-project dictionaries: the schematic last used in simulation, and an in-memory ProjectConfig
 * used while the project lists no "project_sim_config.simcfg" file. GetProjectConfig returns the
 * Config of that file's document, opened through the client when the project lists it, and
 * otherwise the in-memory one. On the first SetProjectConfigModified, the file is created, added
 * to the project, seeded from a copy of the in-memory config and synced with the project's
 * schematics. Config strings and results are then read and written either at project level or on
 * the document entry whose Id matches the schematic, chosen by DataSource and compared ignoring
 * case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Simulation.Common.DocumentViews.Models.Config.Xml;
using Melnotro.Simulation.Common.DocumentViews.Repositories;
using RT_ClientServerInterface;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Config
{
    public static class GlobalConfig
    {
        /// <summary>
        /// Matched case-insensitively against each logical document's file name, and used on its
        /// own as a relative path when the project has no such document.
        /// </summary>
        private const string ProjectConfigFilename = "project_sim_config.simcfg";

        /// <summary>
        /// Per-project cache of the schematic last used for simulation; entries are added or
        /// replaced but never removed in this class.
        /// </summary>
        private static Dictionary<IProject, ISchDocument> lastUsedInSimulationSchDocument =
            new Dictionary<IProject, ISchDocument>();

        /// <summary>
        /// Holds one in-memory ProjectConfig per project for use until a config file exists;
        /// entries are only ever added here.
        /// </summary>
        private static Dictionary<IProject, ProjectConfig> tempProjectConfigs =
            new Dictionary<IProject, ProjectConfig>();

        /// <summary>
        /// Returns the cached schematic for the document's project, seeding the cache on first use
        /// from DataRepository's schematic. It returns null when the project is not found, no
        /// schematic is available, or the data model does not yield an ISheet. Nothing is cached in
        /// those cases, so the next call tries again.
        /// </summary>
        public static ISchDocument GetLastUsedInSimulationSchDocument(IServerDocument serverDocument)
        {
            IProject serverDocumentProject = DXP.Utils.GetProjectOfDocument(serverDocument?.GetFileName(), false) as IProject;
            if (serverDocumentProject == null)
            {
                return null;
            }

            if (!lastUsedInSimulationSchDocument.ContainsKey(serverDocumentProject))
            {
                IDocument schDocumentDm = DataRepository.GetSchematicDocument();
                if (schDocumentDm == null)
                {
                    return null;
                }

                // The document is loaded if needed before the data model is asked for its
                // interface.
                if (!schDocumentDm.DM_DocumentIsLoaded())
                {
                    schDocumentDm.DM_LoadDocument();
                }

                // Only the out value is used. The result is cached only when it is an ISheet, and
                // the explicit cast then requires it to be an ISchDocument as well.
                serverDocumentProject.DM_DataModel().SupportsDocumentInterface(schDocumentDm.DM_DocumentID(),
                    out object doc);
                if (doc is ISheet sheet)
                {
                    lastUsedInSimulationSchDocument.Add(serverDocumentProject, (ISchDocument)sheet);
                }
            }

            // This check is needed because seeding above can fail without adding an entry.
            if (!lastUsedInSimulationSchDocument.ContainsKey(serverDocumentProject))
            {
                return null;
            }

            return lastUsedInSimulationSchDocument[serverDocumentProject];
        }

        /// <summary>
        /// Stores the schematic for its project, overwriting any earlier one; a null schematic or
        /// an unresolved project does nothing. The project comes from GetProject, so an unloaded
        /// schematic is filed under the focused project.
        /// </summary>
        public static void SetLastUsedInSimulationSchDocument(ISchDocument schDocument)
        {
            IProject project = GetProject(schDocument);
            if (project == null)
            {
                return;
            }

            if (!lastUsedInSimulationSchDocument.ContainsKey(project))
            {
                lastUsedInSimulationSchDocument.Add(project, schDocument);
            }
            else
            {
                lastUsedInSimulationSchDocument[project] = schDocument;
            }
        }

        /// <summary>
        /// Prefers the config held by the project's .simcfg document. Without one it returns the
        /// per-project in-memory config, the same instance on each call, so edits to it survive in
        /// memory until the file is created.
        /// </summary>
        public static ProjectConfig GetProjectConfig(ISchDocument schDocument)
        {
            XmlConfigDocument configDocument = GetConfigDocument(schDocument);
            if (configDocument != null)
            {
                return configDocument.Config;
            }

            return GetTempProjectConfig(schDocument);
        }

        /// <summary>
        /// With DataSource.Document the string comes from the document entry whose Id matches the
        /// schematic's unique id; otherwise it comes from the project. A null config or a missing
        /// entry yields an empty string, never null.
        /// </summary>
        public static string GetConfigString(ProjectConfig projectConfig, ISchDocument schDocument,
            DataSource dataSource)
        {
            if (dataSource == DataSource.Document)
            {
                return GetDocumentConfig(projectConfig, schDocument)?.Config ?? string.Empty;
            }

            return projectConfig?.Config ?? string.Empty;
        }

        /// <summary>
        /// Writes to the same place GetConfigString reads; a null config or a missing document
        /// entry makes this a no-op. It does not mark the file modified, which
        /// SetProjectConfigModified does.
        /// </summary>
        public static void SetConfigString(ProjectConfig projectConfig, ISchDocument schDocument,
            DataSource dataSource, string config)
        {
            if (projectConfig == null)
            {
                return;
            }

            if (dataSource == DataSource.Document)
            {
                DocumentConfig documentConfig = GetDocumentConfig(projectConfig, schDocument);
                if (documentConfig != null)
                {
                    documentConfig.Config = config;
                }
            }
            else
            {
                projectConfig.Config = config;
            }
        }

        /// <summary>
        /// With useTempConfig set, nothing happens. Otherwise the first modification creates the
        /// config file through CreateConfigDocument, and the open document is then told it changed.
        /// </summary>
        public static void SetProjectConfigModified(ISchDocument schDocument, bool useTempConfig = false)
        {
            if (useTempConfig)
            {
                return;
            }

            XmlConfigDocument configDocument = GetConfigDocument(schDocument) ?? CreateConfigDocument(schDocument);
            if (configDocument == null)
            {
                return;
            }

            configDocument.NotifyModified();
        }

        /// <summary>
        /// Syncs the config's document entries with the project's schematics: it first drops
        /// entries whose Id matches no schematic, then adds new entries or refreshes names. For
        /// example, entries A and B with schematics B and C give B, renamed to its current file
        /// name, and a new C. If the project cannot be resolved, the schematic list is empty and
        /// every entry is removed.
        /// </summary>
        public static void UpdateDocumentList(ProjectConfig projectConfig, ISchDocument schDocument)
        {
            if (projectConfig == null)
            {
                return;
            }

            List<IDocument> configLogicalDocumentListDm = GetProjectDocumentList(schDocument);
            List<DocumentConfig> configDocumentList = projectConfig.Documents;
            // Iterates backwards so that removing an entry does not shift the ones still to be
            // checked.
            for (int i = configDocumentList.Count - 1; i >= 0; i--)
            {
                if (configLogicalDocumentListDm.Find(x =>
                        string.Equals(x.DM_DocumentID(), configDocumentList[i].Id,
                            StringComparison.OrdinalIgnoreCase)) == null)
                {
                    configDocumentList.Remove(configDocumentList[i]);
                }
            }

            foreach (IDocument documentDm in configLogicalDocumentListDm)
            {
                string name = Path.GetFileName(documentDm?.DM_FileName());
                string id = documentDm?.DM_DocumentID();
                // Ids compare case-insensitively, so an entry differing only in case is renamed,
                // not duplicated.
                DocumentConfig configDocument = GetDocumentConfig(projectConfig, id);
                if (configDocument == null)
                {
                    configDocumentList.Add(new DocumentConfig() { Name = name, Id = id });
                }
                else
                {
                    configDocument.Name = name;
                }
            }
        }


        /// <summary>
        /// Appends without checking the name, and does nothing when the config or the document
        /// entry is missing.
        /// </summary>
        public static void AddResultToDocument(ProjectConfig projectConfig, ISchDocument schDocument,
            ResultConfig result)
        {
            GetDocumentConfig(projectConfig, schDocument)?.Results.Add(result);
        }

        public static void AddResultToProject(ProjectConfig projectConfig, ResultConfig result)
        {
            projectConfig?.Results.Add(result);
        }

        public static ResultConfig GetDocumentResultConfig(ProjectConfig projectConfig, ISchDocument schDocument,
            string resultName)
        {
            return GetResultByName(GetDocumentConfig(projectConfig, schDocument), resultName);
        }

        /// <summary>
        /// Returns the first result whose name matches ignoring case, so a later duplicate name is
        /// never returned; it returns null when none matches or the config is null.
        /// </summary>
        public static ResultConfig GetProjectResultConfig(ProjectConfig projectConfig, string resultName)
        {
            return projectConfig?.Results.Find(x =>
                string.Equals(x.Name, resultName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Dispatches like GetConfigString: document-level results for DataSource.Document,
        /// project-level results otherwise.
        /// </summary>
        public static ResultConfig GetResultConfig(ProjectConfig projectConfig, ISchDocument schDocument,
            string resultName, DataSource dataSource)
        {
            if (dataSource == DataSource.Document)
            {
                return GetDocumentResultConfig(projectConfig, schDocument, resultName);
            }

            return GetProjectResultConfig(projectConfig, resultName);
        }

        /// <summary>
        /// Looks up by the schematic's GetState_UniqueId, compared with the Id field that
        /// UpdateDocumentList fills from DM_DocumentID.
        /// </summary>
        public static DocumentConfig GetDocumentConfig(ProjectConfig projectConfig, ISchDocument schDocument)
        {
            return GetDocumentConfig(projectConfig, schDocument?.GetState_UniqueId());
        }

        private static DocumentConfig GetDocumentConfig(ProjectConfig projectConfig, string documentId)
        {
            return projectConfig?.Documents.Find(x =>
                string.Equals(x.Id, documentId, StringComparison.OrdinalIgnoreCase));
        }

        private static ResultConfig GetResultByName(DocumentConfig documentConfig, string resultName)
        {
            return documentConfig?.Results.Find(x =>
                string.Equals(x.Name, resultName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Collects the project's logical documents of kind "SCH", ignoring case; an unresolved
        /// project gives an empty list.
        /// </summary>
        private static List<IDocument> GetProjectDocumentList(ISchDocument schDocument)
        {
            List<IDocument> logicalDocumentsDmSch = new List<IDocument>();

            IProject project = GetProject(schDocument);
            if (project == null)
            {
                return logicalDocumentsDmSch;
            }

            int docCount = project.DM_LogicalDocumentCount();
            for (int i = 0; i < docCount; i++)
            {
                IDocument documentDm = project.DM_LogicalDocuments(i);
                if (string.Equals(documentDm.DM_DocumentKind(), "SCH", StringComparison.OrdinalIgnoreCase))
                {
                    logicalDocumentsDmSch.Add(documentDm);
                }
            }

            return logicalDocumentsDmSch;
        }

        /// <summary>
        /// A loaded schematic is mapped to its project by document name, and an unloaded one to the
        /// workspace's focused project.
        /// </summary>
        private static IProject GetProject(ISchDocument schDocument)
        {
            if (schDocument == null)
            {
                return null;
            }

            IProject project;
            if (schDocument.GetState_SuccessfullyLoaded())
            {
                project = DXP.Utils.GetProjectOfDocument(schDocument.GetState_DocumentName(), false) as IProject;
            }
            else
            {
                project = DXP.GlobalVars.DXPWorkSpace.DM_FocusedProject() as IProject;
            }

            return project;
        }

        /// <summary>
        /// Returns the config document already open at the config path. If none is open, it opens
        /// one of kind "SimCfg", but only when the project lists the config file. Without that
        /// entry the path is the bare file name, and only a document already open under it is
        /// returned.
        /// </summary>
        private static XmlConfigDocument GetConfigDocument(ISchDocument schDocument)
        {
            string configPath = GetConfigPath(schDocument);
            XmlConfigDocument configDocument =
                DXP.GlobalVars.Client.GetDocumentByPath(configPath) as XmlConfigDocument;
            if (configDocument == null && GetConfigDocumentDm(schDocument) != null)
            {
                configDocument = DXP.GlobalVars.Client.OpenDocument("SimCfg", configPath) as XmlConfigDocument;
            }

            return configDocument;
        }

        /// <summary>
        /// Makes a relative path absolute in the project's folder, adds the file to the project,
        /// opens it, and seeds it from Copy() of the in-memory config before syncing its document
        /// list. With no project the path stays the bare file name and nothing is added.
        /// </summary>
        private static XmlConfigDocument CreateConfigDocument(ISchDocument schDocument)
        {
            string configPath = GetConfigPath(schDocument);
            var project = GetProject(schDocument);
            if (project != null && !Path.IsPathRooted(configPath))
            {
                // GetDirectoryName can return null, in which case Combine yields just the file
                // name.
                configPath = Path.Combine(Path.GetDirectoryName(project.DM_ProjectFullPath()) ?? string.Empty,
                    ProjectConfigFilename);
            }

            project?.DM_AddSourceDocument(configPath);

            XmlConfigDocument configDocument =
                DXP.GlobalVars.Client.OpenDocument("SimCfg", configPath) as XmlConfigDocument;
            if (configDocument != null)
            {
                configDocument.Config = GetTempProjectConfig(schDocument).Copy();
                UpdateDocumentList(configDocument.Config, schDocument);
            }

            return configDocument;
        }

        /// <summary>
        /// Gives the full path of the listed config file, or the bare file name when the project
        /// has none.
        /// </summary>
        private static string GetConfigPath(ISchDocument schDocument)
        {
            return GetConfigDocumentDm(schDocument)?.DM_FullPath() ?? ProjectConfigFilename;
        }

        /// <summary>
        /// Returns the first logical document with the config file name, ignoring case.
        /// </summary>
        private static IDocument GetConfigDocumentDm(ISchDocument schDocument)
        {
            IProject project = GetProject(schDocument);
            if (project == null)
            {
                return null;
            }

            int docCount = project.DM_LogicalDocumentCount();
            for (int i = 0; i < docCount; i++)
            {
                IDocument documentDm = project.DM_LogicalDocuments(i);
                if (string.Equals(documentDm?.DM_FileName(), ProjectConfigFilename, StringComparison.OrdinalIgnoreCase))
                {
                    return documentDm;
                }
            }

            return null;
        }

        /// <summary>
        /// Without a project, a fresh ProjectConfig is returned each time and not kept, so changes
        /// to it are lost between calls.
        /// </summary>
        private static ProjectConfig GetTempProjectConfig(ISchDocument schDocument)
        {
            IProject project = GetProject(schDocument);
            if (project == null)
            {
                return new ProjectConfig(true);
            }

            if (!tempProjectConfigs.ContainsKey(project))
            {
                tempProjectConfigs.Add(project, new ProjectConfig(true));
            }

            return tempProjectConfigs[project];
        }
    }
}
