/*
 * Wraps a harness implementation (a model attached to a part) as a workspace component
 * implementation. It reads names, type, description and flags from the implementation and its data
 * object. Data file links are read from the data object the first time any data-file accessor
 * runs, then cached, and index-based getters and setters go to that cached list.
 * DM_DatafileFullPath resolves a model file path in one of three ways: for a generic owner part,
 * when the component library is used, or through the integrated library manager. Descriptors, the
 * owner document and ordering all depend on the owning part adapter.
 */
using System;
using System.Collections.Generic;

using Melnotro.Har.Base.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;
using Melnotro.Sch.DataModel.Utils;


using HarnessImplementation = Melnotro.Har.Base.Design.HarnessImplementation;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public class ImplementationAdapter : DMObjectAdapter, RT_Workspace.IComponentImplementation
    {
        /// <summary>
        /// Built once by CollectDatafileLinks on first access to Value. After that, the count and
        /// order stay as they were in the data object at that moment. The Lazy default mode runs
        /// the factory only once, even when threads race.
        /// </summary>
        Lazy<List<ModelDataFileLinkAdapter>> datafileLinks;

        private HarnessImplementation Implementation { get; }
        private PartAdapterBase OwnerPartAdapter { get; }

        /// <summary>
        /// The base gets Layer2Id.Empty, so this adapter has no layer-2 identity of its own.
        /// DM_DatafileFullPath accepts a null owner and falls through to the integrated-library
        /// branch.
        /// </summary>
        public ImplementationAdapter(Guid id, HarnessImplementation implementation, PartAdapterBase ownerPartAdapter)
            : base(id, Layer2Id.Empty)
        {
            Implementation = implementation;
            OwnerPartAdapter = ownerPartAdapter;
            datafileLinks = new Lazy<List<ModelDataFileLinkAdapter>>(CollectDatafileLinks);
        }

        /// <summary>
        /// Wraps each item of the data object's link list in order, so index i here is item i
        /// there. An empty link list gives an empty result and a data file count of 0.
        /// </summary>
        protected virtual List<ModelDataFileLinkAdapter> CollectDatafileLinks()
        {
            List<ModelDataFileLinkAdapter> result = new List<ModelDataFileLinkAdapter>();

            var dataFileLinksList = Implementation.DataObject.GetDatafileLinkList();
            int datafileLinksCount = dataFileLinksList.GetCount();

            for (int i = 0; i < datafileLinksCount; i++)
            {
                var dataFileLink = dataFileLinksList.GetItem(i);
                result.Add(new ModelDataFileLinkAdapter(dataFileLink));
            }

            return result;
        }

        /// <summary>
        /// For example, model name "RES" and type "PCBLIB" give "Model RES(PCBLIB)".
        /// </summary>
        public override string DM_LongDescriptorString()
        {
            return $"Model {DM_ModelName()}({DM_ModelType()})";
        }

        public override string DM_ShortDescriptorString()
        {
            // Puts the owning part's display designator before the model. For example, a part
            // shown as "R1" gives "R1 RES:PCBLIB".
            return $"{OwnerPartAdapter.DM_FullLogicalDesignatorForDisplay()} {DM_ModelName()}:{DM_ModelType()}";
        }

        /// <summary>
        /// An implementation has no document of its own, so it reports the owning part's document.
        /// </summary>
        public override RT_Workspace.IDocument DM_OwnerDocument()
        {
            return OwnerPartAdapter.DM_OwnerDocument();
        }

        public override RT_Workspace.TWorkspaceObjectId DM_ObjectKind()
        {
            return RT_Workspace.TWorkspaceObjectId.eIdImplementation;
        }

        public override RT_SchDataModel.ISchDataObject GetSourceObject()
        {
            return Implementation.DataObject;
        }

        public string DM_Description()
        {
            return Implementation.Description;
        }

        public string DM_ModelName()
        {
            return Implementation.ModelName;
        }

        public string DM_ModelType()
        {
            return Implementation.ModelType;
        }

        /// <summary>
        /// Read from the data object on every call, not cached like the links.
        /// </summary>
        public bool DM_IntegratedModel() => Implementation.DataObject.GetIntegratedModel();

        /// <summary>
        /// The compiled implementation's data files come from its data object's links; the count is
        /// not set through the adapter.
        /// </summary>
        public void DM_SetDatafileCount(int argCount) { }

        /// <summary>
        /// The first call here or on any indexed accessor builds the link list.
        /// </summary>
        public int DM_DatafileCount()
        {
            return datafileLinks.Value.Count;
        }

        /// <summary>
        /// The index goes straight to the cached list, so a value outside 0 to count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string DM_DatafileLocation(int index)
        {
            return datafileLinks.Value[index].GetDatafileLocation();
        }

        public string DM_DatafileEntity(int index)
        {
            return datafileLinks.Value[index].GetDatafileEntity();
        }

        public string DM_DatafileKind(int index)
        {
            return datafileLinks.Value[index].GetDatafileKind();
        }

        /// <summary>
        /// The setters write straight through to the wrapped link objects. The cached list itself
        /// does not change.
        /// </summary>
        public void DM_SetDatafileLocation(int index, string location)
        {
            datafileLinks.Value[index].SetDatafileLocation(location);
        }

        public void DM_SetDatafileEntity(int index, string entity)
        {
            datafileLinks.Value[index].SetDatafileEntity(entity);
        }

        public void DM_SetDatafileKind(int index, string kind)
        {
            datafileLinks.Value[index].SetDatafileKind(kind);
        }

        /// <summary>
        /// Returns an empty string when the library interface or manager is unavailable. In that
        /// case foundIn keeps whatever the caller passed in, because it is only assigned by the
        /// lookup calls.
        /// </summary>
        public string DM_DatafileFullPath(int index, string entityName, string fileKind, ref string foundIn)
        {
            string filePath;

            // The generic check runs first, so a generic owner part uses the model's own GUIDs
            // even when the component library option is set.
            if (OwnerPartAdapter != null && OwnerPartAdapter.DM_IsGenericComponent())
            {
                // IHarnessComponentBridge.IsGeneric considers that the part is generic only if the
                // component has no reference. However in Trunk we got a call for this method which
                // expects this condition to be satisfied.
                var desLib = EDP.Utils.GetLibraryInterface();
                if (desLib == null)
                    return string.Empty;

                var vaultGuid = Implementation.DataObject.GetModelVaultGUID();
                var revisionGuid = Implementation.DataObject.GetModelRevisionGUID();
                // Passes an empty component revision and the caller's entity name and file kind,
                // so the lookup relies on the model's vault and revision GUIDs.
                desLib.FindComponentAndModelLibraryPath(OwnerPartAdapter.DM_LibIdentifierKind(),
                    vaultGuid, string.Empty, revisionGuid, entityName, fileKind, out foundIn, out filePath);
            }
            else if (OwnerPartAdapter != null && DM_UseComponentLibrary())
            {
                // Specifing that we look for the model of the part
                var desLib = EDP.Utils.GetLibraryInterface();
                if (desLib == null)
                    return string.Empty;

                // In this branch the vault and revision identify the owning component, not the
                // model.
                var vaultGuid = OwnerPartAdapter.DM_VaultGUID();
                var revisionGuid = OwnerPartAdapter.DM_RevisionGUID();

                // If either GUID is missing, both are replaced together. For example, an empty
                // revision GUID makes the pair (library identifier, design item ID) even if the
                // vault GUID was set.
                if (string.IsNullOrEmpty(vaultGuid) || string.IsNullOrEmpty(revisionGuid))
                {
                    vaultGuid = OwnerPartAdapter.DM_LibraryIdentifier();
                    revisionGuid = OwnerPartAdapter.DM_DesignItemID();
                }

                var modelRevisionGuid = Implementation.DataObject.GetModelRevisionGUID();

                // Looks the model up by its own name and type. The entityName and fileKind
                // arguments are not used in this branch.
                desLib.FindComponentAndModelLibraryPath(OwnerPartAdapter.DM_LibIdentifierKind(),
                    vaultGuid, revisionGuid, modelRevisionGuid, DM_ModelName(), DM_ModelType(),
                    out foundIn, out filePath);
            }
            else
            {
                var ilManager = EDP.Utils.LoadIntegratedLibraryManager();
                if (ilManager == null)
                    return string.Empty;

                if (DM_DatafileCount() == 0) // not found in a integrated model
                {
                    // With no linked data files, searches the integrated kind with an empty
                    // library identifier.
                    foundIn = ilManager.FindDatafileEntitySourceLibraryPath(RT_Library.TLibIdentifierKind.ikIntegrated, "", 
                        entityName, fileKind);
                    filePath = ilManager.FindDatafileEntityLibraryPath(RT_Library.TLibIdentifierKind.ikIntegrated, "", 
                        entityName, fileKind);
                }
                else // To support having multiple linked datafiles
                {
                    // Only the first link's library kind and identifier are used, even when
                    // several data files are linked.
                    RT_Library.TLibIdentifierKind libIdentifierKind = DM_DatafileLibIdentifierKind(0);
                    string libIdentifier = DM_DatafileLibraryIdentifier(0);

                    foundIn = ilManager.FindDatafileEntitySourceLibraryPath(libIdentifierKind, libIdentifier, entityName, fileKind);
                    filePath = ilManager.FindDatafileEntityLibraryPath(libIdentifierKind, libIdentifier, entityName, fileKind);
                }
            }

            return filePath;
        }

        public bool DM_DatalinksLocked()
        {
            return DM_UseComponentLibrary();
        }
        /// <summary>
        /// Checks if the model is current.
        /// </summary>
        /// <returns>True if the implementation is a current model</returns>
        public bool DM_IsCurrent()
        {
            return Implementation.IsCurrent;
        }

        public RT_Workspace.IPart DM_Part()
        {
            return OwnerPartAdapter;
        }        

        public string DM_PortMap()
        {
            // Harness Implementation doesn't contain PortMap info
            return null;
        }

        public string DM_PortMapList()
        {
            return DM_PortMap();
        }

        /// <summary>
        /// Checks if use use component library option is used. If so, datafiles fields are locked.
        /// </summary>
        /// <returns>True if UseComponentLibrary is true</returns>
        public bool DM_UseComponentLibrary()
        {
            return Implementation.DataObject.GetUseComponentLibrary();
        }

        public RT_Library.TLibIdentifierKind DM_DatafileLibIdentifierKind(int index)
        {
            return datafileLinks.Value[index].GetDatafileLibIdentifierKind();
        }

        public string DM_DatafileLibraryIdentifier(int index)
        {
            return datafileLinks.Value[index].GetDatafileLibraryIdentifier();
        }

        public void DM_SetUseComponentLibrary(bool value)
        {
            Implementation.DataObject.SetUseComponentLibrary(value);
        }

        #region Protected methods
        /// <summary>
        /// Orders by model type, then model name, then description, each compared alphanumerically,
        /// and finally by owning part. Any object that is not an ImplementationAdapter gets 1, so
        /// this adapter ranks after it.
        /// </summary>
        protected override int Compare(DMObjectAdapter obj)
        {
            ImplementationAdapter other = obj as ImplementationAdapter;
            if (other == null)
            {
                return 1;
            }

            int result = AlphaNumericComparatorFast.CompareStr(DM_ModelType(), other.DM_ModelType());
            if (result != 0)
            {
                return result;
            }

            result = AlphaNumericComparatorFast.CompareStr(DM_ModelName(), other.DM_ModelName());
            if (result != 0)
            {
                return result;
            }

            result = AlphaNumericComparatorFast.CompareStr(DM_Description(), other.DM_Description());
            if (result != 0)
            {
                return result;
            }

            // Reached only when type, name and description all tie, for example two "RES:PCBLIB"
            // models with equal descriptions on different parts.
            return OwnerPartAdapter.CompareTo(other.OwnerPartAdapter);
        }

        protected override string GetDesignator()
        {
            return string.Empty;
        }

        protected override Point GetLocation()
        {
            return Point.Empty;
        }
        #endregion
    }
}
