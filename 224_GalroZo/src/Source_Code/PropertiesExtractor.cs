/*
 * Gathers parameter, field and table names from integrated libraries, database libraries, single
 * documents and whole projects, and reads a BOM outputer's visible-column list. For library
 * documents the library manager is loaded and the library is installed when its path is not
 * already among the installed paths. The names are then read, and the library is uninstalled only
 * when this code installed it; InitDbLib shares that sequence with the database-library methods
 * through a callback. Project extraction gathers schematic documents and their descendants and
 * filters out some components. It then merges names from document parameters, component parameters
 * and the BOM engine into one sorted list.
 */
using EDP;
using SCH;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using RT_Workspace;
using RT_IntegratedLibrary;
using RT_BOM2;

namespace GalroZo.Source_Code
{
    class PropertiesExtractor
    {
        /// <summary>
        /// Name added to the project property list only when the caller passes includeLibRef as
        /// true.
        /// </summary>
        private const string _defaultPnProperty = "Library Reference (Default)";

        /// <summary>
        /// Returns null when the document kind is not INTLIBRARY (compared case-insensitively) or
        /// when the library manager cannot be loaded. Otherwise it returns the union of parameter
        /// names over every component, with duplicates collapsed by the HashSet and in no defined
        /// order.
        /// </summary>
        public ICollection<string> GetIntLibProperties(IDocument document)
        {
            var filePath = document.DM_FullPath();
            if (!string.Equals(document.DM_DocumentKind(), "INTLIBRARY", StringComparison.InvariantCultureIgnoreCase))
            {
                SelsaRix.InternalLogger.Log.Warn("PropertiesExtractor.GetDbLibProperties(). '{0}' is not Integrated Library", new object[] { filePath });
                return null;
            }
            document.DM_Compile();

            var libManager = EDP.Utils.LoadIntegratedLibraryManager();
            if (libManager == null)
            {
                SelsaRix.InternalLogger.Log.Warn("PropertiesExtractor.GetDbLibProperties(). Failed to load '{0}' database library", new object[] { filePath });
                return null;
            }

            var installed = GetInstalledLibraries(libManager);
            // Remembered so that the uninstall step below removes the library only when this call
            // installed it; a library that was installed beforehand stays installed.
            var hasAlreadyInstalled = installed.Contains(filePath);
            if (!hasAlreadyInstalled)
            {
                SelsaRix.InternalLogger.Log.Warn("PropertiesExtractor.GetDbLibProperties(). Installing database library '{0}'", new object[] { filePath });
                libManager.InstallLibrary(filePath);
            }

            var properties = new HashSet<string>();
            // Components are addressed by index from 0 to count-1, and each component has its own
            // parameter count and parameter indices.
            var count = libManager.GetComponentCount(filePath);

            for (int i = 0; i < count; i++)
            {
                var paramCount = libManager.GetParameterCount(filePath, i);
                for (int param = 0; param < paramCount; param++)
                {
                    var name = libManager.GetParameterName(filePath, i, param);
                    properties.Add(name);
                }
            }

            if (!hasAlreadyInstalled)
            {
                SelsaRix.InternalLogger.Log.Warn("PropertiesExtractor.GetDbLibProperties(). Uninstalling database library '{0}'", new object[] { filePath });
                libManager.UninstallLibrary(filePath);
            }
            return properties;
        }

        /// <summary>
        /// Returns false only when the library manager fails to load, and true both when the
        /// library was already installed and when it is installed here. Unlike the extraction
        /// methods, it does not check the document kind, does not compile, and never uninstalls, so
        /// the library stays installed afterwards.
        /// </summary>
        public bool InstallIntLibIfNotInstalled(IDocument document)
        {
            var filePath = document.DM_FullPath();
            var libManager = EDP.Utils.LoadIntegratedLibraryManager();
            if (libManager == null)
            {
                SelsaRix.InternalLogger.Log.Warn("PropertiesExtractor.GetDbLibProperties(). Failed to load '{0}' database library", new object[] { filePath });
                return false;
            }
            var installed = GetInstalledLibraries(libManager);
            if (!installed.Contains(filePath))
            {
                SelsaRix.InternalLogger.Log.Warn("PropertiesExtractor.GetDbLibProperties(). Installing database library '{0}'", new object[] { filePath });
                libManager.InstallLibrary(filePath);
                return true;
            }
            return true;
        }

        /// <summary>
        /// The table is found by name, and every component key of that table is written into the
        /// StringsContainer by the callback. If the library manager fails to load, the callback
        /// never runs and the container receives nothing.
        /// </summary>
        public ICollection<string> GetDbAllComponentsKeys(IDocument document, string tableName)
        {
            var container = new StringsContainer();
            InitDbLib(document, (IDatabaseLibDocument dbLib) => {
                var tableIndex = dbLib.GetTableIndex(tableName);
                dbLib.GetAllComponentKeys(tableIndex, container);
            });
            return container.GetNativeCollection();
        }

        /// <summary>
        /// Returns the distinct field names of all enabled tables in ordinal-free sorted order via
        /// SortedSet. A name shared by several tables appears once, and disabled tables are skipped
        /// with a warning that logs their index.
        /// </summary>
        public ICollection<string> GetDbLibProperties(IDocument document)
        {
            var properties = new SortedSet<string>();
            InitDbLib(document, (IDatabaseLibDocument dbLib) => {
                var count = dbLib.GetTableCount();
                for (int i = 0; i < count; i++)
                {
                    if (!dbLib.TableEnabled(i))
                    {
                        SelsaRix.InternalLogger.Log.Warn("PropertiesExtractor.GetDbLibProperties(). Skipping table '{0}' as it is not enabled.", new object[] { i });
                        continue;
                    }
                    var fieldCount = dbLib.GetFieldCount(i);
                    for (int param = 0; param < fieldCount; param++)
                    {
                        var name = dbLib.GetFieldNameAt(i, param);
                        properties.Add(name);
                    }
                }
            });
            return properties;
        }

        /// <summary>
        /// Fills a container with the same keys as GetDbAllComponentsKeys but returns only how many
        /// there are, so a manager load failure yields whatever count an unfilled container
        /// reports.
        /// </summary>
        public int GetItemsCountForTable(IDocument document, string table)
        {
            var container = new StringsContainer();
            InitDbLib(document, (IDatabaseLibDocument dbLib) => {
                var tableIndex = dbLib.GetTableIndex(table);
                dbLib.GetAllComponentKeys(tableIndex, container);
            });
            return container.GetCount();
        }

        /// <summary>
        /// Returns the sorted, distinct names of enabled tables. The name is read before the
        /// enabled check so that the skip warning can show the table name instead of its index.
        /// </summary>
        public ICollection<string> GetDbLibTableNames(IDocument document)
        {
            var tables = new SortedSet<string>();
            InitDbLib(document, (IDatabaseLibDocument dbLib) => {
                var count = dbLib.GetTableCount();
                for (int i = 0; i < count; i++)
                {
                    string tableName = dbLib.GetTableNameAt(i);
                    if (!dbLib.TableEnabled(i)) {
                        SelsaRix.InternalLogger.Log.Warn("PropertiesExtractor.GetDbLibTableNames(). Skipping table '{0}' as it is not enabled.", new object[] { tableName });
                        continue;
                    }
                    tables.Add(tableName);
                }
            });
            return tables;
        }

        /// <summary>
        /// Compiles the document, makes sure the library is installed, hands the database library
        /// document to the callback, and afterwards uninstalls the library only if it was not
        /// installed on entry. When the manager cannot be loaded, the callback is not invoked and
        /// the callers return their still-empty collections.
        /// </summary>
        private void InitDbLib(IDocument document, Action<IDatabaseLibDocument> propsExtractor)
        {
            document.DM_Compile();

            var libManager = EDP.Utils.LoadIntegratedLibraryManager();
            if (libManager == null)
            {
                SelsaRix.InternalLogger.Log.Warn("PropertiesExtractor.GetDbLibProperties(). Failed to load '{0}' database library", new object[] { document.DM_FullPath() });
                return;
            }

            var installed = GetInstalledLibraries(libManager);
            var hasAlreadyInstalled = installed.Contains(document.DM_FullPath());
            if (!hasAlreadyInstalled)
            {
                SelsaRix.InternalLogger.Log.Warn("PropertiesExtractor.GetDbLibProperties(). Installing database library '{0}'", new object[] { document.DM_FullPath() });
                libManager.InstallLibrary(document.DM_FullPath());
            }

            // Looked up after the install step so that a library installed just above is found at
            // its path.
            var dbLib = libManager.GetAvailableDBLibDocAtPath(document.DM_FullPath());

            propsExtractor(dbLib);
            if (!hasAlreadyInstalled)
            {
                SelsaRix.InternalLogger.Log.Warn("PropertiesExtractor.GetDbLibProperties(). Uninstalling database library '{0}'", new object[] { document.DM_FullPath() });
                libManager.UninstallLibrary(document.DM_FullPath());
            }
        }

        /// <summary>
        /// Builds a set of installed library paths for Contains checks. A HashSet&lt;string&gt;
        /// compares with the default ordinal, case-sensitive comparer, so a path that differs only
        /// in letter case counts as not installed.
        /// </summary>
        private HashSet<string> GetInstalledLibraries(IIntegratedLibraryManager libManager)
        {
            var list = new HashSet<string>();
            var count = libManager.InstalledLibraryCount();
            for (int i = 0; i < count; i++)
            {
                var path = libManager.InstalledLibraryPath(i);
                list.Add(path);
            }
            return list;
        }

        /// <summary>
        /// Compiles the document, then collects the document's own parameter names and those of
        /// each of its components into a SortedSet. The result is distinct and sorted, with no
        /// component filtering.
        /// </summary>
        public ICollection<string> GetProperties(IDocument document)
        {
            document.DM_Compile();
            var properties = new SortedSet<string>();
            CollectParameters(document, properties);
            for (var i = 0; i < document.DM_ComponentCount(); i++)
            {
                var comp = document.DM_Components(i);
                CollectParameters(comp, properties);
            }
            return properties;
        }

        /// <summary>
        /// Adds every parameter name of the object; whether duplicates are kept depends on the
        /// container passed in, and all callers here pass sets.
        /// </summary>
        private void CollectParameters(IDMObject from, ICollection<string> container)
        {
            for (var i = 0; i < from.DM_ParameterCount(); i++)
            {
                var param = from.DM_Parameters(i);
                var pn = param.DM_Name();
                container.Add(pn);
            }
        }

        /// <summary>
        /// Compiles only when the project reports it needs it. It then gathers names from each
        /// collected document and each kept component, and returns a List sorted with the default
        /// string comparison.
        /// </summary>
        public ICollection<string> GetProperties(IProject currentProject, bool includeLibRef = false)
        {
            if (currentProject.DM_NeedsCompile())
            {
                currentProject.DM_Compile();
            }
            var documents = GetDocuments(currentProject);//recursiveliy load all project documents

            var projProperties = new HashSet<string>();
            var allComponents = new List<IComponent>();
            foreach (var d in documents)
            {
                CollectParameters(d, projProperties);
                for (var i = 0; i < d.DM_ComponentCount(); i++)
                {
                    var comp = d.DM_Components(i);

                    var kind = comp.DM_ComponentKind().ToString();
                    // Components whose kind text contains NoBOM, or whose unique id contains an @
                    // sign, are left out of the component pass entirely, although their document's
                    // parameters were already collected.
                    if (kind.Contains("NoBOM") || comp.DM_UniqueId().Contains("@"))
                    {
                        continue;
                    }

                    IComponentVariation variation = null;
                    // The variant check runs only when a current variant exists. The variation is
                    // looked up by physical designator, and a component marked not fitted in that
                    // variant is skipped; a component with no variation entry is kept.
                    if (currentProject.DM_CurrentProjectVariant() != null)
                    {
                        variation = currentProject.DM_CurrentProjectVariant().DM_FindComponentVariationByDesignator(comp.DM_PhysicalDesignator());
                        if (variation != null && variation.DM_VariationKind() == TVariationKind.eVariation_NotFitted)
                        {
                            continue;
                        }
                    }
                    allComponents.Add(comp);
                }
            }

            // For each kept component, this adds its parameter names, the two fixed names and the
            // names the BOM engine reports for its unique id name. The set absorbs repeats, and if
            // no component survives the filters the two fixed names are absent from the result.
            foreach (var comp in allComponents)
            {
                CollectParameters(comp, projProperties);
                projProperties.Add("LogicalDesignator"); //added for FitStatus override for non-fitted components
                projProperties.Add("Designator");
                SetPropertiesFromEngine(projProperties, comp.DM_UniqueIdName());
            }
            if (includeLibRef)
            {
                projProperties.Add(_defaultPnProperty);
            }
            var sorted = projProperties.ToList();
            sorted.Sort();
            return sorted;
        }

        /// <summary>
        /// Only documents of kind SCH with an indent level below 2 become starting points. For
        /// example, a root at level 1 is added, followed by all of its descendants depth-first; SCH
        /// documents at level 2 or deeper are reached only as descendants of such a root.
        /// </summary>
        private List<IDocument> GetDocuments(IProject project)
        {
            var documents = new List<IDocument>();
            for (var i = 0; i < project.DM_PhysicalDocumentCount(); i++)
            {
                var doc = project.DM_PhysicalDocuments(i);
                var level = doc.DM_IndentLevel();
                if (doc.DM_DocumentKind().Equals("SCH", StringComparison.InvariantCultureIgnoreCase) 
                    && level < 2)
                {
                    //2 - is magic number of project, root document of project has Indent of 1
                    //if root doc has indent level equal to 0 ==> it is not part of project && 
                    //we need to get only first level of schematic for now
                    //otherwise will require recursive call for all childrens of root document
                    documents.Add(doc);
                    GetDocumentsHelper(doc, documents);
                }
            }
            return documents;
        }

        /// <summary>
        /// Walks the child tree in pre-order, adding each child before recursing into its own
        /// children. A document without children returns at once, which the loop alone would also
        /// do.
        /// </summary>
        private static void GetDocumentsHelper(IDocument document, List<IDocument> documents)
        {
            var count = document.DM_ChildDocumentCount();
            if (count < 1)
            {
                return;
            }
            for (var i = 0; i < count; i++)
            {
                var child = document.DM_ChildDocuments(i);
                documents.Add(child);
                GetDocumentsHelper(child, documents);
            }
        }

        /// <summary>
        /// Looks up the current project's BOM_PartType outputer and returns null when the outputer
        /// is missing or has no parameters. It also returns null when the VisibleOrder parameter,
        /// matched case-insensitively, is absent or blank; the first matching parameter wins
        /// because of the break.
        /// </summary>
        public IEnumerable<string> GetBOMVisibleProperties()
        {
            var outputer = DataManager.GetCurrentProject().DM_Outputers("BOM_PartType");
            if (outputer == null || outputer.DM_ParameterCount() == 0)
            {
                return null;
            }
            string parameterValue = null;
            outputer.DM_ParameterCount();

            for (int i = 0; i < outputer.DM_ParameterCount(); i++)
            {
                var param = outputer.DM_Parameters(i);
                string name = param.DM_Name();
                string value = param.DM_Value();
                if ("VisibleOrder".Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    parameterValue = value;
                    break;
                }
            }
            if (string.IsNullOrWhiteSpace(parameterValue))
            {
                return null;
            }
            // Each match captures the run of word characters, slashes, spaces and hyphens just
            // before =digits, and only that name is returned. For example, "Comment=1,Part
            // Number=2" yields Comment and then Part Number, in string order, with the numbers
            // ignored; the Select is deferred, so the names are produced when the caller
            // enumerates them.
            return Regex.Matches(parameterValue, @"([\w\/ -]*)=(\d+)").Cast<Match>().Select(m => m.Groups[1].Value);
        }

        /// <summary>
        /// Asks the BOM engine for the component with the given unique id name. When there is none,
        /// it logs at info level and adds nothing; otherwise it adds every non-empty parameter
        /// name, and each entry is cast to IBomParameterDefinition, so an entry of another type
        /// throws an InvalidCastException.
        /// </summary>
        private void SetPropertiesFromEngine(HashSet<string> properties, string uniqueIdName)
        {
            var bomEngineHelper = BomEngineHelper.GetBomEngineHelper();
            var bomParameterDictionary = bomEngineHelper.GetBomComponentByUniqueId(uniqueIdName);
            if (bomParameterDictionary == null)
            {
                SelsaRix.InternalLogger.Log.Info("PropertiesExtractor.SetPropertiesFromEngine(). Components collectin is null for UniqueIdName '{0}'", new object[] { uniqueIdName });
                return;
            }
            var enumerator = bomParameterDictionary.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var bomParameterDefinition = (IBomParameterDefinition)enumerator.GetCurrent();
                string name = bomParameterDefinition.GetName();
                if (!string.IsNullOrEmpty(name))
                {
                    properties.Add(name);
                }
            }
            enumerator.Reset();
        }
    }
}
