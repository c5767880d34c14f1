/*
 * Abstract base for adapters that present one model implementation of a part as a data-model
 * object. Parameters and data-file links are built lazily on first use through virtual Collect
 * methods that subclasses override, and the owner document is fetched through a delegate on each
 * access. All the DM_Datafile accessors index into that one link list. DM_DatafileFullPath chooses
 * one of three library lookups: by model GUIDs for generic components, by part GUIDs when the
 * component library is used, and otherwise through the integrated library manager. Compare orders
 * by the base ordering, then the model name, then the part id in descending order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.SignalCreator.Model;
using RT_Library;
using RT_LibraryInterface;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Sch.Compilation.Adapters
{
    public abstract class ImplementationBaseAdapter : BaseAdapter, IComponentImplementation
    {
        public PartAdapter Part { get; }

        /// <summary>
        /// Filled by CollectParameters on first access; DM_AddParameterBase appends to it and
        /// re-sorts it.
        /// </summary>
        protected Lazy<List<ParameterAdapter>> Parameters { get; }

        /// <summary>
        /// The delegate is called on every access, so the owner document is never cached here.
        /// </summary>
        protected IDocument OwnerDocument => ownerDocumentProvider();

        protected ImplementationBaseAdapter(Layer3Id id, PartAdapter part, Func<IDocument> ownerDocumentProvider) :
            base(id)
        {
            Part = part;
            // The Lazy defers the virtual CollectParameters call until first use, so a subclass
            // override runs after the subclass constructor has finished.
            Parameters = new Lazy<List<ParameterAdapter>>(CollectParameters);

            this.ownerDocumentProvider = ownerDocumentProvider;
            datafileLinks = new Lazy<List<ModelDataFileLinkBaseAdapter>>(CollectDatafileLinks);
        }

        /// <summary>
        /// The default implementation has no parameters; subclasses override it to supply their
        /// own.
        /// </summary>
        protected virtual List<ParameterAdapter> CollectParameters()
        {
            return new List<ParameterAdapter>();
        }

        protected virtual List<ModelDataFileLinkBaseAdapter> CollectDatafileLinks()
        {
            return new List<ModelDataFileLinkBaseAdapter>();
        }

        internal override IDMObjectType ObjectType()
        {
            return IDMObjectType.eImplementation;
        }

        public void AddModelDataFileLink(ModelDataFileLinkBaseAdapter modelLink)
        {
            // Reading Value forces collection first, so collected links come before any links
            // added here.
            datafileLinks.Value.Add(modelLink);
        }

        public void ClearDatafileLinks()
        {
            datafileLinks.Value.Clear();
        }

        public static int Compare(ImplementationBaseAdapter implementationBase1,
            ImplementationBaseAdapter implementationBase2)
        {
            int res = BaseAdapter.Compare(implementationBase1, implementationBase2);
            if (res != 0)
            {
                return res;
            }

            res = AlphaNumericComparatorFast.CompareStr(implementationBase1.DM_ModelName(),
                implementationBase2.DM_ModelName());
            if (res != 0)
            {
                return res;
            }

            // parts are bound, compare part id:
            return implementationBase2.Part.DM_PartID() - implementationBase1.Part.DM_PartID();
        }

        public override IParameter DM_Parameters(int argIndex)
        {
            return Parameters.Value[argIndex];
        }

        public override int DM_ParameterCount()
        {
            return Parameters.Value.Count;
        }

        public override string DM_LongDescriptorString()
        {
            return $"Model {DM_ModelName()}({DM_ModelType()})";
        }

        public override string DM_ShortDescriptorString()
        {
            // Part may be null; then the descriptor is just "ModelName:ModelType" with no
            // designator in front.
            if (Part != null)
            {
                return $"{Part.DM_FullLogicalDesignatorForDisplay()} {DM_ModelName()}:{DM_ModelType()}";
            }

            return DM_ModelName() + ":" + DM_ModelType();
        }

        public override IDocument DM_OwnerDocument()
        {
            return OwnerDocument;
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdImplementation;
        }

        public override string DM_GetStringParameterValue(string argParameterName)
        {
            return DM_GetParameterByName(argParameterName)?.DM_Value();
        }

        public override IParameter DM_GetParameterByName(string argParameterName)
        {
            // A linear search that ignores case; with duplicate names the first one in sorted
            // order wins.
            foreach (ParameterAdapter parameterAdapter in Parameters.Value)
            {
                if (string.Equals(parameterAdapter.DM_Name(), argParameterName, StringComparison.OrdinalIgnoreCase))
                {
                    return parameterAdapter;
                }
            }

            return null;
        }

        public override void DM_AddParameterBase(string argName, string argValue)
        {
            var info = new ParameterInfo(argName, argValue);
            // Every added parameter gets a newly created id, and this adapter is passed as its
            // owner.
            var adapter = new ParameterAdapter(Layer3Id.Create(), info, this);
            Parameters.Value.Add(adapter);
            // The list is re-sorted after every add, so parameter indices can shift whenever a
            // parameter is added.
            Parameters.Value.Sort(Comparisons.ParameterAdapterComparison);
        }

        public abstract string GetModelItemGUID();
        public abstract string GetModelVaultGUID();
        public abstract string GetModelRevisionGUID();

        public virtual int DM_DatafileCount()
        {
            return datafileLinks.Value.Count;
        }

        public virtual string DM_DatafileLocation(int index)
        {
            return datafileLinks.Value[index].GetDatafileLocation();
        }

        public virtual string DM_DatafileEntity(int index)
        {
            return datafileLinks.Value[index].GetDatafileEntity();
        }

        public virtual string DM_DatafileKind(int index)
        {
            return datafileLinks.Value[index].GetDatafileKind();
        }

        public virtual void DM_SetDatafileLocation(int index, string location)
        {
            datafileLinks.Value[index].SetDatafileLocation(location);
        }

        public virtual void DM_SetDatafileEntity(int index, string entity)
        {
            datafileLinks.Value[index].SetDatafileEntity(entity);
        }

        public virtual void DM_SetDatafileKind(int index, string kind)
        {
            datafileLinks.Value[index].SetDatafileKind(kind);
        }

        /// <summary>
        /// Example: with 5 links, count 3 removes the last 2; with 1 link, count 3 appends 2 empty
        /// static links. A negative count tries to remove more links than exist and throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void DM_SetDatafileCount(int count)
        {
            if (datafileLinks.Value.Count < count)
            {
                var adds = count - datafileLinks.Value.Count;
                for (var i = 0; i < adds; i++)
                {
                    // New links are built with the parameterless constructor, so their location,
                    // entity and kind start as null.
                    datafileLinks.Value.Add(new ModelDataFileLinkStaticAdapter());
                }
            }
            else
            {
                var deletes = datafileLinks.Value.Count - count;
                for (var i = 0; i < deletes; i++)
                {
                    datafileLinks.Value.RemoveAt(datafileLinks.Value.Count - 1);
                }
            }
        }

        public virtual string DM_DatafileFullPath(int index, string entityName, string fileKind, ref string foundIn)
        {
            string modelPath;

            // Generic component: the lookup uses the model's vault GUID and revision GUID with an
            // empty item revision, and passes the caller's entityName and fileKind.
            if (Part != null && Part.DM_IsGenericComponent())
            {
                var libInterface = EdpUtils.GetLibraryInterface();
                if (libInterface == null)
                {
                    // When no library interface is available the result is an empty string and
                    // foundIn is left as the caller passed it.
                    return string.Empty;
                }

                string vaultGuid = GetModelVaultGUID();
                libInterface.FindComponentAndModelLibraryPath(Part.DM_LibIdentifierKind(), vaultGuid, string.Empty,
                    GetModelRevisionGUID(), entityName, fileKind, out foundIn, out modelPath);
            }
            else if (DM_UseComponentLibrary())
            {
                var libInterface = EdpUtils.GetLibraryInterface();
                if (libInterface == null)
                {
                    return string.Empty;
                }

                string vaultGuid = Part.DM_VaultGUID();
                string itemRevisionGuid = Part.DM_RevisionGUID();

                // If either GUID of the part is missing, the library identifier and design item id
                // are used in their place as a pair.
                if (string.IsNullOrEmpty(vaultGuid) || string.IsNullOrEmpty(itemRevisionGuid))
                {
                    vaultGuid = Part.DM_LibraryIdentifier();
                    itemRevisionGuid = Part.DM_DesignItemID();
                }

                // This route searches by the model's own name and type and ignores the entityName
                // and fileKind arguments.
                libInterface.FindComponentAndModelLibraryPath(Part.DM_LibIdentifierKind(), vaultGuid,
                    itemRevisionGuid, GetModelRevisionGUID(), DM_ModelName(), DM_ModelType(), out foundIn,
                    out modelPath);
            }
            else
            {
                var manager = EDP.Utils.LoadIntegratedLibraryManager();
                if (manager == null)
                {
                    return string.Empty;
                }

                // With no links the search runs without a library identifier; otherwise only the
                // first link's identifier kind and identifier are used.
                if (DM_DatafileCount() == 0)
                {
                    foundIn = manager.FindDatafileEntitySourceLibraryPath(TLibIdentifierKind.eLibIdentifierKind_HasNoLibIdentifier, string.Empty,
                        entityName, fileKind);
                    modelPath =
                        manager.FindDatafileEntityLibraryPath(TLibIdentifierKind.eLibIdentifierKind_HasNoLibIdentifier, string.Empty, entityName,
                            fileKind);
                }
                else
                {
                    var identifierKind = DM_DatafileLibIdentifierKind(0);
                    var libraryIdentifier = DM_DatafileLibraryIdentifier(0);
                    foundIn = manager.FindDatafileEntitySourceLibraryPath(identifierKind, libraryIdentifier, entityName,
                        fileKind);
                    modelPath = manager.FindDatafileEntityLibraryPath(identifierKind, libraryIdentifier, entityName,
                        fileKind);
                }
            }

            return modelPath;
        }

        public virtual bool DM_IntegratedModel()
        {
            // False when there is no part; otherwise decided by whether the part's source library
            // is an integrated library.
            return Part != null && IntegratedLibrary.GlobalVars.IsIntLibrary(Part.DM_SourceLibraryName());
        }

        public bool DM_DatalinksLocked()
        {
            // Data links are locked exactly when the component library is in use.
            if (DM_UseComponentLibrary())
            {
                return true;
            }

            return false;
        }

        public abstract void SetIsCurrent(bool value);

        public IPart DM_Part()
        {
            return Part;
        }

        public abstract void CopyFrom(ISch_Implementation implementation, bool clearSchEntity);

        public abstract IComponentImplementation Replicate(IDocument sourceDocument, bool clearSchEntity,
            PartAdapter part);

        public virtual string DM_PortMap()
        {
            return null;
        }

        public string DM_PortMapList()
        {
            // Forwards to DM_PortMap, so a subclass that overrides DM_PortMap changes both
            // results.
            return DM_PortMap();
        }

        public abstract string DM_Description();

        public abstract string DM_ModelName();

        public abstract string DM_ModelType();

        public abstract bool DM_IsCurrent();

        public abstract bool DM_UseComponentLibrary();

        public abstract void DM_SetUseComponentLibrary(bool value);

        public virtual TLibIdentifierKind DM_DatafileLibIdentifierKind(int index)
        {
            return datafileLinks.Value[index].GetDatafileLibIdentifierKind();
        }

        public virtual string DM_DatafileLibraryIdentifier(int index)
        {
            return datafileLinks.Value[index].GetDatafileLibraryIdentifier();
        }

        private readonly Func<IDocument> ownerDocumentProvider;

        /// <summary>
        /// Filled by CollectDatafileLinks on first access; added to, cleared and resized by the
        /// public link methods.
        /// </summary>
        private readonly Lazy<List<ModelDataFileLinkBaseAdapter>> datafileLinks;
    }
}
