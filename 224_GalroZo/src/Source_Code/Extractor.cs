/*
 * Connects the host CAD application to the SelsaRix service. It generates part numbers, lists
 * properties for the settings form, finds a BOM or catalog in the dashboard, imports a mechanical
 * BOM and creates catalogs from libraries. A static configuration store is built and loaded once,
 * and it is reloaded whenever the settings dialog closes. Import and CreateCatalog each open their
 * own store and clone its configuration, then re-clone it after the preview form returns OK so
 * that edits made there apply. The importers receive handler methods that return the CAD entities
 * to upload, and the skippedParts and dbTable fields carry state between a flow and its handler.
 */
using EDP;
using SelsaRix.ConfigurationStore;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.Dashboard;
using SelsaRix.Importer;
using SelsaRix.Importer.GeneratePartNumber;
using SelsaRix.InternalLogger;
using SelsaRix.GarmeTia.Models.SelsaRixDocument;
using SelsaRix.Serializer.Model;
using SelsaRix.UI;
using SelsaRix.UI.Dashboard;
using SelsaRix.Utils;
using GalroZo.Source_Code.GeneratePartNumber;
using GalroZo.Source_Code.InfoReader;
using GalroZo.Source_Code.Models;
using GalroZo.Properties;
using GalroZo.UI;
using GalroZo.UI.Controls;
using SCH;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RT_Workspace;
using RT_IntegratedLibrary;

namespace GalroZo.Source_Code
{
    internal class Extractor
    {
        public static bool propRetrieval = false;
        /// <summary>
        /// Incremented by the skip callback built in OnBOMCreateHandlerDocument and read by the two
        /// custom-message callbacks that Import attaches to its importer.
        /// </summary>
        private int skippedParts = 0;

        /// <summary>
        /// Shared by GeneratePartNumber, GetConfigStore and the settings dialog; LoadConfiguration
        /// refreshes it after the dialog closes.
        /// </summary>
        private static readonly ConfigurationStore<ConfigurationModelMelnotro> configStore;
        /// <summary>
        /// Set by CreateCatalog from the user's table choice and read by CatalogCreationHandler, so
        /// it only holds a meaningful value once CreateCatalog has passed the table dialog.
        /// </summary>
        private string dbTable;

        /// <summary>
        /// Runs once, before the first use of the class, so the store exists and is loaded before
        /// any static or instance member reads it; BoMService is initialised at the same point.
        /// </summary>
        static Extractor()
        {
            configStore = new ConfigurationStore<ConfigurationModelMelnotro>();
            LoadConfiguration();

            BoMService.Init();
        }

        public Extractor()
        {
        }


        /// <summary>
        /// Uses the project-level info reader unless a current document exists, in which case the
        /// document reader is used. It builds an assembly entity with a no-op skip callback and
        /// extractAll set to false, then generates the part number into the ParameterObject storage
        /// only.
        /// </summary>
        public void GeneratePartNumber()
        {
            IProject project = DataManager.GetCurrentProject();
            {
                IDocument doc = DataManager.GetCurrentDocument();
                IInfoReader infoReader = new ProjectInfoReader(project);

                if (doc != null)
                {
                    infoReader = new DocumentInfoReader(doc, project);
                }
                ICADEntity cadEntity = new MelnotroAssemblyEntity(configStore.Configuration, () => { }, infoReader, false);
                PnGenerator pnGenerator = new PnGenerator(configStore.Configuration, new PropertyWriter());
                pnGenerator.PART_NUMBER = "Part Number";
                pnGenerator.GeneratePartNumber(cadEntity, new List<PartNumberStorage> { PartNumberStorage.ParameterObject }, false);
            }
        }

        public static ConfigurationStore<ConfigurationModelMelnotro> GetConfigStore()
        {
            return configStore;
        }


        /// <summary>
        /// Loads previous config
        /// </summary>
        public static void LoadConfiguration()
        {
            // Called for its effect on configStore; the returned model is discarded here.
            configStore.GetConfiguration();
        }

        /// <summary>
        /// Adds properties to list
        /// </summary>
        /// <param name="properties"></param>
        /// <returns></returns>
        public static void ExtractProperties(ICollection<string> properties)
        {
            // Fills the caller's collection according to the current document kind, and each
            // library branch returns early so project properties are not added on top. This method
            // is also the property source handed to the settings form in OnShowSettings.
            IProject project = DataManager.GetCurrentProject();

            // The project is compiled first, so that the properties read below reflect its current
            // state.
            if (project.DM_NeedsCompile())
                project.DM_Compile();

            string type = DataManager.GetCurrentDocumentType();
            // This comparison, and the DATABASELIB one below, is ordinal and case-sensitive, while
            // the INTLIBRARY check ignores case.
            if (string.Equals(type, "SCHLIB"))
            {
                IDocument doc = DataManager.GetCurrentDocument();
                doc.DM_Compile();

                List<string> schLibProperties = new PropertiesExtractor().GetProperties(doc).ToList();

                foreach (string prop in schLibProperties)
                    properties.Add(prop);

                return;

            }

            if (string.Equals(type, "INTLIBRARY", StringComparison.InvariantCultureIgnoreCase))
            {
                IDocument intLib = DataManager.GetCurrentDocument();
                intLib.DM_Compile();

                List<string> intLibProperties = new PropertiesExtractor().GetIntLibProperties(intLib).ToList();

                foreach (string prop in intLibProperties)
                    properties.Add(prop);

                return;
            }

            // Unlike the two branches above, the database library is not compiled before its
            // properties are read.
            if (string.Equals(type, "DATABASELIB"))
            {
                IDocument doc = DataManager.GetCurrentDocument();
                List<string> dbLibTableNames = new PropertiesExtractor().GetDbLibProperties(doc).ToList();
                foreach (string prop in dbLibTableNames)
                    properties.Add(prop);

                return;
            }

            // Fallback for every other document kind: properties come from the whole project.
            List<string> projectProperties = new PropertiesExtractor().GetProperties(project, true).ToList();

            foreach (string prop in projectProperties)
            {
                // The default library reference entry is dropped, so it never appears in the list
                // offered by the settings form.
                if (prop.Equals("Library Reference (Default)", StringComparison.InvariantCultureIgnoreCase))
                    continue;

                properties.Add(prop);
            }

        }

        /// <summary>
        /// Gathers up to two source IDs and lets the user pick a BOM or catalog to open. The
        /// schematic ID is included only when the current document is a schematic, and the project
        /// serializer ID is always included. The configuration comes from a new store rather than
        /// the static one.
        /// </summary>
        public void LocateInSelsaRix()
        {
            uint mainWindowHandle = DataManager.GetMainWindowHandle();

            ConfigurationModelMelnotro config = new ConfigurationStore<ConfigurationModelMelnotro>().GetConfiguration();

            try
            {
                UIDashboard dashboard = new UIDashboard(mainWindowHandle, Resources.SourceProductName, config);

                IDocument doc = DataManager.GetCurrentDocument();
                // A missing document yields an empty kind, so the SCH check fails instead of
                // throwing.
                string docType = doc?.DM_DocumentKind() ?? string.Empty;

                string schEngagementId = null;

                if (docType.Equals("SCH", StringComparison.InvariantCultureIgnoreCase))
                {
                    var docEntity = new MelnotroDocumentEntity(doc);
                    schEngagementId = new MelnotroSerializerContext().GetSourceID(docEntity);
                }

                IProject project = DataManager.GetCurrentProject();
                string projectEngagementId = new ProjectInfoReader(project).GetSourceId();
                string projectPath = project.DM_ProjectFullPath();
                string projectSerializerId = new MelnotroSerializerContext().GetSourceID(projectEngagementId, projectPath);

                // When the document is not a schematic, the first ID in the array is null.
                SelsaRixDocument selectedBom = dashboard.SelectBomOrCatalog(new[] { schEngagementId, projectSerializerId }, "", "Select BOM or Catalog to be opened:", "Ok", true);

                dashboard.NavigateToSelsaRix(selectedBom);
            }
            catch (Exception ex)
            {
                // Any failure in this flow is only logged with its message; nothing is shown to
                // the user.
                Log.Warn("Extractor. LocateInSelsaRix(). Message: {0}", ex.Message);
            }


        }

        /// <summary>
        /// Imports a mechanical BOM. It prepares the importer and message callbacks, works out the
        /// default BOM part number and button text, and shows a preview. On OK it re-reads the
        /// configuration, optionally wraps the import with temporary templates, and runs it.
        /// </summary>
        public void Import()
        {
            ConfigurationStore<ConfigurationModelMelnotro> cfgStore = new ConfigurationStore<ConfigurationModelMelnotro>();

            ConfigurationModelMelnotro cfg = cfgStore.GetConfiguration().Clone() as ConfigurationModelMelnotro;
            cfg.BOMtype = EBOMType.MechanicalBOM;
            uint mainWindowHandle = DataManager.GetMainWindowHandle();

            MelnotroSerializerContext context = new MelnotroSerializerContext();
            var importer = new UIImporter(mainWindowHandle, cfg, context, OnBOMCreateHandlerDocument);
            // The extra message is shown only when the default part number is not used and at
            // least one part was skipped. For example, with 3 skipped parts and PartNumberProperty
            // "MPN", the text is "\n3 components skipped because MPN was blank".
            importer.OnShouldProvideCustomMessage += () =>
            {
                return !cfg.DefaultPartNumberIsUsed && skippedParts > 0;
            };

            importer.OnCustomMessageProvider += () =>
            {
                return $"\n{skippedParts} components skipped because {cfg.PartNumberProperty} was blank";
            };

            string bomPartNumber = GetBomPartNumber();
            // The count is taken using the file-name-based part number, before it may be replaced
            // below by an existing BOM's name; a count above zero turns the button into "Update
            // BOM".
            var existingBomCount = importer.GetBOMDocumentsCountByPartNumber(bomPartNumber);
            var currentProperties = new PropertiesExtractor().GetProperties(DataManager.GetCurrentProject(), true);
            string sourceId = GetSourceId(cfg);
            List<string> ids = new List<string>()
            {
                sourceId
            };

            var dashboard = new UIDashboard(mainWindowHandle, Resources.SourceProductName, cfg);
            var boms = dashboard.GetBOMDocuments(ids);
            var bom = boms.FirstOrDefault();

            // When a BOM already exists for this source ID, its name replaces the generated part
            // number shown in the preview.
            if (!string.IsNullOrEmpty(bom?.Name))
            {
                bomPartNumber = bom?.Name;
            }

            string buttonText = existingBomCount > 0 ? "Update BOM" : "Create BOM";
            string variantName = GetCurrentVariantName(DataManager.GetCurrentProject());
            var variantPn = GetCurrentVariantPartNumber(DataManager.GetCurrentProject(), cfg);
            // The variant part number goes only to the serializer context; the preview still shows
            // bomPartNumber.
            if (!string.IsNullOrEmpty(variantPn))
            {
                Log.Info("Part Number '{0}' has been retrieved from variant '{1}'. Settings variant part number as a BOM part number", variantPn, GetCurrentVariantName(DataManager.GetCurrentProject()));
                context.SetBOMPartNumber(variantPn);
            }

            // The preview reads the stored configuration and bomPartNumber through lambdas, so
            // changes made through OnShowSettings while it is open are visible to it.
            var previewForm = new ImportPreviewForm(new PreviewInfo(() => cfgStore.GetConfiguration(), () => bomPartNumber, existingBomCount, variantName), OnShowSettings, buttonText, "");
            if (previewForm.ShowDialog() == DialogResult.OK)
            {
                // The configuration is read again after OK, so settings edited in the preview
                // reach both the importer and the context; BOMtype must be forced again on the new
                // clone.
                cfg = cfgStore.GetConfiguration().Clone() as ConfigurationModelMelnotro;
                cfg.BOMtype = EBOMType.MechanicalBOM;
                importer.Configuration = cfg;
                context.Configuration = cfg;

                TemplateInfo templateInfo = null;

                // Temporary templates are added before the import and removed after it.
                // RemoveTemplates then restores the template selections saved in templateInfo.
                if (cfg.UseMelnotroBillOfMeterialSettings)
                {
                    templateInfo = InitTemplates(cfg);
                }

                importer.Import();

                if (cfg.UseMelnotroBillOfMeterialSettings)
                {
                    RemoveTemplates(cfg, templateInfo);
                }
            }
        }


        /// <summary>
        /// Creates or updates a catalog using BOMtype CAD. Database libraries first need a table
        /// choice, and integrated libraries must be installed; any other kind goes straight to the
        /// preview.
        /// </summary>
        public void CreateCatalog()
        {
            ConfigurationStore<ConfigurationModelMelnotro> configuration = new ConfigurationStore<ConfigurationModelMelnotro>();
            ConfigurationModel cfg = (ConfigurationModel)configuration.GetConfiguration().Clone();
            cfg.BOMtype = EBOMType.CAD;

            uint mainWindowHandle = DataManager.GetMainWindowHandle();
            Models.MelnotroSerializerContext context = new Models.MelnotroSerializerContext();
            UIImporter pcbLibController = new UIImporter(mainWindowHandle, cfg, context, CatalogCreationHandler);

            var document = DataManager.GetCurrentDocument();
            if (document.DM_DocumentKind() == "DATABASELIB")
            {
                ICollection<string> dbLibTableNames = new PropertiesExtractor().GetDbLibTableNames(document);
                // The dialog receives a callback that counts items for a table on demand, plus the
                // server's item limit and the category setting.
                DbLibTablesView dbTableView = new DbLibTablesView(document.DM_FileName(), dbLibTableNames.ToList(),
                    (string table) => {
                        return new PropertiesExtractor().GetItemsCountForTable(document, table);
                    }, GetItemsLimit(cfg), cfg.UseCategories);

                // ShowDialog here returns a nullable bool, so both false and null cancel the flow.
                if (dbTableView.ShowDialog() != true)
                    return;

                dbTable = dbTableView.GetSelectedTable();
                if (string.IsNullOrEmpty(dbTable))
                {
                    UIHelper.ShowWarningMessage("Failed to retrieve table name for '" + document.DM_FileName() + "'.",
                        "Catalog creation failure", false);
                    return;
                }
            }
            else
            {
                if (string.Equals(document.DM_DocumentKind(), "INTLIBRARY", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!new PropertiesExtractor().InstallIntLibIfNotInstalled(document))
                    {
                        Log.Warn("Extractor.CreateCatalog(). Library '{0}' is not installed", document.DM_FullPath());
                        return;
                    }
                }
            }

            // No part number, a count of 0 and no variant are passed, because a catalog has no BOM
            // part number to preview.
            var previewForm = new ImportPreviewForm(new PreviewInfo(() => configuration.GetConfiguration(), () => null, 0, null), OnShowSettings, "Create/Update", "");
            if (previewForm.ShowDialog() == DialogResult.OK)
            {
                // Re-read after OK, as in Import, so settings changed from the preview take
                // effect.
                cfg = (ConfigurationModel)configuration.GetConfiguration().Clone();
                cfg.BOMtype = EBOMType.CAD;
                context.Configuration = cfg;
                pcbLibController.Configuration = cfg;

                pcbLibController.Import();
            }
        }

        /// <summary>
        /// Returns a library-specific entity first when one applies, and then always the plain
        /// document entity. For example, a DATABASELIB document yields two entities: the table
        /// entity built from dbTable, followed by the document entity.
        /// </summary>
        private IEnumerable<ICADEntity> CatalogCreationHandler(Importer importer)
        {
            var document = DataManager.GetCurrentDocument();
            if (document.DM_DocumentKind() == "DATABASELIB")
            {
                IDatabaseLibDocument dbLibraryDoc = IIntegratedLibraryManagerHelper.GetAvailableDBLibDocAtPath(EDP.Utils.LoadIntegratedLibraryManager(), document.DM_FullPath()); //get database library document

                yield return new MelnotroDbLibDocumentEntity(document, dbLibraryDoc, dbTable);
            }
            else if (string.Equals(document.DM_DocumentKind(), "INTLIBRARY", StringComparison.InvariantCultureIgnoreCase))
            {
                yield return new MelnotroIntLibDocumentEntity(document, EDP.Utils.LoadIntegratedLibraryManager());
            }

            yield return new MelnotroDocumentEntity(document);
        }


        /// <summary>
        /// Supplies the assembly entity for a BOM import. It compiles the project if needed and
        /// picks the info reader from the document kind. It also wires skipped parts to the
        /// skippedParts counter read by Import's message callbacks.
        /// </summary>
        private IEnumerable<ICADEntity> OnBOMCreateHandlerDocument(Importer importer)
        {
            Action skippedHandler = () =>
            {
                skippedParts++;
            };

            var project = DataManager.GetCurrentProject();

            if (project.DM_NeedsCompile())
                project.DM_Compile();

            var doc = DataManager.GetCurrentDocument();

            string docType = doc?.DM_DocumentKind() ?? string.Empty;

            IInfoReader infoReader = new ProjectInfoReader(project);

            // Only document kinds outside this list, such as a schematic, get a document-level
            // reader; the same list is used in GetBomPartNumber, so the two should stay in step.
            if (!docType.Equals(string.Empty) && !docType.Equals("PCB") && !docType.Equals("SCHLIB") && !docType.Equals("PCBLIB") && !docType.Equals("Engagement") && !docType.Equals("BOM") && !docType.Equals("VirtualBOM"))
            {
                infoReader = new DocumentInfoReader(doc, project);
            }

            // The flag comes from the importer's current configuration, while the entity below is
            // given a configuration read from a fresh store.
            bool extractAll = !(importer.Configuration as ConfigurationModelMelnotro).UseMelnotroBillOfMeterialSettings; //if settings are not used, extract all components    

            yield return new MelnotroAssemblyEntity(new ConfigurationStore<ConfigurationModelMelnotro>().GetConfiguration(), skippedHandler, infoReader, extractAll);
        }

        private string GetBomPartNumber()
        {
            IDocument doc = DataManager.GetCurrentDocument();
            string currentFullPath = DataManager.GetCurrentDocumentName();
            string docType = doc?.DM_DocumentKind() ?? string.Empty;

            if (docType.Equals(string.Empty) || docType.Equals("PCB") || docType.Equals("SCHLIB") || docType.Equals("PCBLIB") || docType.Equals("Engagement") || docType.Equals("BOM") ||
                docType.Equals("VirtualBOM"))
                currentFullPath = DataManager.GetCurrentProject().DM_ProjectFileName();

            string currentFileName = System.IO.Path.GetFileName(currentFullPath);

            return string.Join("-", currentFileName, "Parts");
        }

        /// <summary>
        /// Splits the properties that are present in the project and visible in the BOM into two
        /// temporary templates. Names containing "Designator" go to the BOM template and the rest
        /// go to the catalog template. For example, {Comment, Designator, Footprint} gives catalog
        /// {Comment, Footprint} and BOM {Designator}.
        /// </summary>
        private TemplateInfo InitTemplates(ConfigurationModelMelnotro cfg)
        {
            ICollection<string> currentProperties = new PropertiesExtractor().GetProperties(DataManager.GetCurrentProject(), cfg.IncludeLibRef);
            // A null visible list is treated as empty, which leaves both templates with no
            // properties.
            IEnumerable<string> visibleProperties = new PropertiesExtractor().GetBOMVisibleProperties() ?? Enumerable.Empty<string>();

            var availableProps = currentProperties.Intersect(visibleProperties).ToList();
            var designator = new List<string>(availableProps.Where(p => p.Contains("Designator")));

            foreach (var prop in designator)
            {
                availableProps.Remove(prop);
            }

            // The configuration's hash code is added to the names to set these internal templates
            // apart from the user's; RemoveTemplates later finds them through the selected names
            // set below.
            BOMTemplate catalogTemplate = new BOMTemplate($"catalogTemplateName{cfg.GetHashCode()}_Internal");
            foreach (var prop in availableProps)
            {
                catalogTemplate.Value.Add(prop);
            }

            BOMTemplate bomTemplate = new BOMTemplate($"bomTemplateName{cfg.GetHashCode()}_Internal");
            foreach (var prop in designator)
            {
                bomTemplate.Value.Add(prop);
            }

            if (cfg.Templates == null)
            {
                cfg.Templates = new List<BOMTemplate>();
            }

            cfg.Templates.Add(catalogTemplate);
            cfg.Templates.Add(bomTemplate);
            // The previous selections are saved before being overwritten, so RemoveTemplates can
            // put them back.
            var templateInfo = new TemplateInfo();
            templateInfo.SelectedBomFilter = cfg.BomTemplate;
            templateInfo.SelectedCatelogFilter = cfg.CatalogTemplate;

            cfg.CatalogTemplate = catalogTemplate.Name;
            cfg.BomTemplate = bomTemplate.Name;
            return templateInfo;
        }

        /// <summary>
        /// Must run on the same configuration after InitTemplates: it finds the templates by the
        /// currently selected names, which InitTemplates pointed at the temporary ones.
        /// </summary>
        private void RemoveTemplates(ConfigurationModelMelnotro cfg, TemplateInfo templateInfo)
        {
            var bomTemplate = cfg.Templates.FirstOrDefault(t => string.Equals(t.Name, cfg.BomTemplate));
            var catalogTemplate = cfg.Templates.FirstOrDefault(t => string.Equals(t.Name, cfg.CatalogTemplate));
            cfg.Templates.Remove(bomTemplate);
            cfg.Templates.Remove(catalogTemplate);

            if (templateInfo != null)
            {
                cfg.BomTemplate = templateInfo.SelectedBomFilter;
                cfg.CatalogTemplate = templateInfo.SelectedCatelogFilter;
            }
        }

        /// <summary>
        /// Uses the schematic reader when the current document is a schematic, and the project
        /// reader otherwise. The source ID comes from an assembly entity with a no-op skip
        /// callback.
        /// </summary>
        private string GetSourceId(ConfigurationModelMelnotro cfg)
        {
            IProject project = DataManager.GetCurrentProject();
            IDocument doc = DataManager.GetCurrentDocument();

            IInfoReader infoReader = new ProjectInfoReader(project);

            string docType = doc?.DM_DocumentKind() ?? string.Empty;

            if (docType.Equals("SCH", StringComparison.InvariantCultureIgnoreCase))
            {
                infoReader = new DocumentInfoReader(doc, project);
            }

            return new Models.MelnotroSerializerContext().GetSourceID(new MelnotroAssemblyEntity(cfg, () => { }, infoReader, false));
        }

        /// <summary>
        /// Returns null when there is no current variant; the variant's description serves as its
        /// name.
        /// </summary>
        private string GetCurrentVariantName(IProject project)
        {
            IProjectVariant currentVariant = IProjectHelper.DM_CurrentProjectVariant(project);
            if (currentVariant == null)
            {
                return null;
            }

            return currentVariant.DM_Description();
        }


        /// <summary>
        /// Returns null when there is no variant or its description is empty. The configured
        /// property name is searched first, ignoring case, with "Part Number" as the fallback. For
        /// example, with PartNumberProperty "MPN" and only "Part Number"=ABC on the variant, "ABC"
        /// is returned.
        /// </summary>
        private string GetCurrentVariantPartNumber(IProject project, ConfigurationModel cfg)
        {
            IProjectVariant currentVariant = IProjectHelper.DM_CurrentProjectVariant(project);
            if (currentVariant == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(currentVariant.DM_Description()))
            {
                return null;
            }

            string partNumberPropertyName = "Part Number";
            if (!string.IsNullOrEmpty(cfg.PartNumberProperty))
            {
                partNumberPropertyName = cfg.PartNumberProperty;
            }

            var parameters = GetVariantParameters(currentVariant);
            var pnParameter = parameters.FirstOrDefault(p => string.Equals(p.Name, partNumberPropertyName, StringComparison.InvariantCultureIgnoreCase));
            if (pnParameter == null)
            {
                pnParameter = parameters.FirstOrDefault(p => string.Equals(p.Name, "Part Number", StringComparison.InvariantCultureIgnoreCase));
            }

            return pnParameter?.Value as string;
        }

        /// <summary>
        /// Wraps each variant parameter as a string-typed CADProperty, passing the parameter name
        /// as both of the first two arguments.
        /// </summary>
        private List<CADProperty> GetVariantParameters(IProjectVariant currentVariant)
        {
            List<CADProperty> parameters = new List<CADProperty>();

            for (int i = 0; i < currentVariant.DM_ParameterCount(); i++)
            {
                IParameter parameter = currentVariant.DM_Parameters(i);
                string name = parameter.DM_Name();
                string value = parameter.DM_Value();

                parameters.Add(new CADProperty(name, name, value, CADPropertyType.@string));
            }

            return parameters;
        }

        /// <summary>
        /// Asks the server for the inventory item limit; any exception falls back to 20000.
        /// </summary>
        private int GetItemsLimit(ConfigurationModel cfg)
        {
            try
            {
                return SelsaRix.GarmeTia.Utils.GetInventoryMaxItemsCount(cfg.UrlApi);
            }
            catch
            {
                // ignored
            }

            return 20000;
        }

        /// <summary>
        /// Shows the settings form with a wait cursor that is cleared once the form appears. The
        /// static configuration is reloaded after the form closes. Errors are shown in a message
        /// box, and the cursor is restored in every case.
        /// </summary>
        private void OnShowSettings()
        {
            UIHelper.SetMouseWaitCursor();

            try
            {
                ConfigurationForm<ConfigurationModelMelnotro> form = new ConfigurationForm<ConfigurationModelMelnotro>(GetConfigStore(), ExtractProperties, "[SelsaRix] - Settings");

                form.Shown += (s, e) => { UIHelper.SetMouseDefaultCursor(); };

                form.AddSettingsControl(typeof(BoMPropertiesSettings), 1);
                form.AddSettingsControl(typeof(MelnotroControlsGroup), 3);

                form.ShowDialog();

                LoadConfiguration();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                UIHelper.SetMouseDefaultCursor();
            }
        }

        /// <summary>
        /// Holds the template selections that InitTemplates replaced, so RemoveTemplates can
        /// restore them.
        /// </summary>
        private class TemplateInfo
        {
            public string SelectedCatelogFilter { get; set; }
            public string SelectedBomFilter { get; set; }
        }

        internal class SkippedParts
        {
            public int skippedPartsCount;
            public string propertyName;
        }
    }
}
