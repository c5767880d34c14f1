/*
 * Compiles a project and builds the tree of schematic sheets it exports, along with the BOM column
 * selection and the project-level properties that sheets and components filter on and inherit. The
 * constructor runs its steps in order: compile, read the BOM column list and the project and
 * variant parameters, then build one SchematicCADDoc per qualifying top-level sheet.
 * SchematicCADDoc reads SelectedBomColumns back through its Project reference while it is being
 * built, so the column list must already be set by then. A document name, when given, narrows the
 * sheets to those whose file name matches.
 */
using System.Text.RegularExpressions;
using EDP;
using GalroZo.Properties;
using SelsaRix;
using System.Collections.Generic;
using System.Linq;
using SelsaRix.InternalLogger;
using RT_Workspace;

namespace GalroZo.Source_Code.Models
{
    internal class ProjectCADDoc
    {
        /// <summary>
        /// Null or empty means every qualifying sheet is built; otherwise only sheets with this
        /// file name, compared ignoring case, are built.
        /// </summary>
        private string _documentName;
        private readonly IProject _project;
        private readonly bool _partsOnly;

        /// <summary>
        /// Column names parsed from the BOM VisibleOrder setting. This is null when no setting is
        /// found or parsing fails, which sheets and components treat as keeping every property.
        /// </summary>
        private IEnumerable<string> _selectedBomColumns;        

        /// <summary>
        /// Keyed by Default for the project parameters and by the current variant's description for
        /// that variant's parameters.
        /// </summary>
        private Dictionary<string, List<ComponentPartProperty>> _properties;
        private List<SchematicCADDoc> _schematicDocuments;

        public List<SchematicCADDoc> SchematicDocuments
        {
            get { return _schematicDocuments; }
        }

        public IProject Project
        {
            get { return _project; }
        }

        public IEnumerable<string> SelectedBomColumns
        {
            get { return _selectedBomColumns; }
        }

        public Dictionary<string, List<ComponentPartProperty>> Properties
        {
            get { return _properties; }
        }

        public string ProjectFileName
        {
            get { return _project.DM_ProjectFileName(); }
        }

        public string ProjectFullPath
        {
            get { return _project.DM_ProjectFullPath(); }
        }

        public int VariantCount
        {
            get { return _project.DM_ProjectVariantCount(); }
        }

        /// <summary>
        /// Uses the variant's DM_Name, whereas SchematicCADDoc.VariantName and DocumentInfoReader
        /// use the description.
        /// </summary>
        public string VariantName
        {
            get
            {
                if (_project.DM_CurrentProjectVariant() == null)
                    return Resources.DefaultVariant;

                return _project.DM_CurrentProjectVariant().DM_Name();
            }
        }

        /// <summary>
        /// No document name is given, so every sheet is included.
        /// </summary>
        public ProjectCADDoc(IProject project) : this(project, null)
        {
        }

        /// <summary>
        /// _documentName is assigned before the sheets are built, so only the named sheet is included.
        /// The order matters: the project must be compiled before anything is read, and the BOM
        /// columns must be parsed before sheets are built, because sheets filter on them.
        /// </summary>
        public ProjectCADDoc(IProject project,  string documentName)
        {
            _project = project;
            _documentName = documentName;

            CompileProject();
            InitProperties();
            InitChildSchDocuments();
        } 

        private void CompileProject()
        {
            if(_project != null)
                _project.DM_Compile();
        }

        private void InitChildSchDocuments()
        {
            // Sheets are built against the variant that is current at construction; a later
            // variant switch is not reflected in them.
            var currentVariant = _project.DM_CurrentProjectVariant();
            InitSchematicDocuments(_project, currentVariant);
        }

        private void InitSchematicDocuments(IProject project, IProjectVariant projectVariant = null)
        { 
            if (_schematicDocuments == null)
            {
                _schematicDocuments = new List<SchematicCADDoc>();
            }

            int physDocCount = project.DM_PhysicalDocumentCount();
            if (physDocCount < 1)
                return;

            for (int i = 0; i < physDocCount; i++)
            {
                IDocument physDoc = project.DM_PhysicalDocuments(i);
                string physDocKind = physDoc.DM_DocumentKind();
                string physDocName = physDoc.DM_FileName();
                int physDocIndent = physDoc.DM_IndentLevel();

                // Sheets pass when the name filter is off or matches, and indent below 2 keeps the
                // top two hierarchy levels. Each sheet gets null parents, and the six-argument
                // SchematicCADDoc constructor used here does not call InitParents.
                if (string.IsNullOrEmpty(_documentName) || _documentName.Equals(physDocName, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    if (physDocKind.Equals("SCH", System.StringComparison.InvariantCultureIgnoreCase) && physDocIndent < 2)
                    {
                        _schematicDocuments.Add(new SchematicCADDoc("schematicDoc_" + physDocName, this, physDoc, null,
                                projectVariant, true));
                    }
                }
            }
        }

        private void InitPropertyList()
        {
            Log.Trace("ProjectCADDoc. InitPropertyList(). Start.");
            try
            {
                // Reads the project's BOM_PartType outputer; a missing outputer, or one with no
                // parameters, leaves the column selection null.
                IOutputer view = _project.DM_Outputers("BOM_PartType");

                if (view == null || view.DM_ParameterCount() == 0)
                {
                    Log.Debug("ProjectCADDoc. InitPropertyList(). BOM configuration is not defined.");
                    return;
                }

                Log.Trace("ProjectCADDoc. InitPropertyList(). Outputer has been retreived. name:'{0}'", view.DM_ViewName());

                string bomSettingsString = null;
                
                for (int i = 0; i < view.DM_ParameterCount(); i++)
                {
                    IParameter param = view.DM_Parameters(i);
                    string propertyName = param.DM_Name();
                    string propertyValue = param.DM_Value();

                    Log.Trace("ProjectCADDoc. InitPropertyList(). propertyName:'{0}'. propertyValue:'{1}'.", propertyName, propertyValue);

                    // Only the first VisibleOrder parameter is used, because the loop stops there.
                    if ("VisibleOrder".Equals(propertyName, System.StringComparison.OrdinalIgnoreCase))
                    {
                        Log.Trace("ProjectCADDoc. InitPropertyList(). BOM order property has been retreived: '{0}'.", propertyValue);
                        bomSettingsString = propertyValue;
                        break;
                    }
                }

                if (string.IsNullOrWhiteSpace(bomSettingsString) == true)
                {
                    Log.Debug("ProjectCADDoc. InitPropertyList(). BOM order is not defined.");
                    return;
                }

                // Each name=number pair yields its name, so Comment=1,Description=2 gives Comment
                // and Description and the numbers are discarded. Select is deferred, so the
                // matches are projected again on each enumeration.
                _selectedBomColumns = Regex.Matches(bomSettingsString, @"([\w\/ -]*)=(\d+)").Cast<Match>().Select(m => m.Groups[1].Value); //%COMMENT=1
                Log.Debug("ProjectCADDoc. InitPropertyList(). BOM properties were parsed to:'{0}'", string.Join(";", _selectedBomColumns));                
            }
            catch (System.Exception exception)
            {
                // Any failure is logged and swallowed, so construction goes on with whatever
                // column selection was set before the failure.
                Log.Warn(exception, "Cannot parse BOM cfg");
            }
            Log.Trace("ProjectCADDoc. InitPropertyList(). End.");
        }

        /// <summary>
        /// Runs InitPropertyList first, then rebuilds the Properties dictionary from scratch on
        /// each call.
        /// </summary>
        public void InitProperties()
        {
            InitPropertyList();
            _properties = new Dictionary<string, List<ComponentPartProperty>>();
            var defaultProps = new List<ComponentPartProperty>();
            
            {
                //document properties
                var docParamCnt = Project.DM_ParameterCount();
                for (int j = 0; j < docParamCnt; j++)
                {
                    IParameter param = Project.DM_Parameters(j);
                    string value = param.DM_Value();
                    string name = param.DM_Name();

                    // Project parameters are all typed string here, unlike component parameters,
                    // which go through Utils.GetParamType.
                    defaultProps.Add(new ComponentPartProperty("partProperty_" + name, name, value, "string"));
                }
            }

            //region default props
            {
                _properties.Add("Default", defaultProps);    
            }

            var currentVariant = Project.DM_CurrentProjectVariant();
            if (currentVariant != null)
            {
                var variantProps = new List<ComponentPartProperty>();
                var variantParamCnt = currentVariant.DM_ParameterCount();
                for (int i = 0; i < variantParamCnt; i++)
                {
                    var param = currentVariant.DM_Parameters(i);
                    variantProps.Add(new ComponentPartProperty("partProperty_" + param.DM_Name(), param.DM_Name(), param.DM_Value(), "string"));
                }

                // Dictionary.Add throws if the variant description is also Default.
                _properties.Add(currentVariant.DM_Description(), variantProps);
            }
        }
    }
}
