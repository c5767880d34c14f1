/*
 * Represents one model implementation of a schematic component as a workspace object, holding
 * model name and type, port map, library GUIDs and a list of datafile links. State comes in either
 * by copying from a schematic implementation, which also pulls in its parameters through a
 * schematic iterator, or through Replicate. Replicate builds new datafile links but shares Part,
 * Model and SCHEntity. The object then fills tree, list and list-view displays, cross-probes to a
 * PCB library model when asked, and resolves the model file's full path. The first datafile link
 * serves as the default location throughout.
 */
using System;
using Rt;
using Melnotro.VDT.API;
using Melnotro.WS.Interfaces;
using Melnotro.WS.Classes.Utils;
using Rt_TreeListAdapter;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ComponentImplementation : Connective
    {
        public string Description
        {
            get;
            set;
        }
        public bool UseComponentLibrary
        {
            get;
            set;
        }
        public string ModelName
        {
            get;
            set;
        }
        public string ModelType
        {
            get;
            set;
        }
        public string PortMap
        {
            get;
            set;
        }
        public Part Part
        {
            get;
            set;
        }
        /// <summary>
        /// Set only inside this class: the first constructor sets it to null and Replicate copies
        /// the reference. Export_ToTreeView adds its subtree only when it is non-null.
        /// </summary>
        public FullComponent Model
        {
            get;
            private set;
        }
        public bool IsCurrent
        {
            get;
            set;
        }
        /// <summary>
        /// When true, DoCrossProbe skips the base cross-probe; it opens the PCB model painter for a
        /// PCBLIB model type and does nothing for any other type.
        /// </summary>
        public bool CrossProbeToModel
        {
            get;
            set;
        }
        /// <summary>
        /// Elements are cast to ModelDatafileLink wherever they are read, so only that type should
        /// be added. Entry 0 is treated as the default link.
        /// </summary>
        public ConnectiveList DatafileLinks
        {
            get;
            private set;
        }
        public string ModelItemGUID
        {
            get;
            set;
        }
        public string ModelRevisionGUID
        {
            get;
            set;
        }
        public string ModelVaultGUID
        {
            get;
            set;
        }

        /// <summary>
        /// Starts every string property except the three GUIDs as empty, with flags false and no
        /// Model; the GUID properties stay null until CopyFrom or Replicate sets them.
        /// </summary>
        public ComponentImplementation(Connective aSourceDocument, Part aPart)
            : base(aSourceDocument)
        {
            this.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdImplementation;
            this.Description = System.String.Empty;
            this.UseComponentLibrary = false;
            this.ModelName = System.String.Empty;
            this.ModelType = System.String.Empty;
            this.PortMap = System.String.Empty;
            this.Part = aPart;
            this.Model = null;
            this.IsCurrent = false;
            this.DatafileLinks = new ConnectiveList();
            this.CrossProbeToModel = false;
        }

        /// <summary>
        /// Attaches the schematic implementation through CreateSCHEntity, then copies its state and
        /// parameters into the defaults set by the two-argument constructor.
        /// </summary>
        public ComponentImplementation(Connective aSourceDocument, Part aPart, Rt_Schematic.ISch_Implementation aSchImpl)
            : this(aSourceDocument, aPart)
        {
            CreateSCHEntity(aSchImpl, true);
            CopyFrom(aSchImpl);
        }

        /// <summary>
        /// Only DatafileLinks is created before CopyFrom, because CopyFrom clears and refills it;
        /// Part stays null, so the short descriptor has no designator prefix.
        /// </summary>
        public ComponentImplementation(Rt_Schematic.ISch_Implementation aSchImpl)
            : base(null!)
        {
            this.DatafileLinks = new ConnectiveList();
            CopyFrom(aSchImpl);
        }

        public ComponentImplementation(Connective aSourceDocument, Connective aSource)
             : base(aSourceDocument, aSource)
        {           
        }              

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new ComponentImplementationAdapter(this);
        }

        /// <summary>
        /// Produces a fresh instance on the given document that shares this Part; all other
        /// properties take the constructor defaults.
        /// </summary>
        protected override AbstractObject CreateThis(Connective aDocument)
        {
            return new ComponentImplementation(aDocument, this.Part);
        }

        public void CopyFrom(Rt_Schematic.ISch_Implementation aSchImpl)
        {
            Description = aSchImpl.GetState_Description();
            UseComponentLibrary = aSchImpl.GetState_UseComponentLibrary();
            ModelName = aSchImpl.GetState_ModelName();
            ModelType = aSchImpl.GetState_ModelType();
            ModelItemGUID = aSchImpl.GetState_ModelItemGUID();
            ModelVaultGUID = aSchImpl.GetState_ModelVaultGUID();
            ModelRevisionGUID = aSchImpl.GetState_ModelRevisionGUID();
            PortMap = aSchImpl.GetState_MapAsString();
            IsCurrent = aSchImpl.GetState_IsCurrent();

            // Clearing first keeps repeated CopyFrom calls from piling up links.
            ClearDatafileLinks();
            for (int i = 0; i < aSchImpl.GetState_DatafileLinkCount(); i++)
            {
                // Each schematic link becomes a new ModelDatafileLink built from its entity name,
                // location and file kind.
                DatafileLinks.Add(new ModelDatafileLink(aSchImpl.GetState_SchDatafileLink(i).GetState_EntityName(),
                    aSchImpl.GetState_SchDatafileLink(i).GetState_Location(),
                    aSchImpl.GetState_SchDatafileLink(i).GetState_FileKind()));
            }

            // The iterator is filtered to parameter objects only, and each one found is added
            // through AddParameter until FirstSchObject or NextSchObject returns null.
            Rt_Schematic.ISch_Iterator anIterator;
            anIterator = aSchImpl.SchIterator_Create();
            try
            {
                Rt_Schematic.TObjectSet set = new Rt_Schematic.TObjectSet(new Rt_Schematic.TObjectId[] { Rt_Schematic.TObjectId.eParameter });
                anIterator.AddFilter_ObjectSet(ref set);

                Rt_Schematic.ISch_Parameter parameter;
                parameter = (Rt_Schematic.ISch_Parameter)anIterator.FirstSchObject();
                while (parameter is not null)
                {
                    AddParameter(parameter);
                    parameter = (Rt_Schematic.ISch_Parameter)anIterator.NextSchObject();
                }
            }
            finally
            {
                // Done in finally so the iterator is released even if AddParameter throws.
                aSchImpl.SchIterator_Destroy(ref anIterator);
            }
        }

        public void ClearDatafileLinks()
        {
            this.DatafileLinks.Clear();
        }

        /// <summary>
        /// Parameters are replicated before the properties are copied. Datafile links become new
        /// objects, while the Part, Model and SCHEntity references are shared with this instance.
        /// </summary>
        public ComponentImplementation Replicate(Connective aSourceDocument)
        {
            ComponentImplementation ci = new ComponentImplementation(aSourceDocument, null!);
            ci.ReplicateParameterListFrom(this);
            ci.Description = Description;
            ci.UseComponentLibrary = UseComponentLibrary;
            ci.ModelName = ModelName;
            ci.ModelItemGUID = ModelItemGUID;
            ci.ModelVaultGUID = ModelVaultGUID;
            ci.ModelRevisionGUID = ModelRevisionGUID;
            ci.ModelType = ModelType;
            CopyDatafileLinksTo(ci);
            ci.PortMap = PortMap;
            ci.Part = this.Part;
            ci.Model = Model;
            ci.IsCurrent = IsCurrent;
            ci.SCHEntity = this.SCHEntity;
            return ci;
        }

        /// <summary>
        /// Replaces the other object's links with fresh copies, so the two lists never share link
        /// objects.
        /// </summary>
        public void CopyDatafileLinksTo(ComponentImplementation another)
        {
            another.ClearDatafileLinks();
            for (int i = 0; i < this.DatafileLinks.Count; i++)
            {
                ModelDatafileLink link = (ModelDatafileLink)DatafileLinks[i];
                another.DatafileLinks.Add(new ModelDatafileLink(link.EntityName, link.Location, link.FileKind));
            }
        }

        public override string GetState_TreeDescriptorString()
        {
            // For ModelName "X" and ModelType "PCBLIB" this gives "Model X(PCBLIB)", with no space
            // before the parenthesis.
            return "Model " + this.ModelName + "(" + this.ModelType + ")";
        }

        /// <summary>
        /// With a Part the result looks like "&lt;designator&gt; X:PCBLIB"; without one it is just
        /// "X:PCBLIB".
        /// </summary>
        public override string GetState_ShortDescriptorString()
        {
            string prefix = System.String.Empty;
            if (Part != null)
            {
                prefix = this.Part.FullLogicalDesignatorForDisplay() + " ";
            }
            return prefix + this.ModelName + ":" + this.ModelType;
        }

        public override void DoCrossProbe()
        {
            if (CrossProbeToModel)
            {
                // SameText compares the model type ignoring case.
                if (DXP.StringUtils.SameText(ModelType, "PCBLIB"))
                {
                    DoCrossProbeToPCBLib();
                }
            }
            else
            {
                base.DoCrossProbe();
            }
        }

        private void DoCrossProbeToPCBLib()
        {
            RT_Workspace.IComponentImplementation aCI;
            // Gets this object's component-implementation interface for the dialog call.
            BasicUtils.ObjectSupports<RT_Workspace.IComponentImplementation>(this, out aCI);
            BasicUtils.TheWorkspace.DialogManager.RunPCBModelPainter2(aCI);
        }

        public override void Export_ToTreeListItem(ITree treeList, ITreeNode item)
        {
            // Columns 0 to 3 hold description, model type, model name and default location;
            // SetData stores this object on the node.
            item.SetString((short)0, Description);
            item.SetString((short)1, ModelType);
            item.SetString((short)2, ModelName);
            item.SetString((short)3, this.DefaultDatafileLocation());
            item.SetImageIndex(ImageIndex());
            item.SetSelectedIndex(ImageIndex());
            item.SetData(this);
        }

        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode)
        {
            // The model's own subtree is placed under the node created for this implementation.
            ITreeNode node = base.Export_ToTreeView(treeView, treeNode);
            if (Model != null)
            {
                Model.Export_ToTreeView(treeView, node);
            }
            return node;
        }

        public override void Export_ToListView(ITree listView)
        {
            base.Export_ToListView(listView);
            BasicUtils.AddListViewParameter(listView, "Description", this.Description);
            BasicUtils.AddListViewParameter(listView, "ModelType", this.ModelType);
            BasicUtils.AddListViewParameter(listView, "ModelName", this.ModelName);
            BasicUtils.AddListViewParameter(listView, "ModelLocation", this.DefaultDatafileLocation());
            BasicUtils.AddListViewParameter(listView, "PortMap", this.PortMap);
        }
        
        /// <summary>
        /// Returns the empty string when there are no links; otherwise returns the first link's
        /// location.
        /// </summary>
        public string DefaultDatafileLocation()
        {
            if (this.DatafileLinks.Count == 0)
            {
                return System.String.Empty;
            }
            return GetDatafileLink(0).Location;
        }

        /// <summary>
        /// Does no bounds check; an index outside DatafileLinks fails in the list indexer.
        /// </summary>
        public ModelDatafileLink GetDatafileLink(int i)
        {
            return (ModelDatafileLink)this.DatafileLinks[i];
        }

        /// <summary>
        /// Returns empty, leaving foundIn unchanged, when either library service is unavailable.
        /// With UseComponentLibrary the library interface locates the model from the Part's
        /// identifiers plus this model's revision GUID, name and type. Otherwise the integrated
        /// library manager searches by entity name and file kind, scoped to the first link's
        /// library when one exists.
        /// </summary>
        public string DatafileFullPath(int index, string entityName, string fileKind, ref string foundIn)
        {
            string fullPath = String.Empty;
            if ((EDP.Utils.GetLibraryInterface() == null) || (EDP.Utils.LoadIntegratedLibraryManager() == null))
            {
                return fullPath;
            }
            if (UseComponentLibrary)
            {
                string vaultGUID;
                string itemGUID;

                // Vault and revision GUIDs are used only when both are present; otherwise the part
                // is identified by library identifier and design item ID.
                if (!string.IsNullOrEmpty(Part.VaultGUID) && !string.IsNullOrEmpty(Part.RevisionGUID))
                {
                    vaultGUID = Part.VaultGUID;
                    itemGUID = Part.RevisionGUID;
                }
                else
                {
                    vaultGUID = Part.LibraryIdentifier;
                    itemGUID = Part.DesignItemID;
                }
                EDP.Utils.GetLibraryInterface().FindComponentAndModelLibraryPath(Part.LibIdentifierKind, vaultGUID, itemGUID,
                    this.ModelRevisionGUID, this.ModelName, this.ModelType, out foundIn, out fullPath);
            }
            else
            {
                RT_IntegratedLibrary.IIntegratedLibraryManager mgr = EDP.Utils.LoadIntegratedLibraryManager();
                if (this.DatafileLinks.Count == 0)
                {
                    // With no links the search uses the full-path identifier kind and an empty
                    // library identifier.
                    foundIn = mgr.FindDatafileEntitySourceLibraryPath(RT_Library.TLibIdentifierKind.eLibIdentifierKind_FullPath, String.Empty, entityName, fileKind);
                    fullPath = mgr.FindDatafileEntityLibraryPath(RT_Library.TLibIdentifierKind.eLibIdentifierKind_FullPath, String.Empty, entityName, fileKind);
                }
                else
                {
                    foundIn = mgr.FindDatafileEntitySourceLibraryPath(GetDatafileLink(0).LibIdentifierKind, GetDatafileLink(0).LibraryIdentifier, entityName, fileKind);
                    fullPath = mgr.FindDatafileEntityLibraryPath(GetDatafileLink(0).LibIdentifierKind, GetDatafileLink(0).LibraryIdentifier, entityName, fileKind);
                }
            }
            return fullPath;
        }
    }
}
