/*
 * Loads schematic, PCB and simulation model libraries into per-file collections and builds
 * searchable model records from them. LibraryModelManager keys each collection by the upper-cased
 * library path. It creates the collection on the first GetCollection call, through a type switch
 * and the collection's InitializeData, which exports virtual-file-system paths into a fresh
 * temporary folder under the manager's working directory. Collections first register every name
 * found in the library as an item. Models are created only for names passed to CreateModelList, or
 * directly through AddModel for simulation data. The manager's InitializeData must run before
 * collections are made, and FinalizeData releases loaded libraries and deletes the working folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using DxpServerSDK;

using LibraryMigrator.Contracts;
using LibraryMigrator.Engine.Helpers;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Engine.ModelManager.Types;
using LibraryMigrator.Engine.ModelManager.Types.Target;

using PCB;

using Rt_Schematic;

using RT_IntegratedLibrary;
using RT_PCB;
using TObjectSet = Rt_Schematic.TObjectSet;
using TObjectId = Rt_Schematic.TObjectId;

namespace LibraryMigrator.Engine.ModelManager
{
    /// <summary>
    /// Pairs a name found in a library with the library object it came from. Model stays null until
    /// a model is created for that name, and several items can share one Entity when a schematic
    /// component has aliases.
    /// </summary>
    public class LibraryModelCollectionItem
    {
        public string Name { get; }
        public object Entity { get; }
        public LibraryModel Model { get; set; }
        
        public LibraryModelCollectionItem(string name, object entity)
        {
            Name = name;
            Entity = entity;
        }
    }
    
    /// <summary>
    /// Base for one loaded library file: holds the name-to-entity items and answers name and hash
    /// lookups over them, while loading and model construction are left to subclasses.
    /// </summary>
    public abstract class LibraryModelCollectionBase
    {
        public LibraryModelCollectionBase(string baseDirectory)
        {
            this.baseDirectory = baseDirectory;
        }
        
        public abstract ModelLibraryType GetCollectionType();
        public abstract bool InitializeData(string libraryFilePath);
        
        public virtual void FinalizeData()
        {
            ClearItems();
        }
        
        /// <summary>
        /// Only the simulation collection overrides this; in the PCB and schematic collections it
        /// throws, so their models come from CreateModelList instead.
        /// </summary>
        public virtual LibraryModel AddModel(string name, object entity)
        {
            throw new Exception("Model cannot be added for this collection type");
        }
        
        /// <summary>
        /// Names not present in the library are ignored, and a name whose model already exists
        /// keeps it. Repeated calls with overlapping lists therefore create each model once.
        /// </summary>
        public void CreateModelList(List<string> modelNameList)
        {
            foreach (string s in modelNameList)
            {
                LibraryModelCollectionItem item = FindItem(s);
                if (item == null || item.Model != null)
                    continue;

                item.Model = CreateModel(s, item.Entity);
            }
        }

        /// <summary>
        /// Returns only items whose model has been created, in insertion order; items never
        /// requested through CreateModelList are left out.
        /// </summary>
        public List<LibraryModel> GetModelList()
        {
            List<LibraryModel> modelList = itemList
                .Where(i => i.Model != null)
                .Select(i => i.Model)
                .ToList();
            
            return modelList;
        }
        
        public LibraryModel FindModelByName(string name)
        {
            LibraryModelCollectionItem item = FindItem(name);
            if (item == null)
                return null;
            
            return item.Model;
        }
        
        /// <summary>
        /// Linear scan that returns the first created model whose hash matches. Items without a
        /// model are skipped, and null is returned when nothing matches.
        /// </summary>
        public LibraryModel FindModelByHash(string hash)
        {
            foreach (LibraryModelCollectionItem item in itemList)
            {
                if (item.Model == null)
                    continue;

                if (!item.Model.Hash.IsSameText(hash))
                    continue;
                
                return item.Model;
            }
            
            return null;
        }
        
        /// <summary>
        /// With checkExists set, a name that is already present returns null and the earlier item
        /// wins. Without it, duplicate names are stored and FindItem still returns the earliest
        /// one.
        /// </summary>
        protected LibraryModelCollectionItem AddNewItem(string name, object entity, bool checkExists)
        {
            if (checkExists && IsItemExists(name))
                return null;
            
            LibraryModelCollectionItem item = new LibraryModelCollectionItem(name, entity);
            itemList.Add(item);

            return item;
        }
        
        protected abstract LibraryModel CreateModel(string name, object entity);

        protected void ClearItems()
        {
            itemList.Clear();
        }
        
        protected LibraryModelCollectionItem FindItem(string name)
        {
            LibraryModelCollectionItem item = itemList.FirstOrDefault(i => i.Name.IsSameText(name));
            return item;
        }
        
        /// <summary>
        /// Paths that are not VFS files pass through unchanged. A VFS path is exported into a new
        /// GUID-named folder under the base directory, keeping the original file name, so each call
        /// gets its own copy. A failed export throws instead of returning a path to a file that
        /// does not exist.
        /// </summary>
        protected string ExportVFSFile(string filePath)
        {
            ILibraryDataReader dataReader = CommonHelper.GetLibraryDataReader();
            if (!dataReader.IsVFSFile(filePath))
                return filePath;

            string newTempFolder = Path.Combine(baseDirectory, Guid.NewGuid().ToString());
            if (!Directory.Exists(newTempFolder))
                Directory.CreateDirectory(newTempFolder);

            string dstFilePath = Path.Combine(newTempFolder, Path.GetFileName(filePath));
            if (!dataReader.ExportVFSFile(filePath, dstFilePath))
                throw new Exception("Export library file error");
            
            return dstFilePath;
        }
        
        private bool IsItemExists(string name)
        {
            return FindItem(name) != null;
        }

        /// <summary>
        /// Kept as a list; lookups scan it with IsSameText, and duplicate names can be stored when
        /// AddNewItem is called with checkExists false.
        /// </summary>
        private List<LibraryModelCollectionItem> itemList = new List<LibraryModelCollectionItem>();

        /// <summary>
        /// Root for exported temporary copies; the manager passes its working directory here and
        /// deletes that directory in its FinalizeData.
        /// </summary>
        private string baseDirectory;
    }

    /// <summary>
    /// Footprint collection backed by a PCB library that stays loaded until FinalizeData, since
    /// each item entity wraps one of its components together with the library.
    /// </summary>
    public class LibraryModelCollectionPcb : LibraryModelCollectionBase
    {
        public LibraryModelCollectionPcb(string baseDirectory)
            : base(baseDirectory)
        {
        }

        public override ModelLibraryType GetCollectionType()
        {
            return ModelLibraryType.Pcb;
        }
        
        /// <summary>
        /// Returns false with nothing loaded when the resolved file does not exist, and the manager
        /// then registers no collection. The file hash is taken before loading because every
        /// component hash is derived from it.
        /// </summary>
        public override bool InitializeData(string libraryFilePath)
        {
            string filePath = ExportVFSFile(libraryFilePath);
            if (!File.Exists(filePath))
                return false;
            
            fileHash = DXP.Utils.GetFileMD5Hash(filePath);
            pcbLibrary = GlobalVars.PCBServer.CreateAndLoadPCBLibraryFromFile(filePath);
            if (pcbLibrary == null)
                throw new NotSupportedException("Provided PCB library file is not supported by Library Importer");;

            try
            {
                ReadComponentsFromLibrary(pcbLibrary);
            }
            catch
            {
                // A read failure releases the library here so the failed collection does not keep
                // it loaded, and the exception propagates to the manager.
                GlobalVars.PCBServer.DestroyPCBLibrary(ref pcbLibrary);
                throw;
            }
            
            return true;
        }

        public override void FinalizeData()
        {
            base.FinalizeData();

            // Guards against finalizing a collection whose load never produced a library.
            if (pcbLibrary != null)
            {
                GlobalVars.PCBServer.DestroyPCBLibrary(ref pcbLibrary);
            }
        }
        
        /// <summary>
        /// Accepts either a raw library component or a batch-release wrapper. Both yield a
        /// footprint model with an empty comment and a hash from GetComponentHash; any other entity
        /// type gives null.
        /// </summary>
        protected override LibraryModel CreateModel(string name, object entity)
        {
            IPCB_LibComponent libComponent = entity as IPCB_LibComponent;
            if (libComponent != null)
            {
                return new LibraryModel(ModelType.Footprint, name, string.Empty, libComponent.GetState_Description(), 
                    GetComponentHash(name), entity);
            }
            
            IPCB_LibComponent_BatchRelease libComponentBatchRelease = entity as IPCB_LibComponent_BatchRelease;
            if (libComponentBatchRelease != null)
            {
                return new LibraryModel(ModelType.Footprint, name, string.Empty, libComponentBatchRelease.GetState_Component().GetState_Description(), 
                    GetComponentHash(name), entity);
            }

            return null;
        }
        
        /// <summary>
        /// Example: for a component named r0805, the upper-cased R0805 is hashed, joined as
        /// fileHash-nameHash and hashed again. Names differing only in case therefore give the same
        /// hash, while the same name in two files with different contents does not.
        /// </summary>
        private string GetComponentHash(string componentName)
        {
            //hashes differ from file to file because of csvt, but it also good for entire library compare
            return DXP.Utils.GetStringMD5Hash(fileHash + "-" + DXP.Utils.GetStringMD5Hash(componentName.ToUpper()));
        }

        /// <summary>
        /// Walks every primitive through a library iterator and keeps only components, keying each
        /// by its pattern name; later duplicates are dropped. The iterator is destroyed in finally,
        /// and any failure clears the partly filled item list before rethrowing.
        /// </summary>
        private void ReadComponentsFromLibrary(IPCB_Library library)
        {
            try
            {
                IPCB_LibraryIterator iterator = library.LibraryIterator_Create();
                try
                {
                    IPCB_Primitive pcbObject = iterator.FirstPCBObject();
                    while (pcbObject != null)
                    {
                        if (pcbObject is IPCB_LibComponent footprint)
                        {
                            string name = footprint.GetState_Pattern();
                            object entity = new PcbLibComponentBatchRelease(footprint, library);
                            AddNewItem(name, entity, true);
                        }
                        
                        pcbObject = iterator.NextPCBObject();
                    }
                }
                finally
                {
                    library.LibraryIterator_Destroy(ref iterator);
                }
            }
            catch
            {
                ClearItems();
                throw;
            }
        }
        
        private const bool UsePcbLibComponentBatchRelease = true;
        
        private string fileHash;
        private IPCB_Library pcbLibrary;
    }
    
    /// <summary>
    /// Symbol collection backed by a schematic library wrapper that stays alive until FinalizeData,
    /// because the item entities are its components.
    /// </summary>
    public class LibraryModelCollectionSch : LibraryModelCollectionBase
    {
        public LibraryModelCollectionSch(string baseDirectory)
            : base(baseDirectory)
        {
        }
        
        public override ModelLibraryType GetCollectionType()
        {
            return ModelLibraryType.Sch;
        }

        /// <summary>
        /// A missing file returns false before anything is created. Otherwise the wrapper is
        /// created first, then loaded and read inside try, so a load or read failure destroys it
        /// before rethrowing.
        /// </summary>
        public override bool InitializeData(string libraryFilePath)
        {
            string filePath = ExportVFSFile(libraryFilePath);
            if (!File.Exists(filePath))
                return false;

            schLibrary = SCH.GlobalVars.SchServer.CreateSchLibraryWrapped();
            try
            {
                schLibrary.LoadFromFile(filePath);
                ReadComponentsFromLibrary(schLibrary);
            }
            catch
            {
                SCH.GlobalVars.SchServer.DestroySchLibrary(ref schLibrary);
                throw;
            }

            return true;
        }
        
        public override void FinalizeData()
        {
            base.FinalizeData();

            if (schLibrary != null)
            {
                SCH.GlobalVars.SchServer.DestroySchLibrary(ref schLibrary);
            }
        }

        /// <summary>
        /// Builds a symbol model from a component. The comment defaults to empty and the designator
        /// to null when absent, and the hash comes from the component itself. Each first-level
        /// implementation whose model type is SIM becomes a simulation implementation entry.
        /// </summary>
        protected override LibraryModel CreateModel(string name, object entity)
        {
            if (!(entity is ISch_Component component))
                return null;
            
            ISch_Parameter comment = component.GetState_SchComment();
            string commentText = comment?.GetState_Text() ?? string.Empty;
            string hash = component.GetFullHash(false, false);
           
            LibraryModel symbol = new LibraryModel(ModelType.Symbol, name, commentText, component.GetState_ComponentDescription(), hash, component)
                {
                    HasConfiguredPinMapping = component.HasConfiguredPinMapping(),
                    Designator = component.GetState_SchDesignator()?.GetState_Text()
                };
                
            ISch_Iterator implIterator = component.SchIterator_Create();
            try
            {
                // The filter restricts the iterator to implementation objects, and first-level
                // depth keeps it to the component's direct children.
                TObjectSet implementationObjectSet = new TObjectSet(new TObjectId[] { TObjectId.eImplementation });
                implIterator.AddFilter_ObjectSet(ref implementationObjectSet);
                implIterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
                ISch_Implementation impl = implIterator.FirstSchObject() as ISch_Implementation;
                while (impl != null)
                {
                    if (impl.GetState_ModelType().IsSameText("SIM"))
                    {
                        SimulationModelData data = new SimulationModelData
                            {
                                Description = impl.GetState_Description(),
                                PortMap = impl.GetState_MapAsString(),
                            };
                            
                        ISch_Iterator paramIterator = impl.SchIterator_Create();
                        try
                        {
                            TObjectSet parameterObjectSet = new TObjectSet(new TObjectId[] { TObjectId.eParameter });
                            paramIterator.AddFilter_ObjectSet(ref parameterObjectSet);
                            paramIterator.SetState_IterationDepth(TIterationDepth.eIterateFirstLevel);
                            ISch_Parameter param = paramIterator.FirstSchObject() as ISch_Parameter;
                            while (param != null)
                            {
                                string paramName = param.GetState_Name();
                                string value = param.GetState_Text();
                                
                                // Recognised parameter names fill dedicated fields; every other
                                // name/value pair goes into Parameters in iteration order. If a
                                // recognised name repeats, the last value wins.
                                if (paramName.IsSameText("Netlist"))
                                    data.Netlist = value;
                                else if (paramName.IsSameText("Kind"))
                                    data.Kind = value;
                                else if (paramName.IsSameText("SubKind"))
                                    data.SubKind = value;
                                else if (paramName.IsSameText("Spice Prefix"))
                                    data.SpicePrefix = value;
                                else if (paramName.IsSameText("Excluded Parts"))
                                    data.ExcludedParts = value;
                                else 
                                {
                                    KeyValuePair<string, string> parameter = new KeyValuePair<string, string>(paramName, value);
                                    data.Parameters.Add(parameter);
                                }
                                    
                                param = paramIterator.NextSchObject() as ISch_Parameter;
                            }
                        }
                        finally
                        {
                            // Each iterator is destroyed in a finally block by the object that
                            // created it, so an exception while reading parameters still releases
                            // both.
                            impl.SchIterator_Destroy(ref paramIterator);
                        }
                            
                        ModelImplementation modelImplementation = new ModelImplementation
                            {
                                Name = impl.GetState_ModelName(),
                                Type = "SIM",
                                Data = data
                            };
                        symbol.ImplementationList.Add(modelImplementation);
                    }
                    
                    impl = implIterator.NextSchObject() as ISch_Implementation;
                }
            }
            finally
            {
                component.SchIterator_Destroy(ref implIterator);
            }
            
            return symbol;
        }
        
        /// <summary>
        /// Registers each component under its library reference and then under each alias, all
        /// pointing to the same component object; a name already registered is skipped. Any failure
        /// clears the items before rethrowing.
        /// </summary>
        private void ReadComponentsFromLibrary(ISch_Lib library)
        {
            try
            {
                ISch_Iterator iterator = library.SchLibIterator_Create();
                try
                {
                    TObjectSet objectSet = new TObjectSet(new TObjectId[] { TObjectId.eSchComponent });
                    iterator.AddFilter_ObjectSet(ref objectSet);
                    
                    ISch_Component component = iterator.FirstSchObject() as ISch_Component;
                    while (component != null)
                    {
                        string name = component.GetState_LibReference();
                        AddNewItem(name, component, true);
                        
                        for (int i = 0; i < component.GetState_AliasCount(); i++)
                        {
                            string alias = component.GetState_AliasAt(i);
                            AddNewItem(alias, component, true);
                        }

                        component = iterator.NextSchObject() as ISch_Component;
                    }
                }
                finally
                {
                    library.SchIterator_Destroy(ref iterator);
                }
            }
            catch
            {
                ClearItems();
                throw;
            }
        }
        
        private ISch_Lib schLibrary;
    }

    /// <summary>
    /// Collection with no backing file: InitializeData only returns true, and models are added one
    /// at a time through AddModel, de-duplicated by content hash.
    /// </summary>
    public class LibraryModelCollectionSimulation : LibraryModelCollectionBase
    {
        public LibraryModelCollectionSimulation(string baseDirectory)
            : base(baseDirectory)
        {
        }

        public override ModelLibraryType GetCollectionType()
        {
            return ModelLibraryType.Simulation;
        }
        
        public override bool InitializeData(string libraryFilePath)
        {
            return true;
        }
        
        /// <summary>
        /// A VFS model file is exported first so the hash is computed from real file contents. If a
        /// model with the same hash already exists, it is returned and data is left unchanged.
        /// Otherwise data.FilePath is rewritten to the exported path, a new item is appended
        /// without a name check, and the computed hash replaces the empty one CreateModel sets.
        /// </summary>
        public override LibraryModel AddModel(string name, object entity)
        {
            if (!(entity is SimulationModelData data))
                return null;
            
            string filePath = string.Empty;
            if (!string.IsNullOrEmpty(data.FilePath))
            {
                filePath = ExportVFSFile(data.FilePath);
            }
            
            string hash = GetSimModelHash(name, data, filePath);
            LibraryModel model = FindModelByHash(hash);
            if (model != null)
                return model;
            
            data.FilePath = filePath;
            LibraryModelCollectionItem item = AddNewItem(name, data, false);
            item.Model = CreateModel(name, data);
            item.Model.Hash = hash;
            return item.Model;
        }

        protected override LibraryModel CreateModel(string name, object entity)
        {
            if (!(entity is SimulationModelData data))
                return null;
            
            return new LibraryModel(ModelType.Simulation, name, string.Empty, data.Description, string.Empty, entity);
        }

        /// <summary>
        /// Hashes a sorted list of key=value strings joined by a pipe, so the order of custom
        /// parameters does not affect the result. Example: name R1, no file and null data give the
        /// items ModelName=R1 and ModelFileHash=. These sort and join as
        /// ModelFileHash=|ModelName=R1 before hashing.
        /// </summary>
        public string GetSimModelHash(string name, SimulationModelData data, string filePath)
        {
            string fileHash = string.Empty;
            if (!string.IsNullOrEmpty(filePath))
            {
                fileHash = DXP.Utils.GetFileMD5Hash(filePath);
            }

            List<string> itemList = new List<string>
                {
                    "ModelName=" + name,
                    "ModelFileHash=" + fileHash
                };
            
            if (data != null)
            {
                itemList.Add("Description=" + data.Description);
                itemList.Add("Kind=" + data.Kind);
                itemList.Add("SubKind=" + data.SubKind);
                itemList.Add("Netlist=" + data.Netlist);
                itemList.Add("SpicePrefix=" + data.SpicePrefix);
                itemList.Add("PortMap=" + data.PortMap);
                itemList.Add("ExcludedParts=" + data.ExcludedParts);

                foreach (KeyValuePair<string, string> parameter in data.Parameters)
                {
                    itemList.Add(parameter.Key + "=" + parameter.Value);
                }
            }
            
            itemList.Sort();
            string hashString = string.Join("|", itemList);
            string hash = DXP.Utils.GetStringMD5Hash(hashString);

            return hash;
        }
    }
    
    /// <summary>
    /// Owns the temporary working directory and the per-file collections. InitializeData must run
    /// before any collection is created, because collections receive the directory path.
    /// </summary>
    public class LibraryModelManager : ILibraryModelManager
    {
        public void InitializeData()
        {
            workingDirectory = CommonHelper.CreateTempFolder();
        }

        /// <summary>
        /// Collections are released before the folder is deleted, and the finally block deletes the
        /// folder even if Clear throws.
        /// </summary>
        public void FinalizeData()
        {
            try
            {
                Clear();
            }
            finally
            {
                CommonHelper.DeleteFolder(workingDirectory);
            }
        }

        public void Clear()
        {
            // do not throw exception if an item destruction with error
            try
            {
                foreach (string key in collectionList.Keys)
                {
                    collectionList[key].FinalizeData();
                }
            }
            catch
            {
            }

            // Runs regardless of finalization errors, so the manager drops every collection.
            collectionList.Clear();
        }

        /// <summary>
        /// Lookup only: unlike CreateModelList it never loads a library. It returns null for an
        /// empty argument, an unknown path or a name without a created model.
        /// </summary>
        public LibraryModel FindModelByName(string libraryFilePath, string modelName)
        {
            if (string.IsNullOrEmpty(libraryFilePath) || string.IsNullOrEmpty(modelName))
                return null;

            LibraryModelCollectionBase collection = FindCollection(libraryFilePath);
            if (collection == null)
                return null;

            return collection.FindModelByName(modelName);
        }

        public LibraryModel FindModelByHash(string libraryFilePath, string hash)
        {
            if (string.IsNullOrEmpty(libraryFilePath) || string.IsNullOrEmpty(hash))
                return null;

            LibraryModelCollectionBase collection = FindCollection(libraryFilePath);
            if (collection == null)
                return null;

            return collection.FindModelByHash(hash);
        }

        /// <summary>
        /// Loads the library on first use. An unsupported library type or a missing file yields no
        /// collection, and the call does nothing.
        /// </summary>
        public void CreateModelList(string libraryFilePath, List<string> modelNameList)
        {
            LibraryModelCollectionBase collection = GetCollection(libraryFilePath);
            if (collection == null)
                return;

            collection.CreateModelList(modelNameList);
        }

        /// <summary>
        /// Undefined means every collection; otherwise only collections of the given type
        /// contribute their created models.
        /// </summary>
        public List<LibraryModel> GetModelList(ModelLibraryType type = ModelLibraryType.Undefined)
        {
            List<LibraryModel> modelAllList = new List<LibraryModel>();
            
            foreach (KeyValuePair<string, LibraryModelCollectionBase> kv in collectionList)
            {
                if (type == ModelLibraryType.Undefined || type == kv.Value.GetCollectionType())
                {
                    modelAllList.AddRange(kv.Value.GetModelList());
                }
            }
            
            return modelAllList;
        }

        /// <summary>
        /// Keys are upper-cased paths, so C:\Lib\A.SchLib and c:\lib\a.schlib refer to the same
        /// collection.
        /// </summary>
        public LibraryModelCollectionBase FindCollection(string libraryFilePath)
        {
            if (string.IsNullOrEmpty(libraryFilePath))
                return null;

            string upper = libraryFilePath.ToUpper();
            if (collectionList.ContainsKey(upper))
                return collectionList[upper];

            return null;
        }

        /// <summary>
        /// A null result is not stored, so a later call for the same path tries to create the
        /// collection again.
        /// </summary>
        public LibraryModelCollectionBase GetCollection(string libraryFilePath)
        {
            if (string.IsNullOrEmpty(libraryFilePath))
                return null;

            LibraryModelCollectionBase collection = FindCollection(libraryFilePath);
            if (collection == null)
            {
                collection = AddNewCollection(libraryFilePath);
            }
            return collection;
        }
        
        /// <summary>
        /// Applies only to models that have already been created, in any collection.
        /// </summary>
        public void RemoveSourceLibrary(Library library)
        {
            GetModelList().ForEach(i => i.RemoveSourceLibrary(library));
        }

        private LibraryModelCollectionBase AddNewCollection(string libraryFilePath)
        {
            LibraryModelCollectionBase collection = CreateCollection(libraryFilePath);
            if (collection != null)
            {
                string upper = libraryFilePath.ToUpper();
                collectionList.Add(upper, collection);
            }
            return collection;
        }

        /// <summary>
        /// The library type comes from CommonHelper. A collection whose InitializeData returns
        /// false is discarded, so only initialized collections reach the dictionary, and exceptions
        /// from InitializeData propagate to the caller.
        /// </summary>
        private LibraryModelCollectionBase CreateCollection(string libraryFilePath)
        {
            LibraryModelCollectionBase collection;
            ModelLibraryType type = CommonHelper.GetModelLibraryType(libraryFilePath);

            switch (type)
            {
                case ModelLibraryType.Sch:
                    collection = new LibraryModelCollectionSch(workingDirectory);
                    break;

                case ModelLibraryType.Pcb:
                    collection = new LibraryModelCollectionPcb(workingDirectory);
                    break;

                case ModelLibraryType.Simulation:
                    collection = new LibraryModelCollectionSimulation(workingDirectory);
                    break;

                default:
                    return null;
            }

            if (!collection.InitializeData(libraryFilePath))
                return null;

            return collection;
        }

        private string workingDirectory;

        private Dictionary<string, LibraryModelCollectionBase> collectionList = new Dictionary<string, LibraryModelCollectionBase>();
    }
}
