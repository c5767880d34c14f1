/*
 * Builds a bill-of-materials style assembly entity from the project or documents exposed by the
 * info reader. On the first read of Items, the whole document tree is flattened and every
 * schematic component on those sheets is indexed by unique id and by library reference. The tree
 * is then walked again, and each component that goes on the BOM and is fitted becomes a
 * PartEntity, with its candidate schematic components taken from those indexes. Instances that
 * share a source id collapse into one entry: its quantity is incremented and its properties and
 * schematic components are merged. Assembly-level properties come from the project or from the
 * first document, depending on the concrete reader type.
 */
using EDP;
using GalroZo.Source_Code.Adapters;
using GalroZo.Source_Code.InfoReader;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.InternalLogger;
using SelsaRix.Serializer.Model;
using SCH;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RT_Workspace;
using Rt_Schematic;
using TObjectSet = Rt_Schematic.TObjectSet;

namespace GalroZo.Source_Code.Models
{
    class MelnotroAssemblyEntity : SelsaRix.Serializer.Model.ICADEntity
    {
        /// <summary>
        /// The project variant is resolved once from the reader's project, and the global schematic
        /// server is captured. Both are used later while building items, so the reader must already
        /// be able to return its project when this constructor runs.
        /// </summary>
        public MelnotroAssemblyEntity(ConfigurationModelMelnotro configuration, Action onPartsSkipped, IInfoReader infoReader, bool shouldApplyFilter)
        {
            _configuration = configuration;
            _onPartsSkipped = onPartsSkipped;
            _infoReader = infoReader;
            _projectVariant = IProjectHelper.DM_CurrentProjectVariant(infoReader.GetProject());
            _server = SCH.GlobalVars.SchServer;
            _shouldApplyFilter = shouldApplyFilter;
        }

        private readonly ConfigurationModelMelnotro _configuration;
        /// <summary>
        /// Invoked once for each component that PartEntity marks to skip and that does not match an
        /// existing entry by source id.
        /// </summary>
        private readonly Action _onPartsSkipped;
        /// <summary>
        /// Schematic components grouped by library reference and filled by
        /// InitSchematicsCollection. A part with no direct unique-id match receives the whole group
        /// for its library reference.
        /// </summary>
        private readonly Dictionary<string, List<ISch_Component>> components = new Dictionary<string, List<ISch_Component>>();
        /// <summary>
        /// Schematic components keyed by unique id. The first component seen for an id is kept, and
        /// later ones with the same id are ignored.
        /// </summary>
        private readonly Dictionary<string, ISch_Component> schematicComponentIds = new Dictionary<string, ISch_Component>();

        private readonly IInfoReader _infoReader;
        private readonly IProjectVariant _projectVariant;
        private readonly ISch_ServerInterface _server;
        /// <summary>
        /// Backing list for Items. It stays null until the first read.
        /// </summary>
        private List<CADEntityInstance> _items;
        /// <summary>
        /// Passed through unchanged to each PartEntity.
        /// </summary>
        private readonly bool _shouldApplyFilter;

        public string SourceId => _infoReader.GetSourceId();
        public string Name => _infoReader.GetName();
        public string FilePath => _infoReader.GetFilePath();
        public CADEntityType Type => CADEntityType.Assembly;
        public string ConfigurationName => _infoReader.GetConfigurationName();
        public bool IsVirtual => false;
        public bool IsPurchased => false;
        public bool IsExcludedFromBOM => false;
        public string BOMExcludReason => null;
        /// <summary>
        /// Reports the user running this process, read from the environment on each access.
        /// </summary>
        public string CreatedBy => Environment.UserName;

        /// <summary>
        /// Read from the file system on each access, using the reader's file path.
        /// </summary>
        public DateTime CreationTime => File.GetCreationTime(FilePath);

        public IEnumerable<CADEntityInstance> Items
        {
            get
            {
                // Built only once: later reads return the same list, so changes to the documents
                // after the first read are not reflected.
                if (_items == null)
                {
                    _items = GetItems();
                }
                return _items;
            }
        }

        /// <summary>
        /// Recomputed on every access, unlike Items.
        /// </summary>
        public IEnumerable<CADProperty> Properties => GetAssemblyProperties();
        public CADReferenceData Thumbnail => null;
        public IEnumerable<CADFileReference> FileReferences => null;

        private List<CADEntityInstance> GetItems()
        {
            var instances = new List<CADEntityInstance>();

            // The board part number entry goes first, as one ProjectPartNumberEntity instance. It
            // is added only when the configuration asks for it and the part number is non-empty.
            var partNumber = DataManager.GetBoardPartNumber();
            if (_configuration.ExportBoardPartNumber && !string.IsNullOrEmpty(partNumber))
            {
                Log.Info("Exporting board part number for project for schematic:\t'{0}'", Name);
                var cadEntityInstance = new CADEntityInstance(new ProjectPartNumberEntity(_infoReader.GetProject()), 1f);
                instances.Add(cadEntityInstance);
            }

            var documents = _infoReader.GetDocuments();
            // The schematic indexes must be filled before the walk below, because each PartEntity
            // receives components looked up there. ParseTree flattens child documents so that
            // their sheets are indexed too.
            var documentsTree = ParseTree(documents);
            InitSchematicsCollection(documentsTree);
            // The walk starts only from the top-level documents, because GetEmbededItemsRecursive
            // reaches child documents itself.
            foreach (var document in documents)
            {
                GetEmbededItemsRecursive(document, instances);
            }

            return instances;
        }

        /// <summary>
        /// Adds part instances for the document's eligible components, then recurses into each
        /// child document. One instances list is shared, so duplicates are merged across the whole
        /// tree.
        /// </summary>
        private void GetEmbededItemsRecursive(IDocument document, List<CADEntityInstance> instances)
        {
            var componentCount = document.DM_ComponentCount();
            if (componentCount > 0)
            {
                // Document parameters are read once per document and handed to every PartEntity
                // built from it.
                var documentProperties = GetDocumentProperties(document);

                for (var i = 0; i < componentCount; i++)
                {
                    var component = document.DM_Components(i);

                    // A component whose kind name contains NoBOM, or whose unique id contains '@',
                    // is left out entirely and does not trigger the skipped callback.
                    if (component.DM_ComponentKind().ToString().Contains("NoBOM") || component.DM_UniqueId().Contains("@"))
                    {
                        continue;
                    }

                    // With no project variant, the variation stays null and every component is
                    // treated as fitted.
                    IComponentVariation projectVariation = null;
                    if (_projectVariant != null)
                    {
                        projectVariation = _projectVariant.DM_FindComponentVariationByDesignator(component.DM_PhysicalDesignator());
                        // A component marked not fitted in the current variant is dropped before
                        // any merging.
                        if (projectVariation != null && projectVariation.DM_VariationKind() == TVariationKind.eVariation_NotFitted)
                        {
                            continue;
                        }
                    }

                    var libRef = component.DM_LibraryReference();
                    // The default candidates are all indexed schematic components with the same
                    // library reference, or an empty list when none were indexed.
                    List<ISch_Component> schematics = components.ContainsKey(libRef) ? components[libRef] : new List<ISch_Component>();
                    var instanceKey = component.DM_UniqueIdName();

                    // A schematic component indexed under this component's unique id name narrows
                    // the candidates to that one component. For example, three indexed components
                    // share the library reference but one matches the key, so only that one is
                    // passed on.
                    if (schematicComponentIds.ContainsKey(instanceKey))
                    {
                        var singleSchematic = schematicComponentIds[instanceKey];
                        schematics = new List<ISch_Component> { singleSchematic };
                    }

                    var partComponent = new PartEntity(component, projectVariation, _configuration, documentProperties, schematics, _shouldApplyFilter);
                    // Entries are matched by SourceId ignoring case, and the first match found is
                    // used.
                    var sameItem = instances.Find(x => string.Equals(x.Entity.SourceId, partComponent.SourceId, StringComparison.OrdinalIgnoreCase));
                    if (sameItem != null)
                    {
                        // Each repeat raises the quantity by one: three components with the same
                        // source id give one entry with quantity 3. This merge happens before the
                        // SkipItem check, so a repeat of an existing entry is merged without being
                        // checked for skipping.
                        sameItem.Quantity++;
                        // Every property except the configured part number property is appended to
                        // the existing part.
                        var propertiesToAdd = partComponent.Properties.Where(p => !p.Name.Equals(_configuration.PartNumberProperty));
                        if (sameItem.Entity is PartEntity part1)
                        {
                            part1.ConcantProperties(propertiesToAdd);
                        }

                        // An existing entry of another entity type only has its quantity raised.
                        if (!(sameItem.Entity is PartEntity part2))
                        {
                            continue;
                        }

                        part2.ConcatSchematics(schematics);
                        continue;
                    }

                    // A skipped part is reported through the callback and never added.
                    if (partComponent.SkipItem)
                    {
                        _onPartsSkipped();
                        continue;
                    }

                    // The part number is initialised only for parts that become new entries.
                    partComponent.InitPartNumber();
                    instances.Add(new CADEntityInstance(partComponent, 1f));
                }
            }

            var childDocumentsCount = document.DM_ChildDocumentCount();
            if (childDocumentsCount > 0)
            {
                for (var i = 0; i < childDocumentsCount; i++)
                {
                    var documentChild = document.DM_ChildDocuments(i);
                    GetEmbededItemsRecursive(documentChild, instances);
                }
            }
        }

        /// <summary>
        /// Each document parameter becomes a property whose id is the parameter name prefixed with
        /// partProperty_, and whose type comes from Utils.GetCadParamType.
        /// </summary>
        private IEnumerable<CADProperty> GetDocumentProperties(IDocument document)
        {
            var cadProperties = new List<CADProperty>();
            var parametersCount = document.DM_ParameterCount();
            for (var i = 0; i < parametersCount; i++)
            {
                var parameter = document.DM_Parameters(i);
                var parameterName = parameter.DM_Name();
                var parameterValue = parameter.DM_Value();
                cadProperties.Add(new CADProperty("partProperty_" + parameterName, parameterName, parameterValue, Utils.GetCadParamType(parameter)));
            }

            return cadProperties;
        }

        /// <summary>
        /// Opens each document's schematic sheet, loading it by path when the server does not
        /// already hold it. It then iterates only component objects to fill both lookup
        /// dictionaries.
        /// </summary>
        private void InitSchematicsCollection(List<IDocument> documents)
        {
            foreach (var document in documents)
            {
                var fullPath = document.DM_FullPath();
                var schDocument = _server.GetSchDocumentByPath(fullPath);
                if (schDocument == null)
                {
                    schDocument = _server.LoadSchDocumentByPath(fullPath);
                }
                var sheet = schDocument as ISch_Sheet;
                var iterator = sheet.SchIterator_Create();
                // Restricts the iterator to component objects, so every object cast below is a
                // schematic component.
                var componentSet = new TObjectSet(new[] { TObjectId.eSchComponent });
                iterator.AddFilter_ObjectSet(ref componentSet);

                var schObject = iterator.FirstSchObject();
                while (schObject != null)
                {
                    var schComponent = schObject as ISch_Component;
                    var uniqueId = schComponent.GetState_UniqueId();
                    if (!schematicComponentIds.ContainsKey(uniqueId))
                    {
                        schematicComponentIds.Add(uniqueId, schComponent);
                    }

                    var libReference = schComponent.GetState_LibReference();

                    if (components.ContainsKey(libReference))
                    {
                        components[libReference].Add(schComponent);
                    }
                    else
                    {
                        components.Add(libReference, new List<ISch_Component> { schComponent });
                    }

                    schObject = iterator.NextSchObject();
                }

                // The iterator is destroyed through the sheet that created it, once that sheet has
                // been fully read.
                sheet.SchIterator_Destroy(ref iterator);
            }
        }

        /// <summary>
        /// Flattens the tree depth-first, each parent before its children. For example, top
        /// documents A (child A1) and B give A, A1, B.
        /// </summary>
        private List<IDocument> ParseTree(IEnumerable<IDocument> documents)
        {
            var instances = new List<IDocument>();
            foreach (var doc in documents)
            {
                instances.Add(doc);
                ParseTreeHelper(doc, instances);
            }

            return instances;
        }

        private void ParseTreeHelper(IDocument document, List<IDocument> instances)
        {
            var childDocumentsCount = document.DM_ChildDocumentCount();
            if (childDocumentsCount > 0)
            {
                for (var i = 0; i < childDocumentsCount; i++)
                {
                    var documentChild = document.DM_ChildDocuments(i);
                    instances.Add(documentChild);
                    ParseTreeHelper(documentChild, instances);
                }
            }
        }

        /// <summary>
        /// The property source depends on the concrete reader. ProjectInfoReader yields project
        /// parameters, DocumentInfoReader yields the first document's parameters, and any other
        /// reader, or a document reader with no documents, yields an empty sequence. Ids here are
        /// the bare parameter names, unlike the prefixed ids used for document properties.
        /// </summary>
        private IEnumerable<CADProperty> GetAssemblyProperties()
        {
            if (_infoReader is ProjectInfoReader)
            {
                var project = _infoReader.GetProject();
                var parametersCount = project.DM_ParameterCount();
                var cadProperties = new List<CADProperty>(parametersCount);
                for (var i = 0; i < parametersCount; i++)
                {
                    var parameter = project.DM_Parameters(i);
                    var parameterName = parameter.DM_Name();
                    var parameterValue = parameter.DM_Value();
                    cadProperties.Add(new CADProperty(parameterName, parameterName, parameterValue));
                }

                return cadProperties;
            }

            if (_infoReader is DocumentInfoReader)
            {
                var document = _infoReader.GetDocuments().FirstOrDefault();
                if (document == null)
                {
                    return Enumerable.Empty<CADProperty>();
                }
                var cadProperties = new List<CADProperty>();
                var parametersCount = document.DM_ParameterCount();
                for (var i = 0; i < parametersCount; i++)
                {
                    var parameter = document.DM_Parameters(i);
                    var parameterName = parameter.DM_Name();
                    var parameterValue = parameter.DM_Value();
                    cadProperties.Add(new CADProperty(parameterName, parameterName, parameterValue));
                }

                return cadProperties;
            }

            return Enumerable.Empty<CADProperty>();
        }
    }
}
