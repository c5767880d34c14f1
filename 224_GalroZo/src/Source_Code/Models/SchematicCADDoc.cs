/*
 * Builds one schematic sheet node of the project tree: its child sheets, its parameters filtered
 * by the project's BOM columns, and a ComponentPart for each BOM-eligible component, keyed by
 * physical designator. The main constructor does this eagerly and in a fixed order, children
 * first, so a whole hierarchy is built recursively from the top-level sheets that ProjectCADDoc
 * creates. Sheet properties are built before components because each component receives them as
 * shared root properties. The four-argument constructor also walks upward and constructs parent
 * sheet nodes.
 */
using System.Collections.Generic;
using System.Linq;
using EDP;
using SelsaRix;
using SelsaRix.InternalLogger;
using GalroZo.Properties;
using RT_Workspace;

namespace GalroZo.Source_Code.Models
{
    internal class SchematicCADDoc
    {
        private readonly string _sourceId;

        /// <summary>
        /// Read only by InitParents, which only the four-argument constructor calls.
        /// </summary>
        private bool _initParents;

        private readonly ProjectCADDoc _project;
        private readonly IDocument _document;
        private readonly List<SchematicCADDoc> _parents;
        private readonly IProjectVariant _projectVariant;

        private List<ComponentPartProperty> _properties;
        private List<SchematicCADDoc> _childDocuments;
        private Dictionary<string, ComponentPart> _components;

        public ProjectCADDoc Project
        {
            get { return _project; }
        }

        public IDocument Document
        {
            get { return _document; }
        }

        public List<SchematicCADDoc> Parents
        {
            get { return _parents; }
        }

        public List<SchematicCADDoc> ChildDocuments
        {
            get { return _childDocuments; }
        }

        public Dictionary<string, ComponentPart> Components
        {
            get { return _components; }
        }

        public int indentLevel
        {
            get { return _document.DM_IndentLevel(); }
        }

        public string DocumentID
        {
            get { return _document.DM_DocumentID(); }
        }

        public string FileName
        {
            get { return _document.DM_FileName(); }
        }

        public string FullPath
        {
            get { return _document.DM_FullPath(); }
        }

        public string DocumentKind
        {
            get { return _document.DM_DocumentKind(); }
        }

        /// <summary>
        /// Set to 1 in the constructor; nothing in this class changes it.
        /// </summary>
        public int Quantity { get; set; }

        public IProjectVariant ProjectVariant
        {
            get { return _projectVariant; }
        }

        /// <summary>
        /// Falls back to the DefaultVariant resource when the sheet has no variant; otherwise it
        /// uses the variant description.
        /// </summary>
        public string VariantName
        {
            get
            {
                if (_projectVariant == null)
                    return Resources.DefaultVariant;
                return _projectVariant.DM_Description();
            }
        }

        public List<ComponentPartProperty> Properties
        {
            get { return _properties; }
        }

        public SchematicCADDoc(string sourceId, ProjectCADDoc project, IDocument document, List<SchematicCADDoc> parents, IProjectVariant projectVariant, bool initParents = true)
        {
            _sourceId = sourceId;
            _project = project;
            _document = document;
            _parents = parents;
            Quantity = 1;
            _projectVariant = projectVariant;
            _initParents = initParents;

            // Children are built first and receive this node as their parent while its Properties
            // and Components are still null.
            InitChilds();
            InitProperties();
            InitComponents();
        }

        /// <summary>
        /// Starts from an empty parent list and fills it in InitParents, after the chained
        /// constructor has built children, properties and components.
        /// </summary>
        public SchematicCADDoc(ProjectCADDoc project, IDocument document, IProjectVariant projectVariant,
            bool initParents = true) : this("schematicDoc_" +document.DM_FileName(), project, document, new List<SchematicCADDoc>(),
                projectVariant, initParents)
        {
            InitParents();
        }

        private void InitChilds()
        {
            var childCnt = _document.DM_ChildDocumentCount();

            // With no child documents the list stays null rather than empty.
            if (1 > childCnt)
                return;

            if (_childDocuments == null)
            {
                _childDocuments = new List<SchematicCADDoc>();
            }

            for (int i = 0; i < childCnt; i++)
            {
                var childDoc = _document.DM_ChildDocuments(i);
                var parentDocs = new List<SchematicCADDoc>();
                parentDocs.Add(this);
                // Each child is a fresh node whose own constructor recurses into its children in
                // turn.
                _childDocuments.Add(new SchematicCADDoc("schematicDoc_" + childDoc.DM_FileName(), _project, childDoc, parentDocs, _projectVariant, true));
            }
        }

        private void InitProperties()
        {
            _properties = new List<ComponentPartProperty>();
            Log.Trace("SchematicCADDoc InitProperties(). Start. documentID:'{0}'. documentName:'{1}'", DocumentID, Document.DM_FileName());

            int paramCnt = _document.DM_ParameterCount();
            for (int i = 0; i < paramCnt; i++)
            {
                IParameter param = _document.DM_Parameters(i);
                string name = param.DM_Name();
                string value = param.DM_Value();

                // A null column selection keeps every parameter; otherwise names must match a
                // selected column, ignoring case.
                if (_project.SelectedBomColumns != null && !_project.SelectedBomColumns.Any(prop => prop.Equals(name, System.StringComparison.InvariantCultureIgnoreCase)))
                {
                    Log.Trace("SchematicCADDoc InitProperties(). Document property is not selected in BOM configuration. name:'{0}'. value:'{1}'", name, value);
                    continue;
                }

                Log.Debug("SchematicCADDoc InitProperties(). Document property has been addd. name:'{0}'. value:'{1}'", name, value);
                var partProperty = new ComponentPartProperty("partProperty_" + name, name, value, Utils.GetParamType(param));
                _properties.Add(partProperty);
            }

            Log.Trace("SchematicCADDoc InitProperties(). Finished. documentID:'{0}'. documentName:'{1}'", DocumentID, Document.DM_FileName());
        }

        private void InitParents()
        {
            if (!_initParents)
            {
                return;
            }

            var parentCnt = _document.DM_ParentDocumentCount();

            for (int i = 0; i < parentCnt; i++)
            {
                var parentDoc = _document.DM_ParentDocuments(i);
                // Each parent is built through this same constructor, so it also builds its own
                // children and walks its own parents in turn.
                _parents.Add(new SchematicCADDoc(Project, parentDoc, _projectVariant, true));
            }
        }

        private void InitComponents()
        {
            if (_document == null) return;

            var cmpCnt = _document.DM_ComponentCount();

            if (0 > cmpCnt) return;

            if (_components == null)
            {
                _components = new Dictionary<string, ComponentPart>();
            }

            for (int i = 0; i < cmpCnt; i++)
            {
                var component = _document.DM_Components(i);
                // Skips components whose kind name contains NoBOM and those whose unique ID
                // contains @.
                if (component.DM_ComponentKind().ToString().Contains("NoBOM")
                    || component.DM_UniqueId().Contains("@")) continue;

                IComponentVariation componentVariation = null;

                if (_projectVariant != null)
                {
                    componentVariation =
                        _projectVariant.DM_FindComponentVariationByDesignator(component.DM_PhysicalDesignator());

                    // Components marked NotFitted in the active variant are left out; other
                    // variations are passed to ComponentPart to resolve values.
                    if (componentVariation != null &&
                        componentVariation.DM_VariationKind() == TVariationKind.eVariation_NotFitted)
                        continue;
                }

                // Components also filter on the project's BOM columns and get this sheet's
                // property objects appended.
                var cmp = new ComponentPart(component, componentVariation, _project.SelectedBomColumns, _properties);
                // Dictionary.Add throws if two components on a sheet share a physical designator.
                _components.Add(cmp.PhysicalDesignator, cmp);
            }
        }
    }
}
