/*
 * Drives the steps of a multi-step import wizard: the user builds two file lists (design files and
 * library files), the files are loaded into projectManager.Project, and the user reviews the log,
 * the project tree, the options and the layer maps before the import runs. InitNewtStep decides
 * from the file extensions in the two tree lists which option and layer-map steps apply. It skips
 * any step that does not apply by moving to the neighbouring step in the direction of travel.
 * StepChangedHandler moves straight past the two progress steps, and UpdateWizardControls gates
 * the navigation buttons. The layer-map grids and the saved options all read and write the shared
 * projectManager, so documents must be loaded before the log, project and layer-map steps can show
 * anything.
 */
using Melnotro.Common.DesignData;
using Melnotro.Controls;
using CRLib;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using SDKImporter;
using SDKImporter.Zuken.CR5000;
using SDKImporter.Zuken.CR5000.PCB;
using SDKImporter.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SDKImporter.Zuken.CR5000;

public partial class ImporterWizardForm_Zuken_CR5000 : ImporterWizardForm
{
    /// <summary>
    /// Copies every option control into projectManager.Options and persists them. It only reads the
    /// controls, so ReadPCBAndSchematicOptions must already have filled them, or the defaults are
    /// what gets saved.
    /// </summary>
    private void SavePCBAndSchematicOptions()
    {
        ImporterOptions options = projectManager.Options;

        options.ForcePassivePinTypes = checkBox_ForcePassivePinTypes.Checked;
        options.RecognizePowerPorts = checkBox_RecognizePowerPorts.Checked;
        options.PowerPortsNames = textBox_PowerPortsNames.Text;

        options.RecognizeProbes = checkBox_RecognizeProbes.Checked;
        options.ProbesNames = textBox_ProbesNames.Text;

        options.UseCommonLibrary = checkBox_UseCommonLibName.Checked;
        options.LibraryName = textBox_LibraryName.Text;

        options.CommentFieldNames = EditBox_Comment.Text;
        options.TestPointNames = textBox_TestPointNames.Text;

        options.HandleTemplateComps = checkBox_HandleTemplateComps.Checked;
        options.TemplateCompNames = textBox_TemplateCompNames.Text;

        options.PlusMinusLayerNames = textBox_PMCharsATLayers.Text;
        options.FixPlusMinusChar = checkBox_FixPMChars.Checked;

        options.UseDefaultLayerMapping = checkBox_UseDefaultLayerMapping.Checked;

        // The saved board mapping is not the full current map. It is the current map with SubRange
        // applied against the map captured at load time, so what reaches the options depends on
        // how the two compare.
        LayerMappingDataSource actualBoardLayerMap = new LayerMappingDataSource();
        actualBoardLayerMap.AddRange(projectManager.Project.BoardLayerMap);
        actualBoardLayerMap.SubRange(projectManager.Project.BoardLayerMapOriginal);
        LayerUtilites.ConvertLayerMappingDataSourceToOptions(actualBoardLayerMap, options.BoardLayerMap);

        // The footprint map is reduced against its own original snapshot in the same way as the
        // board map above.
        LayerMappingDataSource actualFootprintLayerMap = new LayerMappingDataSource();
        actualFootprintLayerMap.AddRange(projectManager.Project.FootprintLayerMap);
        actualFootprintLayerMap.SubRange(projectManager.Project.FootprintLayerMapOriginal);
        LayerUtilites.ConvertLayerMappingDataSourceToOptions(actualFootprintLayerMap, options.FootprintLayerMap);

        // Choosing the placeholder default font entry is stored as an empty name, so the options
        // keep no specific font. Any other selection is stored verbatim.
        if ((string)comboBox_Fonts.SelectedItem == defaultFontName)
        {
            options.FontName = string.Empty;
        }
        else
        {
            options.FontName = (string)comboBox_Fonts.SelectedItem;
        }

        options.SavePreferences();
    }

    /// <summary>
    /// Path.GetExtension includes the dot and the comparison ignores case, so both "top.pcf" and
    /// "TOP.PCF" count as board files.
    /// </summary>
    private bool IsBoardFile(string fileName)
    {
        return Path.GetExtension(fileName).Equals(".PCF", StringComparison.OrdinalIgnoreCase);
    }
    /// <summary>
    /// FindNodes walks every node of the design list, and the method is true as soon as one file
    /// name passes IsBoardFile.
    /// </summary>
    private bool IsAnyBoardInFilesList()
    {
        return treeList_DesignFiles.FindNodes(node => IsBoardFile(node.GetValue(treeListColumn_DesignFile).ToString())).Any();
    }

    private bool IsFootLibraryFile(string fileName)
    {
        return Path.GetExtension(fileName).Equals(".FTF", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Unlike the other extension tests, this one returns false for a null or empty name and for a
    /// name without an extension, instead of comparing a missing extension.
    /// </summary>
    private bool IsSchLibraryFile(string fileName)
    {
        if (string.IsNullOrEmpty(fileName))
        {
            return false;
        }
        string fileExtension = Path.GetExtension(fileName);

        if (string.IsNullOrEmpty(fileExtension))
        {
            return false;
        }

        // Four extensions count as schematic-library input. The library add dialog offers the same
        // four, plus FTF for footprints.
        return fileExtension.Equals(".SMB", StringComparison.OrdinalIgnoreCase) ||
               fileExtension.Equals(".LAF", StringComparison.OrdinalIgnoreCase) ||
               fileExtension.Equals(".PRF", StringComparison.OrdinalIgnoreCase) ||
               fileExtension.Equals(".CDF", StringComparison.OrdinalIgnoreCase);
    }

    private bool IsAnyFootprintLibraryInFilesList()
    {
        return treeList_LibraryFiles.FindNodes(node => IsFootLibraryFile(node.GetValue(treeListColumn_LibraryFile).ToString())).Any();
    }

    private bool IsAnySchematicLibraryInFilesList()
    {
        return treeList_LibraryFiles.FindNodes(node => IsSchLibraryFile(node.GetValue(treeListColumn_LibraryFile).ToString())).Any();
    }

    /// <summary>
    /// A design file counts as a schematic when it ends in EDF or EDS. Case is ignored, as in the
    /// other tests.
    /// </summary>
    private bool IsSchematicsFile(string fileName)
    {
        return Path.GetExtension(fileName).Equals(".EDF", StringComparison.OrdinalIgnoreCase) ||
               Path.GetExtension(fileName).Equals(".EDS", StringComparison.OrdinalIgnoreCase);
    }

    private bool IsAnySchematicsInFilesList()
    {
        return treeList_DesignFiles.FindNodes(node => IsSchematicsFile(node.GetValue(treeListColumn_DesignFile).ToString())).Any();
    }

    /// <summary>
    /// Prepares the page for the step being entered. Steps that do not apply to the current file
    /// lists are replaced by the adjacent step, and this method recurses on that step. The early
    /// return leaves the tab selection and Refresh to the innermost call, so only the step finally
    /// chosen is shown.
    /// </summary>
    protected override void InitNewtStep(ref WizardStep step)
    {
        base.InitNewtStep(ref step);

        switch (WizardStepToWizardStepEnum(step))
        {
            case WizardStepEnum.Unassigned:
                labelHeader.Text = "";
                break;

            case WizardStepEnum.Intro:
                labelHeader.Text = "Intro";
                break;

            case WizardStepEnum.DesignFiles:
                labelHeader.Text = "Importing Zuken CR-5000 Designs";
                break;

            case WizardStepEnum.LibraryFiles:
                labelHeader.Text = "Importing Zuken CR-5000 Libraries";
                break;

            case WizardStepEnum.OptionsGeneral:
                labelHeader.Text = "General Options";
                ReadGeneralOptions();

                break;
            case WizardStepEnum.LoadProgress:
                // The progress page is only passed through going forward, because
                // StepChangedHandler advances past it at once. When the user steps back onto it
                // (its index is below the current one), the wizard lands on the step before it
                // instead.
                if (step.StepIndex < WizardController.Steps.Current.StepIndex)
                {
                    step = WizardController.Steps.ElementAt(step.StepIndex - 1);
                    InitNewtStep(ref step);
                    return;
                }
                labelHeader.Text = "Loading Progress";
                break;

            case WizardStepEnum.Log:
                BuildLoadingLog();
                labelHeader.Text = "Log of Analyzing";
                break;

            // The project step needs loaded documents. It takes the output directory from the
            // project and rebuilds the tree each time the step is entered.
            case WizardStepEnum.Project:
                if (projectManager.Project == null)
                {
                    throw new ZukenException("Project is undefined.");
                }
                OutputDir = projectManager.Project.OutputDir;
                FillProjectsTree();
                labelHeader.Text = "General Import Options";
                break;

            case WizardStepEnum.OptionsSchematic:
                // The schematic options apply when there is at least one EDF/EDS design or one
                // schematic library file. Otherwise the step is skipped in the direction of
                // travel. For example, going Next from a PCF-only list moves from index k to k+1,
                // and going Back moves to k-1.
                if (!IsAnySchematicsInFilesList() && !IsAnySchematicLibraryInFilesList())
                {
                    if (step.StepIndex < WizardController.Steps.Current.StepIndex)
                    {
                        step = WizardController.Steps.ElementAt(step.StepIndex - 1);
                    }
                    else
                    {
                        step = WizardController.Steps.ElementAt(step.StepIndex + 1);
                    }

                    InitNewtStep(ref step);
                    return;
                }

                ReadPCBAndSchematicOptions(PCAndSCHSpace.Schematics);
                labelHeader.Text = "Schematic Import Options";
                break;

            case WizardStepEnum.OptionsPCB:
                // PCB options apply when the lists hold a board (PCF) or a footprint library
                // (FTF). The skip logic is the same as for the schematic options.
                if (!IsAnyFootprintLibraryInFilesList() && !IsAnyBoardInFilesList())
                {
                    if (step.StepIndex < WizardController.Steps.Current.StepIndex)
                    {
                        step = WizardController.Steps.ElementAt(step.StepIndex - 1);
                    }
                    else
                    {
                        step = WizardController.Steps.ElementAt(step.StepIndex + 1);
                    }

                    InitNewtStep(ref step);
                    return;
                }

                ReadPCBAndSchematicOptions(PCAndSCHSpace.PCB);
                labelHeader.Text = "PCB Import Options";
                break;

            // The board layer map is shown only when a PCF file is in the design list. The project
            // name typed on the project step is copied into the project before the grid is bound.
            case WizardStepEnum.BoardLayerMap:
                if (!IsAnyBoardInFilesList())
                {
                    if (step.StepIndex < WizardController.Steps.Current.StepIndex)
                    {
                        step = WizardController.Steps.ElementAt(step.StepIndex - 1);
                    }
                    else
                    {
                        step = WizardController.Steps.ElementAt(step.StepIndex + 1);
                    }

                    InitNewtStep(ref step);
                    return;
                }
                if (projectManager.Project == null)
                {
                    throw new ZukenException("Project is undefined.");
                }
                projectManager.Project.Name = ProjectName;
                SetBoardLayerMapDataSources();
                labelHeader.Text = "Current Board Layer Mapping";
                break;

            // The footprint layer map is shown only when an FTF file is in the library list.
            case WizardStepEnum.FootprintLayerMap:
                if (!IsAnyFootprintLibraryInFilesList())
                {
                    if (step.StepIndex < WizardController.Steps.Current.StepIndex)
                    {
                        step = WizardController.Steps.ElementAt(step.StepIndex - 1);
                    }
                    else
                    {
                        step = WizardController.Steps.ElementAt(step.StepIndex + 1);
                    }

                    InitNewtStep(ref step);
                    return;
                }
                if (projectManager.Project == null)
                {
                    throw new ZukenException("Project is undefined.");
                }
                SetFootprintLayerMapDataSources();
                labelHeader.Text = "Current Footprints Layer Mapping";
                break;

            case WizardStepEnum.ImportProgress:
                labelHeader.Text = "Importing Progress";
                break;

            case WizardStepEnum.Finish:
                labelHeader.Text = "Zuken CR-5000 Import Wizard is completed";
                break;

            // Any step value not handled above is rejected, using the step's name as the message.
            default:
                throw new ArgumentOutOfRangeException(step.Name);
        }

        // step may have been replaced above, so the tab shown is the one for the step actually
        // initialized.
        if (step != null)
        {
            tabControl_Wizard.SelectedTabPage = step.Page;
        }
        Refresh();
    }

    /// <summary>
    /// Fills the log tree with one root node per loaded document, holding its error and warning
    /// counts, and one child per distinct message. BeginUpdate and EndUpdate in finally suspend
    /// redrawing during the rebuild and always resume it, even when an unknown message type throws.
    /// </summary>
    private void BuildLoadingLog()
    {
        treeList_Log.BeginUpdate();

        try
        {
            treeList_Log.ClearNodes();

            foreach (CRLib.Document document in projectManager.Project.Documents)
            {
                TreeListNode parentNode = treeList_Log.Nodes.Add();

                int errors = 0;
                int warnings = 0;
                int events = 0;
                // The three counters are passed by reference and filled by the report. The event
                // count is read but not shown on the parent line.
                document.LogReport.GetReportStatus(ref errors, ref warnings, ref events);

                string parentLine = String.Format("{0} (errors: {1}, warnings: {2})",
                    document.SrcFileName, errors, warnings);
                parentNode.SetValue(parentNode.TreeList.Columns[0], parentLine);

                // Messages are sorted by type first. GroupBy keeps the source order inside each
                // group, so when the same text was logged with two types, First keeps the entry
                // whose TextType sorts lower and the text appears once.
                IEnumerable<LogReport.LogText> uniqueTexts = document.LogSection.LogTexts
                    .OrderBy(text => text.TextType)
                    .GroupBy(text => text.Text)
                    .Select(group => group.First());
                foreach (LogReport.LogText logText in uniqueTexts)
                {
                    TreeListNode logTextNode = parentNode.Nodes.Add();

                    string textType;
                    switch (logText.TextType)
                    {
                        case TLogTextType.eLogTextType_Error:
                            textType = "Error";
                            break;

                        case TLogTextType.eLogTextType_Warning:
                            textType = "Warning";
                            break;

                        case TLogTextType.eLogTextType_Event:
                            textType = "Event";
                            break;

                        // Only error, warning and event entries are expected. Any other type
                        // aborts the rebuild with an exception.
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    string logTextLine = String.Format("{0}: {1}", textType, logText.Text);
                    logTextNode.SetValue(parentNode.TreeList.Columns[0], logTextLine);
                    // The original log entry is kept on the node so other handlers can reach it
                    // from a selected row.
                    logTextNode.Tag = logText;
                }
            }

            // The tree is expanded automatically only when there is a single document. With
            // several documents the roots stay collapsed.
            if (treeList_Log.Nodes.Count == 1)
            {
                treeList_Log.ExpandAll();
            }
        }
        finally
        {
            treeList_Log.EndUpdate();
        }
    }

    /// <summary>
    /// The two progress steps are transient: entering either one advances the wizard at once. The
    /// other listed steps need no action after the change.
    /// </summary>
    protected override void StepChangedHandler(object sender, StepChangedEventArgs e)
    {
        base.StepChangedHandler(sender, e);

        switch (WizardStepToWizardStepEnum(e.CurrentStep))
        {
            case WizardStepEnum.LoadProgress:
                WizardController.Steps.Next();
                break;

            case WizardStepEnum.ImportProgress:
                WizardController.Steps.Next();
                break;

            case WizardStepEnum.Project:
            case WizardStepEnum.BoardLayerMap:
            case WizardStepEnum.FootprintLayerMap:
                break;
        }
    }

    /// <summary>
    /// Sets the default button states first: every button except Finish is disabled on the finish
    /// step, and Back is also disabled on the first step. Two steps then override Next.
    /// </summary>
    protected override void UpdateWizardControls()
    {
        base.UpdateWizardControls();

        WizardStepEnum wizardStep = WizardStepToWizardStepEnum(this.WizardController.Steps.Current);

        button_Back.Enabled = (wizardStep != WizardStepEnum.Finish) && (this.WizardController.Steps.CurrentIndex > 0);
        button_Next.Enabled = wizardStep != WizardStepEnum.Finish;
        button_Cancel.Enabled = wizardStep != WizardStepEnum.Finish;
        button_Finish.Enabled = wizardStep == WizardStepEnum.Finish;

        switch (wizardStep)
        {
            case WizardStepEnum.LibraryFiles:
                // On the library step, Next requires at least one recognised board, footprint,
                // schematic or schematic-library file across both lists. Files with any other
                // extension do not count.
                button_Next.Enabled =
                    IsAnyBoardInFilesList() ||
                    IsAnyFootprintLibraryInFilesList() ||
                    IsAnySchematicsInFilesList() ||
                    IsAnySchematicLibraryInFilesList();
                break;

            case WizardStepEnum.Project:
                // The project step cannot be left until both the output directory and the project
                // name contain something other than whitespace.
                button_Next.Enabled = !string.IsNullOrWhiteSpace(OutputDir) && !string.IsNullOrWhiteSpace(ProjectName);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Loads every listed file into the importer. Each of the three handlers reports to its own
    /// label and bar pair: whole run, per file, and document build.
    /// </summary>
    private void LoadDocuments()
    {
        RT_Importer.IHandler_Status wholeProgressHandlerStatus = new ProgressBarHandler(label_FullLoadProgress, progressBar_FullLoadProgress);
        RT_Importer.IHandler_Status filesProgressHandlerStatus = new ProgressBarHandler(label_LoadProgress, progressBar_LoadProgress);
        RT_Importer.IHandler_Status documentLoadingStatus = new ProgressBarHandler(label_BuildProgress, progressBar_BuildProgress);

        // Previously loaded documents are cleared first, so reloading after the lists change does
        // not mix old and new documents.
        ImporterController.ClearLoaded();
        List<string> imports = new List<string>();
        // Only top-level nodes are read. Design files come before library files in the list passed
        // to the loader.
        imports.AddRange(treeList_DesignFiles.Nodes.Select(node => node.GetValue(treeListColumn_DesignFile).ToString()));
        imports.AddRange(treeList_LibraryFiles.Nodes.Select(node => node.GetValue(treeListColumn_LibraryFile).ToString()));

        ImporterController.LoadDocuments(imports, wholeProgressHandlerStatus, filesProgressHandlerStatus,
            documentLoadingStatus);

        // Layer maps are built only when at least one document loaded. With none, the project's
        // maps are left as they were.
        if (projectManager.Project.Documents.Count > 0)
        {
            projectManager.BuildLayerMaps();
        }
    }

    /// <summary>
    /// Runs the import of what LoadDocuments loaded into OutputDir. One handler reports overall
    /// progress and one reports the current item.
    /// </summary>
    private void ImportLoaded()
    {
        RT_Importer.IHandler_Status wholeImportProgressHandlerStatus = new ProgressBarHandler(label_FullImportProgress, progressBar_FullImportProgress);
        RT_Importer.IHandler_Status importProgressHandlerStatus = new ProgressBarHandler(label_ImportProgress, progressBar_ImportProgress);

        ImporterController.ImportLoaded(OutputDir, wholeImportProgressHandlerStatus, importProgressHandlerStatus);
    }

    /// <summary>
    /// Builds a three-level tree. The root holds the project (its Tag is the project), each
    /// importable document is a child named by its source file, and each grandchild shows the
    /// destination file and carries the document in its Tag. Documents whose CanImport is false are
    /// left out.
    /// </summary>
    private void FillProjectsTree()
    {
        treeList_Project.BeginUpdate();

        try
        {
            treeList_Project.ClearNodes();

            TreeListNode projectNode = treeList_Project.Nodes.Add();
            projectNode.SetValue(projectNode.TreeList.Columns[0], projectManager.Project.Name);
            projectNode.Tag = projectManager.Project;

            foreach (CRLib.Document document in projectManager.Project.Documents.Where(doc => doc.CanImport()))
            {
                TreeListNode documentNode = projectNode.Nodes.Add();
                documentNode.SetValue(documentNode.TreeList.Columns[0], document.SrcFileName);

                TreeListNode continueNode = documentNode.Nodes.Add();
                continueNode.SetValue(continueNode.TreeList.Columns[0], document.DstFileName);
                continueNode.Tag = document;
            }

            treeList_Project.ExpandAll();
        }
        finally
        {
            treeList_Project.EndUpdate();
        }
    }

    /// <summary>
    /// Adds a file only when an importer controller exists, accepts the file, and the name is not
    /// already listed. The result is true only when a node was actually added, so repeated or
    /// rejected names are ignored quietly.
    /// </summary>
    private bool AddDesignFile(string fileName)
    {
        if (ImporterController != null && ImporterController.CanImportFile(fileName))
        {
            TreeListNode rootListNode = TreeListHelper.FindNode(treeList_DesignFiles, treeListColumn_DesignFile, fileName);
            if (rootListNode == null)
            {
                treeList_DesignFiles.Nodes.Add(new object[] { fileName });
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Deletes the node whose file-name cell matches. The result is false when no such node exists.
    /// </summary>
    private bool RemoveDesignFile(string fileName)
    {
        TreeListNode rootListNode = TreeListHelper.FindNode(treeList_DesignFiles, treeListColumn_DesignFile, fileName);
        if (rootListNode == null)
        {
            return false;
        }
        else
        {
            treeList_DesignFiles.DeleteNode(rootListNode);
            return true;
        }
    }

    /// <summary>
    /// Same rules as AddDesignFile, applied to the library list.
    /// </summary>
    private bool AddLibraryFile(string fileName)
    {
        if (ImporterController != null && ImporterController.CanImportFile(fileName))
        {
            TreeListNode rootListNode = TreeListHelper.FindNode(treeList_LibraryFiles, treeListColumn_LibraryFile, fileName);
            if (rootListNode == null)
            {
                treeList_LibraryFiles.Nodes.Add(new object[] { fileName });
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same as RemoveDesignFile, applied to the library list.
    /// </summary>
    private bool RemoveLibraryFile(string fileName)
    {
        TreeListNode rootListNode = TreeListHelper.FindNode(treeList_LibraryFiles, treeListColumn_LibraryFile, fileName);
        if (rootListNode == null)
        {
            return false;
        }
        else
        {
            treeList_LibraryFiles.DeleteNode(rootListNode);
            return true;
        }
    }

    /// <summary>
    /// Lets the user pick several design files. Each one is added together with the companion files
    /// that share its base name.
    /// </summary>
    private void Button_AddDesignFiles_Click(object sender, EventArgs e)
    {
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.RestoreDirectory = true;
        openFileDialog.Multiselect = true;

        // With the three extensions filled in, the first filter reads "PCF and EDF files
        // (*.PCF;*.EDF;*.EDS)" and is selected by default. The second filter shows all files.
        openFileDialog.Filter = string.Format("{0} and {1} files (*.{0};*.{1};*.{2})|*.{0};*.{1};*.{2}|All files (*.*)|*.*", "PCF", "EDF", "EDS");
        openFileDialog.FilterIndex = 1;

        if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            foreach (string fileName in openFileDialog.FileNames)
            {
                AddDesignFile(fileName);
                // Companions are derived by swapping the extension. For example, "d:\x\main.pcf"
                // also tries "d:\x\main.RUF" as a design file and "d:\x\main.FTF" as a library. A
                // companion the controller rejects is skipped without a message.
                AddDesignFile(Path.ChangeExtension(fileName, "RUF"));

                AddLibraryFile(Path.ChangeExtension(fileName, "FTF"));
            }
        }

        // The list may have changed, so the Next button is re-evaluated whether or not the dialog
        // was confirmed.
        UpdateWizardControls();
    }

    private void Button_AddLibraryFiles_Click(object sender, EventArgs e)
    {
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.RestoreDirectory = true;
        openFileDialog.Multiselect = true;

        // The first filter covers all five library extensions at once. Each later filter covers
        // one extension, and the last shows all files.
        openFileDialog.Filter = string.Format("Zuken library files (*.{0};*.{1};*.{2};*.{3};*.{4})|*.{0};*.{1};*.{2};*.{3};*.{4}|Footprints (*.{0})|*.{0}|Schematic components (*.{1})|*.{1}|Compiled schematic parts (*.{2})|*.{2}|Componet library (*.{3})|*.{3}|Componet library (*.{4})|*.{4}|All files (*.*)|*.*",
            "FTF", "LAF", "SMB", "PRF", "CDF");

        openFileDialog.FilterIndex = 1;

        if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            foreach (string fileName in openFileDialog.FileNames)
            {
                AddLibraryFile(fileName);
            }
        }

        UpdateWizardControls();
    }

    /// <summary>
    /// Removes the focused design file. Removing a PCF also removes its RUF and FTF companions,
    /// mirroring how they were added. Other files are removed alone.
    /// </summary>
    private void Button_RemoveDesignFiles_Click(object sender, EventArgs e)
    {
        TreeListNode selectedRows = treeList_DesignFiles.FocusedNode;
        if (selectedRows != null)
        {
            string fileName = selectedRows.GetValue(treeListColumn_DesignFile).ToString();
            if (Path.GetExtension(fileName).Equals(".PCF", StringComparison.OrdinalIgnoreCase))
            {
                RemoveDesignFile(fileName);
                RemoveDesignFile(Path.ChangeExtension(fileName, "RUF"));

                RemoveLibraryFile(Path.ChangeExtension(fileName, "FTF"));
            }
            else
            {
                RemoveDesignFile(fileName);
            }

            UpdateWizardControls();
        }
    }

    /// <summary>
    /// Removes only the focused library file. Nothing happens when no node has focus.
    /// </summary>
    private void Button_RemoveLibraryFiles_Click(object sender, EventArgs e)
    {
        TreeListNode selectedRows = treeList_LibraryFiles.FocusedNode;
        if (selectedRows != null)
        {
            string fileName = selectedRows.GetValue(treeListColumn_LibraryFile).ToString();

            RemoveLibraryFile(fileName);

            UpdateWizardControls();
        }
    }

    /// <summary>
    /// Re-evaluates the Next button as the output directory text changes.
    /// </summary>
    private void ButtonEdit_OutputDir_EditValueChanged(object sender, EventArgs e)
    {
        UpdateWizardControls();
    }

    /// <summary>
    /// Setting DialogResult on a form shown modally closes it and returns this value to the caller.
    /// </summary>
    private void Button_Cancel_Click(object sender, EventArgs e)
    {
        DialogResult = System.Windows.Forms.DialogResult.Cancel;
    }

    private void Button_Finish_Click(object sender, EventArgs e)
    {
        DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    private void Button_Back_Click(object sender, EventArgs e)
    {
        WizardController.Steps.Prev();
    }

    private void Button_Next_Click(object sender, EventArgs e)
    {
        WizardController.Steps.Next();
    }

    /// <summary>
    /// The layer lookup binding source is shared by both layer-map grids. It is reassigned on every
    /// entry so it reflects the project manager's current layer list, and groups are expanded so
    /// every row is visible.
    /// </summary>
    private void SetBoardLayerMapDataSources()
    {
        bindingSource_MelnotroLayer.DataSource = projectManager.AvailableMelnotroLayers;
        bindingSource_BoardLayerMap.DataSource = projectManager.Project.BoardLayerMap;
        gridView_BoardLayerMap.ExpandAllGroups();
    }

    private void SetFootprintLayerMapDataSources()
    {
        bindingSource_MelnotroLayer.DataSource = projectManager.AvailableMelnotroLayers;
        bindingSource_FootprintsLayerMap.DataSource = projectManager.Project.FootprintLayerMap;
        gridView_FootprintsLayerMap.ExpandAllGroups();
    }

    /// <summary>
    /// Supplies the cell text for the board layer grid from the record behind the row. A negative
    /// source index is not a data row, so such calls return before the binding source is indexed.
    /// </summary>
    private void GridView_BoardLayerMap_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
    {
        if (e.ListSourceRowIndex < 0)
        {
            return;
        }

        // Assumes the grid is bound through a BindingSource whose items are LayerMappingRecord
        // objects, as SetBoardLayerMapDataSources arranges.
        LayerMappingRecord dr =
            (LayerMappingRecord)((BindingSource)grid_BoardLayerMap.DataSource)[e.ListSourceRowIndex];
        if (e.Column == gridColumn_BoardLayerMap_ZukenLayer)
        {
            if (dr.ZukenLayer != null)
            {
                e.DisplayText = dr.ZukenLayer.Caption;
            }
        }
        else if (e.Column == gridColumn_BoardLayerMap_MelnotroLayer)
        {
            // The target layer always goes through the shared helper, so the grid cell, the lookup
            // editor and its dropdown show the same text.
            e.DisplayText = SDKImporter.PCB.MelnotroLayerHelper.DisplayText(dr.MelnotroLayer);
        }
        else if (e.Column == gridColumn_BoardLayerMap_ZukenLayerSortKey)
        {
            if (dr.ZukenLayer != null)
            {
                long? sortKey;
                // The sort-key column shows a number only when the layer provides one. Otherwise
                // the default display text stays.
                if (dr.ZukenLayer.GetSortKey(out sortKey))
                {
                    e.DisplayText = sortKey.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Same display rules as the board grid, applied to the footprint layer grid and its own
    /// BindingSource.
    /// </summary>
    private void GridView_FootprintLayerMap_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
    {
        if (e.ListSourceRowIndex < 0)
        {
            return;
        }

        LayerMappingRecord dr =
           (LayerMappingRecord)((BindingSource)grid_FootprintsLayerMap.DataSource)[e.ListSourceRowIndex];
        if (e.Column == gridColumn_FootprintLayerMap_ZukenLayer)
        {
            if (dr.ZukenLayer != null)
            {
                e.DisplayText = dr.ZukenLayer.Caption;
            }
        }
        else if (e.Column == gridColumn_FootprintLayerMap_MelnotroLayer)
        {
            e.DisplayText = SDKImporter.PCB.MelnotroLayerHelper.DisplayText(dr.MelnotroLayer);
        }
        else if (e.Column == gridColumn_FootprintLayerMap_ZukenLayerSortKey)
        {
            if (dr.ZukenLayer != null)
            {
                long? sortKey;
                if (dr.ZukenLayer.GetSortKey(out sortKey))
                {
                    e.DisplayText = sortKey.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Gives the layer lookup editor the helper's text for V7_Layer values. Any other value keeps
    /// the editor's default text.
    /// </summary>
    private void RepositoryItemGridLookUpEdit_MelnotroLayer_CustomDisplayText(object sender,
        CustomDisplayTextEventArgs e)
    {
        global::PCB.V7_Layer v7Layer = e.Value as global::PCB.V7_Layer;
        if (v7Layer != null)
        {
            e.DisplayText = SDKImporter.PCB.MelnotroLayerHelper.DisplayText(v7Layer);
        }
    }

    /// <summary>
    /// Applies the same text to the lookup's dropdown rows, so the list and the closed editor
    /// agree.
    /// </summary>
    private void RepositoryItemGridLookUpEditView_MelnotroLayer_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
    {
        global::PCB.V7_Layer v7Layer = e.Value as global::PCB.V7_Layer;
        if (v7Layer != null)
        {
            e.DisplayText = SDKImporter.PCB.MelnotroLayerHelper.DisplayText(v7Layer);
        }
    }

    /// <summary>
    /// Fills a target-layer cell whose layer ID is 0 with the error colour, so those rows stand out
    /// in the board map.
    /// </summary>
    private void GridView_BoardLayerMap_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
        if (e.Column == gridColumn_BoardLayerMap_MelnotroLayer)
        {
            global::PCB.V7_Layer v7Layer = e.CellValue as global::PCB.V7_Layer;
            if (v7Layer != null)
            {
                if (v7Layer.ID == 0)
                {
                    e.Appearance.BackColor = Melnotro.Controls.Style.ErrorFillColor;
                }
            }
        }
    }

    /// <summary>
    /// Applies the same highlighting to the footprint map.
    /// </summary>
    private void GridView_FootprintLayerMap_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
    {
        if (e.Column == gridColumn_FootprintLayerMap_MelnotroLayer)
        {
            global::PCB.V7_Layer v7Layer = e.CellValue as global::PCB.V7_Layer;
            if (v7Layer != null)
            {
                if (v7Layer.ID == 0)
                {
                    e.Appearance.BackColor = Melnotro.Controls.Style.ErrorFillColor;
                }
            }
        }
    }

    /// <summary>
    /// Opens the folder browser at the path currently typed in the edit. The chosen path is written
    /// back only when the user confirms.
    /// </summary>
    private void ButtonEdit_OutputDir_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
        folderBrowserDialog_OutputDir.SelectedPath = buttonEdit_OutputDir.Text;
        if (folderBrowserDialog_OutputDir.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            buttonEdit_OutputDir.Text = folderBrowserDialog_OutputDir.SelectedPath;
        }
    }

    /// <summary>
    /// Only the root node, which holds the project, can be edited. Focusing a document or
    /// destination node makes the tree read-only.
    /// </summary>
    private void TreeList_Project_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
    {
        if (e.Node != null)
        {
            treeList_Project.OptionsBehavior.Editable = e.Node.Level == 0;
        }
    }
}
