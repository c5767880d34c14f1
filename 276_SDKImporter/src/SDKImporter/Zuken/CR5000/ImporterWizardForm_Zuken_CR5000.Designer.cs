using System.Drawing;
using System.Windows.Forms;

namespace SDKImporter.Zuken.CR5000
{
    public partial class ImporterWizardForm_Zuken_CR5000
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImporterWizardForm_Zuken_CR5000));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.bindingSource_MelnotroLayer = new BindingSource(this.components);
            this.main_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.sub_main_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Header = new System.Windows.Forms.Panel();
            this.panel_HeaderImage = new System.Windows.Forms.Panel();
            this.labelHeader = new DevExpress.XtraEditors.LabelControl();
            this.panel_TabControl = new System.Windows.Forms.Panel();
            this.tabControl_Wizard = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage_Intro = new DevExpress.XtraTab.XtraTabPage();
            this.panel_IntroImage = new System.Windows.Forms.Panel();
            this.panel_IntroImageHost = new System.Windows.Forms.Panel();
            this.label_IntroText = new System.Windows.Forms.Label();
            this.label_IntroHeader = new System.Windows.Forms.Label();
            this.tabPage_BoardFiles = new DevExpress.XtraTab.XtraTabPage();
            this.treeList_DesignFiles = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn_DesignFile = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.labelBoardFilesCaption = new DevExpress.XtraEditors.LabelControl();
            this.button_RemoveDesignFiles = new DevExpress.XtraEditors.SimpleButton();
            this.button_AddDesignFiles = new DevExpress.XtraEditors.SimpleButton();
            this.tabPage_FootprintFiles = new DevExpress.XtraTab.XtraTabPage();
            this.treeList_LibraryFiles = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn_LibraryFile = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.labelFootprintFilesCaption = new DevExpress.XtraEditors.LabelControl();
            this.button_RemoveLibraryFiles = new DevExpress.XtraEditors.SimpleButton();
            this.button_AddLibraryFiles = new DevExpress.XtraEditors.SimpleButton();
            this.tabPage_OptionsGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.checkBox_LogEvents = new DevExpress.XtraEditors.CheckEdit();
            this.checkBox_LogWarnings = new DevExpress.XtraEditors.CheckEdit();
            this.checkBox_LogErrors = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tabPage_LoadProgress = new DevExpress.XtraTab.XtraTabPage();
            this.label_BuildProgress = new DevExpress.XtraEditors.LabelControl();
            this.label_LoadProgress = new DevExpress.XtraEditors.LabelControl();
            this.label_FullLoadProgress = new DevExpress.XtraEditors.LabelControl();
            this.progressBar_BuildProgress = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressBar_LoadProgress = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressBar_FullLoadProgress = new DevExpress.XtraEditors.ProgressBarControl();
            this.tabPage_Log = new DevExpress.XtraTab.XtraTabPage();
            this.treeList_Log = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tabPage_Project = new DevExpress.XtraTab.XtraTabPage();
            this.labelOutoutDir = new DevExpress.XtraEditors.LabelControl();
            this.buttonEdit_OutputDir = new DevExpress.XtraEditors.ButtonEdit();
            this.treeList_Project = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumnProjects = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tabPage_OptionsSchematic = new DevExpress.XtraTab.XtraTabPage();
            this.textBox_PowerPortsNames = new DevExpress.XtraEditors.TextEdit();
            this.label_PortNames = new System.Windows.Forms.Label();
            this.textBox_ProbesNames = new DevExpress.XtraEditors.TextEdit();
            this.label_SchematicProbeNames = new System.Windows.Forms.Label();
            this.checkBox_RecognizeProbes = new DevExpress.XtraEditors.CheckEdit();
            this.textBox_LibraryName = new DevExpress.XtraEditors.TextEdit();
            this.label_SchenaticLibName = new DevExpress.XtraEditors.LabelControl();
            this.checkBox_UseCommonLibName = new DevExpress.XtraEditors.CheckEdit();
            this.checkBox_RecognizePowerPorts = new DevExpress.XtraEditors.CheckEdit();
            this.checkBox_ForcePassivePinTypes = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.tabPage_OptionsPCB = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.label_Font = new System.Windows.Forms.Label();
            this.comboBox_Fonts = new DevExpress.XtraEditors.ComboBoxEdit();
            this.EditBox_Comment = new DevExpress.XtraEditors.TextEdit();
            this.textBox_TestPointNames = new DevExpress.XtraEditors.TextEdit();
            this.label_PCBTestpointNames = new System.Windows.Forms.Label();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.checkBox_HandleTemplateComps = new DevExpress.XtraEditors.CheckEdit();
            this.label_TemplateCompNames = new DevExpress.XtraEditors.LabelControl();
            this.textBox_TemplateCompNames = new DevExpress.XtraEditors.TextEdit();
            this.checkBox_UseDefaultLayerMapping = new DevExpress.XtraEditors.CheckEdit();
            this.checkBox_FixPMChars = new DevExpress.XtraEditors.CheckEdit();
            this.label_PMCharsATLayers = new DevExpress.XtraEditors.LabelControl();
            this.textBox_PMCharsATLayers = new DevExpress.XtraEditors.TextEdit();
            this.tabPage_BoardLayerMap = new DevExpress.XtraTab.XtraTabPage();
            this.grid_BoardLayerMap = new Melnotro.Controls.Grid.ExGridControl();
            this.bindingSource_BoardLayerMap = new BindingSource(this.components);
            this.gridView_BoardLayerMap = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn_BoardLayerMap_ZukenLayer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_BoardLayerMap_MelnotroLayer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemGridLookUpEdit_BoardMelnotroLayer = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEditView_MelnotroLayer = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn_MelnotroLayer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_MelnotroLayerFamily = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_BoardLayerMap_ZukenLayerSortKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.exGridView1 = new Melnotro.Controls.Grid.ExGridView();
            this.tabPage_FootprintsLayerMap = new DevExpress.XtraTab.XtraTabPage();
            this.grid_FootprintsLayerMap = new Melnotro.Controls.Grid.ExGridControl();
            this.bindingSource_FootprintsLayerMap = new BindingSource(this.components);
            this.gridView_FootprintsLayerMap = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn_FootprintLayerMap_ZukenLayer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn_FootprintLayerMap_MelnotroLayer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemGridLookUpEdit_FootprintMelnotroLayer = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.gridColumn_FootprintLayerMap_ZukenLayerSortKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.exGridView2 = new Melnotro.Controls.Grid.ExGridView();
            this.tabPage_ImportProgress = new DevExpress.XtraTab.XtraTabPage();
            this.label_ImportProgress = new DevExpress.XtraEditors.LabelControl();
            this.label_FullImportProgress = new DevExpress.XtraEditors.LabelControl();
            this.progressBar_ImportProgress = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressBar_FullImportProgress = new DevExpress.XtraEditors.ProgressBarControl();
            this.tabPage_Finish = new DevExpress.XtraTab.XtraTabPage();
            this.panel_FinishImage = new System.Windows.Forms.Panel();
            this.panel_FinishImageHost = new System.Windows.Forms.Panel();
            this.label_FinishText = new System.Windows.Forms.Label();
            this.label_FinishHeader = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.button_Back = new DevExpress.XtraEditors.SimpleButton();
            this.button_Next = new DevExpress.XtraEditors.SimpleButton();
            this.button_Finish = new DevExpress.XtraEditors.SimpleButton();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.folderBrowserDialog_OutputDir = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource_MelnotroLayer)).BeginInit();
            this.main_TableLayoutPanel.SuspendLayout();
            this.sub_main_TableLayoutPanel.SuspendLayout();
            this.panel_Header.SuspendLayout();
            this.panel_TabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl_Wizard)).BeginInit();
            this.tabControl_Wizard.SuspendLayout();
            this.tabPage_Intro.SuspendLayout();
            this.tabPage_BoardFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList_DesignFiles)).BeginInit();
            this.tabPage_FootprintFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList_LibraryFiles)).BeginInit();
            this.tabPage_OptionsGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_LogEvents.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_LogWarnings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_LogErrors.Properties)).BeginInit();
            this.tabPage_LoadProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_BuildProgress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_LoadProgress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_FullLoadProgress.Properties)).BeginInit();
            this.tabPage_Log.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList_Log)).BeginInit();
            this.tabPage_Project.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit_OutputDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList_Project)).BeginInit();
            this.tabPage_OptionsSchematic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_PowerPortsNames.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_ProbesNames.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_RecognizeProbes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_RecognizePowerPorts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_ForcePassivePinTypes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditBox_Comment.Properties)).BeginInit();
            this.tabPage_OptionsPCB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_Fonts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_TestPointNames.Properties)).BeginInit();
            this.tabPage_BoardLayerMap.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_BoardLayerMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource_BoardLayerMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_BoardLayerMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit_BoardMelnotroLayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEditView_MelnotroLayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exGridView1)).BeginInit();
            this.tabPage_FootprintsLayerMap.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid_FootprintsLayerMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource_FootprintsLayerMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_FootprintsLayerMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit_FootprintMelnotroLayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exGridView2)).BeginInit();
            this.tabPage_ImportProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_ImportProgress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_FullImportProgress.Properties)).BeginInit();
            this.tabPage_Finish.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSource_MelnotroLayer
            // 
            this.bindingSource_MelnotroLayer.AllowNew = false;
            this.bindingSource_MelnotroLayer.DataSource = typeof(SDKImporter.PCB.MelnotroLayerRecord);
            // 
            // sub_main_TableLayoutPanel
            // 
            this.sub_main_TableLayoutPanel.ColumnCount = 1;
            this.sub_main_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sub_main_TableLayoutPanel.Controls.Add(this.panel_Header, 0, 0);
            this.sub_main_TableLayoutPanel.Controls.Add(this.panel_TabControl, 0, 1);
            this.sub_main_TableLayoutPanel.Dock = DockStyle.Fill;
            this.sub_main_TableLayoutPanel.Location = new Point(0, 0);
            this.sub_main_TableLayoutPanel.Name = "sub_main_TableLayoutPanel";
            this.sub_main_TableLayoutPanel.Margin = new Padding(0);
            this.sub_main_TableLayoutPanel.RowCount = 2;
            this.sub_main_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.sub_main_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.sub_main_TableLayoutPanel.Size = new Size(689, 495);
            this.sub_main_TableLayoutPanel.Paint += Melnotro.Controls.Style.DrawGrayBorder;
            // 
            // main_TableLayoutPanel
            // 
            this.main_TableLayoutPanel.ColumnCount = 1;
            this.main_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.main_TableLayoutPanel.Controls.Add(this.panel1, 0, 1);
            this.main_TableLayoutPanel.Controls.Add(this.sub_main_TableLayoutPanel, 0, 0);
            this.main_TableLayoutPanel.Dock = DockStyle.Fill;
            this.main_TableLayoutPanel.Location = new Point(0, 0);
            this.main_TableLayoutPanel.Name = "main_TableLayoutPanel";
            this.main_TableLayoutPanel.RowCount = 2;
            this.main_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.main_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.main_TableLayoutPanel.Size = new Size(689, 528);
            this.main_TableLayoutPanel.TabIndex = 0;
            // 
            // panel_Header
            // 
            this.panel_Header.Controls.Add(this.panel_HeaderImage);
            this.panel_Header.Controls.Add(this.labelHeader);
            this.panel_Header.Dock = DockStyle.Fill;
            this.panel_Header.Location = new Point(0, 0);
            this.panel_Header.Margin = new Padding(1, 1, 1, 0);
            this.panel_Header.Name = "panel_Header";
            this.panel_Header.Size = new Size(689, 80);
            this.panel_Header.TabIndex = 1;
            // 
            // panel_HeaderImage
            // 
            this.panel_HeaderImage.Anchor = (AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.panel_HeaderImage.BackgroundImage = (Image)resources.GetObject("panel_HeaderImage.BackgroundImage");
            this.panel_HeaderImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_HeaderImage.Location = new Point(440, 0);
            this.panel_HeaderImage.Name = "panel_HeaderImage";
            this.panel_HeaderImage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.panel_HeaderImage.Size = new Size(249, 80);
            this.panel_HeaderImage.TabIndex = 1;
            // 
            // labelHeader
            // 
            this.labelHeader.Appearance.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelHeader.Location = new Point(20, 20);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new Size(53, 16);
            this.labelHeader.TabIndex = 0;
            this.labelHeader.Text = "Caption";
            // 
            // panel_TabControl
            // 
            this.panel_TabControl.Controls.Add(this.tabControl_Wizard);
            this.panel_TabControl.Dock = DockStyle.Fill;
            this.panel_TabControl.Location = new Point(0, 80);
            this.panel_TabControl.Margin = new Padding(1, 0, 1, 1);
            this.panel_TabControl.Name = "panel_TabControl";
            this.panel_TabControl.Size = new Size(689, 415);
            this.panel_TabControl.TabIndex = 2;
            // 
            // tabControl_Wizard
            // 
            this.tabControl_Wizard.Dock = DockStyle.Fill;
            this.tabControl_Wizard.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.WhenNeeded;
            this.tabControl_Wizard.Location = new Point(0, 0);
            this.tabControl_Wizard.Margin = new Padding(0);
            this.tabControl_Wizard.Name = "tabControl_Wizard";
            this.tabControl_Wizard.SelectedTabPage = this.tabPage_Intro;
            this.tabControl_Wizard.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabControl_Wizard.Size = new Size(689, 415);
            this.tabControl_Wizard.TabIndex = 0;
            this.tabControl_Wizard.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPage_Intro,
            this.tabPage_BoardFiles,
            this.tabPage_FootprintFiles,
            this.tabPage_OptionsGeneral,
            this.tabPage_LoadProgress,
            this.tabPage_Log,
            this.tabPage_Project,
            this.tabPage_OptionsSchematic,
            this.tabPage_OptionsPCB,
            this.tabPage_BoardLayerMap,
            this.tabPage_FootprintsLayerMap,
            this.tabPage_ImportProgress,
            this.tabPage_Finish});
            this.tabControl_Wizard.Visible = false;
            // 
            // tabPage_Intro
            // 
            this.tabPage_Intro.Controls.Add(this.panel_IntroImageHost);
            this.tabPage_Intro.Controls.Add(this.label_IntroText);
            this.tabPage_Intro.Controls.Add(this.label_IntroHeader);
            this.tabPage_Intro.Controls.Add(new Panel
            {
                BackColor = Melnotro.Controls.Style.PanelBackgroundColor,
                Dock = DockStyle.Fill
            });
            this.tabPage_Intro.Margin = new Padding(0);
            this.tabPage_Intro.Name = "tabPage_Intro";
            this.tabPage_Intro.Size = new Size(685, 411);
            this.tabPage_Intro.Text = "Intro";
            // 
            // panel_IntroImageHost
            // 
            this.panel_IntroImageHost.Controls.Add(this.panel_IntroImage);
            this.panel_IntroImageHost.Location = new Point(0, 0);
            this.panel_IntroImageHost.Name = "panel_IntroImageHost";
            this.panel_IntroImageHost.Size = new Size(130, 415);
            this.panel_IntroImageHost.Margin = new Padding(0);
            this.panel_IntroImageHost.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            // 
            // panel_IntroImage
            // 
            this.panel_IntroImage.BackgroundImage = (Image)resources.GetObject("panel_IntroImage.BackgroundImage");
            this.panel_IntroImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_IntroImage.Name = "panel_IntroImage";
            this.panel_IntroImage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.panel_IntroImage.Size = new Size(130, 360);
            this.panel_IntroImage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_IntroImage.Margin = new Padding(0);
            this.panel_IntroImage.TabIndex = 4;
            // 
            // label_IntroText
            // 
            this.label_IntroText.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_IntroText.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.label_IntroText.Location = new Point(159, 216);
            this.label_IntroText.Name = "label_IntroText";
            this.label_IntroText.Size = new Size(432, 67);
            this.label_IntroText.TabIndex = 3;
            this.label_IntroText.Text = "This wizard will help you convert your Zuken PCB designs files to Melnotro Designer project.";
            // 
            // label_IntroHeader
            // 
            this.label_IntroHeader.AutoSize = true;
            this.label_IntroHeader.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_IntroHeader.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.label_IntroHeader.ForeColor = SystemColors.ControlDarkDark;
            this.label_IntroHeader.Location = new Point(153, 159);
            this.label_IntroHeader.Name = "label_IntroHeader";
            this.label_IntroHeader.Size = new Size(398, 31);
            this.label_IntroHeader.TabIndex = 2;
            this.label_IntroHeader.Text = "Zuken CR-5000 Import Wizard";
            // 
            // tabPage_BoardFiles
            // 
            this.tabPage_BoardFiles.Controls.Add(this.treeList_DesignFiles);
            this.tabPage_BoardFiles.Controls.Add(this.labelBoardFilesCaption);
            this.tabPage_BoardFiles.Controls.Add(this.button_RemoveDesignFiles);
            this.tabPage_BoardFiles.Controls.Add(this.button_AddDesignFiles);
            this.tabPage_BoardFiles.Controls.Add(new Panel
            {
                BackColor = Melnotro.Controls.Style.PanelBackgroundColor,
                Dock = DockStyle.Fill
            });
            this.tabPage_BoardFiles.Name = "tabPage_BoardFiles";
            this.tabPage_BoardFiles.Size = new Size(685, 398);
            this.tabPage_BoardFiles.Tag = "";
            this.tabPage_BoardFiles.Text = "DesignFiles";
            // 
            // treeList_DesignFiles
            // 
            this.treeList_DesignFiles.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.treeList_DesignFiles.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeList_DesignFiles.ColumnPanelRowHeight = 19;
            this.treeList_DesignFiles.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn_DesignFile});
            this.treeList_DesignFiles.Location = new Point(14, 54);
            this.treeList_DesignFiles.Name = "treeList_DesignFiles";
            this.treeList_DesignFiles.OptionsBehavior.Editable = false;
            this.treeList_DesignFiles.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeList_DesignFiles.OptionsView.ShowHorzLines = false;
            this.treeList_DesignFiles.OptionsView.ShowIndicator = false;
            this.treeList_DesignFiles.OptionsView.ShowRoot = false;
            this.treeList_DesignFiles.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
            this.treeList_DesignFiles.Size = new Size(654, 296);
            this.treeList_DesignFiles.TabIndex = 11;
            this.treeList_DesignFiles.Paint += Melnotro.Controls.Style.DrawGrayBorder;
            // 
            // treeListColumn_DesignFile
            // 
            this.treeListColumn_DesignFile.AppearanceHeader.BackColor = SystemColors.Control;
            this.treeListColumn_DesignFile.AppearanceHeader.BackColor2 = SystemColors.Control;
            this.treeListColumn_DesignFile.AppearanceHeader.BorderColor = SystemColors.Window;
            this.treeListColumn_DesignFile.AppearanceHeader.Options.UseBackColor = true;
            this.treeListColumn_DesignFile.AppearanceHeader.Options.UseBorderColor = true;
            this.treeListColumn_DesignFile.Caption = "Zuken CR-5000 Board Design Files";
            this.treeListColumn_DesignFile.FieldName = "treeListColumn_DesignFile";
            this.treeListColumn_DesignFile.Name = "treeListColumn_DesignFile";
            this.treeListColumn_DesignFile.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.treeListColumn_DesignFile.Visible = true;
            this.treeListColumn_DesignFile.VisibleIndex = 0;
            // 
            // labelBoardFilesCaption
            // 
            this.labelBoardFilesCaption.Appearance.Font = new Font("Segoe UI", 8.25F);
            this.labelBoardFilesCaption.Appearance.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.labelBoardFilesCaption.LineVisible = true;
            this.labelBoardFilesCaption.Location = new Point(20, 20);
            this.labelBoardFilesCaption.Margin = new Padding(8);
            this.labelBoardFilesCaption.Name = "labelBoardFilesCaption";
            this.labelBoardFilesCaption.Size = new Size(606, 13);
            this.labelBoardFilesCaption.TabIndex = 10;
            this.labelBoardFilesCaption.Text = "Add Zuken CR-5000 designs to the list below for processing. They will be imported as Melnotro PCB and SCH documents.";
            // 
            // button_RemoveDesignFiles
            // 
            this.button_RemoveDesignFiles.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.button_RemoveDesignFiles.Location = new Point(92, 364);
            this.button_RemoveDesignFiles.Name = "button_RemoveDesignFiles";
            this.button_RemoveDesignFiles.Size = new Size(75, 25);
            this.button_RemoveDesignFiles.TabIndex = 3;
            this.button_RemoveDesignFiles.Text = "&Remove";
            this.button_RemoveDesignFiles.Click += Button_RemoveDesignFiles_Click;
            // 
            // button_AddDesignFiles
            // 
            this.button_AddDesignFiles.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.button_AddDesignFiles.Location = new Point(14, 364);
            this.button_AddDesignFiles.Name = "button_AddDesignFiles";
            this.button_AddDesignFiles.Size = new Size(75, 25);
            this.button_AddDesignFiles.TabIndex = 2;
            this.button_AddDesignFiles.Text = "&Add";
            this.button_AddDesignFiles.Click += Button_AddDesignFiles_Click;
            // 
            // tabPage_FootprintFiles
            // 
            this.tabPage_FootprintFiles.Controls.Add(this.treeList_LibraryFiles);
            this.tabPage_FootprintFiles.Controls.Add(this.labelFootprintFilesCaption);
            this.tabPage_FootprintFiles.Controls.Add(this.button_RemoveLibraryFiles);
            this.tabPage_FootprintFiles.Controls.Add(this.button_AddLibraryFiles);
            this.tabPage_FootprintFiles.Controls.Add(new Panel
            {
                BackColor = Melnotro.Controls.Style.PanelBackgroundColor,
                Dock = DockStyle.Fill
            });
            this.tabPage_FootprintFiles.Name = "tabPage_FootprintFiles";
            this.tabPage_FootprintFiles.Size = new Size(685, 398);
            this.tabPage_FootprintFiles.Text = "LibraryFiles";
            // 
            // treeList_LibraryFiles
            // 
            this.treeList_LibraryFiles.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.treeList_LibraryFiles.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeList_LibraryFiles.ColumnPanelRowHeight = 19;
            this.treeList_LibraryFiles.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn_LibraryFile});
            this.treeList_LibraryFiles.Location = new Point(14, 54);
            this.treeList_LibraryFiles.Name = "treeList_LibraryFiles";
            this.treeList_LibraryFiles.OptionsBehavior.Editable = false;
            this.treeList_LibraryFiles.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeList_LibraryFiles.OptionsView.ShowHorzLines = false;
            this.treeList_LibraryFiles.OptionsView.ShowIndicator = false;
            this.treeList_LibraryFiles.OptionsView.ShowRoot = false;
            this.treeList_LibraryFiles.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
            this.treeList_LibraryFiles.Size = new Size(654, 296);
            this.treeList_LibraryFiles.TabIndex = 15;
            this.treeList_LibraryFiles.Paint += Melnotro.Controls.Style.DrawGrayBorder;
            // 
            // treeListColumn_LibraryFile
            // 
            this.treeListColumn_LibraryFile.AppearanceHeader.BackColor = SystemColors.Control;
            this.treeListColumn_LibraryFile.AppearanceHeader.BackColor2 = SystemColors.Control;
            this.treeListColumn_LibraryFile.AppearanceHeader.BorderColor = SystemColors.Window;
            this.treeListColumn_LibraryFile.AppearanceHeader.Options.UseBackColor = true;
            this.treeListColumn_LibraryFile.AppearanceHeader.Options.UseBorderColor = true;
            this.treeListColumn_LibraryFile.Caption = "Zuken CR-5000 Library Files";
            this.treeListColumn_LibraryFile.FieldName = "treeListColumn_LibraryFile";
            this.treeListColumn_LibraryFile.Name = "treeListColumn_LibraryFile";
            this.treeListColumn_LibraryFile.Visible = true;
            this.treeListColumn_LibraryFile.VisibleIndex = 0;
            // 
            // labelFootprintFilesCaption
            // 
            this.labelFootprintFilesCaption.Appearance.Font = new Font("Segoe UI", 8.25F);
            this.labelFootprintFilesCaption.Appearance.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.labelFootprintFilesCaption.LineVisible = true;
            this.labelFootprintFilesCaption.Location = new Point(20, 20);
            this.labelFootprintFilesCaption.Margin = new Padding(8);
            this.labelFootprintFilesCaption.Name = "labelFootprintFilesCaption";
            this.labelFootprintFilesCaption.Size = new Size(610, 13);
            this.labelFootprintFilesCaption.TabIndex = 14;
            this.labelFootprintFilesCaption.Text = "Add Zuken CR-5000 footprint libraries to the list below for processing. They will be imported as Melnotro PCB documents.";
            // 
            // button_RemoveLibraryFiles
            // 
            this.button_RemoveLibraryFiles.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.button_RemoveLibraryFiles.Location = new Point(92, 364);
            this.button_RemoveLibraryFiles.Name = "button_RemoveLibraryFiles";
            this.button_RemoveLibraryFiles.Size = new Size(75, 25);
            this.button_RemoveLibraryFiles.TabIndex = 13;
            this.button_RemoveLibraryFiles.Text = "&Remove";
            this.button_RemoveLibraryFiles.Click += Button_RemoveLibraryFiles_Click;
            // 
            // button_AddLibraryFiles
            // 
            this.button_AddLibraryFiles.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.button_AddLibraryFiles.Location = new Point(14, 364);
            this.button_AddLibraryFiles.Name = "button_AddLibraryFiles";
            this.button_AddLibraryFiles.Size = new Size(75, 25);
            this.button_AddLibraryFiles.TabIndex = 12;
            this.button_AddLibraryFiles.Text = "&Add";
            this.button_AddLibraryFiles.Click += Button_AddLibraryFiles_Click;
            // 
            // tabPage_OptionsGeneral
            // 
            this.tabPage_OptionsGeneral.Controls.Add(this.checkBox_LogEvents);
            this.tabPage_OptionsGeneral.Controls.Add(this.checkBox_LogWarnings);
            this.tabPage_OptionsGeneral.Controls.Add(this.checkBox_LogErrors);
            this.tabPage_OptionsGeneral.Controls.Add(this.labelControl2);
            this.tabPage_OptionsGeneral.Controls.Add(this.labelControl1);
            this.tabPage_OptionsGeneral.Controls.Add(new Panel
            {
                BackColor = Melnotro.Controls.Style.PanelBackgroundColor,
                Dock = DockStyle.Fill
            });
            this.tabPage_OptionsGeneral.Name = "tabPage_OptionsGeneral";
            this.tabPage_OptionsGeneral.Size = new Size(685, 398);
            this.tabPage_OptionsGeneral.Text = "General Options";
            // 
            // checkBox_LogEvents
            // 
            this.checkBox_LogEvents.Location = new Point(31, 113);
            this.checkBox_LogEvents.Name = "checkBox_LogEvents";
            this.checkBox_LogEvents.Properties.Caption = "Log All Events";
            this.checkBox_LogEvents.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.checkBox_LogEvents.Size = new Size(97, 17);
            this.checkBox_LogEvents.TabIndex = 14;
            // 
            // checkBox_LogWarnings
            // 
            this.checkBox_LogWarnings.Location = new Point(31, 84);
            this.checkBox_LogWarnings.Name = "checkBox_LogWarnings";
            this.checkBox_LogWarnings.Properties.Caption = "Log All Warnings";
            this.checkBox_LogWarnings.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.checkBox_LogWarnings.Size = new Size(114, 17);
            this.checkBox_LogWarnings.TabIndex = 13;
            // 
            // checkBox_LogErrors
            // 
            this.checkBox_LogErrors.Location = new Point(31, 54);
            this.checkBox_LogErrors.Name = "checkBox_LogErrors";
            this.checkBox_LogErrors.Properties.Caption = "Log All Errors";
            this.checkBox_LogErrors.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.checkBox_LogErrors.Size = new Size(94, 17);
            this.checkBox_LogErrors.TabIndex = 12;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new Font("Segoe UI", 8.25F);
            this.labelControl2.Appearance.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl2.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
            this.labelControl2.LineVisible = true;
            this.labelControl2.Location = new Point(22, 20);
            this.labelControl2.Margin = new Padding(8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(636, 13);
            this.labelControl2.TabIndex = 11;
            this.labelControl2.Text = "General Settings";
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl1.Location = new Point(16, 35);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(650, 2);
            this.labelControl1.TabIndex = 0;
            // 
            // tabPage_LoadProgress
            // 
            this.tabPage_LoadProgress.Controls.Add(this.label_BuildProgress);
            this.tabPage_LoadProgress.Controls.Add(this.label_LoadProgress);
            this.tabPage_LoadProgress.Controls.Add(this.label_FullLoadProgress);
            this.tabPage_LoadProgress.Controls.Add(this.progressBar_BuildProgress);
            this.tabPage_LoadProgress.Controls.Add(this.progressBar_LoadProgress);
            this.tabPage_LoadProgress.Controls.Add(this.progressBar_FullLoadProgress);
            this.tabPage_LoadProgress.Controls.Add(new Panel
            {
                BackColor = Melnotro.Controls.Style.PanelBackgroundColor,
                Dock = DockStyle.Fill
            });
            this.tabPage_LoadProgress.Name = "tabPage_LoadProgress";
            this.tabPage_LoadProgress.Size = new Size(685, 398);
            this.tabPage_LoadProgress.Text = "LoadProgress";
            // 
            // label_BuildProgress
            // 
            this.label_BuildProgress.Appearance.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)(204));
            this.label_BuildProgress.Appearance.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.label_BuildProgress.Location = new Point(24, 190);
            this.label_BuildProgress.Name = "label_BuildProgress";
            this.label_BuildProgress.Size = new Size(80, 13);
            this.label_BuildProgress.TabIndex = 11;
            this.label_BuildProgress.Text = "Build Progress :";
            // 
            // label_LoadProgress
            // 
            this.label_LoadProgress.Appearance.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)(204));
            this.label_LoadProgress.Appearance.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.label_LoadProgress.Location = new Point(24, 120);
            this.label_LoadProgress.Name = "label_LoadProgress";
            this.label_LoadProgress.Size = new Size(78, 13);
            this.label_LoadProgress.TabIndex = 10;
            this.label_LoadProgress.Text = "Load Progress :";
            // 
            // label_FullLoadProgress
            // 
            this.label_FullLoadProgress.Appearance.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)(204));
            this.label_FullLoadProgress.Appearance.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.label_FullLoadProgress.Location = new Point(24, 50);
            this.label_FullLoadProgress.Name = "label_FullLoadProgress";
            this.label_FullLoadProgress.Size = new Size(100, 13);
            this.label_FullLoadProgress.TabIndex = 9;
            this.label_FullLoadProgress.Text = "Full Load Progress :";
            // 
            // progressBar_BuildProgress
            // 
            this.progressBar_BuildProgress.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.progressBar_BuildProgress.Location = new Point(24, 215);
            this.progressBar_BuildProgress.Name = "progressBar_BuildProgress";
            this.progressBar_BuildProgress.Properties.LookAndFeel.SkinName = "Seven Classic";
            this.progressBar_BuildProgress.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBar_BuildProgress.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.progressBar_BuildProgress.Size = new Size(632, 18);
            this.progressBar_BuildProgress.TabIndex = 8;
            // 
            // progressBar_LoadProgress
            // 
            this.progressBar_LoadProgress.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.progressBar_LoadProgress.Location = new Point(24, 145);
            this.progressBar_LoadProgress.Name = "progressBar_LoadProgress";
            this.progressBar_LoadProgress.Properties.LookAndFeel.SkinName = "Seven Classic";
            this.progressBar_LoadProgress.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBar_LoadProgress.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.progressBar_LoadProgress.Size = new Size(632, 18);
            this.progressBar_LoadProgress.TabIndex = 7;
            // 
            // progressBar_FullLoadProgress
            // 
            this.progressBar_FullLoadProgress.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.progressBar_FullLoadProgress.Location = new Point(24, 75);
            this.progressBar_FullLoadProgress.Name = "progressBar_FullLoadProgress";
            this.progressBar_FullLoadProgress.Properties.LookAndFeel.SkinName = "Seven Classic";
            this.progressBar_FullLoadProgress.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBar_FullLoadProgress.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.progressBar_FullLoadProgress.Size = new Size(632, 18);
            this.progressBar_FullLoadProgress.TabIndex = 6;
            // 
            // tabPage_Log
            // 
            this.tabPage_Log.Controls.Add(this.treeList_Log);
            this.tabPage_Log.Controls.Add(new Panel
            {
                BackColor = Melnotro.Controls.Style.PanelBackgroundColor,
                Dock = DockStyle.Fill
            });
            this.tabPage_Log.Name = "tabPage_Log";
            this.tabPage_Log.Size = new Size(685, 398);
            this.tabPage_Log.Text = "Log";
            // 
            // treeList_Log
            // 
            this.treeList_Log.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.treeList_Log.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeList_Log.ColumnPanelRowHeight = 19;
            this.treeList_Log.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.treeList_Log.Location = new Point(13, 17);
            this.treeList_Log.Name = "treeList_Log";
            this.treeList_Log.OptionsBehavior.Editable = false;
            this.treeList_Log.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeList_Log.OptionsView.ShowHorzLines = false;
            this.treeList_Log.OptionsView.ShowVertLines = false;
            this.treeList_Log.OptionsView.ShowIndicator = false;
            this.treeList_Log.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.treeList_Log.Size = new Size(654, 364);
            this.treeList_Log.TabIndex = 12;
            this.treeList_Log.Paint += Melnotro.Controls.Style.DrawGrayBorder;
            this.treeList_Log.NodeCellStyle += TreeList_Log_NodeCellStyle;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.AppearanceHeader.BackColor = SystemColors.Control;
            this.treeListColumn1.AppearanceHeader.BackColor2 = SystemColors.Control;
            this.treeListColumn1.AppearanceHeader.BorderColor = SystemColors.Window;
            this.treeListColumn1.AppearanceHeader.Options.UseBackColor = true;
            this.treeListColumn1.AppearanceHeader.Options.UseBorderColor = true;
            this.treeListColumn1.Caption = "Messages";
            this.treeListColumn1.FieldName = "treeListColumn_File";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // tabPage_Project
            // 
            this.tabPage_Project.Controls.Add(this.labelOutoutDir);
            this.tabPage_Project.Controls.Add(this.buttonEdit_OutputDir);
            this.tabPage_Project.Controls.Add(this.treeList_Project);
            this.tabPage_Project.Controls.Add(new Panel
            {
                BackColor = Melnotro.Controls.Style.PanelBackgroundColor,
                Dock = DockStyle.Fill
            });
            this.tabPage_Project.Name = "tabPage_Project";
            this.tabPage_Project.Size = new Size(685, 398);
            this.tabPage_Project.Text = "Project";
            // 
            // labelOutoutDir
            // 
            this.labelOutoutDir.Location = new Point(13, 32);
            this.labelOutoutDir.Appearance.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.labelOutoutDir.Name = "labelOutoutDir";
            this.labelOutoutDir.Size = new Size(88, 13);
            this.labelOutoutDir.TabIndex = 2;
            this.labelOutoutDir.Text = "Output Directory :";
            // 
            // buttonEdit_OutputDir
            // 
            this.buttonEdit_OutputDir.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.buttonEdit_OutputDir.Location = new Point(120, 27);
            this.buttonEdit_OutputDir.Name = "buttonEdit_OutputDir";
            this.buttonEdit_OutputDir.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.buttonEdit_OutputDir.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::SDKImporter.Properties.Resources.folder_open, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.buttonEdit_OutputDir.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.buttonEdit_OutputDir.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.buttonEdit_OutputDir.Size = new Size(547, 26);
            this.buttonEdit_OutputDir.TabIndex = 1;
            this.buttonEdit_OutputDir.ButtonClick += ButtonEdit_OutputDir_ButtonClick;
            this.buttonEdit_OutputDir.EditValueChanged += ButtonEdit_OutputDir_EditValueChanged;
            // 
            // treeList_Project
            // 
            this.treeList_Project.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.treeList_Project.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeList_Project.ColumnPanelRowHeight = 19;
            this.treeList_Project.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnProjects});
            this.treeList_Project.Location = new Point(13, 71);
            this.treeList_Project.Name = "treeList_Project";
            this.treeList_Project.OptionsBehavior.AllowExpandOnDblClick = false;
            this.treeList_Project.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeList_Project.OptionsView.ShowHorzLines = false;
            this.treeList_Project.OptionsView.ShowVertLines = false;
            this.treeList_Project.OptionsView.ShowIndicator = false;
            this.treeList_Project.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.treeList_Project.Size = new Size(654, 310);
            this.treeList_Project.TabIndex = 0;
            this.treeList_Project.Paint += Melnotro.Controls.Style.DrawGrayBorder;
            this.treeList_Project.GetNodeDisplayValue += TreeList_Project_GetNodeDisplayValue;
            this.treeList_Project.FocusedNodeChanged += TreeList_Project_FocusedNodeChanged;
            // 
            // treeListColumnProjects
            // 
            this.treeListColumnProjects.AppearanceCell.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.treeListColumnProjects.AppearanceCell.Options.UseFont = true;
            this.treeListColumnProjects.AppearanceHeader.BackColor = SystemColors.Control;
            this.treeListColumnProjects.AppearanceHeader.BackColor2 = SystemColors.Control;
            this.treeListColumnProjects.AppearanceHeader.BorderColor = SystemColors.Window;
            this.treeListColumnProjects.AppearanceHeader.Options.UseBackColor = true;
            this.treeListColumnProjects.AppearanceHeader.Options.UseBorderColor = true;
            this.treeListColumnProjects.Caption = "PCB Documents";
            this.treeListColumnProjects.FieldName = "treeListColumn1";
            this.treeListColumnProjects.Name = "treeListColumnProjects";
            this.treeListColumnProjects.OptionsColumn.AllowMove = false;
            this.treeListColumnProjects.OptionsColumn.AllowSize = false;
            this.treeListColumnProjects.OptionsColumn.FixedWidth = false;
            this.treeListColumnProjects.Width = 500;
            this.treeListColumnProjects.Visible = true;
            this.treeListColumnProjects.VisibleIndex = 0;
            // 
            // tabPage_OptionsSchematic
            // 
            this.tabPage_OptionsSchematic.Controls.Add(this.textBox_LibraryName);
            this.tabPage_OptionsSchematic.Controls.Add(this.label_SchenaticLibName);
            this.tabPage_OptionsSchematic.Controls.Add(this.checkBox_UseCommonLibName);
            this.tabPage_OptionsSchematic.Controls.Add(this.textBox_PowerPortsNames);
            this.tabPage_OptionsSchematic.Controls.Add(this.label_PortNames);
            this.tabPage_OptionsSchematic.Controls.Add(this.textBox_ProbesNames);
            this.tabPage_OptionsSchematic.Controls.Add(this.label_SchematicProbeNames);
            this.tabPage_OptionsSchematic.Controls.Add(this.checkBox_RecognizeProbes);
            this.tabPage_OptionsSchematic.Controls.Add(this.checkBox_RecognizePowerPorts);
            this.tabPage_OptionsSchematic.Controls.Add(this.checkBox_ForcePassivePinTypes);
            this.tabPage_OptionsSchematic.Controls.Add(this.labelControl3);
            this.tabPage_OptionsSchematic.Controls.Add(this.labelControl4);
            this.tabPage_OptionsSchematic.Controls.Add(this.labelControl7);
            this.tabPage_OptionsSchematic.Controls.Add(this.labelControl8);
            this.tabPage_OptionsSchematic.Controls.Add(this.labelControl9);
            this.tabPage_OptionsSchematic.Controls.Add(this.EditBox_Comment);
            this.tabPage_OptionsSchematic.Controls.Add(new Panel
            {
                BackColor = Melnotro.Controls.Style.PanelBackgroundColor,
                Dock = DockStyle.Fill
            });
            this.tabPage_OptionsSchematic.Name = "tabPage_OptionsSchematic";
            this.tabPage_OptionsSchematic.Size = new Size(685, 398);
            this.tabPage_OptionsSchematic.Text = "Schematic Options";
            // 
            // checkBox_ForcePassivePinTypes
            // 
            this.checkBox_ForcePassivePinTypes.Location = new Point(30, 46);
            this.checkBox_ForcePassivePinTypes.Name = "checkBox_ForcePassivePinTypes";
            this.checkBox_ForcePassivePinTypes.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.checkBox_ForcePassivePinTypes.Properties.Caption = "Force passive pin types";
            this.checkBox_ForcePassivePinTypes.Size = new Size(144, 17);
            this.checkBox_ForcePassivePinTypes.TabIndex = 28;
            // 
            // checkBox_RecognizePowerPorts
            // 
            this.checkBox_RecognizePowerPorts.Location = new Point(31, 74);
            this.checkBox_RecognizePowerPorts.Name = "checkBox_RecognizePowerPorts";
            this.checkBox_RecognizePowerPorts.Properties.Caption = "Recognize Power Ports";
            this.checkBox_RecognizePowerPorts.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.checkBox_RecognizePowerPorts.Size = new Size(143, 17);
            this.checkBox_RecognizePowerPorts.TabIndex = 29;
            this.checkBox_RecognizePowerPorts.CheckStateChanged += CheckBox_RecognizePowerPorts_CheckStateChanged;
            // 
            // label_PortNames
            // 
            this.label_PortNames.AutoSize = true;
            this.label_PortNames.Location = new Point(49, 100);
            this.label_PortNames.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.label_PortNames.Name = "label_PortNames";
            this.label_PortNames.Size = new Size(228, 13);
            this.label_PortNames.TabIndex = 33;
            this.label_PortNames.Text = "Power Ports names (separated by semicolons)";
            // 
            // textBox_PowerPortsNames
            // 
            this.textBox_PowerPortsNames.Location = new Point(51, 116);
            this.textBox_PowerPortsNames.Name = "textBox_PowerPortsNames";
            this.textBox_PowerPortsNames.Size = new Size(611, 22);
            this.textBox_PowerPortsNames.TabIndex = 34;
            // 
            // checkBox_RecognizeProbes
            // 
            this.checkBox_RecognizeProbes.Location = new Point(31, 140);
            this.checkBox_RecognizeProbes.Name = "checkBox_RecognizeProbes";
            this.checkBox_RecognizeProbes.Properties.Caption = "Recognize Probes";
            this.checkBox_RecognizeProbes.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.checkBox_RecognizeProbes.Size = new Size(117, 17);
            this.checkBox_RecognizeProbes.TabIndex = 30;
            this.checkBox_RecognizeProbes.CheckStateChanged += CheckBox_RecognizeProbes_CheckStateChanged;
            // 
            // label_SchematicProbeNames
            // 
            this.label_SchematicProbeNames.AutoSize = true;
            this.label_SchematicProbeNames.Location = new Point(49, 165);
            this.label_SchematicProbeNames.Name = "label_SchematicProbeNames";
            this.label_SchematicProbeNames.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.label_SchematicProbeNames.Size = new Size(203, 13);
            this.label_SchematicProbeNames.TabIndex = 31;
            this.label_SchematicProbeNames.Text = "Probes names (separated by semicolons)";
            // 
            // textBox_ProbesNames
            // 
            this.textBox_ProbesNames.Location = new Point(52, 180);
            this.textBox_ProbesNames.Name = "textBox_ProbesNames";
            this.textBox_ProbesNames.Size = new Size(611, 22);
            this.textBox_ProbesNames.TabIndex = 32;

            // labelControl9
            // 
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl9.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.labelControl9.Location = new Point(49, 212);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new Size(203, 13);
            this.labelControl9.TabIndex = 32;
            this.labelControl9.Text = "Parameter used as Comment field";
            // 
            // EditBox_Comment
            // 
            this.EditBox_Comment.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.EditBox_Comment.Location = new Point(51, 226);
            this.EditBox_Comment.Name = "EditBox_Comment";
            this.EditBox_Comment.Size = new Size(611, 22);
            this.EditBox_Comment.TabIndex = 31;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new Font("Segoe UI", 8.25F);
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl3.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
            this.labelControl3.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.labelControl3.LineVisible = true;
            this.labelControl3.Location = new Point(21, 22);
            this.labelControl3.Margin = new Padding(8);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(636, 15);
            this.labelControl3.TabIndex = 27;
            this.labelControl3.Text = "Schematic Import Options";
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl4.Location = new Point(15, 42);
            this.labelControl4.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(650, 2);
            this.labelControl4.TabIndex = 26;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new Font("Segoe UI", 8.25F);
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl7.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
            this.labelControl7.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.labelControl7.LineVisible = true;
            this.labelControl7.Location = new Point(21, 272);
            this.labelControl7.Margin = new Padding(8);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new Size(636, 15);
            this.labelControl7.TabIndex = 27;
            this.labelControl7.Text = "Schematic Library Options";
            // 
            // labelControl8
            // 
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl8.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.labelControl8.Location = new Point(15, 292);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new Size(650, 2);
            this.labelControl8.TabIndex = 26;
            // 
            // label_SchenaticLibName
            // 
            this.label_SchenaticLibName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.label_SchenaticLibName.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.label_SchenaticLibName.Location = new Point(49, 337);
            this.label_SchenaticLibName.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.label_SchenaticLibName.Name = "label_SchematicProbeNames";
            this.label_SchenaticLibName.Size = new Size(203, 13);
            this.label_SchenaticLibName.TabIndex = 37;
            this.label_SchenaticLibName.Text = "Library name";
            // 
            // checkBox_UseCommonLibName
            // 
            this.checkBox_UseCommonLibName.Location = new Point(31, 310);
            this.checkBox_UseCommonLibName.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.checkBox_UseCommonLibName.Name = "checkBox_RecognizeProbes";
            this.checkBox_UseCommonLibName.Properties.Caption = "Use common library";
            this.checkBox_UseCommonLibName.Size = new Size(117, 17);
            this.checkBox_UseCommonLibName.TabIndex = 36;
            this.checkBox_UseCommonLibName.CheckStateChanged += CheckBox_RecognizeCommonLib_CheckStateChanged;
            // 
            // textBox_LibraryName
            // 
            this.textBox_LibraryName.Location = new Point(52, 356);
            this.textBox_LibraryName.Name = "textBox_LibraryName";
            this.textBox_LibraryName.Size = new Size(611, 22);
            this.textBox_LibraryName.TabIndex = 35;
            // 
            // tabPage_OptionsPCB
            // 
            this.tabPage_OptionsPCB.Controls.Add(this.labelControl6);
            this.tabPage_OptionsPCB.Controls.Add(this.label_Font);
            this.tabPage_OptionsPCB.Controls.Add(this.comboBox_Fonts);
            this.tabPage_OptionsPCB.Controls.Add(this.textBox_TestPointNames);
            this.tabPage_OptionsPCB.Controls.Add(this.label_PCBTestpointNames);
            this.tabPage_OptionsPCB.Controls.Add(this.labelControl5);
            this.tabPage_OptionsPCB.Controls.Add(this.checkBox_HandleTemplateComps);
            this.tabPage_OptionsPCB.Controls.Add(this.label_TemplateCompNames);
            this.tabPage_OptionsPCB.Controls.Add(this.textBox_TemplateCompNames);
            this.tabPage_OptionsPCB.Controls.Add(this.checkBox_FixPMChars);
            this.tabPage_OptionsPCB.Controls.Add(this.label_PMCharsATLayers);
            this.tabPage_OptionsPCB.Controls.Add(this.textBox_PMCharsATLayers);
            this.tabPage_OptionsPCB.Controls.Add(this.checkBox_UseDefaultLayerMapping);
            this.tabPage_OptionsPCB.Controls.Add(new Panel
            {
                BackColor = Melnotro.Controls.Style.PanelBackgroundColor,
                Dock = DockStyle.Fill
            });
            this.tabPage_OptionsPCB.Name = "tabPage_OptionsPCB";
            this.tabPage_OptionsPCB.Size = new Size(685, 398);
            this.tabPage_OptionsPCB.Text = "PCB Options";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new Font("Segoe UI", 8.25F);
            this.labelControl5.Appearance.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl5.LineLocation = DevExpress.XtraEditors.LineLocation.Right;
            this.labelControl5.LineVisible = true;
            this.labelControl5.Location = new Point(14, 22);
            this.labelControl5.Margin = new Padding(8);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new Size(636, 13);
            this.labelControl5.TabIndex = 25;
            this.labelControl5.Text = "PCB Import Options";
            // 
            // labelControl6
            // 
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl6.Location = new Point(19, 40);
            this.labelControl6.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(650, 2);
            this.labelControl6.TabIndex = 30;
            // 
            // label_PCBTestpointNames
            // 
            this.label_PCBTestpointNames.AutoSize = true;
            this.label_PCBTestpointNames.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.label_PCBTestpointNames.Location = new Point(19, 50);
            this.label_PCBTestpointNames.Name = "label_PCBTestpointNames";
            this.label_PCBTestpointNames.Size = new Size(215, 13);
            this.label_PCBTestpointNames.TabIndex = 26;
            this.label_PCBTestpointNames.Text = "Testpoint names (separated by semicolons)";
            // 
            // textBox_TestPointNames
            // 
            this.textBox_TestPointNames.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.textBox_TestPointNames.Location = new Point(19, 75);
            this.textBox_TestPointNames.Name = "textBox_TestPointNames";
            this.textBox_TestPointNames.Size = new Size(632, 22);
            this.textBox_TestPointNames.TabIndex = 27;
            // 
            // label_Font
            // 
            this.label_Font.AutoSize = true;
            this.label_Font.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.label_Font.Location = new Point(19, 105);
            this.label_Font.Name = "label_Font";
            this.label_Font.Size = new Size(29, 13);
            this.label_Font.TabIndex = 29;
            this.label_Font.Text = "Font";
            // 
            // comboBox_Fonts
            // 
            this.comboBox_Fonts.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.comboBox_Fonts.Location = new Point(19, 125);
            this.comboBox_Fonts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox_Fonts.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBox_Fonts.Name = "comboBox_Fonts";
            this.comboBox_Fonts.Size = new Size(632, 22);
            this.comboBox_Fonts.TabIndex = 28;
            // 
            // checkBox_HandleTemplateComps
            // 
            this.checkBox_HandleTemplateComps.Location = new Point(19, 160);
            this.checkBox_HandleTemplateComps.Name = "checkBox_HandleTemplateComps";
            this.checkBox_HandleTemplateComps.Properties.Caption = "Handle off board parts as primitives";
            this.checkBox_HandleTemplateComps.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.checkBox_HandleTemplateComps.Size = new Size(250, 17);
            this.checkBox_HandleTemplateComps.TabIndex = 29;
            this.checkBox_HandleTemplateComps.CheckStateChanged += CheckBox_RecognizeProbes_CheckStateChanged;
            // 
            // label_TemplateCompNames
            // 
            this.label_TemplateCompNames.AutoSize = true;
            this.label_TemplateCompNames.Location = new Point(19, 185);
            this.label_TemplateCompNames.Name = "label_TemplateCompNames";
            this.label_TemplateCompNames.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.label_TemplateCompNames.Size = new Size(250, 17);
            this.label_TemplateCompNames.TabIndex = 30;
            this.label_TemplateCompNames.Text = "Designators of off-board parts (separated by semicolon)";
            // 
            // textBox_TemplateCompNames
            // 
            this.textBox_TemplateCompNames.Location = new Point(19, 205);
            this.textBox_TemplateCompNames.Name = "textBox_TemplateCompNames";
            this.textBox_TemplateCompNames.Size = new Size(632, 22);
            this.textBox_TemplateCompNames.TabIndex = 31;
            // 
            // checkBox_FixPMChars
            // 
            this.checkBox_FixPMChars.Location = new Point(19, 235);
            this.checkBox_FixPMChars.Name = "checkBox_FixPMChars";
            this.checkBox_FixPMChars.Properties.Caption = "Special character conversion to +/-";
            this.checkBox_FixPMChars.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.checkBox_FixPMChars.Size = new Size(250, 17);
            this.checkBox_FixPMChars.TabIndex = 32;
            this.checkBox_FixPMChars.CheckStateChanged += CheckBox_FixPlusMinus_CheckStateChanged;
            // 
            // label_PMCharsATLayers
            // 
            this.label_PMCharsATLayers.AutoSize = true;
            this.label_PMCharsATLayers.Location = new Point(19, 260);
            this.label_PMCharsATLayers.Name = "label_PMCharsATLayers";
            this.label_PMCharsATLayers.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.label_PMCharsATLayers.Size = new Size(250, 17);
            this.label_PMCharsATLayers.TabIndex = 33;
            this.label_PMCharsATLayers.Text = "Affected layers only (separated by semicolon)";
            // 
            // textBox_PMCharsATLayers
            // 
            this.textBox_PMCharsATLayers.Location = new Point(19, 280);
            this.textBox_PMCharsATLayers.Name = "textBox_PMCharsATLayers";
            this.textBox_PMCharsATLayers.Size = new Size(632, 22);
            this.textBox_PMCharsATLayers.TabIndex = 34;
            // 
            // checkBox_UseDefaultLayerMapping
            // 
            this.checkBox_UseDefaultLayerMapping.Checked = true;
            this.checkBox_UseDefaultLayerMapping.Location = new Point(19, 315);
            this.checkBox_UseDefaultLayerMapping.Name = "checkBox_UseDefaultMapping";
            this.checkBox_UseDefaultLayerMapping.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.checkBox_UseDefaultLayerMapping.Properties.Caption = "Use default layer mapping";
            this.checkBox_UseDefaultLayerMapping.Size = new Size(250, 17);
            this.checkBox_UseDefaultLayerMapping.TabIndex = 35;
            // 
            // tabPage_BoardLayerMap
            // 
            this.tabPage_BoardLayerMap.Controls.Add(this.grid_BoardLayerMap);
            this.tabPage_BoardLayerMap.Controls.Add(new Panel
            {
                BackColor = Melnotro.Controls.Style.PanelBackgroundColor,
                Dock = DockStyle.Fill
            });
            this.tabPage_BoardLayerMap.Name = "tabPage_BoardLayerMap";
            this.tabPage_BoardLayerMap.Size = new Size(685, 398);
            this.tabPage_BoardLayerMap.Text = "BoardLayerMap";
            // 
            // grid_BoardLayerMap
            // 
            this.grid_BoardLayerMap.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.grid_BoardLayerMap.DataSource = this.bindingSource_BoardLayerMap;
            this.grid_BoardLayerMap.Location = new Point(14, 15);
            this.grid_BoardLayerMap.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grid_BoardLayerMap.MainView = this.gridView_BoardLayerMap;
            this.grid_BoardLayerMap.Name = "grid_BoardLayerMap";
            this.grid_BoardLayerMap.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemGridLookUpEdit_BoardMelnotroLayer});
            this.grid_BoardLayerMap.Size = new Size(654, 366);
            this.grid_BoardLayerMap.TabIndex = 0;
            this.grid_BoardLayerMap.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_BoardLayerMap,
            this.exGridView1});
            // 
            // bindingSource_BoardLayerMap
            // 
            this.bindingSource_BoardLayerMap.DataSource = typeof(SDKImporter.Zuken.CR5000.PCB.LayerMappingRecord);
            // 
            // gridView_BoardLayerMap
            // 
            this.gridView_BoardLayerMap.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn_BoardLayerMap_ZukenLayer,
            this.gridColumn_BoardLayerMap_MelnotroLayer,
            this.gridColumn_BoardLayerMap_ZukenLayerSortKey});
            this.gridView_BoardLayerMap.GridControl = this.grid_BoardLayerMap;
            this.gridView_BoardLayerMap.Name = "gridView_BoardLayerMap";
            this.gridView_BoardLayerMap.OptionsView.ShowGroupPanel = false;
            this.gridView_BoardLayerMap.OptionsView.ShowIndicator = false;
            this.gridView_BoardLayerMap.CustomDrawCell += GridView_BoardLayerMap_CustomDrawCell;
            this.gridView_BoardLayerMap.CustomColumnDisplayText += GridView_BoardLayerMap_CustomColumnDisplayText;
            // 
            // gridColumn_BoardLayerMap_ZukenLayer
            // 
            this.gridColumn_BoardLayerMap_ZukenLayer.Caption = "Zuken Layer";
            this.gridColumn_BoardLayerMap_ZukenLayer.FieldName = "ZukenLayer";
            this.gridColumn_BoardLayerMap_ZukenLayer.Name = "gridColumn_BoardLayerMap_ZukenLayer";
            this.gridColumn_BoardLayerMap_ZukenLayer.OptionsColumn.AllowEdit = false;
            this.gridColumn_BoardLayerMap_ZukenLayer.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn_BoardLayerMap_ZukenLayer.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColumn_BoardLayerMap_ZukenLayer.Visible = true;
            this.gridColumn_BoardLayerMap_ZukenLayer.VisibleIndex = 1;
            this.gridColumn_BoardLayerMap_ZukenLayer.Width = 214;
            // 
            // gridColumn_BoardLayerMap_MelnotroLayer
            // 
            this.gridColumn_BoardLayerMap_MelnotroLayer.Caption = "Melnotro Designer Layer";
            this.gridColumn_BoardLayerMap_MelnotroLayer.ColumnEdit = this.repositoryItemGridLookUpEdit_BoardMelnotroLayer;
            this.gridColumn_BoardLayerMap_MelnotroLayer.FieldName = "MelnotroLayer";
            this.gridColumn_BoardLayerMap_MelnotroLayer.Name = "gridColumn_BoardLayerMap_MelnotroLayer";
            this.gridColumn_BoardLayerMap_MelnotroLayer.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn_BoardLayerMap_MelnotroLayer.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColumn_BoardLayerMap_MelnotroLayer.Visible = true;
            this.gridColumn_BoardLayerMap_MelnotroLayer.VisibleIndex = 2;
            this.gridColumn_BoardLayerMap_MelnotroLayer.Width = 174;
            // 
            // repositoryItemGridLookUpEdit_BoardMelnotroLayer
            // 
            this.repositoryItemGridLookUpEdit_BoardMelnotroLayer.AutoHeight = false;
            this.repositoryItemGridLookUpEdit_BoardMelnotroLayer.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemGridLookUpEdit_BoardMelnotroLayer.DataSource = this.bindingSource_MelnotroLayer;
            this.repositoryItemGridLookUpEdit_BoardMelnotroLayer.DisplayMember = "MelnotroLayer";
            this.repositoryItemGridLookUpEdit_BoardMelnotroLayer.Name = "repositoryItemGridLookUpEdit_BoardMelnotroLayer";
            this.repositoryItemGridLookUpEdit_BoardMelnotroLayer.ValueMember = "MelnotroLayer";
            this.repositoryItemGridLookUpEdit_BoardMelnotroLayer.View = this.repositoryItemGridLookUpEditView_MelnotroLayer;
            this.repositoryItemGridLookUpEdit_BoardMelnotroLayer.CustomDisplayText += RepositoryItemGridLookUpEdit_MelnotroLayer_CustomDisplayText;
            // 
            // repositoryItemGridLookUpEditView_MelnotroLayer
            // 
            this.repositoryItemGridLookUpEditView_MelnotroLayer.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn_MelnotroLayer,
            this.gridColumn_MelnotroLayerFamily});
            this.repositoryItemGridLookUpEditView_MelnotroLayer.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.repositoryItemGridLookUpEditView_MelnotroLayer.Name = "repositoryItemGridLookUpEditView_MelnotroLayer";
            this.repositoryItemGridLookUpEditView_MelnotroLayer.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEditView_MelnotroLayer.OptionsView.ShowGroupPanel = false;
            this.repositoryItemGridLookUpEditView_MelnotroLayer.OptionsView.ShowIndicator = false;
            this.repositoryItemGridLookUpEditView_MelnotroLayer.CustomColumnDisplayText += RepositoryItemGridLookUpEditView_MelnotroLayer_CustomColumnDisplayText;
            // 
            // gridColumn_MelnotroLayer
            // 
            this.gridColumn_MelnotroLayer.Caption = "Melnotro Layer";
            this.gridColumn_MelnotroLayer.FieldName = "MelnotroLayer";
            this.gridColumn_MelnotroLayer.Name = "gridColumn_MelnotroLayer";
            this.gridColumn_MelnotroLayer.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColumn_MelnotroLayer.Visible = true;
            this.gridColumn_MelnotroLayer.VisibleIndex = 0;
            // 
            // gridColumn_MelnotroLayerFamily
            // 
            this.gridColumn_MelnotroLayerFamily.Caption = "Family";
            this.gridColumn_MelnotroLayerFamily.FieldName = "LayerFamily";
            this.gridColumn_MelnotroLayerFamily.Name = "gridColumn_MelnotroLayerFamily";
            this.gridColumn_MelnotroLayerFamily.Visible = true;
            this.gridColumn_MelnotroLayerFamily.VisibleIndex = 1;
            // 
            // gridColumn_BoardLayerMap_ZukenLayerSortKey
            // 
            this.gridColumn_BoardLayerMap_ZukenLayerSortKey.Caption = "Sort Key";
            this.gridColumn_BoardLayerMap_ZukenLayerSortKey.FieldName = "ZukenLayer.SortKey";
            this.gridColumn_BoardLayerMap_ZukenLayerSortKey.Name = "gridColumn_BoardLayerMap_ZukenLayerSortKey";
            this.gridColumn_BoardLayerMap_ZukenLayerSortKey.OptionsColumn.AllowEdit = false;
            this.gridColumn_BoardLayerMap_ZukenLayerSortKey.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn_BoardLayerMap_ZukenLayerSortKey.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColumn_BoardLayerMap_ZukenLayerSortKey.Visible = true;
            this.gridColumn_BoardLayerMap_ZukenLayerSortKey.VisibleIndex = 0;
            this.gridColumn_BoardLayerMap_ZukenLayerSortKey.Width = 50;
            // 
            // exGridView1
            // 
            this.exGridView1.Appearance.FocusedRow.BackColor = Color.FromArgb(51, 153, 255);
            this.exGridView1.Appearance.FocusedRow.BackColor2 = Color.FromArgb(51, 153, 255);
            this.exGridView1.Appearance.FocusedRow.ForeColor = SystemColors.Window;
            this.exGridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.exGridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.exGridView1.Appearance.GroupPanel.BackColor = SystemColors.ControlDark;
            this.exGridView1.Appearance.GroupPanel.BackColor2 = SystemColors.ControlDark;
            this.exGridView1.Appearance.GroupPanel.ForeColor = SystemColors.Control;
            this.exGridView1.Appearance.GroupPanel.Options.UseBackColor = true;
            this.exGridView1.Appearance.GroupPanel.Options.UseForeColor = true;
            this.exGridView1.Appearance.HideSelectionRow.BackColor = SystemColors.ButtonFace;
            this.exGridView1.Appearance.HideSelectionRow.BackColor2 = SystemColors.ButtonFace;
            this.exGridView1.Appearance.HideSelectionRow.ForeColor = SystemColors.WindowText;
            this.exGridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.exGridView1.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.exGridView1.Appearance.Row.BackColor = SystemColors.Window;
            this.exGridView1.Appearance.Row.BackColor2 = SystemColors.Window;
            this.exGridView1.Appearance.Row.Options.UseBackColor = true;
            this.exGridView1.Appearance.SelectedRow.BackColor = Color.FromArgb(51, 153, 255);
            this.exGridView1.Appearance.SelectedRow.BackColor2 = Color.FromArgb(51, 153, 255);
            this.exGridView1.Appearance.SelectedRow.ForeColor = SystemColors.Window;
            this.exGridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.exGridView1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.exGridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.exGridView1.GridControl = this.grid_BoardLayerMap;
            this.exGridView1.Name = "exGridView1";
            this.exGridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.exGridView1.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.False;
            // 
            // tabPage_FootprintsLayerMap
            // 
            this.tabPage_FootprintsLayerMap.Controls.Add(this.grid_FootprintsLayerMap);
            this.tabPage_FootprintsLayerMap.Controls.Add(new Panel
            {
                BackColor = Melnotro.Controls.Style.PanelBackgroundColor,
                Dock = DockStyle.Fill
            });
            this.tabPage_FootprintsLayerMap.Name = "tabPage_FootprintsLayerMap";
            this.tabPage_FootprintsLayerMap.Size = new Size(685, 398);
            this.tabPage_FootprintsLayerMap.Text = "FootprintsLayerMap";
            // 
            // grid_FootprintsLayerMap
            // 
            this.grid_FootprintsLayerMap.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.grid_FootprintsLayerMap.DataSource = this.bindingSource_FootprintsLayerMap;
            this.grid_FootprintsLayerMap.Location = new Point(14, 15);
            this.grid_FootprintsLayerMap.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grid_FootprintsLayerMap.MainView = this.gridView_FootprintsLayerMap;
            this.grid_FootprintsLayerMap.Name = "grid_FootprintsLayerMap";
            this.grid_FootprintsLayerMap.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemGridLookUpEdit_FootprintMelnotroLayer});
            this.grid_FootprintsLayerMap.Size = new Size(654, 366);
            this.grid_FootprintsLayerMap.TabIndex = 1;
            this.grid_FootprintsLayerMap.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView_FootprintsLayerMap,
            this.exGridView2});
            // 
            // bindingSource_FootprintsLayerMap
            // 
            this.bindingSource_FootprintsLayerMap.DataSource = typeof(SDKImporter.Zuken.CR5000.PCB.LayerMappingRecord);
            // 
            // gridView_FootprintsLayerMap
            // 
            this.gridView_FootprintsLayerMap.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn_FootprintLayerMap_ZukenLayer,
            this.gridColumn_FootprintLayerMap_MelnotroLayer,
            this.gridColumn_FootprintLayerMap_ZukenLayerSortKey});
            this.gridView_FootprintsLayerMap.GridControl = this.grid_FootprintsLayerMap;
            this.gridView_FootprintsLayerMap.Name = "gridView_FootprintsLayerMap";
            this.gridView_FootprintsLayerMap.OptionsView.ShowGroupPanel = false;
            this.gridView_FootprintsLayerMap.OptionsView.ShowIndicator = false;
            this.gridView_FootprintsLayerMap.CustomDrawCell += GridView_FootprintLayerMap_CustomDrawCell;
            this.gridView_FootprintsLayerMap.CustomColumnDisplayText += GridView_FootprintLayerMap_CustomColumnDisplayText;
            // 
            // gridColumn_FootprintLayerMap_ZukenLayer
            // 
            this.gridColumn_FootprintLayerMap_ZukenLayer.Caption = "Zuken Layer";
            this.gridColumn_FootprintLayerMap_ZukenLayer.FieldName = "ZukenLayer";
            this.gridColumn_FootprintLayerMap_ZukenLayer.Name = "gridColumn_FootprintLayerMap_ZukenLayer";
            this.gridColumn_FootprintLayerMap_ZukenLayer.OptionsColumn.AllowEdit = false;
            this.gridColumn_FootprintLayerMap_ZukenLayer.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn_FootprintLayerMap_ZukenLayer.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColumn_FootprintLayerMap_ZukenLayer.Visible = true;
            this.gridColumn_FootprintLayerMap_ZukenLayer.VisibleIndex = 1;
            this.gridColumn_FootprintLayerMap_ZukenLayer.Width = 214;
            // 
            // gridColumn_FootprintLayerMap_MelnotroLayer
            // 
            this.gridColumn_FootprintLayerMap_MelnotroLayer.Caption = "Melnotro Designer Layer";
            this.gridColumn_FootprintLayerMap_MelnotroLayer.ColumnEdit = this.repositoryItemGridLookUpEdit_FootprintMelnotroLayer;
            this.gridColumn_FootprintLayerMap_MelnotroLayer.FieldName = "MelnotroLayer";
            this.gridColumn_FootprintLayerMap_MelnotroLayer.Name = "gridColumn_FootprintLayerMap_MelnotroLayer";
            this.gridColumn_FootprintLayerMap_MelnotroLayer.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn_FootprintLayerMap_MelnotroLayer.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColumn_FootprintLayerMap_MelnotroLayer.Visible = true;
            this.gridColumn_FootprintLayerMap_MelnotroLayer.VisibleIndex = 2;
            this.gridColumn_FootprintLayerMap_MelnotroLayer.Width = 174;
            // 
            // repositoryItemGridLookUpEdit_FootprintMelnotroLayer
            // 
            this.repositoryItemGridLookUpEdit_FootprintMelnotroLayer.AutoHeight = false;
            this.repositoryItemGridLookUpEdit_FootprintMelnotroLayer.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemGridLookUpEdit_FootprintMelnotroLayer.DataSource = this.bindingSource_MelnotroLayer;
            this.repositoryItemGridLookUpEdit_FootprintMelnotroLayer.DisplayMember = "MelnotroLayer";
            this.repositoryItemGridLookUpEdit_FootprintMelnotroLayer.Name = "repositoryItemGridLookUpEdit_FootprintMelnotroLayer";
            this.repositoryItemGridLookUpEdit_FootprintMelnotroLayer.ValueMember = "MelnotroLayer";
            this.repositoryItemGridLookUpEdit_FootprintMelnotroLayer.View = this.repositoryItemGridLookUpEditView_MelnotroLayer;
            this.repositoryItemGridLookUpEdit_FootprintMelnotroLayer.CustomDisplayText += RepositoryItemGridLookUpEdit_MelnotroLayer_CustomDisplayText;
            // 
            // gridColumn_FootprintLayerMap_ZukenLayerSortKey
            // 
            this.gridColumn_FootprintLayerMap_ZukenLayerSortKey.Caption = "Sort Key";
            this.gridColumn_FootprintLayerMap_ZukenLayerSortKey.FieldName = "ZukenLayer.SortKey";
            this.gridColumn_FootprintLayerMap_ZukenLayerSortKey.Name = "gridColumn_FootprintLayerMap_ZukenLayerSortKey";
            this.gridColumn_FootprintLayerMap_ZukenLayerSortKey.OptionsColumn.AllowEdit = false;
            this.gridColumn_FootprintLayerMap_ZukenLayerSortKey.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridColumn_FootprintLayerMap_ZukenLayerSortKey.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColumn_FootprintLayerMap_ZukenLayerSortKey.Visible = true;
            this.gridColumn_FootprintLayerMap_ZukenLayerSortKey.VisibleIndex = 0;
            this.gridColumn_FootprintLayerMap_ZukenLayerSortKey.Width = 50;
            // 
            // exGridView2
            // 
            this.exGridView2.Appearance.FocusedRow.BackColor = Color.FromArgb(51, 153, 255);
            this.exGridView2.Appearance.FocusedRow.BackColor2 = Color.FromArgb(51, 153, 255);
            this.exGridView2.Appearance.FocusedRow.ForeColor = SystemColors.Window;
            this.exGridView2.Appearance.FocusedRow.Options.UseBackColor = true;
            this.exGridView2.Appearance.FocusedRow.Options.UseForeColor = true;
            this.exGridView2.Appearance.GroupPanel.BackColor = SystemColors.ControlDark;
            this.exGridView2.Appearance.GroupPanel.BackColor2 = SystemColors.ControlDark;
            this.exGridView2.Appearance.GroupPanel.ForeColor = SystemColors.Control;
            this.exGridView2.Appearance.GroupPanel.Options.UseBackColor = true;
            this.exGridView2.Appearance.GroupPanel.Options.UseForeColor = true;
            this.exGridView2.Appearance.HideSelectionRow.BackColor = SystemColors.ButtonFace;
            this.exGridView2.Appearance.HideSelectionRow.BackColor2 = SystemColors.ButtonFace;
            this.exGridView2.Appearance.HideSelectionRow.ForeColor = SystemColors.WindowText;
            this.exGridView2.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.exGridView2.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.exGridView2.Appearance.Row.BackColor = SystemColors.Window;
            this.exGridView2.Appearance.Row.BackColor2 = SystemColors.Window;
            this.exGridView2.Appearance.Row.Options.UseBackColor = true;
            this.exGridView2.Appearance.SelectedRow.BackColor = Color.FromArgb(51, 153, 255);
            this.exGridView2.Appearance.SelectedRow.BackColor2 = Color.FromArgb(51, 153, 255);
            this.exGridView2.Appearance.SelectedRow.ForeColor = SystemColors.Window;
            this.exGridView2.Appearance.SelectedRow.Options.UseBackColor = true;
            this.exGridView2.Appearance.SelectedRow.Options.UseForeColor = true;
            this.exGridView2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.exGridView2.GridControl = this.grid_FootprintsLayerMap;
            this.exGridView2.Name = "exGridView2";
            this.exGridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.exGridView2.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.False;
            // 
            // tabPage_ImportProgress
            // 
            this.tabPage_ImportProgress.Controls.Add(this.label_ImportProgress);
            this.tabPage_ImportProgress.Controls.Add(this.label_FullImportProgress);
            this.tabPage_ImportProgress.Controls.Add(this.progressBar_ImportProgress);
            this.tabPage_ImportProgress.Controls.Add(this.progressBar_FullImportProgress);
            this.tabPage_ImportProgress.Controls.Add(new Panel
            {
                BackColor = Melnotro.Controls.Style.PanelBackgroundColor,
                Dock = DockStyle.Fill
            });
            this.tabPage_ImportProgress.Name = "tabPage_ImportProgress";
            this.tabPage_ImportProgress.Size = new Size(685, 398);
            this.tabPage_ImportProgress.Text = "ImportProgress";
            // 
            // label_ImportProgress
            // 
            this.label_ImportProgress.Appearance.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)(204));
            this.label_ImportProgress.Appearance.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.label_ImportProgress.Location = new Point(24, 120);
            this.label_ImportProgress.Name = "label_ImportProgress";
            this.label_ImportProgress.Size = new Size(87, 13);
            this.label_ImportProgress.TabIndex = 14;
            this.label_ImportProgress.Text = "Import Progress :";
            // 
            // label_FullImportProgress
            // 
            this.label_FullImportProgress.Appearance.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)(204));
            this.label_FullImportProgress.Appearance.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.label_FullImportProgress.Location = new Point(24, 50);
            this.label_FullImportProgress.Name = "label_FullImportProgress";
            this.label_FullImportProgress.Size = new Size(109, 13);
            this.label_FullImportProgress.TabIndex = 13;
            this.label_FullImportProgress.Text = "Full Import Progress :";
            // 
            // progressBar_ImportProgress
            // 
            this.progressBar_ImportProgress.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.progressBar_ImportProgress.Location = new Point(24, 145);
            this.progressBar_ImportProgress.Name = "progressBar_ImportProgress";
            this.progressBar_ImportProgress.Properties.LookAndFeel.SkinName = "Seven Classic";
            this.progressBar_ImportProgress.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBar_ImportProgress.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.progressBar_ImportProgress.Size = new Size(632, 18);
            this.progressBar_ImportProgress.TabIndex = 12;
            // 
            // progressBar_FullImportProgress
            // 
            this.progressBar_FullImportProgress.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.progressBar_FullImportProgress.Location = new Point(24, 75);
            this.progressBar_FullImportProgress.Name = "progressBar_FullImportProgress";
            this.progressBar_FullImportProgress.Properties.LookAndFeel.SkinName = "Seven Classic";
            this.progressBar_FullImportProgress.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressBar_FullImportProgress.Properties.LookAndFeel.UseWindowsXPTheme = true;
            this.progressBar_FullImportProgress.Size = new Size(632, 18);
            this.progressBar_FullImportProgress.TabIndex = 11;
            // 
            // tabPage_Finish
            // 
            this.tabPage_Finish.Controls.Add(this.panel_FinishImageHost);
            this.tabPage_Finish.Controls.Add(this.label_FinishText);
            this.tabPage_Finish.Controls.Add(this.label_FinishHeader);
            this.tabPage_Finish.Controls.Add(new Panel
            {
                BackColor = Melnotro.Controls.Style.PanelBackgroundColor,
                Dock = DockStyle.Fill
            });
            this.tabPage_Finish.Margin = new Padding(0);
            this.tabPage_Finish.Name = "tabPage_Finish";
            this.tabPage_Finish.Size = new Size(685, 398);
            this.tabPage_Finish.Text = "Finish";
            // 
            // panel_FinishImageHost
            // 
            this.panel_FinishImageHost.Controls.Add(this.panel_FinishImage);
            this.panel_FinishImageHost.Location = new Point(0, 0);
            this.panel_FinishImageHost.Name = "panel_FinishImageHost";
            this.panel_FinishImageHost.Size = new Size(130, 415);
            this.panel_FinishImageHost.Margin = new Padding(0);
            this.panel_FinishImageHost.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            // 
            // panel_FinishImage
            // 
            this.panel_FinishImage.BackgroundImage = (Image)resources.GetObject("panel_FinishImage.BackgroundImage");
            this.panel_FinishImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_FinishImage.Name = "panel_FinishImage";
            this.panel_FinishImage.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.panel_FinishImage.Size = new Size(130, 360);
            this.panel_FinishImage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_FinishImage.Margin = new Padding(0);
            this.panel_FinishImage.TabIndex = 6;
            // 
            // label_FinishText
            // 
            this.label_FinishText.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.label_FinishText.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.label_FinishText.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label_FinishText.Location = new Point(159, 225);
            this.label_FinishText.Name = "label_FinishText";
            this.label_FinishText.Size = new Size(444, 55);
            this.label_FinishText.TabIndex = 5;
            this.label_FinishText.Text = "You have successfully completed the wizard. Click Finish to close it.";
            // 
            // label_FinishHeader
            // 
            this.label_FinishHeader.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label_FinishHeader.BackColor = Melnotro.Controls.Style.PanelBackgroundColor;
            this.label_FinishHeader.ForeColor = SystemColors.ControlDarkDark;
            this.label_FinishHeader.Location = new Point(153, 122);
            this.label_FinishHeader.Name = "label_FinishHeader";
            this.label_FinishHeader.Size = new Size(462, 76);
            this.label_FinishHeader.TabIndex = 4;
            this.label_FinishHeader.Text = "Zuken CR-5000 Import Wizard is complete";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button_Cancel);
            this.panel1.Controls.Add(this.button_Back);
            this.panel1.Controls.Add(this.button_Next);
            this.panel1.Controls.Add(this.button_Finish);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 495);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(689, 33);
            this.panel1.TabIndex = 0;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new Point(371, 7);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new Size(75, 25);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "&Cancel";
            this.button_Cancel.Click += Button_Cancel_Click;
            // 
            // button_Back
            // 
            this.button_Back.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.button_Back.Location = new Point(453, 7);
            this.button_Back.Name = "button_Back";
            this.button_Back.Size = new Size(75, 25);
            this.button_Back.TabIndex = 2;
            this.button_Back.Text = "< &Back";
            this.button_Back.Click += Button_Back_Click;
            // 
            // button_Next
            // 
            this.button_Next.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.button_Next.Location = new Point(531, 7);
            this.button_Next.Name = "button_Next";
            this.button_Next.Size = new Size(75, 25);
            this.button_Next.TabIndex = 1;
            this.button_Next.Text = "&Next >";
            this.button_Next.Click += Button_Next_Click;
            // 
            // button_Finish
            // 
            this.button_Finish.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.button_Finish.Location = new Point(613, 7);
            this.button_Finish.Name = "button_Finish";
            this.button_Finish.Size = new Size(75, 25);
            this.button_Finish.TabIndex = 0;
            this.button_Finish.Text = "&Finish";
            this.button_Finish.Click += Button_Finish_Click;
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn5,
            this.gridColumn6});
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.OptionsView.ShowIndicator = false;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Melnotro Layer";
            this.gridColumn5.FieldName = "MelnotroLayer";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 0;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Family";
            this.gridColumn6.FieldName = "LayerFamily";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 1;
            // 

            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new Size(689, 528);
            this.Controls.Add(this.main_TableLayoutPanel);
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImporterWizardForm_Zuken_CR5000";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Zuken CR-5000 Import Wizard";
            this.Activated += ImporterWizardForm_Zuken_CR5000_Activated;
            this.Deactivate += ImporterWizardForm_Zuken_CR5000_Deactivate;
            this.Shown += ImporterWizardForm_Zuken_CR5000_Shown;
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource_MelnotroLayer)).EndInit();
            this.main_TableLayoutPanel.ResumeLayout(false);
            this.sub_main_TableLayoutPanel.ResumeLayout(false);
            this.panel_Header.ResumeLayout(false);
            this.panel_Header.PerformLayout();
            this.panel_TabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl_Wizard)).EndInit();
            this.tabControl_Wizard.ResumeLayout(false);
            this.tabPage_Intro.ResumeLayout(false);
            this.tabPage_Intro.PerformLayout();
            this.tabPage_BoardFiles.ResumeLayout(false);
            this.tabPage_BoardFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList_DesignFiles)).EndInit();
            this.tabPage_FootprintFiles.ResumeLayout(false);
            this.tabPage_FootprintFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList_LibraryFiles)).EndInit();
            this.tabPage_OptionsGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_LogEvents.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_LogWarnings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_LogErrors.Properties)).EndInit();
            this.tabPage_LoadProgress.ResumeLayout(false);
            this.tabPage_LoadProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_BuildProgress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_LoadProgress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_FullLoadProgress.Properties)).EndInit();
            this.tabPage_Log.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList_Log)).EndInit();
            this.tabPage_Project.ResumeLayout(false);
            this.tabPage_Project.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit_OutputDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList_Project)).EndInit();
            this.tabPage_OptionsSchematic.ResumeLayout(false);
            this.tabPage_OptionsSchematic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_PowerPortsNames.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_ProbesNames.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_RecognizeProbes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_RecognizePowerPorts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBox_ForcePassivePinTypes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditBox_Comment.Properties)).EndInit();
            this.tabPage_OptionsPCB.ResumeLayout(false);
            this.tabPage_OptionsPCB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_Fonts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_TestPointNames.Properties)).EndInit();
            this.tabPage_BoardLayerMap.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid_BoardLayerMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource_BoardLayerMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_BoardLayerMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit_BoardMelnotroLayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEditView_MelnotroLayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exGridView1)).EndInit();
            this.tabPage_FootprintsLayerMap.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid_FootprintsLayerMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource_FootprintsLayerMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_FootprintsLayerMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit_FootprintMelnotroLayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exGridView2)).EndInit();
            this.tabPage_ImportProgress.ResumeLayout(false);
            this.tabPage_ImportProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_ImportProgress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_FullImportProgress.Properties)).EndInit();
            this.tabPage_Finish.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
