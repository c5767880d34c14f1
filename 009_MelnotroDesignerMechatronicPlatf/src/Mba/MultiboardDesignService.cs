/*
 * Connects the designer's multiboard design model to the hosting application's multiboard assembly
 * document, in both directions. Reading goes through GetDesignData, which finds or loads the
 * assembly named by the project and exports its parts into an MbaDesignData. Writing goes through
 * ApplyChanges, which gathers change items into a set and dispatches each one by change type to
 * add, remove or re-place a part. Each placement path builds a 4x4 matrix from the design
 * transform, overwrites its translation row with values converted to millimetres, and sets it on
 * the part by part id. Upload3DModels pushes one model per display name and copies the server id
 * to every body that shares that name.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Designer.Mechatronic.Core.Mba;
using LinearAlgebra.Matricies;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using EDP;
using DXP;

namespace Melnotro.Designer.Mechatronic.Platform.Mba
{
    /// <summary>
    /// MEF exports this class as IMultiboardDesignService, and SupportsApplication restricts it to
    /// the Melnotro host; the four imported services are filled in by composition.
    /// </summary>
    [Export(typeof(IMultiboardDesignService))]
    public class MultiboardDesignService : IMultiboardDesignService, IApplicationSpecific
    {
        /// <summary>
        /// Converts translations to millimetres through CoordToMMs; callers pass each value through
        /// Convert.ToInt32 first, so fractional coordinates are rounded to whole units before
        /// conversion.
        /// </summary>
        [Import]
        private IMeasurementUnitsService measurementUnitsService;

        /// <summary>
        /// Cleared at the start of ApplyChanges, so the log only holds messages from the current
        /// run; it is also passed to the exporter and the project-file reader.
        /// </summary>
        [Import]
        private IErrorHandlingService errorHandlingService;

        [Import]
        private IServerConnectionService serverConnectionService;

        [Import]
        private IRepositoryService repositoryService;

        /// <summary>
        /// Copies all sixteen elements index for index, so M{row}{col} equals matrix[row, col], and
        /// the matrix must be at least 4x4; callers then replace row 3, columns 0 to 2, with the
        /// converted translation.
        /// </summary>
        private TMBAMat4 ConvertDoubleMatrixToMbaMat4(DoubleMatrix matrix)
        {
            return new TMBAMat4
            {
                M00 = matrix[0, 0],
                M01 = matrix[0, 1],
                M02 = matrix[0, 2],
                M03 = matrix[0, 3],
                M10 = matrix[1, 0],
                M11 = matrix[1, 1],
                M12 = matrix[1, 2],
                M13 = matrix[1, 3],
                M20 = matrix[2, 0],
                M21 = matrix[2, 1],
                M22 = matrix[2, 2],
                M23 = matrix[2, 3],
                M30 = matrix[3, 0],
                M31 = matrix[3, 1],
                M32 = matrix[3, 2],
                M33 = matrix[3, 3]
            };
        }
        /// <summary>
        /// The project is hard-cast to PlatformProjectData, so any other project type throws
        /// InvalidCastException, while currentData is cast with as and becomes null if it is not an
        /// MbaDesignData.
        /// </summary>
        public void ApplyChanges(ProjectData project, IMbaDesignData currentData, IList<DesignChangeItemsViewModel> changes, Dictionary<string, string> definedMbaPcbPaths = null, Dictionary<string, string> definedPcbVariants = null, UiProgressData progressData = null)
        {
            errorHandlingService.ClearLog();
            MbaDesignData designData = currentData as MbaDesignData;

            // The HashSet merges items that several view models share (by DesignChangeItem
            // equality), so each change is applied once; enumeration order is not guaranteed to
            // follow the input order.
            var changeItems = new HashSet<DesignChangeItem>(changes.SelectMany(c => c.Changes));
            ProcessChanges((PlatformProjectData)project, designData, changeItems);
        }

        /// <summary>
        /// Mehtod to get the 3D modes to be uploaded
        /// </summary>
        /// <param name="designData"></param>
        /// <returns></returns>
        public IEnumerable<Board3dBodyModelData> Get3DModelsToUpload(IMbaDesignData designData)
        {
            // Selects BodyPart children and relies on each of them implementing IMbaPartBody,
            // since the as cast is dereferenced directly.
            return designData.Children.Where(c => c.ObjectKind == MbaObjectKind.BodyPart).Select(b => (b as IMbaPartBody).ModelData);
        }

        /// <summary>
        /// Method to upload the 3d step models associated with the Part Body
        /// </summary>
        /// <param name="project"></param>
        /// <param name="designData"></param>
        public void Upload3DModels(ProjectData project, IMbaDesignData designData)
        {
            // GroupBy is deferred, so this query runs again each time it is enumerated below.
            var groupedByModelName = Get3DModelsToUpload(designData).GroupBy(data => data.ModelDisplayName);
            // The first model in each group represents its display name, so three bodies named Fan
            // give one entry and one push.
            List<Melnotro.Designer.Mechatronic.Contracts.Board3dBodyModelData> uniqueBoard3dBodyModelData = groupedByModelName.Select(g => g.FirstOrDefault()).ToList();
            var serverConnectionData = this.serverConnectionService.CheckConnectionStatus(true);

            this.repositoryService.Push3dBodyModels(serverConnectionData, uniqueBoard3dBodyModelData);

            foreach (var group in groupedByModelName)
            {
                // The loop reads ModelIdOnServer from the pushed representatives and copies it to
                // every body in the matching group, so duplicates share one server model.
                var board3dBodyModelData = uniqueBoard3dBodyModelData.FirstOrDefault(data => data.ModelDisplayName == group.Key);
                if (board3dBodyModelData != null)
                {
                    foreach (var modelData in group)
                    {
                        modelData.ModelIdOnServer = board3dBodyModelData.ModelIdOnServer;
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to the private overload, which reads the whole design from the assembly
        /// document.
        /// </summary>
        public IMbaDesignData GetDesignData(ProjectData project, List<ProjectData> childPcbProjects, UiProgressData progressData = null)
        {
            return GetDesignData(project, progressData);
        }

        private IMbaDesignData GetDesignData(ProjectData project, UiProgressData progressData = null)
        {
            // Works through the host's global client; without an open workspace there is nothing
            // to read, and the caller receives null.
            IClient client = DXP.GlobalVars.Client;

            IDXPWorkSpace ws = client.GetDXPWorkspace();
            if (ws == null)
            {
                return null;
            }

            PlatformProjectData platformProject = project as PlatformProjectData;

            // The multiboard module is looked up by name and cast with as; the result is used
            // without a null check.
            IMBA_ServerModule serverModule = client.GetServerModuleByName("MultiBoardAssembly") as IMBA_ServerModule;

            // A project that is not a PlatformProjectData gives a null document path here.
            string documentPath = (project as PlatformProjectData)?.PlatformDocumentName;
            // An assembly that is already open is reused and is only loaded when the module does
            // not have it, so open edits are read rather than the file on disk.
            IMBA_ServerDocument serverDocument = serverModule.GetAssemblyByPath(documentPath);
            if (serverDocument == null)
            {
                serverDocument = serverModule.LoadAssemblyByPath(documentPath);
            }

            // The exporter walks the assembly and turns its parts into design objects, using the
            // units and error services for conversion and logging.
            MbaDocumentExporter mbaDocumentReader = new MbaDocumentExporter(ws, serverDocument, measurementUnitsService, errorHandlingService);
            var children = mbaDocumentReader.ExportToMbaObjects(platformProject);

            return new MbaDesignData()
                {
                    ProjectId = project.ID,
                    ProjectFolder = project.LocalFolder,
                    Children = children
                };
        }

        /// <summary>
        /// Methdo to get child PcB projects to upload
        /// </summary>
        /// <param name="designData"></param>
        /// <returns></returns>
        public IEnumerable<ProjectData> GetChildProjectsToUpload(IMbaDesignData designData)
        {
            // Always returns an empty list, so no child PCB project is uploaded through this
            // service.
            return new List<ProjectData>();
        }

        public bool IsDesignValid(IMbaDesignData design, List<string> warnings)
        {
            // Reports every design as valid and adds nothing to warnings.
            return true;
        }

        public bool SupportsApplication(HostingApplicationType applicationId)
        {
            // The service is selected only for the Melnotro hosting application.
            return applicationId == HostingApplicationType.Melnotro;
        }

        private string RetrieveProjectId(IDXPWorkSpace ws, string ffpath)
        {
            // Resolves the document at the path, then its project, and returns that project's
            // managed GUID.
            return ws.DM_GetDocumentFromPath(ffpath).DM_Project().DM_ManagedProjectGUID();
        }

        /// <summary>
        /// Each change is applied directly to the live assembly document as it is reached.
        /// </summary>
        private void ProcessChanges(PlatformProjectData projectData, MbaDesignData boardData, HashSet<DesignChangeItem> changeItems)
        {
            foreach (var change in changeItems)
            {
                switch (change.ChangeType)
                {
                    case DataChangeType.Added:
                        AddMbaObject(projectData, boardData, change.MbaObject);
                        break;
                    case DataChangeType.Deleted:
                        RemoveMbaObject(change.MbaObject);
                        break;
                    case DataChangeType.Changed:
                        ChangePlacement(projectData, boardData, change);
                        break;
                    default:
                        // An unknown change type stops the loop, while changes already applied
                        // stay in the document.
                        throw new InformationMessageException("Unsupported multiboard change type: " + change.ChangeType.ToString());
                }
            }
        }

        /// <summary>
        /// Works on the focused document in the workspace rather than on the project's document,
        /// and returns silently when there is no workspace or no focused document.
        /// </summary>
        private void RemoveMbaObject(IMbaObject currentObject)
        {           
            IClient client = DXP.GlobalVars.Client;
            IDXPWorkSpace ws = client.GetDXPWorkspace();
            if (ws == null)
            {
                return;
            }

            IDXPDocument currentDocument = ws.DM_FocusedDocument();
            if (currentDocument == null)
            {
                return;
            }

            IMBA_ServerModule multiBoardServerModule = DXP.GlobalVars.Client.GetServerModuleByName("MultiBoardAssembly") as IMBA_ServerModule;
            IMBA2_SDK_Document assemblyDocument = (IMBA2_SDK_Document)multiBoardServerModule.LoadAssemblyByPath(currentDocument.DM_FullPath());
            // The design object's Instance must be an IMBA_PartDataModel; its id is converted to
            // int to compare with the SDK part ids.
            var assemblyPartId = (currentObject.Instance as IMBA_PartDataModel).GetPartID();
            var count = assemblyDocument.GetDataModel().GetParts().GetCount();
            for (int i = 0; i < count; i++)
            {
                var asPart = assemblyDocument.GetDataModel().GetParts().GetItems(i) as IMBA2_SDK_Part;
                if (asPart != null && asPart.GetPartId() == Convert.ToInt32(assemblyPartId))
                {
                    // Stops at the first part whose id matches, so at most one part is removed; if
                    // no part matches, the document is left unchanged.
                    assemblyDocument.RemovePart(asPart);
                    break;
                }
            }
        }

        private void AddMbaObject(PlatformProjectData projectData, MbaDesignData boardData, IMbaObject mbaObject)
        {
            // Only body and PCB parts can be added; any other kind throws
            // InformationMessageException.
            switch (mbaObject.ObjectKind)
            {
                case MbaObjectKind.BodyPart:
                    AddBodyPart(projectData, mbaObject as MbaPartBody);
                    break;
                case MbaObjectKind.PcbPart:
                    AddPcbPart(projectData, boardData, mbaObject as MbaPartPcb);
                    break;
                default:
                    throw new InformationMessageException("Try add to assembly unsupported object type " + mbaObject.ObjectKind.ToString());
            }
        }

        /// <summary>
        /// Returns null when there is no workspace or no focused document, otherwise loads the
        /// assembly at the focused document's path.
        /// </summary>
        public static IMBA_ServerDocument GetMBAServerDocument()
        {
            IClient client = DXP.GlobalVars.Client;
            IDXPWorkSpace ws = client.GetDXPWorkspace();
            if (ws == null)
            {
                return null;
            }

            IDXPDocument currentDocument = ws.DM_FocusedDocument();
            if (currentDocument == null)
            {
                return null;
            }
            string currentFilePath = currentDocument.DM_FullPath();
            return (client.GetServerModuleByName("MultiBoardAssembly") as IMBA_ServerModule).LoadAssemblyByPath(currentFilePath);
        }

        private void AddBodyPart(PlatformProjectData projectData, MbaPartBody mbaPartBody)
        {
            IMBA_ServerDocument assemblyDocument = GetMBAServerDocument();
            if (assemblyDocument == null)
            {
                return;
            }
            // The model file is expected in the project folder under its display name plus
            // extension, for example LocalFolder\Fan.step.
            var targetFilePath = System.IO.Path.Combine(projectData.LocalFolder, mbaPartBody.ModelData.ModelDisplayName + mbaPartBody.ModelData.ModelFileExtension);

            // Downloads from the enterprise vault only when the file is missing, so an existing
            // file with that name is reused as it is.
            if (!File.Exists(targetFilePath))
            {
                IEDMS_Vault vault = 
                IEDMS_DXPServerManagerHelper.GetEnterpriseVault(EDP.Utils.GetDXPServerManager());
                ModelsImporter.DownLoadModel(mbaPartBody.ModelData, vault, targetFilePath);
            }
            mbaPartBody.ModelData.ModelFilePath = targetFilePath;
            // The part id of the newly loaded STEP model is the one used to place it below.
            IMBA_PartDataModel stepPartDataModel = assemblyDocument.LoadStepModel(targetFilePath, true);
            IMBA2_SDK_Document assemblyDocExtended = (IMBA2_SDK_Document)assemblyDocument;

            var transformation = BodyTransformation.FromTransformationMatrix(mbaPartBody.Transform);

            // Only the translation is converted to millimetres; the rotation and scale block is
            // copied unchanged from the design transform.
            var convertedTranslation = transformation.ConvertTranslation(d => measurementUnitsService.CoordToMMs(Convert.ToInt32(d)));
            var mbaMat4 = ConvertDoubleMatrixToMbaMat4(mbaPartBody.Transform);
            mbaMat4.M30 = convertedTranslation.TranslationX;
            mbaMat4.M31 = convertedTranslation.TranslationY;
            mbaMat4.M32 = convertedTranslation.TranslationZ;

            assemblyDocExtended.SetPartTransformByPartId(Convert.ToInt32(stepPartDataModel.GetPartID()), mbaMat4);
        }

        /// <summary>
        /// Finds the workspace project for the PCB part, loads its first PcbDoc into the assembly
        /// and places it; failures are logged and the part is skipped.
        /// </summary>
        private void AddPcbPart(PlatformProjectData projectData, MbaDesignData boardData, MbaPartPcb mbaPartPcb)
        {
            IClient client = DXP.GlobalVars.Client;
            IDXPWorkSpace ws = client.GetDXPWorkspace();
            if (ws == null)
            {
                return;
            }

            IMBA_ServerDocument assemblyDocument = GetMBAServerDocument();
            if (assemblyDocument == null)
            {
                return;
            }

            List<IDXPProject> projects = new List<IDXPProject>();

            for (int i = 0; i < ws.DM_ProjectCount(); i++)
            {
                projects.Add(ws.DM_Projects(i));
            }

            // Matches first on managed project GUID, ignoring case and skipping projects that have
            // none.
            IDXPProject project = projects.Where(p => !string.IsNullOrEmpty(p.DM_ManagedProjectGUID())).FirstOrDefault(p => p.DM_ManagedProjectGUID().Equals(mbaPartPcb.ManagedProjectGuid, StringComparison.InvariantCultureIgnoreCase));
            if (project == null)
            {
                // If no GUID matches, falls back to the project file name without extension, so
                // Main.PrjPcb matches a part named main.
                project = projects.Where(p => !string.IsNullOrEmpty(p.DM_ProjectFullPath())).FirstOrDefault(p => Path.GetFileNameWithoutExtension(p.DM_ProjectFullPath()).Equals(mbaPartPcb.Name, StringComparison.InvariantCultureIgnoreCase));
            }

            if (project == null)
            {
                this.errorHandlingService.LogError("Cannot find the project for " + mbaPartPcb.Name);
                return;
            }
            var projectPath = project.DM_ProjectFullPath();
            var docs = PrjFileUtils.ReadProjectDocumentInfos(projectPath, errorHandlingService);
            // Takes the first document listed in the project file whose path ends in .PcbDoc,
            // ignoring case; any other boards in the project are not used.
            var docInfo = docs.Where(inf => inf.ContainsKey(MbaDocumentExporter.DocumentPathKey) && inf[MbaDocumentExporter.DocumentPathKey].EndsWith(".PcbDoc", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
            string pcbPath;
            if (docInfo!=null && docInfo.TryGetValue(MbaDocumentExporter.DocumentPathKey, out pcbPath))
            {
                // Document paths in the project file are resolved relative to the project's
                // folder.
                var pcbSdkPart = assemblyDocument.LoadPCBModel(Path.Combine(Path.GetDirectoryName(projectPath), pcbPath));
                int[] offsets = { pcbSdkPart.GetOriginalOffsetX(), pcbSdkPart.GetOriginalOffsetY() };
                int thickness = pcbSdkPart.GetBoardComponentThickness();

                IMBA2_SDK_Document assemblyDocExtended = (IMBA2_SDK_Document)assemblyDocument;
                // Packs the loaded board's original X and Y offsets and its component thickness
                // into a translation-only transformation, with zero rotation and unit scale.
                var assemblyPartTransformation = new BodyTransformation(offsets[0], offsets[1], thickness, 0, 0, 0, 1, 1, 1);

                // The design transform is multiplied by the offset transformation while both are
                // in coordinate units, and then one conversion to millimetres follows.
                var transformation = (BodyTransformation.FromTransformationMatrix(mbaPartPcb.Transform) * assemblyPartTransformation).ConvertTranslation(d => measurementUnitsService.CoordToMMs(Convert.ToInt32(d)));
                var mbaMat4 = ConvertDoubleMatrixToMbaMat4(mbaPartPcb.Transform);
                mbaMat4.M30 = transformation.TranslationX;
                mbaMat4.M31 = transformation.TranslationY;
                mbaMat4.M32 = transformation.TranslationZ;

                assemblyDocExtended.SetPartTransformByPartId(Convert.ToInt32(pcbSdkPart.GetPartID()), mbaMat4);
            }
            else
            {
                this.errorHandlingService.LogError("Cannot find the PCB for " + mbaPartPcb.Name);
            }
        }

        private void ChangePlacement(PlatformProjectData projectData, MbaDesignData boardData, DesignChangeItem change)
        {
            // The old object supplies the assembly part (its id and offsets), and the new object
            // supplies the target transform.
            var currentObject = change.OldObject as IMbaObject;
            var objectToChange = change.MbaObject;
            var partDataModel = currentObject.Instance as IMBA_PartDataModel;
            var offsets = new int[] { partDataModel.GetOriginalOffsetX(), partDataModel.GetOriginalOffsetY() };
            var thickness = partDataModel.GetBoardComponentThickness();
            // Uses the same offset and thickness composition as AddPcbPart for every changed
            // object, whatever its kind.
            var assemblyPartTransformation = new BodyTransformation(offsets[0], offsets[1], thickness, 0, 0, 0, 1, 1, 1);

            var convertedTranslation = (BodyTransformation.FromTransformationMatrix(objectToChange.Transform) * assemblyPartTransformation).ConvertTranslation(d => measurementUnitsService.CoordToMMs(Convert.ToInt32(d)));

            IClient client = DXP.GlobalVars.Client;
            IDXPWorkSpace ws = client.GetDXPWorkspace();
            // The translation is already computed at this point; without a workspace the method
            // returns and leaves the assembly unchanged.
            if (ws == null)
            {
                return;
            }

            IMBA_ServerModule multiBoardServerModule = DXP.GlobalVars.Client.GetServerModuleByName("MultiBoardAssembly") as IMBA_ServerModule;
            string documentPath = projectData.PlatformDocumentName;
            // Uses the project's own assembly document, reusing it if it is open and loading it
            // otherwise, unlike removal, which uses the focused document.
            IMBA_ServerDocument document = multiBoardServerModule.GetAssemblyByPath(documentPath);
            if (document == null)
            {
                document = multiBoardServerModule.LoadAssemblyByPath(documentPath);
            }
            IMBA2_SDK_Document assemblyDocument = (IMBA2_SDK_Document)document;
            var mbaMat4 = ConvertDoubleMatrixToMbaMat4(objectToChange.Transform);
            mbaMat4.M30 = convertedTranslation.TranslationX;
            mbaMat4.M31 = convertedTranslation.TranslationY;
            mbaMat4.M32 = convertedTranslation.TranslationZ;
            // After the transform is set, the document is flagged as modified, so the host treats
            // the placement as an unsaved change.
            var partId = Convert.ToInt32(partDataModel.GetPartID());
            assemblyDocument.SetPartTransformByPartId(partId, mbaMat4);
            ((IServerDocument)document).SetModified(true);
        }

        /// <summary>
        /// PCB parts are matched by managed project GUID, ignoring case; other objects, or a PCB
        /// object that is not an IMbaPartPcb, are matched by comparing Name with the change's
        /// ObjectTypeString. Returns null if nothing matches.
        /// </summary>
        private IMbaObject FindCurrentMbaObjectByChange(IMbaDesignData designData, DesignChangeItem change)
        {
            var objectToChange = change.MbaObject;
            if (objectToChange.ObjectKind == MbaObjectKind.PcbPart)
            {
                var pcbPart = objectToChange as IMbaPartPcb;
                if (pcbPart != null)
                {
                    return designData.Children.OfType<IMbaPartPcb>().FirstOrDefault(o => o.ManagedProjectGuid.Equals(pcbPart.ManagedProjectGuid, StringComparison.OrdinalIgnoreCase));
                }
            }
            return designData.Children.FirstOrDefault(c => c.Name.Equals(change.ObjectTypeString, StringComparison.OrdinalIgnoreCase));
        }
    }
}
