/*
 * A candidate component template made of a type name, parameters and datasheet names, tracking the
 * libraries that use it. The first library that is not skipped or split is the priority source; it
 * drives the folder path and naming. IsDataIncluded decides whether this template can stand in for
 * another set of data. Release state, vault ids and violations are stored here for other code to
 * read.
 */
using System.Collections.Generic;
using System.Linq;
using LibraryMigrator.Contracts;
using LibraryMigrator.Engine.Helpers;
using LibraryMigrator.Engine.Violations;

namespace LibraryMigrator.Engine.ComponentTemplateManager.Types
{
    public class ComponentTemplate
    {
        /// <summary>
        /// Order matters for PrioritySourceLibrary. AddSourceLibrary keeps out nulls and
        /// duplicates.
        /// </summary>
        public List<Library> SourceLibraryList { get; }
        public string Name { get; set; }
        public string ComponentTypeName { get; }
        public List<ComponentTemplateParameter> ParameterList { get; }
        public IReadOnlyList<string> DatasheetNameList { get; }
        public string ItemHrid { get; set; }
        public string ItemGuid { get; set; }
        public string RevisionGuid { get; set; }
        public bool IsExistent { get; set; }
        public bool IsReleased { get; set; }
        public string Hash { get; set; }
        public virtual string FolderPath
        {
            // Returns an empty string when no library qualifies as priority or when that library
            // has no component entity setting.
            get
            {
                Library library = PrioritySourceLibrary;
                if (library == null)
                {
                    return string.Empty;
                }

                var entityTypeSetting = library.Settings.GetEntityTypeSetting(EntityType.etComponent);
                if (entityTypeSetting == null)
                {
                    return string.Empty;
                }

                string folderPath = CommonHelper.PrepareEntityPath(library, entityTypeSetting.FolderPath.Value, true);
                return folderPath;
            }
        }

        public string FolderGuid { get; set; }
        public bool IsMustBeReleased { get; set; }
        public bool IsMigrated { get; set; }

        public List<ViolationComponentTemplateBase> ViolationList { get; }

        public bool CanBeReleased
        {
            // Only fatal errors and warnings block a release; violations at other levels do not.
            get { return !ViolationList.Any(i => i.Level == Contracts.Violations.ViolationLevel.FatalError || i.Level == Contracts.Violations.ViolationLevel.Warning); }
        }

        public Library PrioritySourceLibrary
        {
            // Returns null when every source library is skipped or split.
            get { return SourceLibraryList.FirstOrDefault(i => !i.Settings.IsSkipped && !i.Settings.IsSplitted); }
        }

        public bool IsEmptySourceLibraryList
        {
            get { return !SourceLibraryList.Any(); }
        }

        public bool IsContainsSourceLibrary(Library library)
        {
            return SourceLibraryList.Contains(library);
        }
        
        public ComponentTemplate(string componentTypeName, List<ComponentTemplateParameter> parameterList, 
            IReadOnlyList<string> datasheetNameList)
        {
            ComponentTypeName = componentTypeName;

            ParameterList = new List<ComponentTemplateParameter>();
            // The template keeps its own list of clones; a null parameterList gives an empty list.
            parameterList?.ForEach(i => ParameterList.Add(i.Clone() as ComponentTemplateParameter));

            // The datasheet list is stored by reference, not copied.
            DatasheetNameList = datasheetNameList;

            SourceLibraryList = new List<Library>();
            ViolationList = new List<ViolationComponentTemplateBase>();
        }

        public void AddSourceLibrary(Library library)
        {
            if (library != null && !SourceLibraryList.Contains(library))
            {
                SourceLibraryList.Add(library);
            }
        }

        public void RemoveSourceLibrary(Library library)
        {
            if (library != null && SourceLibraryList.Contains(library))
            {
                SourceLibraryList.Remove(library);
            }
        }

        /// <summary>
        /// Subset test: the given type name must match, and every given datasheet and parameter
        /// must be in this template. Example: a template with datasheets {A, B} and parameter R
        /// includes {a} with R, but not {A, C}.
        /// </summary>
        public bool IsDataIncluded(string componentTypeName, List<ComponentTemplateParameter> parameterList, 
            IReadOnlyList<string> datasheetNameList)
        {
            if (IsExistent)
            {
                return false;
            }

            if (!Contracts.Utils.IsSameText(componentTypeName, ComponentTypeName))
            {
                return false;
            }

            // Quick reject when more datasheet names are given than this template holds.
            if (datasheetNameList.Count > DatasheetNameList.Count)
            {
                return false;
            }

            // Check datasheets
            foreach (string datasheetName in datasheetNameList)
            {
                if (!DatasheetNameList.Contains(datasheetName, System.StringComparer.OrdinalIgnoreCase))
                {
                    return false;
                }
            }

            // Check parameters
            if (parameterList != null)
            {
                foreach (ComponentTemplateParameter parameter in parameterList)
                {
                    // A parameter counts as present only when both its name and its type GUID
                    // match.
                    if (ParameterList.FirstOrDefault(i => Contracts.Utils.IsSameText(i.Name, parameter.Name) && Contracts.Utils.IsSameText(i.TypeGuid, parameter.TypeGuid)) == null)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
