/*
 * Builds the system-design data of an MBA document from the MultiBoardAssembly server's data
 * model. Run makes sure the server and the document are loaded. ReadMBA then walks the
 * super-assemblies and collects modules, per-board component lists and BOM parts into private
 * staging lists. TransferDataToDocument copies those lists into the document only after every
 * import step has finished, so nothing is added to the document if the server document cannot be
 * obtained. All of this happens between BeginRead and EndRead on the document's data model, and
 * the server document reference lives only for the span of one Run call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.WorkspaceManager.Core;
using Partner = RT_MBA.DataModel;

namespace Melnotro.WorkspaceManager.DataModel
{

    /// <summary>
    /// Imports all objects from a Multi-Board Assembly file.
    /// </summary>
    internal class ReaderMBA : AbstractObject
    {
        /// <summary>
        /// Names of the virtual parameters that Import_BOMComponent attaches to each BOM part to
        /// record which super-assembly it came from.
        /// </summary>
        private const string ParamNameModuleAssembly = "ModuleAssembly";
        private const string ParamNameModuleDesignator = "ModuleDesignator";
        private const string ParamNameModuleSource = "ModuleSource";
        private const string ParamNameModuleTitle = "ModuleTitle";
        private const string ParamNameProject = "Project";

        /// <summary>
        /// The target document; every object created here is constructed with it, and
        /// TransferDataToDocument moves the collected objects into its collections.
        /// </summary>
        private DocumentSystemDesign_MBA fDocument;

        /// <summary>
        /// Set by Run once the document is loaded and cleared in Run's finally block; the Import_
        /// methods read it, so they must only run while it is set.
        /// </summary>
        private RT_MBA.IMBA_ServerDocument fMBAServerDoc;
        /// <summary>
        /// Staging lists filled during ReadMBA and copied into the document afterwards.
        /// </summary>
        private ConnectiveList fSdModules;
        private ConnectiveList fSdConnections;
        private ConnectiveList fSdPhysicalConnections;
        private ConnectiveList fSdBOMComponents;
        /// <summary>
        /// Component lists per PCB super-assembly, keyed by the part ID the server reports; they
        /// are copied to fDocument.PCBComponents under the same key.
        /// </summary>
        private Dictionary<string, ConnectiveList> fComponents;

        public ReaderMBA(DocumentSystemDesign_MBA aDocument) : base(aDocument)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentMBA;

            fDocument = aDocument;

            // The module and connection lists are set to ignore duplicates as judged by their
            // SystemDesignUtils comparer; the BOM list is built with no comparer.
            fSdModules = new ConnectiveList(fDocument, SystemDesignUtils.CompareSdModules, DXP.Types.TDuplicates.dupIgnore);
            fSdConnections = new ConnectiveList(fDocument, SystemDesignUtils.CompareSdConnections, DXP.Types.TDuplicates.dupIgnore);
            fSdPhysicalConnections = new ConnectiveList(fDocument, SystemDesignUtils.CompareSdPhysicalConnections, DXP.Types.TDuplicates.dupIgnore);
            fSdBOMComponents = new ConnectiveList(fDocument);
            fComponents = new Dictionary<string, ConnectiveList>();
        }

        public void Run()
        {
            // If the MBA server is not yet available try to load it
            if (MBA.GlobalVars.MBAServer == null)
            {
                // The check is repeated after StartServer; if MBAServer is still null, Run returns
                // without reading anything.
                DXP.GlobalVars.Client.StartServer("MultiBoardAssembly");
                if (MBA.GlobalVars.MBAServer == null)
                    return;
            }

            // The document first must be loaded. Then MBA server document can be assigned.
            if (fDocument.DataModel == null)
            {
                // Without a data model there is nothing to lock with BeginRead or to query for the
                // server document, so the import is skipped.
                return;
            }

            // Every later step runs inside this read section; the outer finally pairs it with
            // EndRead even when a step returns early or throws.
            fDocument.DataModel.BeginRead();

            try
            {
                // If SmartLoad returns false, the import ends before any server document is looked
                // up; EndRead still runs.
                if (!fDocument.SmartLoad())
                {
                    return;
                }


                try
                {


                    // The document's interface must be an IMBA_ServerDocument; a failed lookup or
                    // any other object shows an error naming the file and stops the import.
                    if (!(fDocument.DataModel.SupportsDocumentInterface(fDocument.DocumentID, out var lSupportsInterface)
                          && lSupportsInterface is RT_MBA.IMBA_ServerDocument lMbaServerDocument))
                    {
                        DXP.Utils.ShowError("Document not loaded: " + fDocument.FileName);
                        return;
                    }

                    fMBAServerDoc = lMbaServerDocument;

                    // Order matters: ReadMBA only fills the staging lists, TransferDataToDocument
                    // then copies them into the document, and RemoveRedundantParameters runs last
                    // so it sees the parameters added for the imported parts.
                    ReadMBA();
                    TransferDataToDocument();


                    fDocument.RemoveRedundantParameters(true);
                }

                finally
                {
                    // Cleared so the reader keeps no reference to the server document after Run,
                    // whether the import finished or threw.
                    fMBAServerDoc = null;
                }

            }

            finally
            {
                fDocument.DataModel.EndRead();
            }
        }

        private void ReadMBA()
        {
            Import_Parts();
            Import_Components();
            Import_Connections();
            Import_BOMComponents();
        }

        /// <summary>
        /// Copies staged items into the document, passing over any entry that is not of the type
        /// the target collection expects.
        /// </summary>
        private void TransferDataToDocument()
        {

            fSdModules.ForEach(item =>
            {
                if (item is DMSystemDesignModule lModule)
                    fDocument.Modules.Add(lModule);
            });

            fSdConnections.ForEach(item =>
            {
                if (!(item is DMSystemDesignConnection lConnection))
                    return;
                fDocument.Connections.Add(lConnection);
            });

            fSdPhysicalConnections.ForEach(item =>
            {
                if (!(item is DMSystemDesignPhysicalConnection lConnection))
                    return;
                fDocument.PhysicalConnections.Add(lConnection);
            });

            fSdBOMComponents.ForEach(item =>
            {
                if (!(item is Part lComponent))
                    return;
                fDocument.Parts.Add(lComponent);
            });

            // Each PCB super-assembly's component list is added under its part ID.
            foreach (var itemUniqueId in fComponents.Keys)
            {
                fDocument.PCBComponents.Add(itemUniqueId, fComponents[itemUniqueId]);
            }
        }

        /// <summary>
        /// Turns super-assemblies into modules; lModulesDict records the IDs already taken, so that
        /// the first super-assembly with a given ID wins.
        /// </summary>
        private void Import_Parts()
        {
            var lModulesDict = new Dictionary<string, DMSystemDesignModule>();

            var superAssemblies = fMBAServerDoc.GetState_DataModel().GetSuperAssemblies();
            if (superAssemblies != null)
            {
                for (var i = 0; i < superAssemblies.GetCount(); i++)
                {
                    var partObj = superAssemblies.GetItems(i);
                    var part = partObj as Partner.IMBA_PartDataModel;
                    if (part != null)
                    {
                        var ecoProperties = part.GetECOProperties();
                        var dmModule = new DMSystemDesignModule(fDocument)
                        {
                            UniqueIdName = ecoProperties.GetSourceUniqueID(),
                            Designator = ecoProperties.GetDesignator(),
                            Title = part.GetTitle(),
                            BoardFileName = part.GetDocumentPath(),
                            BasePath = DXP.RtUtils.GetDirectoryName(fDocument.FullPath),
                        };
                        // drop child module identifiers
                        var idx = dmModule.UniqueIdName.IndexOf('+');
                        // An ID containing '+' is cut back to the text before it, and the board
                        // file becomes the parent document path; for example, A7+1 and A7+2 both
                        // become A7 and only the first is kept. Non-PCB parts are accepted on this
                        // branch, while parts without '+' must be PCBs.
                        if (idx >= 0)
                        {
                            dmModule.UniqueIdName = dmModule.UniqueIdName.Substring(0, idx);
                            // use parent document path
                            dmModule.BoardFileName = part.GetParentDocumentPath();
                        }
                        else if (part.GetPartType() != RT_MBA.Types.TMBAPartType.ptPCB)
                        {
                            // not a PCB document, so exclude it from list of modules
                            dmModule = null;
                            continue;
                        }

                        // skip duplicates
                        if (lModulesDict.ContainsKey(dmModule.UniqueIdName))
                        {
                            dmModule = null;
                            continue;
                        }

                        // The dictionary is filled alongside fSdModules and is discarded when the
                        // method returns; it only serves the duplicate check above.
                        fSdModules.Add(dmModule);
                        lModulesDict.Add(dmModule.UniqueIdName, dmModule);
                    }
                }
            }

        }

        /// <summary>
        /// Builds one FullComponent list per super-assembly of type ptPCB; unlike Import_Parts, the
        /// '+' in an ID gets no special handling here, and only the part type decides.
        /// </summary>
        private void Import_Components()
        {
            var superAssemblies = fMBAServerDoc.GetState_DataModel().GetSuperAssemblies();
            if (superAssemblies != null)
            {
                for (var i = 0; i < superAssemblies.GetCount(); i++)
                {
                    var part = superAssemblies.GetItems(i) as Partner.IMBA_PartDataModel;
                    if (part != null && part.GetPartType() == RT_MBA.Types.TMBAPartType.ptPCB)
                    {
                        var components = part.GetComponents();
                        var pcbComponents = new ConnectiveList(fDocument, null, DXP.Types.TDuplicates.dupIgnore, components.GetCount(), components.GetCount());
                        // Items that fail the IMBA_ComponentDataModel cast are skipped, so the
                        // list can hold fewer entries than components.GetCount().
                        for (var ii = 0; ii < components.GetCount(); ii++)
                        {
                            var item = components.GetItems(ii) as Partner.IMBA_ComponentDataModel;
                            if (item != null)
                            {
                                var pcbComponent = new FullComponent(fDocument);
                                Import_Component(pcbComponent, item);
                                pcbComponents.Add(pcbComponent);
                            }
                        }
                        fComponents.Add(part.GetPartID(), pcbComponents);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the PCB placement of one server component: ID, designator, location, rotation and
        /// the PCB object handle, which is wrapped in a PCBEntity created with a null owner.
        /// </summary>
        private void Import_Component(FullComponent aDmObject, Partner.IMBA_ComponentDataModel aMBAComp)
        {
            var pcbParams = aMBAComp.GetPCBParams();

            aDmObject.SourceUniqueId = pcbParams.GetComponentID();
            aDmObject.SourceDesignator = pcbParams.GetDesignator();

            var referenceLocation = new rt_basic.TLocation
            {
                X = pcbParams.GetLocation().x,
                Y = pcbParams.GetLocation().y
            };
            aDmObject.ReferenceLocation = referenceLocation;

            aDmObject.Rotation = pcbParams.GetRotation();

            aDmObject.PCBEntity = new PCBEntity(null)
            {
                Handle = pcbParams.GetPCBHandle()
            };
        }

        private void Import_Connections()
        {

        }

        /// <summary>
        /// Walks the same PCB super-assemblies as Import_Components but makes a BOM Part for each
        /// component, passing the super-assembly along so the part can record its module.
        /// </summary>
        private void Import_BOMComponents()
        {
            var superAssemblies = fMBAServerDoc.GetState_DataModel().GetSuperAssemblies();
            if (superAssemblies != null)
            {
                for (var i = 0; i < superAssemblies.GetCount(); i++)
                {
                    if (superAssemblies.GetItems(i) is Partner.IMBA_PartDataModel parentPart && parentPart.GetPartType() == RT_MBA.Types.TMBAPartType.ptPCB)
                    {
                        var components = parentPart.GetComponents();
                        for (var ii = 0; ii < components.GetCount(); ii++)
                        {
                            var item = components.GetItems(ii) as Partner.IMBA_ComponentDataModel;
                            if (item != null)
                            {
                                var part = new Part(fDocument);
                                Import_BOMComponent(part, item, parentPart);
                                fSdBOMComponents.Add(part);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps one server component to a BOM Part, with each string from the server falling back
        /// to empty when null. The schematic ID is split into its file-name part (UniqueIdName) and
        /// its directory part with trailing backslashes removed (UniqueIdPath), and the full ID is
        /// also kept as SourceUniqueId.
        /// </summary>
        private void Import_BOMComponent(Part aDmComponent, Partner.IMBA_ComponentDataModel aMBAComponent, Partner.IMBA_PartDataModel aSuperAss)
        {
            aDmComponent.UniqueIdName = System.IO.Path.GetFileName(aMBAComponent.GetPCBParams().GetSchematicID()) ?? string.Empty;
            aDmComponent.UniqueIdPath = DXP.RtUtils.GetDirectoryName(aMBAComponent.GetPCBParams().GetSchematicID()).TrimEnd('\\');

            aDmComponent.PhysicalPath = (aMBAComponent.GetPCBParams().GetHierarchicalPath()) ?? string.Empty;
            aDmComponent.LogicalDesignator = (aMBAComponent.GetPCBParams().GetLogicalDesignator()) ?? string.Empty;
            aDmComponent.PartType = (aMBAComponent.GetPCBParams().GetComment()) ?? string.Empty;
            aDmComponent.WasSelected = false;
            aDmComponent.SourceUniqueId = (aMBAComponent.GetPCBParams().GetSchematicID()) ?? string.Empty;
            aDmComponent.SourceDesignator = (aMBAComponent.GetPCBParams().GetDesignator()) ?? string.Empty;
            aDmComponent.UseLibraryName = true;
            aDmComponent.SourceLibraryName = (aMBAComponent.GetPCBParams().GetLibraryName()) ?? string.Empty;
            // The library identifier and symbol reference copy the library name and item ID just
            // set, and the identifier kind is derived from that library name.
            aDmComponent.LibraryIdentifier = aDmComponent.SourceLibraryName;
            aDmComponent.LibIdentifierKind = EDP.RtLibraryUtils.GetLibIdentifierKindFromIdentifier(aDmComponent.LibraryIdentifier);
            aDmComponent.DesignItemID = (aMBAComponent.GetPCBParams().GetLibraryItemID()) ?? string.Empty;
            aDmComponent.SymbolReference = aDmComponent.DesignItemID;

            try
            {
                // The layer ID is converted to a layer and tested for the top side, which gives
                // Top; anything else gives Bottom. An exception here is caught and ignored,
                // leaving Layer unchanged, and the rest of the part is still filled in.
                aDmComponent.Layer = (EDP.RtPcbUtils.IsTopSideLayer(EDP.RtPcbUtils.CreateFromInteger_ForSave(aMBAComponent.GetPCBParams().GetLayerID())))
                                    ? "Top"
                                    : "Bottom";
            }
            catch { }

            aDmComponent.Rotation = aMBAComponent.GetPCBParams().GetRotation();
            aDmComponent.Location = TLocationHelper.CreateLocation(aMBAComponent.GetPCBParams().GetLocation().x, aMBAComponent.GetPCBParams().GetLocation().y);
            aDmComponent.ComponentKind = aMBAComponent.GetPCBParams().GetKind();
            aDmComponent.Description = (aMBAComponent.GetPCBParams().GetDescription()) ?? string.Empty;

            aDmComponent.VaultGUID = (aMBAComponent.GetPCBParams().GetVaultGUID()) ?? string.Empty;
            aDmComponent.ItemGUID = (aMBAComponent.GetPCBParams().GetItemGUID()) ?? string.Empty;
            aDmComponent.RevisionGUID = (aMBAComponent.GetPCBParams().GetItemRevisionGUID()) ?? string.Empty;

            aDmComponent.FootprintItemGUID = (aMBAComponent.GetFootprint().GetItemGUID()) ?? string.Empty;
            aDmComponent.FootprintRevisionGUID = (aMBAComponent.GetFootprint().GetItemRevisionGUID()) ?? string.Empty;

            var footprint = (aMBAComponent.GetFootprint().GetName()) ?? string.Empty;
            // A footprint implementation is added only for a real name; an empty name or the
            // single character * adds none, though the footprint GUIDs above are still stored.
            if (!string.IsNullOrEmpty(footprint) && !string.Equals(footprint, "*"))
            {
                var compImpl = aDmComponent.AddImplementation((aMBAComponent.GetFootprint().GetDescription()) ?? string.Empty, footprint, "PCBLIB", string.Empty, true);
                compImpl.ModelVaultGUID = (aMBAComponent.GetFootprint().GetVaultGUID()) ?? string.Empty;
                compImpl.ModelItemGUID = (aMBAComponent.GetFootprint().GetItemGUID()) ?? string.Empty;
                compImpl.ModelRevisionGUID = (aMBAComponent.GetFootprint().GetItemRevisionGUID()) ?? string.Empty;
            }

            // Server parameters are added first as ordinary parameters; the virtual parameters and
            // the module parameters follow.
            if (aMBAComponent.GetParameters() != null)
            {
                Import_Parameters(aDmComponent, aMBAComponent.GetParameters());
            }

            aDmComponent.AddVirtualParameters(false);
            AddVirtualParameter(aDmComponent, "FootprintDescription", (aMBAComponent.GetFootprint().GetDescription()) ?? string.Empty);

            // The module parameters describe the super-assembly: its project path, ECO designator
            // and title, plus just the file names of the project and of the assembly document; for
            // example, a project path D:\Work\Main.PrjPcb gives a ModuleSource of Main.PrjPcb.
            AddVirtualParameter(aDmComponent, ParamNameProject, (aSuperAss.GetSourceProjectFileName()) ?? string.Empty);
            AddVirtualParameter(aDmComponent, ParamNameModuleDesignator, (aSuperAss.GetECOProperties().GetDesignator()) ?? string.Empty);
            AddVirtualParameter(aDmComponent, ParamNameModuleTitle, (aSuperAss.GetTitle()) ?? string.Empty);
            AddVirtualParameter(aDmComponent, ParamNameModuleSource, System.IO.Path.GetFileName((aSuperAss.GetSourceProjectFileName()) ?? string.Empty));
            AddVirtualParameter(aDmComponent, ParamNameModuleAssembly, System.IO.Path.GetFileName((aSuperAss.GetDocumentPath()) ?? string.Empty));
        }

        /// <summary>
        /// Copies every name/value pair in list order, turning null names or values into empty
        /// strings.
        /// </summary>
        private void Import_Parameters(Connective aDmObject, Partner.IMBA_ParameterList aMBAParameters)
        {
            for (var i = 0; i < aMBAParameters.GetCount(); i++)
            {
                var par = aMBAParameters.GetByIndex(i);
                aDmObject.AddParameter((par.GetName()) ?? string.Empty, (par.GetValue()) ?? string.Empty);
            }
        }

        /// <summary>
        /// Adds the parameter through Part.AddParameter and marks the returned object as virtual.
        /// </summary>
        private Parameter AddVirtualParameter(Part aPart, string aName, string aValue)
        {
            var par = aPart.AddParameter(aName, aValue);
            par.VirtualParameter = true;
            return par;
        }
    }
}
