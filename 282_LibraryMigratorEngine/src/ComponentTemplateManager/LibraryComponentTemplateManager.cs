/*
 * Keeps one shared list of component templates built from libraries and merges templates whose
 * data overlaps. A library first calls TryToUseExistentTemplate; if no template covers its type
 * name, parameters and datasheets, CreateNewTemplate adds one, which then absorbs any narrower
 * templates and takes over their source libraries. Templates flagged as existent are placeholders:
 * they are never matched, merged or renamed. Removing a library drops only templates left with no
 * source, and any removal or merge regenerates the names of the other templates in list order.
 */
using System.Collections.Generic;
using System.Linq;
using LibraryMigrator.Engine.ComponentTemplateManager.Types;
using LibraryMigrator.Engine.Interfaces;

namespace LibraryMigrator.Engine.ComponentTemplateManager
{
    public class LibraryComponentTemplateManager : ILibraryComponentTemplateManager
    {
        /// <summary>
        /// Order matters: RebuildTemplatesName walks this list, so earlier templates claim the
        /// plain names first.
        /// </summary>
        public List<ComponentTemplate> TemplateList { get; }

        public LibraryComponentTemplateManager()
        {
            TemplateList = new List<ComponentTemplate>();
        }

        public bool TryToUseExistentTemplate(Library library, string componentTypeName, List<ComponentTemplateParameter> parameterList, 
            IReadOnlyList<string> datasheetNameList)
        {
            // IsDataIncluded is a superset test, so a broader template can serve a narrower
            // request; existent templates always return false here.
            ComponentTemplate template = TemplateList.FirstOrDefault(i => i.IsDataIncluded(componentTypeName, parameterList, datasheetNameList));

            template?.AddSourceLibrary(library);

            return template != null;
        }

        public void CreateNewTemplate(Library library, string componentTypeName, List<ComponentTemplateParameter> parameterList, 
            IReadOnlyList<string> datasheetNameList)
        {
            ComponentTemplate template = new ComponentTemplate(componentTypeName, parameterList, datasheetNameList);
            
            // Names compare case-insensitively, so "Resistor" and "resistor" count as the same
            // name.
            HashSet<string> usedNames = new HashSet<string>(TemplateList.Select(i => i.Name), System.StringComparer.OrdinalIgnoreCase);
            template.Name = GenerateTemplateName(library, componentTypeName, usedNames);
            template.AddSourceLibrary(library);
            TemplateList.Add(template);
            
            // Merging runs after the new template is named and added, so any templates it absorbs
            // are removed before names are rebuilt.
            ReplaceTemplatesWith(template);
        }

        public void CreateExistingTemplate(Library library, string itemGuid, string revisionGuid)
        {

            List<string> datasheetNameList = new List<string>();
            // Empty type name and no parameters. IsExistent keeps this template out of matching
            // and renaming, and Name is never assigned here.
            var template = new ComponentTemplate(string.Empty, null, datasheetNameList)
            {
                ItemGuid = itemGuid,
                RevisionGuid = revisionGuid,
                IsExistent = true,
                IsReleased = true
            };

            template.AddSourceLibrary(library);

            TemplateList.Add(template);
        }

        public void RemoveLibraryTemplates(Library library)
        {
            bool isTemplateListChanged = false;

            // ToList takes a snapshot because templates are removed from TemplateList inside the
            // loop.
            foreach (ComponentTemplate template in TemplateList.Where(i => i.IsContainsSourceLibrary(library)).ToList())
            {
                template.RemoveSourceLibrary(library);

                // A template shared with other libraries survives; only one left with no source is
                // dropped.
                if (template.IsEmptySourceLibraryList)
                {
                    TemplateList.Remove(template);
                    isTemplateListChanged = true;
                }
            }

            if (isTemplateListChanged)
            {
                RebuildTemplatesName();
            }
        }

        public List<ComponentTemplate> GetPrioritySourceLibraryTemplateList(Library library)
        {
            // Compares against the first library that is not skipped or split, so a template can
            // appear in the included list without appearing here.
            return TemplateList.Where(i => i.PrioritySourceLibrary == library).ToList();
        }

        public List<ComponentTemplate> GetIncludedSourceLibraryTemplateList(Library library)
        {
            return TemplateList.Where(i => i.IsContainsSourceLibrary(library)).ToList();
        }

        public void Clear()
        {
            TemplateList.Clear();
        }

        private void ReplaceTemplatesWith(ComponentTemplate template)
        {
            if (template.IsExistent)
            {
                return;
            }

            bool isTemplateListChanged = false;

            // Iterates over a copy because absorbed templates are removed during the loop.
            foreach (ComponentTemplate otherTemplate in TemplateList.ToList())
            {
                if (!otherTemplate.IsExistent && otherTemplate != template 
                    && template.IsDataIncluded(otherTemplate.ComponentTypeName, otherTemplate.ParameterList, otherTemplate.DatasheetNameList))
                {
                    // Source libraries move to the surviving template so that
                    // GetIncludedSourceLibraryTemplateList still finds it for those libraries.
                    foreach (Library otherTemplateSourceLibrary in otherTemplate.SourceLibraryList)
                    {
                        template.AddSourceLibrary(otherTemplateSourceLibrary);
                    }

                    TemplateList.Remove(otherTemplate);
                    isTemplateListChanged = true;
                }
            }

            if (isTemplateListChanged)
            {
                RebuildTemplatesName();
            }
        }

        private void RebuildTemplatesName()
        {
            // Starts from an empty set, so every non-existent template gets a fresh name in list
            // order.
            HashSet<string> usedNames = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
            
            foreach (ComponentTemplate template in TemplateList)
            {
                if (!template.IsExistent)
                {
                    template.Name = GenerateTemplateName(template.PrioritySourceLibrary, template.ComponentTypeName, usedNames);
                    usedNames.Add(template.Name);
                }
            }
        }

        /// <summary>
        /// Tries names in order. Example: if "Resistor" is taken and the library's NativeName is
        /// "Lib" and TableName is "Tbl", the result is "Lib.Tbl.Resistor". If that is taken too,
        /// the result is "Lib.Tbl.Resistor 1", then " 2" and so on.
        /// </summary>
        private string GenerateTemplateName(Library library, string componentTypeName, HashSet<string> usedNames)
        {
            string baseComponentTypeName = componentTypeName;
            if (!string.IsNullOrEmpty(baseComponentTypeName) && !usedNames.Contains(baseComponentTypeName))
            {
                return baseComponentTypeName;
            }

            if (library != null)
            {
                // Uses the native name, extended with the table name when one is set.
                string nativeName = !string.IsNullOrEmpty(library.TableName) 
                    ? $"{library.NativeName}.{library.TableName}" 
                    : library.NativeName ?? "";
                if (string.IsNullOrEmpty(baseComponentTypeName))
                {
                    // With no type name, the base becomes the library path plus its category when
                    // the category is set.
                    baseComponentTypeName = string.IsNullOrEmpty(library.Category) ? nativeName : $"{nativeName}.{library.Category}";
                }
                else
                {
                    baseComponentTypeName = $"{nativeName}.{baseComponentTypeName}";
                }

                if (!usedNames.Contains(baseComponentTypeName))
                {
                    return baseComponentTypeName;
                }
            }

            if (string.IsNullOrEmpty(baseComponentTypeName))
            {
                // When no type name and no library give a base, a fixed generic name is used.
                baseComponentTypeName = "Component Template";
                if (!usedNames.Contains(baseComponentTypeName))
                {
                    return baseComponentTypeName;
                }
            }

            // The loop always ends because usedNames is finite, so some suffix is free.
            int suffix = 1;
            while (true)
            {
                string candidate = $"{baseComponentTypeName} {suffix}";
                if (!usedNames.Contains(candidate))
                {
                    return candidate;
                }
                suffix++;
            }
        }
    }
}
