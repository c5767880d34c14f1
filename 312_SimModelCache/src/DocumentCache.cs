/*
 * Keeps a schematic document's simulation model cache, loaded from the XML text of the document's
 * cache parameter as a list of numbered frames of model records. Update extracts a model and its
 * dependencies from the library an implementation points at. ProcessEntity stores them in the
 * first frame that can take them, and Update then writes a location string (prefix, split symbol,
 * DocumentId, split symbol, frame number) into the implementation's hidden cache location
 * parameter. RemoveUnusedModels is a mark-and-sweep: it collects the locations used by SIM
 * implementations, marks the referenced models and their dependencies, and deletes the rest from
 * both the frames and the parameter XML. GetEntityInfoList flattens cached records into an entity
 * list, and PasteRecordsFrom stores such entities in this cache. MarkModelUsed indexes frames by
 * list position while other methods match Number, and the list only grows by appending and shrinks
 * from its end.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SimModelCache
{
    class DocumentCache
    {
        /// <summary>
        /// Frames in load order. A frame created in ProcessEntity gets Number equal to the current
        /// count, so an appended frame's number equals its position, which MarkModelUsed relies on
        /// when it indexes by frame number.
        /// </summary>
        private List<CacheFrame> cacheFrames;


        /// <summary>
        /// Embedded in every cache location string this class writes. It is read from the cache XML
        /// or, when that is missing or empty, taken from the document's unique id.
        /// </summary>
        public string DocumentId { get; private set; }

        /// <summary>
        /// Returns the first top-level parameter of the document whose name starts with
        /// Consts.CacheParamName, or null when none does. The finally block destroys the iterator
        /// on every exit, including the early return from inside the loop.
        /// </summary>
        internal static Rt_Schematic.ISch_Parameter GetCacheParam(Rt_Schematic.ISch_Document doc)
        {
            Rt_Schematic.ISch_Iterator iter = doc.SchIterator_Create();
            try
            {
                Rt_Schematic.TObjectSet objectSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eParameter);
                iter.AddFilter_ObjectSet(ref objectSet);
                iter.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);

                Rt_Schematic.ISch_Parameter param = iter.FirstSchObject() as Rt_Schematic.ISch_Parameter;

                while (param != null)
                {
                    if (param.GetState_Name().StartsWith(Consts.CacheParamName))
                    {
                        return param;
                    }
                    param = iter.NextSchObject() as Rt_Schematic.ISch_Parameter;
                }
            }
            finally
            {
                doc.SchIterator_Destroy(ref iter);
            }
            return null;
        }


        /// <summary>
        /// Creates a hidden parameter named Consts.CacheLocationParamName, with both name and value
        /// read-only, and attaches it to the implementation. It returns null when impl is null or
        /// the factory does not yield a parameter. Callers reach it only through ?? when the
        /// implementation has no location parameter yet.
        /// </summary>
        private static Rt_Schematic.ISch_Parameter CreateCacheLocationParam(Rt_Schematic.ISch_Implementation impl)
        {
            Rt_Schematic.ISch_Parameter param = null;

            if (impl != null)
            {
                Rt_Schematic.ISch_ServerInterface serverInterface = (DXP.GlobalVars.Client.GetServerModuleByName("SCH")) as Rt_Schematic.ISch_ServerInterface;

                param = serverInterface.SchObjectFactory(Rt_Schematic.TObjectId.eParameter, Rt_Schematic.TObjectCreationMode.eCreate_Default)
                    as Rt_Schematic.ISch_Parameter;

                if (param != null)
                {
                    param.SetState_Name(Consts.CacheLocationParamName);
                    param.SetState_IsHidden(true);
                    param.SetState_ReadOnlyState(Rt_Schematic.TParameter_ReadOnlyState.eReadOnly_NameAndValue);

                    impl.AddSchObject(param);
                }
            }

            return param;
        }


        // Creates new DocumentCache object based on simulation cache parameter value.
        public DocumentCache(Rt_Schematic.ISch_Document doc)
        {
            cacheFrames = new List<CacheFrame>();

            Rt_Schematic.ISch_Parameter param = GetCacheParam(doc);
            if (param != null)
            {
                try
                {
                    // An XmlException thrown in this block is swallowed, and whatever was read
                    // before it is kept. Malformed text therefore gives an empty cache that falls
                    // back to the document's unique id below.
                    System.Xml.Linq.XElement node = System.Xml.Linq.XElement.Parse(param.GetState_Text());
                    DocumentId = node.Element(Consts.CacheTag_DocumentId)?.Value;
                    foreach (System.Xml.Linq.XElement elem in node.Elements(Consts.CacheTag_CacheFrame))
                    {
                        cacheFrames.Add(new CacheFrame(elem));
                    }
                }
                catch (System.Xml.XmlException) { /* ignore cache consistency errors */ }
            }
            // Covers a missing cache parameter, a missing DocumentId element and an empty value
            // alike.
            if (string.IsNullOrEmpty(DocumentId) == true)
            {
                DocumentId = doc.GetState_UniqueId();
            }
        }


        // Check if cache is empty.
        public bool IsEmpty
        {
            get { return cacheFrames.Count == 0; }
        }


        // Update implementation's simulation cache related parameters.
        // Checks if there is a cached model with an equal name and unknown kind and replaces it, if found.
        // Also localises cache location parameters if cached model is used.
        public void Update(Rt_Schematic.ISch_Implementation impl, bool ignoreNotLoadedLibraries)
        {
            // The current location is read before anything changes, because it is also handed to
            // ModelFile below as the old location.
            Rt_Schematic.ISch_Parameter liveCacheLocationParam = CacheManager.GetCacheLocationParam(impl);
            string oldCacheLocation = liveCacheLocationParam?.GetState_Text();

            // Not update when createing a new part.
            if (CacheManager.IsDocumentCacheLibrary(oldCacheLocation, DocumentId))
                return;

            bool useCompLib = impl.GetState_UseComponentLibrary();
            string modelName = impl.GetState_ModelName();
            RT_Library.TLibIdentifierKind libIdentifierKind = RT_Library.TLibIdentifierKind.eLibIdentifierKind_NameNoType;
            string revisionGuid = string.Empty;
            string libIdentifier = string.Empty;
            string foundIn = string.Empty;

            // Only the first datafile link is consulted. When its location already names this
            // document's cache library, that location is moved into the cache location parameter
            // and the link location is cleared, with no extraction.
            Rt_Schematic.ISch_ModelDatafileLink link = impl.GetState_SchDatafileLink(0);
            foundIn = link?.GetState_Location();
            if (CacheManager.IsDocumentCacheLibrary(foundIn, DocumentId))
            {
                liveCacheLocationParam = liveCacheLocationParam ?? CreateCacheLocationParam(impl);
                liveCacheLocationParam.SetState_Text(foundIn);
                link.SetState_Location(string.Empty);
                return;
            }
            else
            {
                // With a component library, the revision GUID and vault GUID are preferred. If
                // either one is empty, both are replaced by the design item id and the library
                // identifier.
                if (useCompLib)
                {
                    Rt_Schematic.ISch_Component comp = impl.GetState_SchBasicContainer() as Rt_Schematic.ISch_Component;
                    if (comp != null)
                    {
                        libIdentifierKind = comp.GetState_LibIdentifierKind();
                        revisionGuid = comp.GetState_RevisionGUID();
                        libIdentifier = comp.GetState_VaultGUID();

                        if (string.IsNullOrEmpty(revisionGuid) || string.IsNullOrEmpty(libIdentifier))
                        {
                            revisionGuid = comp.GetState_DesignItemId();
                            libIdentifier = comp.GetState_LibraryIdentifier();
                        }
                    }
                }

                // Falls back to the datafile link when the component route is off or still left an
                // identifier empty; the revision is cleared so only the link's library identifier
                // counts. Without a link there is nothing to locate, so the method returns without
                // touching the parameter.
                if (!useCompLib || (string.IsNullOrEmpty(revisionGuid) || string.IsNullOrEmpty(libIdentifier)))
                {
                    if (link == null)
                    {
                        return;
                    }

                    libIdentifierKind = link.GetState_LibIdentifierKind();
                    revisionGuid = string.Empty;
                    libIdentifier = link.GetState_LibraryIdentifier();
                }
            }

            // Models from the generic simulation library are never cached. This first check uses
            // the identifier, and the second uses the file name of the location that ModelFile
            // resolved.
            if (!IsDefaultLibrary(libIdentifier))
            {
                SimModel.DataModels.ImplementationsData.ModelFile libFile = new SimModel.DataModels.ImplementationsData.ModelFile(
                    useCompLib,
                    libIdentifierKind,
                    libIdentifier,
                    revisionGuid,
                    modelName,
                    foundIn,
                    oldCacheLocation,
                    useIntAndDbLibrary: true,
                    ignoreNotLoadedLibraries);

                string libFileName;
                try
                {
                    // Path.GetFileName throws ArgumentException for invalid path characters on
                    // .NET Framework. The resulting empty name does not match the default library,
                    // so caching still goes ahead.
                    libFileName = System.IO.Path.GetFileName(libFile.FoundIn);
                }
                catch (ArgumentException)
                {
                    libFileName = string.Empty;
                }

                if (!IsDefaultLibrary(libFileName))
                {
                    Rt_Schematic.ISch_Document parentDoc = impl.GetState_OwnerSchDocument();

                    // The parameter is written only when the model was found and placed in a
                    // frame; otherwise an existing location stays as it was.
                    CacheFrame frame = GetCacheLibWithModel(parentDoc, libFile, modelName);
                    if (frame != null)
                    {
                        liveCacheLocationParam = liveCacheLocationParam ?? CreateCacheLocationParam(impl);
                        // For example, a model placed in frame 2 gets the prefix, the split
                        // symbol, DocumentId, the split symbol and then 2.
                        liveCacheLocationParam.SetState_Text(
                            Consts.CacheLocationPrefix + Consts.CacheLocationSplitSymbol
                            + DocumentId + Consts.CacheLocationSplitSymbol
                            + frame.Number
                        );
                    }
                }
            }
        }


        /// <summary>
        /// Case-insensitive comparison against the generic simulation library file name; a null
        /// identifier gives false.
        /// </summary>
        private static bool IsDefaultLibrary(string libraryIdentifier)
        {
            return string.Equals(libraryIdentifier, "Simulation Generic Components.IntLib", StringComparison.OrdinalIgnoreCase);
        }


        // Remove all unused cache records.
        public void RemoveUnusedModels(Rt_Schematic.ISch_Document doc)
        {
            // The pairs are (cache location, model name). Duplicates collapse because Tuple
            // compares by value.
            HashSet<Tuple<string, string>> usedModelNames = GetUsedCachedModelList(doc);

            // Marks are reset first, so only references found in this pass keep a model.
            foreach (CacheFrame frame in cacheFrames)
            {
                frame.MarkAllModelsUnused();
            }

            foreach (Tuple<string, string> item in usedModelNames)
            {
                // The arguments are swapped to match the (name, location) order of MarkModelUsed.
                MarkModelUsed(item.Item2, item.Item1); // (cache location, filename)
            }


            // The XML is rewritten only when something is unused, so a fully used cache leaves the
            // parameter text untouched.
            if (cacheFrames.Any(x => x.HasUnusedModels()) == true)
            {
                RemoveUnusedModels(GetCacheParam(doc));
            }
        }


        // Get list of used cached models names.
        // Searches in document.
        private HashSet<Tuple<string, string>> GetUsedCachedModelList(Rt_Schematic.ISch_Document doc)
        {
            // Walks components, then their implementations, then those implementations'
            // parameters, each at first level only. Only implementations of model type SIM count,
            // and only a non-empty SimulationCacheLocation parameter (name compared
            // case-insensitively) adds a pair.
            HashSet<Tuple<string, string>> usedModelNames = new HashSet<Tuple<string, string>>();

            Rt_Schematic.ISch_Component component = null;
            Rt_Schematic.ISch_Iterator iter = doc.SchIterator_Create();
            Rt_Schematic.ISch_Implementation implementation = null;
            Rt_Schematic.ISch_Iterator paramIter = null;
            Rt_Schematic.ISch_Iterator subIter = null;

            try
            {
                Rt_Schematic.TObjectSet objectSet;
                objectSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eSchComponent);

                if (iter != null)
                {
                    iter.AddFilter_ObjectSet(ref objectSet);
                }
                if (iter != null)
                {
                    iter.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
                }

                component = (iter != null ? iter.FirstSchObject() : null) as Rt_Schematic.ISch_Component;

                while (component != null)
                {
                    subIter = component.SchIterator_Create();
                    objectSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eImplementation);

                    if (subIter != null)
                    {
                        subIter.AddFilter_ObjectSet(ref objectSet);
                    }
                    if (subIter != null)
                    {
                        subIter.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
                    }

                    implementation = (subIter != null ? subIter.FirstSchObject() : null) as Rt_Schematic.ISch_Implementation;

                    while (implementation != null)
                    {
                        if (implementation.GetState_ModelType() == "SIM")
                        {
                            paramIter = implementation.SchIterator_Create();
                            objectSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eParameter);

                            if (paramIter != null)
                            {
                                paramIter.AddFilter_ObjectSet(ref objectSet);
                            }
                            if (paramIter != null)
                            {
                                paramIter.SetState_IterationDepth(Rt_Schematic.TIterationDepth.eIterateFirstLevel);
                            }

                            Rt_Schematic.ISch_Parameter param = (paramIter != null ? paramIter.FirstSchObject() : null) as Rt_Schematic.ISch_Parameter;

                            while (param != null)
                            {
                                if (string.Equals(param.GetState_Name(), "SimulationCacheLocation", StringComparison.OrdinalIgnoreCase) == true)
                                {
                                    string location = param.GetState_Text();
                                    if (string.IsNullOrEmpty(location) == false)
                                    {
                                        usedModelNames.Add(new Tuple<string, string>(location, implementation.GetState_ModelName()));
                                    }
                                }
                                param = paramIter.NextSchObject() as Rt_Schematic.ISch_Parameter;
                            }
                            implementation.SchIterator_Destroy(ref paramIter);
                        }

                        implementation = subIter.NextSchObject() as Rt_Schematic.ISch_Implementation;
                    }
                    component.SchIterator_Destroy(ref subIter);

                    component = iter.NextSchObject() as Rt_Schematic.ISch_Component;
                }
            }
            finally
            {
                // Destroys the nested iterators still referenced when the block is left, so an
                // exception inside the loops does not leave them alive. The document iterator is
                // destroyed last.
                if (implementation != null && paramIter != null)
                {
                    implementation.SchIterator_Destroy(ref paramIter);
                }
                if ((component != null) && (subIter != null))
                {
                    component.SchIterator_Destroy(ref subIter);
                }

                doc.SchIterator_Destroy(ref iter);
            }


            return usedModelNames;
        }


        // Mark model used (by name and cache location).
        private void MarkModelUsed(string name, string cacheLocation)
        {
            // The location must resolve to a frame of this DocumentId, and the frame number is
            // then used as a list index, bounds-checked against cacheFrames. For example, with
            // three frames loaded, frame 2 selects cacheFrames[2] while frame 3 is ignored.
            if (CacheManager.GetCacheFrameFromLocation(cacheLocation, DocumentId, out int frameNumber)
                && 0 <= frameNumber
                && frameNumber < cacheFrames.Count())
            {
                ModelInfo model = cacheFrames[frameNumber].GetModel(name.ToLower());
                // Checking InUse first stops the recursion on shared or cyclic dependencies, since
                // each model is expanded at most once per pass.
                if (model != null
                    && model.InUse == false)
                {
                    model.InUse = true;
                    foreach (string item in model.Dependencies)
                    {
                        MarkModelUsed(item);
                    }
                }
            }
        }


        // Mark model used (by dependency).
        private void MarkModelUsed(string dependencyName)
        {
            // Dependency strings are built by ProcessEntity as frame number, split symbol and
            // lowercase name, and ParseCacheDependencyLocation yields the frame and name from
            // them. The same bounds check and InUse guard as the location overload apply.
            if (CacheManager.ParseCacheDependencyLocation(dependencyName, out string name, out int frameId)
                && 0 <= frameId
                && frameId < cacheFrames.Count())
            {
                ModelInfo model = cacheFrames[frameId].GetModel(name);
                if (model != null
                    && model.InUse == false)
                {
                    model.InUse = true;
                    foreach (string item in model.Dependencies)
                    {
                        MarkModelUsed(item);
                    }
                }
            }
        }


        // Remove cache records that are marked as unused.
        private void RemoveUnusedModels(Rt_Schematic.ISch_Parameter cacheParam)
        {
            // Edits the XML text stored in the parameter rather than serialising the in-memory
            // frames. The text and cacheFrames are therefore trimmed in step.
            System.Xml.Linq.XElement node;
            try
            {
                node = System.Xml.Linq.XElement.Parse(cacheParam.GetState_Text());
            }
            catch (System.Xml.XmlException)
            {
                // ignore cache consistency errors
                return;
            }

            // Elements is lazily evaluated, so each FirstOrDefault below re-enumerates the current
            // children and skips elements already removed.
            IEnumerable<System.Xml.Linq.XElement> frameList = node.Elements(Consts.CacheTag_CacheFrame).Select(elem => elem);
            if (frameList == null)
                return;

            foreach (CacheFrame frame in cacheFrames.Where(x => x.HasUnusedModels()))
            {
                string frameNumber = frame.Number.ToString();

                // XML frames are matched by their Number attribute, not by position.
                System.Xml.Linq.XElement elem = frameList.FirstOrDefault(x => x.Attribute(Consts.CacheAttribute_Number).Value == frameNumber);
                if (elem != null)
                {
                    IEnumerable<System.Xml.Linq.XElement> modelList = elem.Elements(Consts.CacheTag_Model).Select(elem => elem);

                    foreach (ModelInfo unusedModel in frame.GetUnusedModels())
                    {
                        // For each unused model, only the first model element whose name attribute
                        // matches case-insensitively is removed.
                        modelList.FirstOrDefault(x => string.Equals(x.Attribute(Consts.CacheAttribute_Name).Value, unusedModel.Name, StringComparison.OrdinalIgnoreCase))?.Remove();
                    }
                    frame.RemoveUnusedModels();
                }
            }

            // Only trailing empty frames are dropped. An empty frame in the middle stays, so later
            // frames keep their numbers and positions, and ProcessEntity can refill it. For
            // example, with frames 0 to 3 where 2 and 3 become empty, frames 0 and 1 remain; if
            // only frame 1 is empty, nothing is dropped.
            CacheFrame lastEmptyFrame = cacheFrames.LastOrDefault();
            while (lastEmptyFrame != null
                && lastEmptyFrame.ModelsCount == 0)
            {
                string frameNumber = lastEmptyFrame.Number.ToString();

                frameList.FirstOrDefault(x => x.Attribute(Consts.CacheAttribute_Number).Value == frameNumber)?.Remove();
                cacheFrames.RemoveAt(cacheFrames.Count - 1);

                lastEmptyFrame = cacheFrames.LastOrDefault();
            }

            // Start and Finish bracket the write, and the finally block calls Finish even when
            // setting the text throws.
            CacheManager.Instance.StartUpdateDocumentCache(cacheParam);
            try
            {
                cacheParam.SetState_Text(node.ToString());
            }
            finally
            {
                CacheManager.Instance.FinishUpdateDocumentCache();
            }
        }


        // Copy cache records.
        // Copies cache records for models from selected simulaton models that uses this document's cache.
        public void PasteRecordsFrom(SimModelCacheSnapshot snapshot, IEnumerable<Tuple<string, string>> sourceModles, Rt_Schematic.ISch_Document doc, out List<string> copiedLocationList)
        {
            // Produces one entry per source pair, in input order. Each entry is the new location
            // in this cache, or an empty string when the location does not parse against the
            // snapshot's SourceCacheId or the snapshot has no entity for it.
            copiedLocationList = new List<string>();

            foreach (Tuple<string, string> item in sourceModles)
            {
                string cacheLocation = item.Item1; // cache location
                string modelName = item.Item2;     // filename

                string copiedLocation = string.Empty;
                if (CacheManager.GetCacheFrameFromLocation(cacheLocation, snapshot.SourceCacheId, out int frameIndex) == true)
                {
                    // Uses the same (frame number, model name) key that GetEntityInfoList
                    // registers.
                    Tuple<int, string> key = Tuple.Create<int, string>(frameIndex, modelName);
                    if (snapshot.EntityIndexes.TryGetValue(key, out int entityIndex))
                    {
                        // An entity that already has a frame reuses it; otherwise ProcessEntity
                        // first stores it and its dependencies in this cache.
                        CacheFrame newFrame = snapshot.Entities[entityIndex].CacheFrame ?? ProcessEntity(snapshot.Entities, entityIndex, doc);
                        copiedLocation = Consts.CacheLocationPrefix + Consts.CacheLocationSplitSymbol
                            + DocumentId + Consts.CacheLocationSplitSymbol
                            + newFrame.Number;
                    }
                }
                copiedLocationList.Add(copiedLocation);
            }
            return;
        }


        // Build list of dependencies for specified model.
        public void GetEntityInfoList(int frameNumber, string modelName, List<ModelExtractorCallback.EntityInfo> entities, Dictionary<Tuple<int, string>, int> entityIndexes)
        {
            // Depth-first flattening of a cached model and its dependencies; a model that is not
            // in the cache adds nothing.
            if (TryGetModel(frameNumber, modelName, out ModelInfo model, out CacheFrame frame))
            {
                Tuple<int, string> key = Tuple.Create<int, string>(frameNumber, modelName);
                // The index is registered before the dependencies are visited. A dependency that
                // leads back here therefore finds this index instead of recursing forever.
                entityIndexes.Add(key, entities.Count);

                ModelExtractorCallback.EntityInfo entity = new ModelExtractorCallback.EntityInfo
                {
                    Name = model.Name,
                    Kind = model.Kind,
                    Text = model.Text,
                    Dependencies = new List<int>()
                };
                entities.Add(entity);

                foreach (string depName in model.Dependencies)
                {
                    // modelName and frameNumber are overwritten with the dependency's values,
                    // since the current entity's own key is no longer needed.
                    if (CacheManager.ParseCacheDependencyLocation(depName, out modelName, out frameNumber) == true)
                    {
                        key = Tuple.Create<int, string>(frameNumber, modelName);
                        if (entityIndexes.TryGetValue(key, out int depIndex) == false)
                        {
                            // If the recursive call adds anything, it adds the dependency at
                            // exactly this index.
                            depIndex = entities.Count;
                            GetEntityInfoList(frameNumber, modelName, entities, entityIndexes);
                        }
                        // Starting from an empty list where A depends on B, A takes index 0 and
                        // B's depIndex is 1. The recursion adds B, so Count becomes 2 and A
                        // records 1. If B is not cached, Count stays 1 and nothing is recorded.
                        if (entities.Count > depIndex)
                        {
                            entity.Dependencies.Add(depIndex);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Finds the frame by its Number, not by position. Returns false when no frame has that
        /// number or the frame lacks the model.
        /// </summary>
        private bool TryGetModel(int frameNumber, string modelName, out ModelInfo model, out CacheFrame frame)
        {
            frame = cacheFrames
                .Select(x => x)
                .Where(x => x.Number == frameNumber)
                .FirstOrDefault();
            model = frame?.GetModel(modelName);
            return model != null;
        }


        /// <summary>
        /// Runs the native extractor over the library text with model type -1, collecting entities
        /// into a fresh callback. Entity 0 is taken as the requested model, and null is returned
        /// when nothing was extracted.
        /// </summary>
        private CacheFrame GetCacheLibWithModel(
            Rt_Schematic.ISch_Document doc,
            SimModel.DataModels.ImplementationsData.ModelFile libFile,
            string name)
        {
            ModelExtractorCallback callback = new ModelExtractorCallback();
            ExternalDll.ExtractModelWithDependenciesToCallback(libFile.ModelFileText, name, -1, callback);
            if (callback.Entities.Count == 0)
            {
                return null;
            }
            return ProcessEntity(callback.Entities, 0, doc);
        }


        private CacheFrame ProcessEntity(List<ModelExtractorCallback.EntityInfo> entities, int index, Rt_Schematic.ISch_Document doc)
        {
            ModelExtractorCallback.EntityInfo entity = entities[index];
            // Processed is set before the dependencies are visited. On a cycle, the second visit
            // returns the still-null CacheFrame, and that dependency is left out of the set.
            if (entity.CacheFrame == null
                && entity.Processed == false)
            {
                entity.Processed = true;
                HashSet<string> dependencies = new HashSet<string>();

                // Dependencies are placed first because their frame numbers become part of this
                // entity's dependency strings. For example, a dependency named BJT1 stored in
                // frame 3 is recorded as 3, the split symbol and bjt1.
                foreach (int depIndex in entity.Dependencies)
                {
                    CacheFrame frame = ProcessEntity(entities, depIndex, doc);
                    if (frame != null)
                    {
                        string depName = frame.Number.ToString() + Consts.CacheLocationSplitSymbol + entities[depIndex].Name.ToLower();
                        dependencies.Add(depName);
                    }
                }

                CacheFrame firstEmptyFrame = null;
                // FindModel compares name, text and dependency set. Found reuses that frame, the
                // first NotFound frame becomes the target, and frames giving any other result are
                // skipped.
                foreach (CacheFrame frame in cacheFrames)
                {
                    CacheFrame.FindInCacheResult res = frame.FindModel(entity.Name, entity.Text, dependencies);
                    switch (res)
                    {
                        case CacheFrame.FindInCacheResult.Found:
                            entity.CacheFrame = frame;
                            return frame;
                        case CacheFrame.FindInCacheResult.NotFound:
                            if (firstEmptyFrame == null)
                            {
                                firstEmptyFrame = frame;
                            }
                            break;
                    }
                }
                // A new frame takes the next number, equal to the list count, which keeps its
                // number and position aligned.
                if (firstEmptyFrame == null)
                {
                    firstEmptyFrame = new CacheFrame(cacheFrames.Count);
                    cacheFrames.Add(firstEmptyFrame);
                }
                firstEmptyFrame.AddModel(entity.Name, entity.Kind, entity.Text, dependencies, doc);
                entity.CacheFrame = firstEmptyFrame;
            }
            return entity.CacheFrame;
        }
    }
}
