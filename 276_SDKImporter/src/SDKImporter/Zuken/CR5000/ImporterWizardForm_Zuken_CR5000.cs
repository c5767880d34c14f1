/*
 * Runs a step-by-step import wizard for Zuken CR5000 board, library and schematic data on top of
 * the base ImporterWizardForm. InitWizardController registers each tab page as a named step, and
 * the Shown handler moves to the first step. CompleteCurrentStep then maps each step's name back
 * to WizardStepEnum and dispatches: it loads documents, copies option values between the controls
 * and projectManager.Options, and starts the import. The projectManager taken from the controller
 * is the shared state, because the option methods and the layer-map popup menus both read and
 * write its Options and Project objects. Right-clicking either layer-map grid opens a menu that
 * saves or loads that map through a file dialog.
 */
using Melnotro.Common;
using Melnotro.ServiceComponents.Zuken.CR5000;
using Melnotro.ServiceComponents.Zuken.CR5000.PCB;
using Melnotro.ServiceComponents.Zuken.CR5000.SCH;
using CRLib;
using CRLib.PCB;
using CRLib.SCH;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Importer_Zuken_CR5000;
using SDKImporter.UI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using static SDKImporter.Common.EnumUtils;
using static SDKImporter.Common.NameAttribute;
using static SDKImporter.Zuken.CR5000.PCB.LayerUtilites;
using static SDKImporter.GlobalVars;
using LayerUtilites = SDKImporter.Zuken.CR5000.PCB.LayerUtilites;

namespace SDKImporter.Zuken.CR5000
{
    public partial class ImporterWizardForm_Zuken_CR5000 : ImporterWizardForm
    {
        /// <summary>
        /// Reference to the project manager this instance is associated with. Can be null if the form was created with the parameterless constructor.
        /// </summary>
        private ProjectManager projectManager;

        /// <summary>
        /// The Importer controller.
        /// </summary>
        private ImporterController_Zuken_CR5000 ZukenImporterController => (ImporterController_Zuken_CR5000)ImporterController;

        #region Constants
        /// <summary>
        /// Messages shown by the four layer-map menu handlers; the two "not" messages are followed
        /// by a newline and the exception message.
        /// </summary>
        private const string StringDone = "Layer mapping was loaded successfully.";
        private const string StringSaved = "Layer mapping was saved successfully.";
        private const string StringNotDone = "Layer mapping was not loaded successfully.";
        private const string StringNotSaved = "Layer mapping was not saved successfully.";

        #endregion
        /// <summary>
        /// Both menus are created together by InitPopupMenu, and this field doubles as the "already
        /// initialised" flag checked in InitWizardController.
        /// </summary>
        private DXPopupMenu boardPopupMenu;     //Layer mapping popup menu
        private DXPopupMenu footprintPopupMenu; //Layer mapping popup menu

        #region Constructor

        /// <summary>
        /// With this constructor projectManager stays null, so any handler below that reads
        /// projectManager.Options or projectManager.Project would throw a NullReferenceException.
        /// </summary>
        public ImporterWizardForm_Zuken_CR5000()
        {
            InitializeComponent();
        }

        public ImporterWizardForm_Zuken_CR5000(ImporterController importerController)
            : base(importerController)
        {
            InitializeComponent();

            // The cast assumes the controller's ProjectManager is this importer's concrete
            // ProjectManager type; any other type throws InvalidCastException here, during
            // construction.
            projectManager = (ProjectManager)ZukenImporterController.ProjectManager;
        }

        #endregion

        #region Overridden base members

        public override void InitWizardController(bool showIntro)
        {
            base.InitWizardController(showIntro);

            // The null check keeps InitPopupMenu to one run, so repeated wizard initialisation
            // does not attach GridControl_MouseUp twice and open two menus per right-click.
            if (boardPopupMenu == null)
            {
                InitPopupMenu();
            }

            // The Intro page is a step only when requested; otherwise DesignFiles becomes the
            // first step that the Shown handler advances to.
            if (showIntro)
            {
                WizardController.Steps.Add(WizardStepEnum.Intro.Name()).Page = tabPage_Intro;
            }
            // The order of these Add calls is the order the wizard walks through the pages. Each
            // step is named by WizardStepEnum.Name(), and WizardStepToWizardStepEnum turns that
            // name back into the enum, so the two must stay in agreement.
            WizardController.Steps.Add(WizardStepEnum.DesignFiles.Name()).Page = tabPage_BoardFiles;
            WizardController.Steps.Add(WizardStepEnum.LibraryFiles.Name()).Page = tabPage_FootprintFiles;
            WizardController.Steps.Add(WizardStepEnum.OptionsGeneral.Name()).Page = tabPage_OptionsGeneral;
            WizardController.Steps.Add(WizardStepEnum.OptionsSchematic.Name()).Page = tabPage_OptionsSchematic;
            WizardController.Steps.Add(WizardStepEnum.OptionsPCB.Name()).Page = tabPage_OptionsPCB;
            WizardController.Steps.Add(WizardStepEnum.LoadProgress.Name()).Page = tabPage_LoadProgress;
            WizardController.Steps.Add(WizardStepEnum.Log.Name()).Page = tabPage_Log;
            WizardController.Steps.Add(WizardStepEnum.Project.Name()).Page = tabPage_Project;
            WizardController.Steps.Add(WizardStepEnum.BoardLayerMap.Name()).Page = tabPage_BoardLayerMap;
            WizardController.Steps.Add(WizardStepEnum.FootprintLayerMap.Name()).Page = tabPage_FootprintsLayerMap;
            WizardController.Steps.Add(WizardStepEnum.ImportProgress.Name()).Page = tabPage_ImportProgress;
            WizardController.Steps.Add(WizardStepEnum.Finish.Name()).Page = tabPage_Finish;
        }

        private void ImporterWizardForm_Zuken_CR5000_Shown(object sender, EventArgs e)
        {
            // The first time after startup, we have to advance the wizard to the first step
            // (we do not want to start at position null). Notice that handling OnSelecting
            // does not work, since it is only invoked when the user pushes Next/Previous.

            if (WizardController.Steps.Current == null)
            {
                WizardController.Steps.Next();
            }

            // The tab control is made visible only after the wizard has been positioned on its
            // first step.
            tabControl_Wizard.Visible = true;
        }

        #endregion

        #region Private methods & properties

        /// <summary>
        /// Resolves a step through its Name string, the same string used when the step was added. A
        /// null step gives Unassigned, and Unassigned plus a message is also passed to
        /// EnumValueByName for names it cannot match.
        /// </summary>
        private WizardStepEnum WizardStepToWizardStepEnum(WizardStep step)
        {
            return step != null
                ? EnumValueByName(step.Name, WizardStepEnum.Unassigned, "Unknown WizardStepEnum : " + step.Name)
                : WizardStepEnum.Unassigned;
        }

        /// <summary>
        /// Both getter and setter trim, so " C:\Out " reads back as "C:\Out". Assigning null throws
        /// in value.Trim().
        /// </summary>
        private string OutputDir
        {
            get
            {
                return buttonEdit_OutputDir.Text.Trim();
            }

            set
            {
                buttonEdit_OutputDir.Text = value.Trim();
            }
        }

        /// <summary>
        /// Null or empty input is returned unchanged. Otherwise the text is trimmed first and then
        /// every character in Path.GetInvalidFileNameChars is dropped, so " my:proj " becomes
        /// "myproj". Because trimming comes first, "proj :" becomes "proj " and keeps its trailing
        /// space.
        /// </summary>
        private string NormalizeFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return fileName;

            var invalidChars = Path.GetInvalidFileNameChars();
            return new string(fileName.Trim().Where(x => !invalidChars.Contains(x)).ToArray());
        }

        /// <summary>
        /// Shows an open dialog when load is true and a save dialog otherwise, and returns the
        /// chosen path. Cancel returns string.Empty, which every caller tests with IsNullOrEmpty
        /// before touching any file.
        /// </summary>
        private string GetMapFileName(string mapKind, bool load = false)
        {
            FileDialog selectFile;
            if (load)
            {
                selectFile = new OpenFileDialog { Multiselect = false };
            }
            else
            {
                selectFile = new SaveFileDialog();
            }
            // Requiring an existing file applies only when loading; a save dialog may name a new
            // file.
            selectFile.CheckFileExists = load;
            selectFile.RestoreDirectory = true;
            selectFile.Filter = $"{mapKind} files (*.MAP)|*.MAP|All files (*.*)|*.*";
            // FilterIndex is 1-based, so 1 selects the "*.MAP" entry, the first pair in the filter
            // string.
            selectFile.FilterIndex = 1;
            if (selectFile.ShowDialog() == DialogResult.OK)
            {
                return selectFile.FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds the two right-click menus and attaches one MouseUp handler to both layer-map grid
        /// views. That handler tells the views apart by reference.
        /// </summary>
        protected virtual void InitPopupMenu()
        {
            boardPopupMenu = new DXPopupMenu();
            boardPopupMenu.Appearance.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            boardPopupMenu.Appearance.BorderColor = Melnotro.Controls.Style.DefaultBorderColor;
            boardPopupMenu.Items.Add(new DXMenuItem("Save board layer map", OnBoardSaveItemClick));
            boardPopupMenu.Items.Add(new DXMenuItem("Load board layer map", OnBoardLoadItemClick));

            footprintPopupMenu = new DXPopupMenu();
            footprintPopupMenu.Appearance.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            footprintPopupMenu.Appearance.BorderColor = Melnotro.Controls.Style.DefaultBorderColor;
            footprintPopupMenu.Items.Add(new DXMenuItem("Save footprint layer map", OnFootprintSaveItemClick));
            footprintPopupMenu.Items.Add(new DXMenuItem("Load footprint layer map", OnFootprintLoadItemClick));

            gridView_BoardLayerMap.MouseUp += new MouseEventHandler(GridControl_MouseUp);
            gridView_FootprintsLayerMap.MouseUp += new MouseEventHandler(GridControl_MouseUp);
        }

        /// <summary>
        /// Save order matters. The project's board map is first converted into
        /// projectManager.Options.BoardLayerMap, and only then does SaveLayersToFile write that
        /// options map, so the file takes what the conversion put there.
        /// </summary>
        private void OnBoardSaveItemClick(object sender, EventArgs e)
        {
            if (sender is DXMenuItem)
            {
                var fileName = GetMapFileName("Zuken board layer map");
                if (!string.IsNullOrEmpty(fileName))
                {
                    try
                    {
                        LayerUtilites.ConvertLayerMappingDataSourceToOptions(projectManager.Project.BoardLayerMap, projectManager.Options.BoardLayerMap);
                        projectManager.Options.SaveLayersToFile(projectManager.Options.BoardLayerMap, fileName);
                        global::DXP.GlobalVars.UIDialogManager.ShowInfo(StringSaved, Text);
                    }
                    catch (Exception ex)
                    {
                        // Errors are reported to the user and then rethrown, so the exception
                        // still leaves this click handler after the dialog closes.
                        global::DXP.GlobalVars.UIDialogManager.ShowError(StringNotSaved + "\n" + ex.Message, Text);
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Load runs in the opposite direction to save: the file fills Options.BoardLayerMap, and
        /// that is then converted into Project.BoardLayerMap.
        /// </summary>
        private void OnBoardLoadItemClick(object sender, EventArgs e)
        {

            if (sender is DXMenuItem)
            {
                var fileName = GetMapFileName("Zuken board layer map", true);
                if (!string.IsNullOrEmpty(fileName))
                {
                    try
                    {
                        projectManager.Options.LoadLayersFromFile(projectManager.Options.BoardLayerMap, fileName);
                        LayerUtilites.ConvertOptionsToLayerMappingDataSource(projectManager.Options.BoardLayerMap, projectManager.Project.BoardLayerMap);
                        global::DXP.GlobalVars.UIDialogManager.ShowInfo(StringDone, Text);
                    }
                    catch (Exception ex)
                    {
                        global::DXP.GlobalVars.UIDialogManager.ShowError(StringNotDone + "\n" + ex.Message, Text);
                        throw;
                    }
                }


            }
        }

        /// <summary>
        /// Same save sequence as the board handler, applied to the footprint maps of Project and
        /// Options.
        /// </summary>
        private void OnFootprintSaveItemClick(object sender, EventArgs e)
        {
            if (sender is DXMenuItem)
            {
                var fileName = GetMapFileName("Zuken footprint layer map");
                if (!string.IsNullOrEmpty(fileName))
                {
                    try
                    {
                        LayerUtilites.ConvertLayerMappingDataSourceToOptions(projectManager.Project.FootprintLayerMap, projectManager.Options.FootprintLayerMap);
                        projectManager.Options.SaveLayersToFile(projectManager.Options.FootprintLayerMap, fileName);
                        global::DXP.GlobalVars.UIDialogManager.ShowInfo(StringSaved, Text);
                    }
                    catch (Exception ex)
                    {
                        global::DXP.GlobalVars.UIDialogManager.ShowError(StringNotSaved + "\n" + ex.Message, Text);
                        throw;
                    }
                }
            }

        }

        /// <summary>
        /// Same load sequence as the board handler: file into Options.FootprintLayerMap, then
        /// converted into Project.FootprintLayerMap. A failure is shown and rethrown.
        /// </summary>
        private void OnFootprintLoadItemClick(object sender, EventArgs e)
        {

            if (sender is DXMenuItem)
            {
                var fileName = GetMapFileName("Zuken footprint layer map", true);
                if (!string.IsNullOrEmpty(fileName))
                {
                    try
                    {
                        projectManager.Options.LoadLayersFromFile(projectManager.Options.FootprintLayerMap, fileName);
                        LayerUtilites.ConvertOptionsToLayerMappingDataSource(projectManager.Options.FootprintLayerMap, projectManager.Project.FootprintLayerMap);
                        global::DXP.GlobalVars.UIDialogManager.ShowInfo(StringDone, Text);
                    }
                    catch (Exception ex)
                    {
                        global::DXP.GlobalVars.UIDialogManager.ShowError(StringNotDone + "\n" + ex.Message, Text);
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Only a right-button release opens a menu. The menu is placed at the current cursor
        /// position, converted into the owning grid control's client coordinates.
        /// </summary>
        private void GridControl_MouseUp(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Right) && (sender == this.gridView_BoardLayerMap))
            {
                MenuManagerHelper.ShowMenu(boardPopupMenu, UserLookAndFeel.Default, new SkinMenuManager(UserLookAndFeel.Default), this.grid_BoardLayerMap, this.grid_BoardLayerMap.PointToClient(Control.MousePosition));
            }
            if ((e.Button == MouseButtons.Right) && (sender == this.gridView_FootprintsLayerMap))
            {
                MenuManagerHelper.ShowMenu(footprintPopupMenu, UserLookAndFeel.Default, new SkinMenuManager(UserLookAndFeel.Default), this.grid_FootprintsLayerMap, this.grid_FootprintsLayerMap.PointToClient(Control.MousePosition));
            }
        }

        /// <summary>
        /// Maps the document's runtime type to a "." plus the extension GlobalVars gives for the
        /// kinds "PCB", "PCBLIB", "SCH" or "SCHLIB", testing in that order, so the first matching
        /// type wins. Any other type throws ZukenException. A null document fails every "is" test
        /// and then throws in document.GetType().
        /// </summary>
        private string GetDocumentExtension(CRLib.Document document)
        {
            if (document is PCBBoard)
            {
                return "." + GlobalVars.DocumentKindExtension("PCB");
            }

            if (document is PCBFootprintLibrary)
            {
                return "." + GlobalVars.DocumentKindExtension("PCBLIB");
            }

            if (document is SCHDocument)
            {
                return "." + GlobalVars.DocumentKindExtension("SCH");
            }

            if (document is SCHLibraryDocument)
            {
                return "." + GlobalVars.DocumentKindExtension("SCHLIB");
            }

            throw new ZukenException("Unknown document type: " + document.GetType());
        }

        /// <summary>
        /// Reads column 0 of the first root node in the project tree and passes it through
        /// NormalizeFileName. It therefore relies on the tree having at least one node whose first
        /// cell is non-null.
        /// </summary>
        private string ProjectName
        {
            get
            {
                TreeListNode node = treeList_Project.Nodes[0];
                string fileName = node.GetValue(node.TreeList.Columns[0]).ToString();

                return NormalizeFileName(fileName);
            }

        }

        /// <summary>
        /// The base step completion runs first, and the step-specific work follows it. Any
        /// exception from either propagates to the caller, but the finally block still turns all
        /// four buttons back on.
        /// </summary>
        protected override void CompleteCurrentStep(WizardStep step)
        {
            // Always prevent more interaction until the tool has responded
            button_Next.Enabled = false;
            button_Back.Enabled = false;
            button_Cancel.Enabled = false;
            button_Finish.Enabled = false;

            try
            {
                base.CompleteCurrentStep(step);

                switch (WizardStepToWizardStepEnum(step))
                {
                    // Documents are loaded before the log check boxes are copied into
                    // Options.ReportOption.
                    case WizardStepEnum.LoadProgress:
                        LoadDocuments();
                        SaveGeneralOptions();
                        break;

                    case WizardStepEnum.OptionsSchematic:
                        // The argument selects which group of controls ReadPCBAndSchematicOptions
                        // fills: 1 is the schematic page and 2 is the PCB page.
                        ReadPCBAndSchematicOptions(1);
                        break;

                    case WizardStepEnum.OptionsPCB:
                        ReadPCBAndSchematicOptions(2);
                        break;

                    case WizardStepEnum.ImportProgress:
                        // Options from the controls are saved before ImportLoaded runs.
                        SavePCBAndSchematicOptions();
                        ImportLoaded();
                        break;

                    case WizardStepEnum.Finish:
                        base.DialogResult = DialogResult.OK;
                        break;

                    // Steps that need no extra work are listed explicitly, so the default branch
                    // is reached only by an enum value missing from this list, and that throws.
                    case WizardStepEnum.Unassigned:
                    case WizardStepEnum.Intro:
                    case WizardStepEnum.DesignFiles:
                    case WizardStepEnum.LibraryFiles:
                    case WizardStepEnum.OptionsGeneral:
                    case WizardStepEnum.Log:
                    case WizardStepEnum.Project:
                    case WizardStepEnum.BoardLayerMap:
                    case WizardStepEnum.FootprintLayerMap:
                        break;

                    default:
                        throw new ArgumentOutOfRangeException(step.Name);
                }
            }
            finally
            {
                // Re-enable the interaction only when the background thread has finished its execution
                button_Next.Enabled = true;
                button_Back.Enabled = true;
                button_Cancel.Enabled = true;
                button_Finish.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the three report flags from Options into the log check boxes. SaveGeneralOptions
        /// performs the reverse copy.
        /// </summary>
        private void ReadGeneralOptions()
        {

            ImporterOptions options = projectManager.Options;

            //The same as on destination with the same name
            checkBox_LogErrors.Checked = options.ReportOption.Get_LogAllErrors();
            checkBox_LogWarnings.Checked = options.ReportOption.Get_LogAllWarnings();
            checkBox_LogEvents.Checked = options.ReportOption.Get_LogAllEvents();

        }

        /// <summary>
        /// Placeholder list entry shown when options.FontName is empty; it is always the first item
        /// in comboBox_Fonts.
        /// </summary>
        private string defaultFontName = "Default Melnotro Font";
        /// <summary>
        /// Each call first adds probe and power-port names found in the loaded schematics to
        /// Options, then calls LoadPreferences, and then fills one page of controls. A step value
        /// other than 1 or 2 changes no controls.
        /// </summary>
        private void ReadPCBAndSchematicOptions(int step)
        {

            UpdateOptionsBasedOnDocuments();

            ImporterOptions options = projectManager.Options;
            options.LoadPreferences();

            //SchematicOptions

            if (step == 1)
            {
                checkBox_ForcePassivePinTypes.Checked = options.ForcePassivePinTypes;

                checkBox_RecognizePowerPorts.Checked = options.RecognizePowerPorts;
                textBox_PowerPortsNames.Text = options.PowerPortsNames;
                // Each name text box is enabled only while its matching option flag is set.
                textBox_PowerPortsNames.Enabled = options.RecognizePowerPorts;

                checkBox_RecognizeProbes.Checked = options.RecognizeProbes;
                textBox_ProbesNames.Text = options.ProbesNames;
                textBox_ProbesNames.Enabled = options.RecognizeProbes;

                checkBox_UseCommonLibName.Checked = options.UseCommonLibrary;
                textBox_LibraryName.Text = options.LibraryName;
                textBox_LibraryName.Enabled = options.UseCommonLibrary;

                EditBox_Comment.Text = options.CommentFieldNames;

            }

            //PCBOptions

            if (step == 2)
            {
                textBox_TestPointNames.Text = options.TestPointNames;

                checkBox_HandleTemplateComps.Checked = options.HandleTemplateComps;
                textBox_TemplateCompNames.Text = options.TemplateCompNames;

                textBox_PMCharsATLayers.Text = options.PlusMinusLayerNames;
                checkBox_FixPMChars.Checked = options.FixPlusMinusChar;

                checkBox_UseDefaultLayerMapping.Checked = options.UseDefaultLayerMapping;

                //Create list of fonts
                comboBox_Fonts.Properties.BeginUpdate();
                // The list is cleared before it is rebuilt, so returning to this step does not
                // duplicate the font entries. BeginUpdate and EndUpdate batch the additions into
                // one refresh.
                comboBox_Fonts.Properties.Items.Clear();
                comboBox_Fonts.Properties.Items.Add(defaultFontName);
                FontCollection installedFonts = new InstalledFontCollection();

                foreach (FontFamily font in installedFonts.Families)
                {
                    comboBox_Fonts.Properties.Items.Add(font.Name);
                }
                comboBox_Fonts.Properties.EndUpdate();
                // An empty or null stored font name selects the placeholder entry; any other value
                // is selected by its exact name.
                if (string.IsNullOrEmpty(options.FontName))
                {
                    comboBox_Fonts.SelectedItem = defaultFontName;
                }
                else
                {
                    comboBox_Fonts.SelectedItem = options.FontName;
                }

            }
        }

        /// <summary>
        /// Walks every cell of every library in every SCHDocument of the project and feeds matching
        /// cell names to Options. One name can match both patterns and be added both as a probe and
        /// as a power port.
        /// </summary>
        private void UpdateOptionsBasedOnDocuments()
        {
            // reVCC matches a name that has one of the characters ], +, | or - followed by at
            // least one character and a later "V"; for example "+5V" matches as "+", "5", "V".
            // reProbes matches any name that contains "ict_sym".
            var reVCC = new Regex(@"([]\+|\-].+V.*)");
            var reProbes = new Regex(@"(.*ict_sym.*)");

            foreach (SCHDocument schematicDocument in projectManager.Project.Documents.OfType<SCHDocument>())
            {
                foreach (SCHLibrary schematicLibrary in schematicDocument.Libraries.Values)
                {
                    foreach (SCHCell schematicCell in schematicLibrary.Cells.Values)
                    {
                        if (reProbes.IsMatch(schematicCell.Name))
                        {
                            projectManager.Options.AddProbe(schematicCell.Name);
                        }
                        if (reVCC.IsMatch(schematicCell.Name))
                        {
                            projectManager.Options.AddVccPowerPort(schematicCell.Name);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Copies the three log check boxes into Options.ReportOption. It runs while the
        /// LoadProgress step completes.
        /// </summary>
        private void SaveGeneralOptions()
        {
            ImporterOptions options = projectManager.Options;

            // Save import log settings
            options.ReportOption.Set_LogAllErrors(checkBox_LogErrors.Checked);
            options.ReportOption.Set_LogAllWarnings(checkBox_LogWarnings.Checked);
            options.ReportOption.Set_LogAllEvents(checkBox_LogEvents.Checked);
        }


        #endregion

        #region Controls

        /// <summary>
        /// Designer-created controls follow. Several are used directly by the methods above, so
        /// renaming or removing them breaks those methods.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel main_TableLayoutPanel;
        private TableLayoutPanel sub_main_TableLayoutPanel;
        private Panel panel1;
        private SimpleButton button_Cancel;
        private SimpleButton button_Back;
        private SimpleButton button_Next;
        private SimpleButton button_Finish;
        private Panel panel_Header;
        private BindingSource bindingSource_BoardLayerMap;
        private BindingSource bindingSource_MelnotroLayer;
        private Panel panel_TabControl;
        private XtraTabControl tabControl_Wizard;
        private XtraTabPage tabPage_Intro;
        private XtraTabPage tabPage_BoardFiles;
        private TreeList treeList_DesignFiles;
        private TreeListColumn treeListColumn_DesignFile;
        private LabelControl labelBoardFilesCaption;
        private SimpleButton button_RemoveDesignFiles;
        private SimpleButton button_AddDesignFiles;
        private XtraTabPage tabPage_LoadProgress;
        private XtraTabPage tabPage_BoardLayerMap;
        private Melnotro.Controls.Grid.ExGridControl grid_BoardLayerMap;
        /// <summary>
        /// Compared by reference in GridControl_MouseUp to choose the board popup menu.
        /// </summary>
        private GridView gridView_BoardLayerMap;
        private GridColumn gridColumn_BoardLayerMap_ZukenLayer;
        private GridColumn gridColumn_BoardLayerMap_MelnotroLayer;
        private RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit_BoardMelnotroLayer;
        private GridView repositoryItemGridLookUpEditView_MelnotroLayer;
        private GridColumn gridColumn_MelnotroLayer;
        private GridColumn gridColumn_MelnotroLayerFamily;
        private GridColumn gridColumn_BoardLayerMap_ZukenLayerSortKey;
        private XtraTabPage tabPage_Project;
        private LabelControl labelOutoutDir;
        /// <summary>
        /// Text backing the OutputDir property, trimmed on every read and write.
        /// </summary>
        private ButtonEdit buttonEdit_OutputDir;
        /// <summary>
        /// Its first root node supplies the value that ProjectName normalises.
        /// </summary>
        private TreeList treeList_Project;
        private XtraTabPage tabPage_Finish;
        private Melnotro.Controls.Grid.ExGridView exGridView1;
        private LabelControl labelHeader;
        private TreeListColumn treeListColumnProjects;
        private XtraTabPage tabPage_ImportProgress;
        private ProgressBarControl progressBar_BuildProgress;
        private ProgressBarControl progressBar_LoadProgress;
        private ProgressBarControl progressBar_FullLoadProgress;
        private LabelControl label_BuildProgress;
        private LabelControl label_LoadProgress;
        private LabelControl label_FullLoadProgress;
        private FolderBrowserDialog folderBrowserDialog_OutputDir;
        private XtraTabPage tabPage_OptionsGeneral;
        private XtraTabPage tabPage_Log;
        private CheckEdit checkBox_LogEvents;
        private CheckEdit checkBox_LogWarnings;
        private CheckEdit checkBox_LogErrors;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        private TreeList treeList_Log;
        private TreeListColumn treeListColumn1;
        private LabelControl label_ImportProgress;
        private LabelControl label_FullImportProgress;
        private ProgressBarControl progressBar_ImportProgress;
        private ProgressBarControl progressBar_FullImportProgress;
        private Panel panel_HeaderImage;
        private Label label_IntroText;
        private Label label_IntroHeader;
        private Label label_FinishText;
        private Label label_FinishHeader;
        private Panel panel_IntroImage;
        private Panel panel_IntroImageHost;
        private Panel panel_FinishImage;
        private Panel panel_FinishImageHost;
        private BindingSource bindingSource_FootprintsLayerMap;
        private XtraTabPage tabPage_FootprintsLayerMap;
        private Melnotro.Controls.Grid.ExGridControl grid_FootprintsLayerMap;
        /// <summary>
        /// Compared by reference in GridControl_MouseUp to choose the footprint popup menu.
        /// </summary>
        private GridView gridView_FootprintsLayerMap;
        private GridColumn gridColumn_FootprintLayerMap_ZukenLayer;
        private GridColumn gridColumn_FootprintLayerMap_MelnotroLayer;
        private RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit_FootprintMelnotroLayer;
        private GridView gridView2;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private GridColumn gridColumn_FootprintLayerMap_ZukenLayerSortKey;
        private Melnotro.Controls.Grid.ExGridView exGridView2;
        private XtraTabPage tabPage_FootprintFiles;
        private TreeList treeList_LibraryFiles;
        private LabelControl labelFootprintFilesCaption;
        private SimpleButton button_RemoveLibraryFiles;
        private SimpleButton button_AddLibraryFiles;
        private TreeListColumn treeListColumn_LibraryFile;
        private XtraTabPage tabPage_OptionsPCB;
        private XtraTabPage tabPage_OptionsSchematic;
        private LabelControl labelControl6;
        private Label label_Font;
        private TextEdit EditBox_Comment;
        /// <summary>
        /// Filled in ReadPCBAndSchematicOptions with the placeholder entry followed by every
        /// installed font family name.
        /// </summary>
        private ComboBoxEdit comboBox_Fonts;
        private TextEdit textBox_TestPointNames;
        private Label label_PCBTestpointNames;
        private CheckEdit checkBox_HandleTemplateComps;
        private CheckEdit checkBox_UseDefaultLayerMapping;
        private LabelControl label_TemplateCompNames;
        private TextEdit textBox_TemplateCompNames;
        private LabelControl labelControl5;
        private CheckEdit checkBox_RecognizePowerPorts;
        private CheckEdit checkBox_ForcePassivePinTypes;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private CheckEdit checkBox_RecognizeProbes;
        private TextEdit textBox_ProbesNames;
        private Label label_SchematicProbeNames;
        private TextEdit textBox_PowerPortsNames;
        private Label label_PortNames;
        private LabelControl label_SchenaticLibName;
        private CheckEdit checkBox_UseCommonLibName;
        private TextEdit textBox_LibraryName;
        private LabelControl labelControl7;
        private LabelControl labelControl8;
        private LabelControl labelControl9;
        private CheckEdit checkBox_FixPMChars;
        private LabelControl label_PMCharsATLayers;
        private TextEdit textBox_PMCharsATLayers;

        #endregion
    }
}
