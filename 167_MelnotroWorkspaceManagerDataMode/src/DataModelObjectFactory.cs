/*
 * Builds the workspace data-model objects behind the WS_Interfaces factory interface. Most Create
 * methods convert each interface argument to its concrete class with Adapters.ToClass, passing
 * null through as a typed null, then construct the object. They hand the new object to
 * BasicUtils.ObjectOwnedSupports, whose typed out value is returned. The physical readers and the
 * variant option are resolved from Core.IoCProvider instead, and the output manager is an existing
 * shared object rather than a new one. The two Update methods fill an existing external object
 * from a PCB or schematic primitive.
 */
using System;

namespace Melnotro.WorkspaceManager.DataModel
{
    public class DataModelObjectFactory : WS_Interfaces.IDataModelObjectFactory
    {
        /// <summary>
        /// Backing field for Instance; stays null until the getter is first read.
        /// </summary>
        private static WS_Interfaces.IDataModelObjectFactory instance;

        /// <summary>
        /// Lazily creates one factory on first read and returns that same object afterwards. The
        /// constructor is public, so other code can still create further independent factories.
        /// </summary>
        public static WS_Interfaces.IDataModelObjectFactory Instance
        {
            get { return instance ?? (instance = new DataModelObjectFactory()); }
        }

        public DataModelObjectFactory() { }

        /// <summary>
        /// Every document-owned creator below follows this pattern: a null argDocument becomes a
        /// null Connective owner, otherwise the document is converted to its Connective class
        /// before the constructor runs.
        /// </summary>
        public WS_Interfaces.IWSM_Parameter CreateParameter(WS_Interfaces.IWSM_Document argDocument)
        {
            // The object is built first and then passed to ObjectOwnedSupports; the method returns
            // whatever that call writes to result.
            BasicUtils.ObjectOwnedSupports(new Parameter((argDocument == null) ? (Connective)null : Adapters.ToClass<Connective>(argDocument)), out WS_Interfaces.IWSM_Parameter result);
            return result;
        }

        public WS_Interfaces.IWSM_Part CreatePart(WS_Interfaces.IWSM_Document argDocument)
        {
            BasicUtils.ObjectOwnedSupports(new Part((argDocument == null) ? (Connective)null : Adapters.ToClass<Connective>(argDocument)), out WS_Interfaces.IWSM_Part result);
            return result;
        }

        public WS_Interfaces.IWSM_SheetSymbol CreateSheetSymbol(WS_Interfaces.IWSM_Document argDocument)
        {
            BasicUtils.ObjectOwnedSupports(new SheetSymbol((argDocument == null) ? (Connective)null : Adapters.ToClass<Connective>(argDocument)), out WS_Interfaces.IWSM_SheetSymbol result);
            return result;
        }

        public WS_Interfaces.IWSM_Wrapper CreateExternalObject(WS_Interfaces.IWSM_Document argDocument)
        {
            BasicUtils.ObjectOwnedSupports(new ExternalObject((argDocument == null) ? (Connective)null : Adapters.ToClass<Connective>(argDocument)), out WS_Interfaces.IWSM_Wrapper result);
            return result;
        }

        /// <summary>
        /// Same pattern as the other document-owned creators, but the result is typed as the
        /// runtime RT_Workspace.INet interface rather than a WS_Interfaces one.
        /// </summary>
        public RT_Workspace.INet CreateNet(WS_Interfaces.IWSM_Document argDocument)
        {
            BasicUtils.ObjectOwnedSupports(new Net((argDocument == null) ? (Connective)null : Adapters.ToClass<Connective>(argDocument)), out RT_Workspace.INet result);
            return result;
        }

        /// <summary>
        /// The server document is passed to the Workspace constructor as is, without any Adapters
        /// conversion.
        /// </summary>
        public WS_Interfaces.IWSM_Workspace CreateWorkspace(RT_ClientServerInterface.IServerDocument argServerDocument)
        {
            BasicUtils.ObjectOwnedSupports(new Workspace(argServerDocument), out WS_Interfaces.IWSM_Workspace result);
            return result;
        }

        /// <summary>
        /// The project becomes the Connective owner. argFullPath is forwarded unchanged, so any
        /// empty or null path is left for the ComponentLibraryModelLinkDocument constructor to
        /// handle.
        /// </summary>
        public WS_Interfaces.IWSM_ComponentLibraryModelLinkDocument CreateComponentLibraryModelLinkDocument(WS_Interfaces.IWSM_Project argProject, string argFullPath)
        {
            BasicUtils.ObjectOwnedSupports(new ComponentLibraryModelLinkDocument((argProject == null) ? (Connective)null : Adapters.ToClass<Connective>(argProject), argFullPath), out WS_Interfaces.IWSM_ComponentLibraryModelLinkDocument result);
            return result;
        }

        /// <summary>
        /// The four physical-reader creators differ only in the registration name they resolve:
        /// "Sch", "PCB", "SchLib" or "PCBLib". The document is supplied to the container as a
        /// parameter named "Document", so the registered reader must accept a constructor parameter
        /// with that name.
        /// </summary>
        public WS_Interfaces.IReaderPhysical CreateReaderPhysicalSchematic(WS_Interfaces.IWSM_Document argDocument)
        {
            return Core.IoCProvider.ResolveNamed<WS_Interfaces.IReaderPhysical>("Sch", new Autofac.Core.Parameter[]
            {
                new Autofac.NamedParameter("Document", argDocument)
            });
        }

        public WS_Interfaces.IReaderPhysical CreateReaderPhysicalPcb(WS_Interfaces.IWSM_Document argDocument)
        {
            return Core.IoCProvider.ResolveNamed<WS_Interfaces.IReaderPhysical>("PCB", new Autofac.Core.Parameter[]
            {
                new Autofac.NamedParameter("Document", argDocument)
            });
        }

        public WS_Interfaces.IReaderPhysical CreateReaderPhysicalSchLib(WS_Interfaces.IWSM_Document argDocument)
        {
            return Core.IoCProvider.ResolveNamed<WS_Interfaces.IReaderPhysical>("SchLib", new Autofac.Core.Parameter[]
            {
                new Autofac.NamedParameter("Document", argDocument)
            });
        }

        public WS_Interfaces.IReaderPhysical CreateReaderPhysicalPcbLib(WS_Interfaces.IWSM_Document argDocument)
        {
            return Core.IoCProvider.ResolveNamed<WS_Interfaces.IReaderPhysical>("PCBLib", new Autofac.Core.Parameter[]
            {
                new Autofac.NamedParameter("Document", argDocument)
            });
        }

        /// <summary>
        /// Uses ObjectSupports rather than ObjectOwnedSupports and builds nothing: each call passes
        /// the shared OutputUtils.OutputManager, so repeated calls work on the same manager.
        /// </summary>
        public WS_Interfaces.IWSM_OutputManager CreateOutputManager()
        {
            BasicUtils.ObjectSupports(OutputUtils.OutputManager, out WS_Interfaces.IWSM_OutputManager result);
            return result;
        }

        /// <summary>
        /// The output job is converted to OutputGroup and the predefined output to
        /// PredefinedOutput, with null staying null for either. The view name and the
        /// project-configuration flag go straight to the constructor.
        /// </summary>
        public RT_PcbPrint.IPcbPrint_Outputer CreateOutputConfig_PCBPrint(WS_Interfaces.IWSM_OutputJob argOutputGroup, string argViewName, WS_Interfaces.IWSM_PredefinedOutput argPredefinedOutput, bool argProjectConfiguration)
        {
            BasicUtils.ObjectOwnedSupports(new OutputConfig_PCBPrint((argOutputGroup == null) ? (OutputGroup)null : Adapters.ToClass<OutputGroup>(argOutputGroup), argViewName, (argPredefinedOutput == null) ? (PredefinedOutput)null : Adapters.ToClass<PredefinedOutput>(argPredefinedOutput), argProjectConfiguration), out RT_PcbPrint.IPcbPrint_Outputer result);
            return result;
        }

        /// <summary>
        /// Mirrors CreateOutputConfig_PCBPrint, but builds OutputConfig_SCHPrint and returns it
        /// through the schematic print outputer interface.
        /// </summary>
        public TeldeZa.ISCHPrint_Outputer CreateOutputConfig_SCHPrint(WS_Interfaces.IWSM_OutputJob argOutputGroup, string argViewName, WS_Interfaces.IWSM_PredefinedOutput argPredefinedOutput, bool argProjectConfiguration)
        {
            BasicUtils.ObjectOwnedSupports(new OutputConfig_SCHPrint((argOutputGroup == null) ? (OutputGroup)null : Adapters.ToClass<OutputGroup>(argOutputGroup), argViewName, (argPredefinedOutput == null) ? (PredefinedOutput)null : Adapters.ToClass<PredefinedOutput>(argPredefinedOutput), argProjectConfiguration), out TeldeZa.ISCHPrint_Outputer result);
            return result;
        }

        /// <summary>
        /// Copies the adapter list into a ConnectiveList of concrete OutputConfiguration objects
        /// before building the preview. argOutputConfigurationList must not be null, because
        /// GetCount is called on it directly.
        /// </summary>
        public WS_Interfaces.IWSM_Outputer CreateOutputConfig_BatchPrintPreview(WS_Interfaces.IWSM_OutputJob argOutputGroup, RT_InterfaceListAdapter.IInterfaceListAdapter argOutputConfigurationList)
        {
            ConnectiveList ownerObjectList = new ConnectiveList();
            try
            {
                // The count is read once before the loop, so it uses the list size as it was on
                // entry.
                for (int i = 0, iCount = argOutputConfigurationList.GetCount(); i < iCount; ++i)
                {
                    // The explicit cast throws InvalidCastException if an element is not an
                    // IWSM_Outputer. A null element passes the cast and is added to the list as
                    // null, which keeps later positions aligned.
                    WS_Interfaces.IWSM_Outputer outputer = (WS_Interfaces.IWSM_Outputer)argOutputConfigurationList.Get(i);
                    ownerObjectList.Add((outputer == null) ? (OutputConfiguration)null : Adapters.ToClass<OutputConfiguration>(outputer));
                }

                BasicUtils.ObjectOwnedSupports(new OutputConfig_BatchPrintPreview((argOutputGroup == null) ? (OutputGroup)null : Adapters.ToClass<OutputGroup>(argOutputGroup), ownerObjectList), out WS_Interfaces.IWSM_Outputer result);
                return result;
            }
            finally
            {
                ownerObjectList = null;
            }
        }

        /// <summary>
        /// Builds a generic OutputConfiguration with the same argument conversions as the PCB and
        /// schematic print configurations.
        /// </summary>
        public WS_Interfaces.IWSM_Outputer CreateOutputConfiguration(WS_Interfaces.IWSM_OutputJob argOutputGroup, string argViewName, WS_Interfaces.IWSM_PredefinedOutput argPredefinedOutput, bool argProjectConfiguration)
        {
            BasicUtils.ObjectOwnedSupports(new OutputConfiguration((argOutputGroup == null) ? (OutputGroup)null : Adapters.ToClass<OutputGroup>(argOutputGroup), argViewName, (argPredefinedOutput == null) ? (PredefinedOutput)null : Adapters.ToClass<PredefinedOutput>(argPredefinedOutput), argProjectConfiguration), out WS_Interfaces.IWSM_Outputer result);
            return result;
        }

        public WS_Interfaces.IWSM_OutputJob CreateOutputGroup(WS_Interfaces.IWSM_Project argProject)
        {
            BasicUtils.ObjectOwnedSupports(new OutputGroup((argProject == null) ? (Connective)null : Adapters.ToClass<Connective>(argProject)), out WS_Interfaces.IWSM_OutputJob result);
            return result;
        }

        /// <summary>
        /// The four output-medium creators take the output job as their Connective owner, not an
        /// OutputGroup, and differ only in the concrete medium class they build.
        /// </summary>
        public WS_Interfaces.IOutputMedium_PublishToPDF CreateOutputMedium_PublishToPDF(WS_Interfaces.IWSM_OutputJob argOutputGroup)
        {
            BasicUtils.ObjectOwnedSupports(new OutputMedium_PublishToPDF((argOutputGroup == null) ? (Connective)null : Adapters.ToClass<Connective>(argOutputGroup)), out WS_Interfaces.IOutputMedium_PublishToPDF result);
            return result;
        }

        public WS_Interfaces.IOutputMedium_Multimedia CreateOutputMedium_Multimedia(WS_Interfaces.IWSM_OutputJob argOutputGroup)
        {
            BasicUtils.ObjectOwnedSupports(new OutputMedium_Multimedia((argOutputGroup == null) ? (Connective)null : Adapters.ToClass<Connective>(argOutputGroup)), out WS_Interfaces.IOutputMedium_Multimedia result);
            return result;
        }

        public WS_Interfaces.IOutputMedium_GeneratedFiles CreateOutputMedium_GeneratedFiles(WS_Interfaces.IWSM_OutputJob argOutputGroup)
        {
            BasicUtils.ObjectOwnedSupports(new OutputMedium_GeneratedFiles((argOutputGroup == null) ? (Connective)null : Adapters.ToClass<Connective>(argOutputGroup)), out WS_Interfaces.IOutputMedium_GeneratedFiles result);
            return result;
        }

        public WS_Interfaces.IOutputMedium_Printer CreateOutputMedium_Printer(WS_Interfaces.IWSM_OutputJob argOutputGroup)
        {
            BasicUtils.ObjectOwnedSupports(new OutputMedium_Printer((argOutputGroup == null) ? (Connective)null : Adapters.ToClass<Connective>(argOutputGroup)), out WS_Interfaces.IOutputMedium_Printer result);
            return result;
        }

        public WS_Interfaces.IWSM_AnnotateOptions CreateAnnotateOptions()
        {
            BasicUtils.ObjectOwnedSupports(new AnnotateOptions(), out WS_Interfaces.IWSM_AnnotateOptions result);
            return result;
        }

        /// <summary>
        /// Both arguments are converted: the source document to Connective and the part to the
        /// concrete Part class. Either one may be null.
        /// </summary>
        public WS_Interfaces.IWSM_ComponentImplementation CreateComponentImplementation(WS_Interfaces.IWSM_Document argSourceDocument, WS_Interfaces.IWSM_Part argPart)
        {
            BasicUtils.ObjectOwnedSupports(new ComponentImplementation((argSourceDocument == null) ? (Connective)null : Adapters.ToClass<Connective>(argSourceDocument), (argPart == null) ? (Part)null : Adapters.ToClass<Part>(argPart)), out WS_Interfaces.IWSM_ComponentImplementation result);
            return result;
        }

        /// <summary>
        /// Only the configuration class name "TPCBConfiguration", compared with
        /// DXP.StringUtils.SameText, produces an object. Any other name throws, for example
        /// "TSchConfiguration" raises NotImplementedException with the message "No implementation
        /// for TSchConfiguration".
        /// </summary>
        public WS_Interfaces.IWSM_Configuration CreateConfiguration(string argConfigurationClass, WS_Interfaces.IWSM_Project argOwnerProject, string argName)
        {
            if (DXP.StringUtils.SameText(argConfigurationClass, "TPCBConfiguration"))
            {
                BasicUtils.ObjectOwnedSupports(new PCBConfiguration((argOwnerProject == null) ? (Connective)null : Adapters.ToClass<Connective>(argOwnerProject), argName), out WS_Interfaces.IWSM_Configuration result);
                return result;
            }

            throw new NotImplementedException("No implementation for " + argConfigurationClass);
        }

        public WS_Interfaces.IWSM_SearchPath CreateSearchPath(WS_Interfaces.IWSM_Project argProject)
        {
            BasicUtils.ObjectOwnedSupports(new SearchPath((argProject == null) ? (Connective)null : Adapters.ToClass<Connective>(argProject)), out WS_Interfaces.IWSM_SearchPath result);
            return result;
        }

        /// <summary>
        /// Resolved from the IoC container with no parameters, so each call returns whatever
        /// lifetime the IVariantOption registration gives.
        /// </summary>
        public RT_Workspace.IVariantOption CreateVariantOption()
        {
            return Core.IoCProvider.Resolve<RT_Workspace.IVariantOption>();
        }

        /// <summary>
        /// The four web-settings creators convert both the project and the owning output medium to
        /// Connective owners; either may be null.
        /// </summary>
        public WS_Interfaces.IWSM_PublishWebSettingsForFTP CreatePublishWebSettingsForFTP(WS_Interfaces.IWSM_Project argProject, RT_Workspace.IOutputMedium argOwnerOutputMedium)
        {
            BasicUtils.ObjectOwnedSupports(new PublishWebSettingsForFTP((argProject == null) ? (Connective)null : Adapters.ToClass<Connective>(argProject), (argOwnerOutputMedium == null) ? (Connective)null : Adapters.ToClass<Connective>(argOwnerOutputMedium)), out WS_Interfaces.IWSM_PublishWebSettingsForFTP result);
            return result;
        }

        public WS_Interfaces.IWSM_PublishWebSettingsForS3 CreatePublishWebSettingsForS3(WS_Interfaces.IWSM_Project argProject, RT_Workspace.IOutputMedium argOwnerOutputMedium)
        {
            BasicUtils.ObjectOwnedSupports(new PublishWebSettingsForS3((argProject == null) ? (Connective)null : Adapters.ToClass<Connective>(argProject), (argOwnerOutputMedium == null) ? (Connective)null : Adapters.ToClass<Connective>(argOwnerOutputMedium)), out WS_Interfaces.IWSM_PublishWebSettingsForS3 result);
            return result;
        }

        public WS_Interfaces.IWSM_PublishWebSettingsForFileSystem CreatePublishWebSettingsForFileSystem(WS_Interfaces.IWSM_Project argProject, RT_Workspace.IOutputMedium argOwnerOutputMedium)
        {
            BasicUtils.ObjectOwnedSupports(new PublishWebSettingsForFileSystem((argProject == null) ? (Connective)null : Adapters.ToClass<Connective>(argProject), (argOwnerOutputMedium == null) ? (Connective)null : Adapters.ToClass<Connective>(argOwnerOutputMedium)), out WS_Interfaces.IWSM_PublishWebSettingsForFileSystem result);
            return result;
        }

        public WS_Interfaces.IWSM_PublishWebSettingsForWebDAV CreatePublishWebSettingsForWebDAV(WS_Interfaces.IWSM_Project argProject, RT_Workspace.IOutputMedium argOwnerOutputMedium)
        {
            BasicUtils.ObjectOwnedSupports(new PublishWebSettingsForWebDAV((argProject == null) ? (Connective)null : Adapters.ToClass<Connective>(argProject), (argOwnerOutputMedium == null) ? (Connective)null : Adapters.ToClass<Connective>(argOwnerOutputMedium)), out WS_Interfaces.IWSM_PublishWebSettingsForWebDAV result);
            return result;
        }

        /// <summary>
        /// The upload publishers get the settings interface as is, without Adapters conversion, and
        /// differ only in the concrete publisher class.
        /// </summary>
        public WS_Interfaces.IUploadPublisher CreateFTPUploadPublisher(WS_Interfaces.IWSM_PublishWebSettings argSettings)
        {
            BasicUtils.ObjectOwnedSupports(new FTPUploadPublisher(argSettings), out WS_Interfaces.IUploadPublisher result);
            return result;
        }

        public WS_Interfaces.IUploadPublisher CreateS3UploadPublisher(WS_Interfaces.IWSM_PublishWebSettings argSettings)
        {
            BasicUtils.ObjectOwnedSupports(new S3UploadPublisher(argSettings), out WS_Interfaces.IUploadPublisher result);
            return result;
        }

        public WS_Interfaces.IUploadPublisher CreateFSUploadPublisher(WS_Interfaces.IWSM_PublishWebSettings argSettings)
        {
            BasicUtils.ObjectOwnedSupports(new FSUploadPublisher(argSettings), out WS_Interfaces.IUploadPublisher result);
            return result;
        }

        public WS_Interfaces.IUploadPublisher CreateWebDAVUploadPublisher(WS_Interfaces.IWSM_PublishWebSettings argSettings)
        {
            BasicUtils.ObjectOwnedSupports(new WebDAVUploadPublisher(argSettings), out WS_Interfaces.IUploadPublisher result);
            return result;
        }

        /// <summary>
        /// Only the document is converted; the PCB primitive is passed through unchanged to
        /// HashedPCBObject.
        /// </summary>
        public WS_Interfaces.IHashedPCBObject CreateHashedObjectFromPcbObject(RT_Workspace.IDocument argDocument, RT_PCB.IPCB_Primitive argPcbObject)
        {
            BasicUtils.ObjectOwnedSupports(new HashedPCBObject((argDocument == null) ? (Connective)null : Adapters.ToClass<Connective>(argDocument), argPcbObject), out WS_Interfaces.IHashedPCBObject result);
            return result;
        }

        public WS_Interfaces.IHashedSchObject CreateHashedObjectFromSchObject(RT_Workspace.IDocument argDocument, Rt_Schematic.ISch_BasicContainer argSchObject)
        {
            BasicUtils.ObjectOwnedSupports(new HashedSCHObject((argDocument == null) ? (Connective)null : Adapters.ToClass<Connective>(argDocument), argSchObject), out WS_Interfaces.IHashedSchObject result);
            return result;
        }

        /// <summary>
        /// argExternalObject must be non-null. A null becomes a null converted object, and the very
        /// next assignment then throws NullReferenceException. argPcbObject must also be non-null,
        /// because its state is read directly.
        /// </summary>
        public void UpdateExternalObjectFromPcbObject(RT_Workspace.IWrapper argExternalObject, RT_PCB.IPCB_Primitive argPcbObject)
        {
            var converted = (argExternalObject == null) ? (ExternalObject)null : Adapters.ToClass<ExternalObject>(argExternalObject);
            converted.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdWorkspace;
            // Runs after ObjectKind is set and before the copied fields below are assigned.
            converted.CreatePCBEntity(argPcbObject);
            converted.WasSelected = argPcbObject.GetState_Selected();
            // BoundingRectangle() is called once per edge, and the four values are copied into a
            // new TRect, so the external object keeps its own rectangle.
            converted.BoundingRectangle = new rt_basic.TRect()
            {
                Left = argPcbObject.BoundingRectangle().Left,
                Top = argPcbObject.BoundingRectangle().Top,
                Right = argPcbObject.BoundingRectangle().Right,
                Bottom = argPcbObject.BoundingRectangle().Bottom
            };
            converted.Kind = (int)argPcbObject.GetState_ObjectID();
            // Unnull is applied to the identifier and descriptor string, so these two fields are
            // set from the primitive even when it reports no value.
            converted.Identifier = DXP.StringUtils.Unnull(argPcbObject.GetState_Identifier());
            converted.ExtendedDescription = DXP.StringUtils.Unnull(argPcbObject.GetState_DescriptorString());
            converted.Layer = (int)argPcbObject.GetState_Layer();
            // Runs last, after every field above has been assigned from the primitive.
            converted.CalculateHashForPCBObject();
        }

        /// <summary>
        /// Same null precondition as the PCB variant; all copying is left to
        /// ExternalObject.UpdateWithSchObject.
        /// </summary>
        public void UpdateExternalObjectFromSchObject(RT_Workspace.IWrapper argExternalObject, Rt_Schematic.ISch_GraphicalObject argSchObject)
        {
            var converted = (argExternalObject == null) ? (ExternalObject)null : Adapters.ToClass<ExternalObject>(argExternalObject);
            converted.UpdateWithSchObject(argSchObject);
        }

        /// <summary>
        /// Returns a plain new object without ObjectOwnedSupports. Only the location is passed
        /// through Unnull; the entity name and file kind are forwarded unchanged.
        /// </summary>
        public object CreateModelDatafileLink(string argEntityName, string argLocation, string argFileKind)
        {
            return new ModelDatafileLink(argEntityName, DXP.StringUtils.Unnull(argLocation), argFileKind);
        }
    }
}
