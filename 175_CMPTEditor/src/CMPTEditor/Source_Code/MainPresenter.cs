/*
 * Mediates between an editor view and a component template object for a component-template
 * document. It loads the template from a .cmpt or .cmplib file and fills the view with vault data,
 * lifecycle definitions, revision naming schemes and a parameter grid. On save it writes the
 * view's choices back into the template and then to disk. Host-document events (load, save,
 * import, export, validate, GUID get and set) arrive through SubscribeToServerEvents, and view
 * events through Initialize, so View and ServerDocument must be set before those calls. The lazily
 * created template, the current vault and the dictionaries manager are shared by loading, saving,
 * validation and UI refresh.
 */
using Melnotro.Controls;
using ComponentLib;
using Melnotro.SDK;
using CMPTEditor.Entities;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DXP;
using DXP.EDMS.Entities;
using EDP;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Utils = EDP.Utils;
using DXP.EDMS;
using System.IO;
using CMPTEditor.Source_Code.Entities;
using CMPTEditor.Ele_ments;
using CMPTEditor.Utilities;
using Melnotro.SDK.Interfaces;


namespace CMPTEditor.Source_Code
{
    /// <summary>
    /// Constructs empty: callers assign View, ServerDocument and TestMode, then call Initialize and
    /// SubscribeToServerEvents. In test mode Initialize fills the view with generated rows,
    /// UpdateUI returns at once and SaveToFile reports success without writing.
    /// </summary>
    public class MainPresenter 
    {
        /// <summary>
        /// Names given to the built-in rows that ValidateSystemParameter adds when a loaded
        /// template lacks them; Comment and Description are also matched by GetParamSystemType to
        /// tag existing parameters, and Description doubles as the prefix of generated test
        /// descriptions.
        /// </summary>
        public const string ParameterPcbLib = "PCBLIB";
        public const string ParameterSchLib = "SCHLIB";
        public const string ParameterComponentType = "ComponentType";
        public const string ParameterComment = "Comment";
        public const string ParameterDescription = "Description";
        public IView View { get; set; }

        /// <summary>
        /// Installed vaults, rebuilt on each LoadVaults call; entries the vault manager returns as
        /// null are dropped.
        /// </summary>
        private List<IEDMS_Vault> vaults = new List<IEDMS_Vault>();
        /// <summary>
        /// HRID-to-GUID maps handed to the view; LoadVaultData keeps the first entry for an HRID
        /// and skips later duplicates, so Dictionary.Add never sees a repeated key there.
        /// </summary>
        private Dictionary<string, string> lifecycleData = new Dictionary<string, string>();
        private Dictionary<string, string> revisionData = new Dictionary<string, string>();
        /// <summary>
        /// Backing field for Template; created on first access and then reused.
        /// </summary>
        private IComponentTemplate template;
        private IEDMS_Vault currentVault = null;
        /// <summary>
        /// Path last saved to or imported from; LoadVaults looks for a .Info file in its folder
        /// when the template's vault GUID matches no installed vault.
        /// </summary>
        private string currentFilePath;
        /// <summary>
        /// Starts as a manager built with a null vault GUID and is replaced on each successful Load
        /// by one built with the loaded template's vault GUID.
        /// </summary>
        private DictionariesManager dictionariesManager;
        
        public MainPresenter()
        {
        }

        /// <summary>
        /// With needValidation false a missing manager is returned as null, which lets SaveToFile
        /// return false instead of throwing; every other caller gets an exception when the manager
        /// is absent.
        /// </summary>
        private static IComponentLibraryManager GetCmplibManager(bool needValidation = true)
        {
            var manager = ComponentLib.GlobalVars.CmplibManager;
            if (needValidation && manager == null)
            {
                throw new ArgumentNullException("Failed to initialize CmplibManager");
            }
            return manager;
        }

        public bool TestMode { get; set; }

        private IEDMS_Vault CurrentVault 
        {
            get => currentVault;
            set => currentVault = value;
        }

        /// <summary>
        /// Created once from the library manager and kept for the presenter's lifetime; Load calls
        /// its load methods on this same object, so the save, validation and GUID handlers all work
        /// on one instance. The first access throws if no library manager exists.
        /// </summary>
        private IComponentTemplate Template
        {
            get
            {
                if (template == null)
                {
                    template = ComponentLib.IComponentLibraryManagerHelper.CreateTemplate(GetCmplibManager());
                }
                return template;
            }
        }

        /// <summary>
        /// Until Load assigns a vault-bound manager, the fallback is one created with a null vault
        /// GUID.
        /// </summary>
        private DictionariesManager DictionariesManager
        {
            get => dictionariesManager ?? (dictionariesManager = new DictionariesManager(null));
            set => dictionariesManager = value;
        }

        /// <summary>
        /// Load and SaveToFile call into it directly, so it has to be set before a file is loaded
        /// or saved.
        /// </summary>
        public CMPTServerDocument ServerDocument { get; set; }

        /// <summary>
        /// Static and free of presenter state; the search starts at 1 and has no upper bound.
        /// </summary>
        public static string GenerateNewDocumentPath()
        {
            // New documents go to the shared Melnotro documents folder. The first free name is
            // taken: if ComponentTemplate1.CMPT and ComponentTemplate2.CMPT exist, the result is
            // ComponentTemplate3.CMPT.
            string documentsFolder = IClientHelper.GetClientAPI(DXP.GlobalVars.Client).SpecialFolder_MelnotroAllUserDocuments();
            string fileName;
            string result;
            int n = 0;
            do
            {
                n++;
                fileName = @"ComponentTemplate" + n;
                result = System.IO.Path.Combine(documentsFolder, fileName + ".CMPT");
            } while (System.IO.File.Exists(result));
            return result;
        }

        /// <summary>
        /// Requires View. In test mode the view is filled with generated data before the handlers
        /// are wired, and each call adds another subscription to the four view events.
        /// </summary>
        public void Initialize()
        {
            if (View == null)
            {
                throw new ArgumentException("View is absent");
            }
            if (TestMode)
            {
                // Cleared first because GenerateTestData uses Dictionary.Add, which throws on a
                // key that is already present.
                lifecycleData.Clear();
                revisionData.Clear();
                var gridData = new BindingList<ParameterWrapper>();
                GenerateTestData(lifecycleData, revisionData, gridData);
                View.LoadLifeCycleDefinitions(lifecycleData);
                View.LoadRevisionNaming(revisionData);
                View.Parameters = gridData;
                LoadVaults();
            }
            this.View.OnSaveShortcut += new EventHandler(View_OnSaveShortcut);
            this.View.OnModified += new EventHandler(View_OnModified);
            this.View.OnImport += new EventHandler<FileSystemEventArgs>(View_OnImport);
            this.View.OnExport += new EventHandler<FileSystemEventArgs>(View_OnExport);
        }

        /// <summary>
        /// Ten rows numbered 0 to 9. Odd rows are visible and read-only but not required; even rows
        /// are hidden, editable and required. For i = 3 the name is "ParameterWrapper 3", the
        /// default "Default value 3" and the description "Description3".
        /// </summary>
        private static void GenerateTestData(Dictionary<string, string> lifecycleData, Dictionary<string, string> revisionData, BindingList<ParameterWrapper> gridData)
        {
            for (int i = 0; i < 10; i++)
            {
                lifecycleData.Add(@"Lifecycle " + i, @"" + i);
                revisionData.Add(@"_revisionData " + i, @"" + i);
                var parm = new ParameterWrapper();
                parm.Name = @"ParameterWrapper " + i;
                var isVisible = i % 2 == 1;
                parm.IsReadOnly = isVisible;
                parm.IsRequired = !isVisible;
                parm.IsVisible = isVisible;
                parm.DefaultValue = $"Default value {i}";
                parm.Description = ParameterDescription + i;
                gridData.Add(parm);
            }
        }

        /// <summary>
        /// Any edit in the view marks the host document as modified; the event is ignored until a
        /// document is attached.
        /// </summary>
        private void View_OnModified(object sender, EventArgs e)
        {
            if (ServerDocument != null)
            {
                ServerDocument.SetModified(true);
            }
        }

        /// <summary>
        /// Saves through the host document rather than by calling SaveToFile directly, and wraps
        /// the save in two broadcasts carrying this document: code 29 before it and code 10 after
        /// it.
        /// </summary>
        private void View_OnSaveShortcut(object sender, EventArgs e)
        {
            if (ServerDocument == null)
            {
                return;
            }

	        void BroadcastDocumentNotification(int notificationCode)
	        {
                DXP.GlobalVars.Client.BroadcastNotification(new DocumentNotification(notificationCode, ServerDocument));
	        }

	        BroadcastDocumentNotification(29);
            // The result of DoFileSave is not checked here, so the second broadcast follows
            // whenever DoFileSave returns.
            ServerDocument.DoFileSave("CMPT");
            BroadcastDocumentNotification(10);
        }

        /// <summary>
        /// Loads the chosen file in import mode, which keeps the current vault, item and revision
        /// GUIDs. The document is then marked modified; the order matters because Load itself
        /// clears the flag. The flag is set even when the load fails.
        /// </summary>
        private void View_OnImport(object sender, FileSystemEventArgs e)
        {
            Load(e.FullPath, true);
            View_OnModified(sender, e);
        }

        /// <summary>
        /// SaveToFile also records this path as currentFilePath and clears the modified flag when
        /// the write succeeds.
        /// </summary>
        private void View_OnExport(object sender, FileSystemEventArgs e)
        {
            SaveToFile(e.FullPath);
        }

        /// <summary>
        /// Pushes the view's state into the template and writes it to filePath, or to the host
        /// document's file name when filePath is blank. Returns false instead of throwing when
        /// there is no library manager, no usable path, a failed write or any exception; an
        /// exception is also shown to the user.
        /// </summary>
        public bool SaveToFile(string filePath = "")
        {
            bool result = false;
            if (TestMode)
            {
                return true;
            }

            try
            {
                var manager = GetCmplibManager(false);
                if (manager == null)
                {
                    return false;
                }

                // An empty argument means the document's own file; if that name is also blank,
                // nothing is written.
                if (string.IsNullOrWhiteSpace(filePath))
                {
                    filePath = ServerDocument.GetFileName();
                }
                
                if (string.IsNullOrWhiteSpace(filePath))
                {
                    return false;
                }

                View.ForceSave();
                // Recorded before LoadVaults runs, so its .Info-file fallback searches next to the
                // file being saved.
                currentFilePath = filePath;
                
                //load vault info
                if (CurrentVault == null)
                {
                    // Runs only when no vault is known yet; LoadVaults also reloads the lifecycle
                    // and revision lists in the view.
                    LoadVaults();
                }

                // The same fixed version string is stamped on every save.
                Template.SetVersion("2.0.2");
                // The vault section must exist. Its allow-override flag always follows the view,
                // but the GUIDs are rewritten only when a current vault is known, so a template
                // saved without one keeps the vault GUID it already had.
                var vault = ComponentLib.IComponentTemplateHelper.GetTargetVault(Template);
                if (vault != null)
                {
                    vault.SetAllowOverride(View.AllowOverrideVaults);
                    if (CurrentVault != null)
                    {
                        Template.SetVaultGUID(CurrentVault.GetVaultGUID());
                        vault.SetVaultGUID(CurrentVault.GetVaultGUID());
                    }
                }
                else
                {
                    // This throw, like the ones for the later missing sections, lands in the catch
                    // below, which shows the text and returns false.
                    throw new Exception("Can't fetch IComponentTemplateVault object");
                }

                
                // Update SelectedLifeCycleDefinition
                string selectedGuid = View.SelectedLifeCycleDefinition != null
                    ? ((LifeCycleDefinitionItem)View.SelectedLifeCycleDefinition).Guid
                    : string.Empty;
                // With no selection an empty GUID is stored rather than the previous one. The
                // selected object is cast to LifeCycleDefinitionItem, so the view must supply that
                // type.
                var lifecycleDefinition = ComponentLib.IComponentTemplateHelper.GetLifecycleDefinition(Template);
                if (lifecycleDefinition != null)
                {
                    lifecycleDefinition.SetLifecycleDefinitionGUID(selectedGuid);
                    lifecycleDefinition.SetAllowOverride(View.AllowOverrideLifecycle);
                }
                else
                {
                    throw new Exception("Can't fetch IComponentTemplateLifecyleDefinition object");
                }


                // Update SelectedComponentNaming
                selectedGuid = View.SelectedComponentNaming;
                // Unlike the lifecycle and revision selections, the component naming comes from
                // the view as a plain string and is stored as is.
                var itemNaming = ComponentLib.IComponentTemplateHelper.GetItemNamingTemplate(Template);
                if (itemNaming != null)
                {
                    itemNaming.SetItemNamingTemplate(selectedGuid);
                    itemNaming.SetAllowOverride(View.AllowOverrideComponentNaming);
                }
                else
                {
                    throw new Exception("Can't fetch IComponentTemplateItemNamingTemplate object");
                }


                // Update SelectedRevisionNaming
                selectedGuid = View.SelectedRevisionNaming != null
                    ? ((RevisionNamingItem)View.SelectedRevisionNaming).Guid
                    : string.Empty;
                // Same pattern as the lifecycle section: the selection is cast to
                // RevisionNamingItem, and an empty GUID is stored when nothing is selected.
                var revisionSchema = ComponentLib.IComponentTemplateHelper.GetRevisionNamingScheme(Template);
                if (revisionSchema != null)
                {
                    revisionSchema.SetRevisionNamingSchemeGUID(selectedGuid);
                    revisionSchema.SetAllowOverride(View.AllowOverrideRevisionNaming);
                }
                else
                {
                    throw new Exception("Can't fetch IComponentTemplateRevisionNamingScheme object");
                }


                
                // Update SelectedDefaultFolder
                var defaultFolder = ComponentLib.IComponentTemplateHelper.GetDefaultFolder(Template);
                if (defaultFolder != null)
                {
                    defaultFolder.SetDefaultFolderGUID(View.SelectedDefaultFolder);
                    defaultFolder.SetAllowOverride(View.AllowOverrideDefaultFolder);
                }
                else
                {
                    throw new Exception("Can't fetch IComponentTemplateDefaultFolder object");
                }


                //create new instances to fill out
                ComponentLib.IComponentTemplateHelper.GetParameters(Template).Clear();
                // All three lists are emptied and rebuilt from the grid, so rows removed in the
                // view disappear from the file. Rows whose system type falls in none of the three
                // queries below are not written.
                ComponentLib.IComponentTemplateHelper.GetModelLinks(Template).Clear();
                ComponentLib.IComponentTemplateHelper.GetComponentTypes(Template).Clear();

                // With no grid data the lists stay empty and the template is still saved.
                var gridData = View.Parameters;
                if (gridData != null)
                {
                    //parameters
                    var regularParameters = from p in gridData
                                            where p.SystemType == SystemType.Default ||
                                            p.SystemType == SystemType.Parameter_Comment ||
                                            p.SystemType == SystemType.Parameter_Description
                                            select p;
                    // Default, Comment and Description rows all become template parameters; each
                    // gets a fresh object from the library manager, filled by UpdateParameter.
                    foreach (var parameter in regularParameters)
                    {
                        var templateParameter = ComponentLib.IComponentLibraryManagerHelper.CreateTemplateParameter(GetCmplibManager());
                        UpdateParameter(templateParameter, parameter);
                        ComponentLib.IComponentTemplateHelper.GetParameters(Template).Add(templateParameter);
                    }

                    //modelLinks
                    var modelLinks = from p in gridData
                                     where p.SystemType == SystemType.ModelLink_Symbol ||
                                     p.SystemType == SystemType.ModelLink_Footprint ||
                                     p.SystemType == SystemType.ModelLink_HarnessConnectivity ||
                                     p.SystemType == SystemType.ModelLink_HarnessLayout
                                     select p;
                    // Symbol, footprint and both harness link kinds are written as model links
                    // rather than parameters.
                    foreach (var modelLink in modelLinks)
                    {
                        var templateModelLink = ComponentLib.IComponentLibraryManagerHelper.CreateTemplateModelLink(GetCmplibManager());
                        UpdateModelLink(templateModelLink, modelLink);
                        ComponentLib.IComponentTemplateHelper.GetModelLinks(Template).Add(templateModelLink);
                    }
                    
                    

                    //componentType
                    var componentTypes = from p in gridData
                                         where p.SystemType == SystemType.ComponentType
                                         select p;
                    // ComponentType rows go to their own list and are filled by
                    // UpdateComponentType.
                    foreach (var componentType in componentTypes)
                    {
                        var templateComponentType = ComponentLib.IComponentLibraryManagerHelper.CreateTemplateComponentType(GetCmplibManager());
                        UpdateComponentType(templateComponentType, componentType);
                        ComponentLib.IComponentTemplateHelper.GetComponentTypes(Template).Add(templateComponentType);
                    }
                }

                // Only a successful write clears the modified flag; a false result leaves the
                // document marked modified.
                result = Template.SaveComponentTemplateToFile(filePath);

                if (result)
                {
                    ServerDocument.SetModified(false);
                }
            }
            catch (Exception ex)
            {
                result = false;
                // The text is the full exception string, stack trace included, shown in the
                // information dialog.
                ShowMessage(ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the whole view from the template. It loads vaults with their lifecycle and
        /// revision lists and sets the naming and override flags. It then assembles a new parameter
        /// grid from component types, model links and parameters, in that order, and appends any
        /// missing system rows last. Skipped in test mode.
        /// </summary>
        private void UpdateUI()
        {
            if (TestMode)
            {
                return;
            }
            // LoadVaults ends by calling LoadVaultData, so the clear and reload below run that
            // work a second time with the same current vault.
            LoadVaults();
            lifecycleData.Clear();
            revisionData.Clear();
            LoadVaultData();
            // The view gets the same manager instance that dictionary-typed rows reach through
            // their lambda.
            View.DictionariesManager = DictionariesManager;
            var itemNaming = ComponentLib.IComponentTemplateHelper.GetItemNamingTemplate(Template);
            string newNaming;
            // A missing naming section and a blank naming string both fall back to
            // DataHelper.DefaultComponentNaming; the override flag is updated only when the
            // section exists.
            if (itemNaming == null)
            {
                newNaming = DataHelper.DefaultComponentNaming;
            }
            else
            {
                newNaming = itemNaming.GetItemNamingTemplate();
                if (String.IsNullOrWhiteSpace(newNaming))
                {
                    newNaming = DataHelper.DefaultComponentNaming;
                }
                View.AllowOverrideComponentNaming = itemNaming.GetAllowOverride();
            }
            View.SelectedComponentNaming = newNaming;

            var vaultTemplate = ComponentLib.IComponentTemplateHelper.GetTargetVault(Template);
            if (vaultTemplate != null)
            {
                View.AllowOverrideVaults = vaultTemplate.GetAllowOverride();
            }
            // Built as a new list and assigned to View.Parameters only after every row has been
            // added.
            var parameters = new BindingList<ParameterWrapper>();
            var componentTypes = ComponentLib.IComponentTemplateHelper.GetComponentTypes(Template);
            for (int i = 0; i < componentTypes.GetCount(); i++)
            {
                IComponentTemplateComponentType componentType = ComponentLib.IComponentTemplateComponentTypeListHelper.Get(componentTypes, i);
                // Component types always appear as plain string rows, whatever data type they
                // store.
                parameters.Add(new ParameterWrapper
                {
                    Name = componentType.GetName(),
                    Description = componentType.GetDescription(),
                    DefaultValue = componentType.GetDefaultValue(),
                    Type = new ParamTypeWrapper(ParamType.eParamTypeString),
                    IsReadOnly = componentType.GetIsReadOnly(),
                    IsRequired = componentType.GetIsRequired(),
                    IsVisible = !componentType.GetIsHidden(),
                    SystemType = SystemType.ComponentType
                });
            }

            var modelLinks = ComponentLib.IComponentTemplateHelper.GetModelLinks(Template);
            for (int i = 0; i < modelLinks.GetCount(); i++)
            {
                IComponentTemplateModelLink modelLink = ComponentLib.IComponentTemplateModelLinkListHelper.Get(modelLinks, i);
                // The stored content-type GUID is converted to a parameter type that sets both the
                // row's type and its model-link system type.
                parameters.Add(new ParameterWrapper
                {
                    Name = modelLink.GetName(),
                    Description = modelLink.GetDescription(),
                    DefaultValue = modelLink.GetDefaultValue(),
                    Type = new ParamTypeWrapper(DataHelper.ContentTypeGUIDToParamType(modelLink.GetDataType())),
                    IsReadOnly = modelLink.GetIsReadOnly(),
                    IsRequired = modelLink.GetIsRequired(),
                    IsVisible = !modelLink.GetIsHidden(),

                    SystemType = DataHelper.GetModelLinkSystemType(DataHelper.ContentTypeGUIDToParamType(modelLink.GetDataType()))
                });
            }

            var paramList = ComponentLib.IComponentTemplateHelper.GetParameters(Template);
            for (int i = 0; i < paramList.GetCount(); i++)
            {
                IComponentTemplateParameter param = ComponentLib.IComponentTemplateParameterListHelper.Get(paramList, i);
                // The system type is decided by name alone: a parameter named exactly "Comment" or
                // "Description" becomes that system row, and any other name becomes a default row.
                var p = new ParameterWrapper
                {
                    Name = param.GetName(),
                    Description = param.GetDescription(),
                    DefaultValue = ComponentLib.IComponentTemplateParameterHelper.GetDefaultValue(param).GetAsString(),
                    DefinitionType = param.GetDefinitionType(),
                    DefinitionGUID = param.GetDefinitionGUID(),
                    IsReadOnly = param.GetIsReadOnly(),
                    IsRequired = param.GetIsRequired(),
                    IsVisible = !param.GetIsHidden(),

                    SystemType = GetParamSystemType(param.GetName()),
                };
                // Three cases resolve the type. Dictionary-backed parameters get a wrapper that
                // fetches values through the manager. Extended simple types keep their definition,
                // downgraded to string when the current vault lacks extended revision parameter
                // types. Everything else uses the type mapped from the stored type GUID.
                var pType = EDMSUtils.ParameterTypeGuidToType(param.GetParamType());
                if (EDMSUtils.IsDictionaryParameterDefinition(pType, p.DefinitionType, p.DefinitionGUID))
                {
                    // The lambda reads the DictionariesManager property each time it runs, so a
                    // manager replaced by a later Load is the one used.
                    p.Type = new ParamTypeDictionaryWrapper(p.DefinitionGUID, () => DictionariesManager);
                }
                else if (EDMSUtils.IsExtendedSimpleTypeParameterDefinition(pType, p.DefinitionType, p.DefinitionGUID))
                {
                    // Verify that Vault supports Extended Revision Parameter Types
                    pType = Utils.IsExtendedRevisionParameterTypesSupported(CurrentVault)
                        ? EDMSUtils.ParameterTypeGuidToType(p.DefinitionGUID)
                        : ParamType.eParamTypeString;
                    p.Type = new ParamTypeWrapper(pType, p.DefinitionType, p.DefinitionGUID);
                }
                else
                {
                    p.Type = new ParamTypeWrapper(pType);
                }
                parameters.Add(p);
            }
           
            // Appends any of the five system rows the template lacked; a template with no
            // component types, model links or parameters ends up with exactly these five rows.
            ValidateSystemParameter(parameters);

            View.Parameters = parameters;
        }

        /// <summary>
        /// Adding system parameters.
        /// </summary>
        /// <param name="dataSourceParameters"></param>
        private void ValidateSystemParameter(ICollection<ParameterWrapper> dataSourceParameters)
        {
            // Each check looks for any row of that system type, not for the row's name, so a
            // renamed footprint row still counts and no duplicate is added.
            if (!dataSourceParameters.Any(p => p.SystemType == SystemType.ModelLink_Footprint))
            {
                dataSourceParameters.Add(new ParameterWrapper
                {
                    Name = ParameterPcbLib,
                    Type = new ParamTypeWrapper(ParamType.eParamTypeModelLinkFootprint),
                    SystemType = SystemType.ModelLink_Footprint,
                    IsVisible = true
                });
            }
            if (dataSourceParameters.All(p => p.SystemType != SystemType.ModelLink_Symbol))
            {
                dataSourceParameters.Add(new ParameterWrapper
                {
                    Name = ParameterSchLib,
                    Type = new ParamTypeWrapper(ParamType.eParamTypeModelLinkSymbol),
                    SystemType = SystemType.ModelLink_Symbol,
                    IsVisible = true
                });
            }
            if (dataSourceParameters.All(p => p.SystemType != SystemType.ComponentType))
            {
                dataSourceParameters.Add(new ParameterWrapper
                {
                    Name = ParameterComponentType,
                    Type = new ParamTypeWrapper(ParamType.eParamTypeString),
                    SystemType = SystemType.ComponentType,
                    IsVisible = true
                });
            }
            // Comment and Description are added as multi-line text, the two model links with their
            // link types, and ComponentType as a plain string.
            if (dataSourceParameters.All(p => p.SystemType != SystemType.Parameter_Comment))
            {
                dataSourceParameters.Add(new ParameterWrapper
                {
                    Name = ParameterComment,
                    Type = new ParamTypeWrapper(ParamType.eParamTypeMultiLineText),
                    SystemType = SystemType.Parameter_Comment,
                    IsVisible = true
                });
            }
            if (dataSourceParameters.All(p => p.SystemType != SystemType.Parameter_Description))
            {
                dataSourceParameters.Add(new ParameterWrapper
                {
                    Name = ParameterDescription,
                    Type = new ParamTypeWrapper(ParamType.eParamTypeMultiLineText),
                    SystemType = SystemType.Parameter_Description,
                    IsVisible = true
                });
            }
        }

        /// <summary>
        /// A C# string switch compares exactly and is case-sensitive, so "comment" in lower case
        /// maps to Default.
        /// </summary>
        private SystemType GetParamSystemType(string paramName)
        {
            switch (paramName)
            {
                case ParameterComment:
                    return SystemType.Parameter_Comment;
                case ParameterDescription:
                    return SystemType.Parameter_Description;
                default:
                    return SystemType.Default;
            }
        }

        /// <summary>
        /// Fills the lifecycle and revision maps from the current vault and passes them to the
        /// view, then sets the view's selections and override flags from the template. With no
        /// current vault the maps stay empty and the view's lists are not reloaded, but the
        /// template-driven selections are still applied.
        /// </summary>
        private void LoadVaultData()
        {
            lifecycleData.Clear();
            revisionData.Clear();
            if (CurrentVault != null)
            {
                // One flag set and one async context serve both vault queries below.
                TEDMS_VaultFlagSet flagSet = new TEDMS_VaultFlagSet(new TEDMS_VaultFlag[]
                {
                    TEDMS_VaultFlag.IEDMS_VaultFlag_direct_vault_query,
                    new TEDMS_VaultFlag()
                });
                IEDM_AsyncContext context = IEDMS_VaultHelper.CreateAsyncContext(CurrentVault);
                IULB_LifeCycleDefinitionsResult allLifeCycleDefinitions =
                    IEDMS_VaultHelper.GetAllLifeCycleDefinitions(CurrentVault, flagSet, null, context);
                IInterfaceList lifeCycleDefinitions =
                    IULB_LifeCycleDefinitionsResultHelper.GetLifeCycleDefinitions(allLifeCycleDefinitions);
                IEDM_AsyncResultHelper.GetOutput(allLifeCycleDefinitions).GetSuccess();

                for (int i = 0; i < lifeCycleDefinitions.GetCount(); i++)
                {
                    IULB_LifeCycleDefinition lifeCycleDefinition =
                        lifeCycleDefinitions.Get(i) as IULB_LifeCycleDefinition;
                    // A definition is skipped when it is controlled per content type and has no
                    // link to the content type given here, or when its HRID is already in the map,
                    // which keeps the first of any duplicates.
                    if ((lifeCycleDefinition.GetControlPerContentType() &&
                         IULB_LifeCycleDefinitionHelper.FindContentTypeLink(lifeCycleDefinition,
                             "CB3C11C4-E317-11DF-B822-12313F0024A2") == null) || lifecycleData.ContainsKey(lifeCycleDefinition.GetHRID()))
                    {
                        continue;
                    }

                    lifecycleData.Add(lifeCycleDefinition.GetHRID(), lifeCycleDefinition.GetGUID());
                }
                var allRevNamingSchemes = IULB_RevisionNamingSchemesResultHelper.GetRevisionNamingSchemes(
                    IEDMS_VaultHelper.GetAllRevisionNamingSchemes(CurrentVault, flagSet, null, context));
                for (int j = 0; j < allRevNamingSchemes.GetCount(); j++)
                {
                    IULB_RevisionNamingScheme rns = allRevNamingSchemes.Get(j) as IULB_RevisionNamingScheme;
                    // Uses the same filter and content type as the lifecycle loop, with the same
                    // first-HRID-wins rule.
                    if ((rns.GetControlPerContentType() &&
                         IULB_RevisionNamingSchemeHelper.FindContentTypeLink(rns,
                             "CB3C11C4-E317-11DF-B822-12313F0024A2") == null) || revisionData.ContainsKey(rns.GetHRID()))
                    {
                        continue;
                    }

                    revisionData.Add(rns.GetHRID(), rns.GetGUID());
                }
                View.LoadLifeCycleDefinitions(lifecycleData);
                View.LoadRevisionNaming(revisionData);
            }

            // These run whether or not a vault is connected, so a selected GUID may refer to an
            // entry that is not in the view's lists.
            var lifecyleDefinition = ComponentLib.IComponentTemplateHelper.GetLifecycleDefinition(Template);
            if (lifecyleDefinition != null)
            {
                View.AllowOverrideLifecycle = lifecyleDefinition.GetAllowOverride();
                View.SelectedLifeCycleDefinition = lifecyleDefinition.GetLifecycleDefinitionGUID();
            }

            var revisionSchema = ComponentLib.IComponentTemplateHelper.GetRevisionNamingScheme(Template);
            if (revisionSchema != null)
            {
                View.AllowOverrideRevisionNaming = revisionSchema.GetAllowOverride();
                View.SelectedRevisionNaming = revisionSchema.GetRevisionNamingSchemeGUID();
            }

            var folder = ComponentLib.IComponentTemplateHelper.GetDefaultFolder(Template);
            if (folder != null)
            {
                View.AllowOverrideDefaultFolder = folder.GetAllowOverride();
                View.SelectedDefaultFolder = folder.GetDefaultFolderGUID();
            }
        }

        /// <summary>
        /// Rebuilds the installed-vault list, picks the current vault and then reloads vault data.
        /// The vault is matched first by the template's vault GUID, then by a GUID read from a
        /// .Info file beside currentFilePath, both ignoring case; if neither matches it stays null.
        /// With no installed vaults, the current vault and the view's vault fields are left as they
        /// were.
        /// </summary>
        private void LoadVaults()
        {
            //load list of vaults
            IEDMS_VaultManager vaultManager = EDP.Utils.GetVaultManager();
            int count = vaultManager.GetInstalledVaultCount();
            vaults.Clear();
            for (int i = 0; i < count; i++)
            {
                var vault = IEDMS_VaultManagerHelper.GetInstalledVault(vaultManager, i);
                if (vault != null)
                {
                    vaults.Add(vault);
                }
            }

            if (vaults.Count > 0)
            {
                // Reset before matching, so a vault chosen earlier does not survive a template
                // that points somewhere else.
                CurrentVault = null;
                if (CurrentVault == null)
                {
                    if (!string.IsNullOrEmpty(Template.GetVaultGUID()))
                    {
                        CurrentVault = vaults.FirstOrDefault(i =>
                            string.Equals(i.GetVaultGUID(), Template.GetVaultGUID(),
                                StringComparison.InvariantCultureIgnoreCase));
                    }
                }

                if (CurrentVault == null)
                {
                    string vaultGuid = ExtractVaultGuidFromInfoFile(currentFilePath);
                    if (!string.IsNullOrWhiteSpace(vaultGuid))
                    {
                        CurrentVault =
                            vaults.FirstOrDefault(i => i.GetVaultGUID().Equals(vaultGuid, StringComparison.InvariantCultureIgnoreCase));
                    }
                }

                // The view receives both the vault object and its HRID, or an empty string when
                // none matched.
                View.CurrentVault = CurrentVault;
                View.SelectedVault = CurrentVault != null ? CurrentVault.GetHRID() : string.Empty;
            }
            LoadVaultData();
        }        
        
        /// <summary>
        /// Takes the first file in the folder whose name ends with ".Info" (case-sensitive) and
        /// looks for a line holding a backslash plus this file's name, then reads the 36 characters
        /// after "VaultGUID=". For a file named A.CMPT, a line containing "\A.CMPT" followed by
        /// "VaultGUID=" and a GUID yields that GUID. An empty path, no match or any exception gives
        /// an empty string.
        /// </summary>
        private string ExtractVaultGuidFromInfoFile(string currentFilePath)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(currentFilePath))
                {
                    return string.Empty;
                }

                string fileName = Path.GetFileName(currentFilePath);
                string infoFile = Directory.GetFiles(Path.GetDirectoryName(currentFilePath)).FirstOrDefault(i => Path.GetFileName(i).EndsWith(".Info"));
                if (infoFile != null)
                {
                    string guidPrefix = "VaultGUID=";
                    string[] strings = File.ReadAllLines(infoFile);
                    foreach (var s in strings)
                    {
                        if (s.Contains(@"\"+fileName))
                        {
                            int indexOf = s.IndexOf(guidPrefix, StringComparison.Ordinal);
                            if (indexOf >= 0)
                            {
                                // Substring throws when fewer than 36 characters follow the
                                // prefix; the catch below turns that into an empty result.
                                string vaultGUID = s.Substring(indexOf + guidPrefix.Length, 36);
                                if (Guid.TryParse(vaultGUID, out var guid))
                                {
                                    // Returned in Guid's default lower-case hyphenated form, which
                                    // works because LoadVaults compares ignoring case.
                                    return guid.ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }

            return string.Empty;
        }

        /// <summary>
        /// Copies one grid row into a template parameter. The data type name and the type GUID both
        /// come from the row's VirtualType, and visibility is stored inverted as the hidden flag.
        /// </summary>
        private void UpdateParameter(IComponentTemplateParameter parameter, ParameterWrapper updatedParameter)
        {
            parameter.SetName(updatedParameter.Name);
            parameter.SetDataType(updatedParameter.Type.VirtualType.ToString());
            parameter.SetParamType(EDMSUtils.ParameterTypeToTypeGuid(updatedParameter.Type.VirtualType));
            parameter.SetDescription(updatedParameter.Description);
            parameter.SetIsReadOnly(updatedParameter.IsReadOnly);
            parameter.SetIsHidden(!updatedParameter.IsVisible);
            parameter.SetIsRequired(updatedParameter.IsRequired);
            ComponentLib.IComponentTemplateParameterHelper.GetDefaultValue(parameter).SetAsString(updatedParameter.DefaultValue);
            parameter.SetDefinitionType(updatedParameter.Type.DefinitionType);
            parameter.SetDefinitionGUID(updatedParameter.Type.DefinitionGuid);
        }

        /// <summary>
        /// Model links store the content-type GUID of the row's RealType rather than a type name.
        /// </summary>
        private void UpdateModelLink(IComponentTemplateModelLink modelLink, ParameterWrapper updatedParameter)
        {
            modelLink.SetName(updatedParameter.Name);
            modelLink.SetDataType(DataHelper.ParamTypeToContnetTypeGUID(updatedParameter.Type.RealType));
            modelLink.SetDescription(updatedParameter.Description);
            modelLink.SetIsReadOnly(updatedParameter.IsReadOnly);
            modelLink.SetIsHidden(!updatedParameter.IsVisible);
            modelLink.SetIsRequired(updatedParameter.IsRequired);
            modelLink.SetDefaultValue(updatedParameter.DefaultValue);
        }

        /// <summary>
        /// Component types store the name of the row's RealType as their data type.
        /// </summary>
        private void UpdateComponentType(IComponentTemplateComponentType componentType, ParameterWrapper updatedParameter)
        {
            componentType.SetName(updatedParameter.Name);
            componentType.SetDataType(updatedParameter.Type.RealType.ToString());
            componentType.SetDescription(updatedParameter.Description);
            componentType.SetIsReadOnly(updatedParameter.IsReadOnly);
            componentType.SetIsHidden(!updatedParameter.IsVisible);
            componentType.SetIsRequired(updatedParameter.IsRequired);
            componentType.SetDefaultValue(updatedParameter.DefaultValue);
        }

        /// <summary>
        /// Loads a .cmpt or .cmplib file, with the extension checked ignoring case, into the shared
        /// template and refreshes the view. In import mode, any vault, item or revision GUID that
        /// was non-empty before loading is put back, so the document keeps its vault identity. A
        /// failed load returns false; any exception, including an unknown extension, is shown as an
        /// error and also returns false.
        /// </summary>
        private bool Load(string filePath, bool import = false)
        {
            try
            {
                // Captured before loading because the load below can replace them.
                string vaultGUID = Template.GetVaultGUID();
                string itemGUID = Template.GetItemGUID();
                string revisionGUID = Template.GetRevisionGUID();
                if (Path.GetExtension(filePath).Equals(".cmpt", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!Template.LoadComponentTemplateFromFile(filePath))
                    {
                        return false;
                    }
                }
                else if (Path.GetExtension(filePath).Equals(".cmplib", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!Template.LoadComponentTemplateFromCmpLibFile(filePath))
                    {
                        return false;
                    }
                }
                else
                {
                    throw new Exception("Invalid file extension.");
                }
                // Rebuilt for the loaded template's vault before UpdateUI hands it to the view.
                DictionariesManager = new DictionariesManager(Template.GetVaultGUID());
                if (import)
                {
                    // Only imports move currentFilePath; a normal load leaves it at the last save
                    // or import.
                    currentFilePath = filePath;
                    if (!string.IsNullOrEmpty(vaultGUID))
                    {
                        Template.SetVaultGUID(vaultGUID);
                    }
                    if (!string.IsNullOrEmpty(itemGUID))
                    {
                        Template.SetItemGUID(itemGUID);
                    }
                    if (!string.IsNullOrEmpty(revisionGUID))
                    {
                        Template.SetRevisionGUID(revisionGUID);
                    }
                }

                // Freshly loaded content counts as unmodified; the import handler sets the flag
                // again afterwards.
                ServerDocument.SetModified(false);
                UpdateUI();
                return true;
            }
            catch (Exception ex)
            {
                DialogHelper.ShowError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The host document's bare file name keys its messages in the message panel; the result is
        /// null when no document is attached.
        /// </summary>
        string GetDocumentFileName()
        {
            return Path.GetFileName(ServerDocument?.GetFileName());
        }

        /// <summary>
        /// The template's naming string, or null when the section is missing, goes to the
        /// design-data validator; a rejection is reported as a fatal message.
        /// </summary>
        private bool ValidateNamingScheme(IDXPMessagesManager messagesManager)
        {
            var templateItemNaming = Template?.GetItemNamingTemplate()?.GetItemNamingTemplate();
            bool scheme = DXP.GlobalVars.EDesignData.ValidateNamingScheme(templateItemNaming);
            if (!scheme)
            {
                string message = $"Component naming scheme should contain enumerated token (like {DataHelper.DefaultComponentNaming})";
                ReportFatalError(messagesManager, message);
            }
            return scheme;
        }

        /// <summary>
        /// A dictionary-typed parameter passes when dictionaries are unavailable or not allowed,
        /// when its default is empty, or when the dictionary for its definition GUID accepts the
        /// default. An extended simple type passes only if the current vault supports such types
        /// and the definition maps to a non-string type. Any other parameter passes.
        /// </summary>
        private bool ValidateTemplateParameter(IDXPMessagesManager messagesManager, IComponentTemplateParameter parameter)
        {
            if (EDMSUtils.IsDictionaryParameterDefinition(parameter.GetParamType(), parameter.GetDefinitionType(), parameter.GetDefinitionGUID()))
            {
                if (DictionariesManager == null || !DictionariesManager.IsDictionariesSupportedAndAllowed)
                {
                    return true;
                }

                string defaultValue = ComponentLib.IComponentTemplateParameterHelper.GetDefaultValue(parameter)?.GetAsString();

                bool valueValidated = string.IsNullOrEmpty(defaultValue) || DictionariesManager.ValidateValue(parameter.GetDefinitionGUID(), defaultValue);

                if (!valueValidated)
                {
                    var errorMessage = $"Parameter \"{parameter.GetName()}\" has an unacceptable value: {defaultValue}";
                    ReportFatalError(messagesManager, errorMessage);
                }
                return valueValidated;
            }
            if (EDMSUtils.IsExtendedSimpleTypeParameterDefinition(parameter.GetParamType(), parameter.GetDefinitionType(), parameter.GetDefinitionGUID()))
            {
                bool isSupported =
                    Utils.IsExtendedRevisionParameterTypesSupported(CurrentVault) &&
                    EDMSUtils.ParameterTypeGuidToType(parameter.GetDefinitionGUID()) != ParamType.eParamTypeString;
                if (!isSupported)
                {
                    string errorMessage = $"Parameter \"{parameter.GetName()}\" has unsupported type";
                    ReportFatalError(messagesManager, errorMessage);
                }
                return isSupported;
            }
            return true;
        }

        private void ReportFatalError(IDXPMessagesManager messagesManager, string errorMessage)
        {
            // With no messages manager nothing is shown, but the caller still gets its validation
            // result.
            messagesManager?.AddMessage("[Fatal Error]", errorMessage,
                "Component Template Validator",
                GetDocumentFileName(),
                "",
                "",
                DXPConstant.ImageIndexErrorLevels[3],
                false, "", "");
        }

        /// <summary>
        /// Checks every parameter without stopping at the first failure: the validation call comes
        /// before "&amp;&amp; result", so each invalid parameter gets its own message.
        /// </summary>
        private bool ValidateTemplateParameters(IDXPMessagesManager messagesManager)
        {
            var parameters = ComponentLib.IComponentTemplateHelper.GetParameters(Template);
            if (parameters == null)
            {
                return true;
            }
            bool result = true;
            for (int i = parameters.GetCount(), j = 0; j < i; j++)
            {
                IComponentTemplateParameter parameter = ComponentLib.IComponentTemplateParameterListHelper.Get(parameters, j);
                result = ValidateTemplateParameter(messagesManager, parameter) && result;
            }
            return result;
        }

        /// <summary>
        /// A section locked against override must hold a value, so an empty naming or folder with
        /// override off fails. Both checks run even after one fails, so both messages can appear.
        /// </summary>
        private bool ValidateReadonlyParameters(IDXPMessagesManager messagesManager)
        {
            bool ValidateReadonlyParameter(string value, bool allowOverride, string parameterName)
            {
                if (allowOverride || !string.IsNullOrEmpty(value))
                {
                    return true;
                }
                string errorMessage =
                    $"Field \"{parameterName}\" cannot be empty if it is blocked for editing";
                ReportFatalError(messagesManager, errorMessage);
                return false;
            }

            var result = true;
            var namingTemplate = Template?.GetItemNamingTemplate();
            if (namingTemplate != null)
            {
                result &= ValidateReadonlyParameter(namingTemplate.GetItemNamingTemplate(),
                    namingTemplate.GetAllowOverride(), @"Component Naming");
            }

            var defaultFolder = Template?.GetDefaultFolder();
            if (defaultFolder != null)
            {
                result &= ValidateReadonlyParameter(defaultFolder.GetDefaultFolderGUID(),
                    defaultFolder.GetAllowOverride(), @"Default Folder");
            }
            return result;
        }

        /// <summary>
        /// Hooks every host-document event to this presenter; it does nothing when no document is
        /// attached, and each call adds another set of handlers.
        /// </summary>
        public void SubscribeToServerEvents()
        {
            if (ServerDocument != null)
            {
                this.ServerDocument.OnFileSave += this.ServerDocument_OnFileSave;
                this.ServerDocument.OnFileLoad += this.ServerDocument_OnFileLoad;
                this.ServerDocument.OnLinkToVault += this.ServerDocument_OnLinkToVault;
                this.ServerDocument.OnSetVaultGuid += this.ServerDocument_OnSetVaultGuid;
                this.ServerDocument.OnSetItemGuid += this.ServerDocument_OnSetItemGuid;
                this.ServerDocument.OnSetRevisionGuid += this.ServerDocument_OnSetRevisionGuid;
                this.ServerDocument.OnGetVaultGuid += this.ServerDocument_OnGetVaultGuid;
                this.ServerDocument.OnGetItemGuid += this.ServerDocument_OnGetItemGuid;
                this.ServerDocument.OnGetRevisionGuid += this.ServerDocument_OnGetRevisionGuid;
                this.ServerDocument.OnImport += this.ServerDocument_OnImport;
                this.ServerDocument.OnExport += this.ServerDocument_OnExport;
                this.ServerDocument.OnValidate += this.ServerDocument_OnValidate;
            }
        }

        /// <summary>
        /// All three GUIDs go straight into the template. They reach the file on the next save,
        /// where a known current vault's GUID replaces the vault GUID.
        /// </summary>
        public void ServerDocument_OnLinkToVault(object sender, ServerDocumentLinkToVaultEventArgs e)
        {
            Template.SetVaultGUID(e.VaultGUID);
            Template.SetItemGUID(e.ItemGUID);
            Template.SetRevisionGUID(e.RevisionGUID);
        }

        public void ServerDocument_OnSetVaultGuid(object sender, string guid)
        {
            Template.SetVaultGUID(guid);
        }

        public void ServerDocument_OnSetItemGuid(object sender, string guid)
        {
            Template.SetItemGUID(guid);
        }
        
        public void ServerDocument_OnSetRevisionGuid(object sender, string guid)
        {
            Template.SetRevisionGUID(guid);
        }

        public string ServerDocument_OnGetVaultGuid(object sender)
        {
            return Template.GetVaultGUID();
        }

        /// <summary>
        /// Clears this document's earlier messages and runs all three checks separately, so every
        /// problem is listed. The message view opens only when something failed.
        /// </summary>
        public bool ServerDocument_OnValidate(object sender)
        {
            IDXPMessagesManager messagesManager = DXP.GlobalVars.DXPWorkSpace?.DM_MessagesManager();
            messagesManager?.ClearMessagesForDocument(GetDocumentFileName());
            bool result1 = ValidateNamingScheme(messagesManager);
            bool result2 = ValidateTemplateParameters(messagesManager);
            bool result3 = ValidateReadonlyParameters(messagesManager);
            bool result = result1 && result2 && result3;
            if (!result)
            {
                DXP.GlobalVars.DXPWorkSpace?.DM_ShowMessageView();
            }

            return result;
        }

        public string ServerDocument_OnGetItemGuid(object sender)
        {
            return Template.GetItemGUID();
        }

        public string ServerDocument_OnGetRevisionGuid(object sender)
        {
            return Template.GetRevisionGUID();
        }

        /// <summary>
        /// Only "cmpt" and "cmplib", given without a dot and in any case, start the view's import;
        /// other extensions are ignored.
        /// </summary>
        public void ServerDocument_OnImport(object sender, string @extension)
        {
            if (@extension.Equals("cmpt", StringComparison.InvariantCultureIgnoreCase) || @extension.Equals("cmplib", StringComparison.InvariantCultureIgnoreCase))
            {
                View.Import(@extension);
            }
        }

        public void ServerDocument_OnExport(object sender, EventArgs e)
        {
            View.Export();
        }

        /// <summary>
        /// The result of Load tells the host whether the file counts as loaded.
        /// </summary>
        private void ServerDocument_OnFileLoad(object sender, ServerDocumentEventArgs e)
        {
            e.IsValid = Load(e.FileName);
        }

        /// <summary>
        /// A blank file name marks the event invalid and then throws, while a failing SaveToFile
        /// only marks it invalid.
        /// </summary>
        private void ServerDocument_OnFileSave(object sender, ServerDocumentEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(e.FileName))
            {
                if (!SaveToFile(e.FileName))
                {
                    e.IsValid = false;
                    return;
                }
                e.IsValid = true;
                return;
            }
            e.IsValid = false;
            throw new ArgumentException("ServerDocument_OnFileSave: FileName is empty");
        }
        /// <summary>
        /// Reacts only to system notifications with codes 24 and 25 by refreshing the view's
        /// controls and reloading vault data. The vault list and current vault are not re-read, so
        /// LoadVaultData queries whatever vault is already current.
        /// </summary>
        public void PropagateDxpNotification(INotification notification)
        {
            string notificationType = (notification as ITypedNotification)?.GetNotificationType();
            // A notification that is not typed gets code 0 here and a null type, so the type check
            // below returns.
            int notificationCode = (notification as ITypedNotification)?.GetNotificationCode() ?? 0;
            if (notificationType != "melnotro.dxp.system")
            {
                return;
            }
            const int loggedIn = 24;
            const int loggedOut = 25;
            switch (notificationCode)
            {
                case loggedIn:
                case loggedOut:
                    View?.UpdateControls();
                    LoadVaultData();
                    break;
            }
        }

        /// <summary>
        /// Shows an information dialog; SaveToFile also uses it to report exceptions.
        /// </summary>
        public void ShowMessage(string message)
        {
            DialogHelper.ShowInfo(message);
        }

    }
}
