/*
 * Holds the main analyzer panel, which reacts to document notifications from the host design
 * client. Notifications pass through ReceiveNotification to SetState_FromServerDocument. That
 * method validates the document and resolves a PCB from a schematic if needed.
 * SetState_FromBoardDocument then picks or creates a SimulatorManager for the board. Finally
 * SetState_FromCurrentSimulator binds that simulator to the view through a new
 * SimulatorController. Two dictionaries are shared across these steps: they cache one simulator
 * per board and the last PCB document seen per project. All notifications are ignored while a
 * simulation runs.
 */
using PDNAnalyzer.Implementation.Controllers;
using PDNAnalyzer.Implementation.DataInterfaces;
using PDNAnalyzer.Implementation.View;
using PDNAnalyzer.Properties;
using PDNA.Services;
using PDNAnalyzer.Source_Code.EDMS_stuff;
using PDNAnalyzer.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using DXP;
using EDP;
using PCB;

namespace PDNAnalyzer.Source_Code
{
    public class SelvenoPIDCMainPanel : ServerPanelForm, IMainUI
    {
        /// <summary>
        /// Codes from INotification.GetNotificationCode. The first three only count with type
        /// "melnotro.dxp.document", the last only with "melnotro.dxp.view".
        /// </summary>
        private const int OpenDocumentNotificationCode = 3;
        private const int BeforeCloseDocumentNotificationCode = 19;
        private const int ProjectCloseNotificationCode = 15;
        private const int FreeFeatureStatusChangedNotificationCode = 8;

        /// <summary>
        /// The simulator currently bound to mainView. It is replaced only in
        /// SetState_FromCurrentSimulator and LoadConfig_Click.
        /// </summary>
        private SimulatorManager simulatorManager = null;
        private System.ComponentModel.IContainer components = null;
        private MainView mainView;
        private Label msgLabel;
        public SimulatorManager SimulatorManager { get { return simulatorManager; } }

        IADService melnotroDesignerService = PDNAServiceProvider.ADService;

        /// <summary>
        /// Caches one simulator per board, so returning to a board reuses its existing simulator
        /// instead of building a new one.
        /// </summary>
        Dictionary<IPCB_Board, SimulatorManager> boardSimulators = new Dictionary<IPCB_Board, SimulatorManager>();
        /// <summary>
        /// Remembers the last PCB document seen for each project. GetPcbDocumentFromCurrentProject
        /// checks this entry before it scans the project.
        /// </summary>
        Dictionary<IProject, IServerDocument> projectPCBServerDocs = new Dictionary<IProject, IServerDocument>();

        public SelvenoPIDCMainPanel()
        {
            InitializeComponent();

            this.DoubleBuffered = true;
            mainView.VisibleChanged += MainView_VisibleChanged;
        }

        private void MainView_VisibleChanged(object sender, EventArgs e)
        {
            // The message label and the main view are kept mutually exclusive: one is shown only
            // while the other is hidden.
            msgLabel.Visible = !mainView.Visible;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param = base.CreateParams;
                // ORs an extra extended window style flag into the base parameters and keeps every
                // flag the base class sets.
                param.ExStyle |= 0x02000000;
                return param;
            }
        }

        /// <summary>
        /// A running simulation blocks any switch. A null simulator, or the one already shown, is a
        /// no-op, so the controller is not rebuilt needlessly. Otherwise a fresh
        /// SimulatorController ties mainView to the new simulator and reloads it.
        /// </summary>
        public void SetState_FromCurrentSimulator(SimulatorManager simulator)
        {
            if (simulatorManager != null && simulatorManager.IsRunningSimulation == true)
            {
                return;
            }

            if (simulator == null || simulatorManager == simulator)
            {
                return;
            }

            simulatorManager = simulator;
            mainView.Visible = true;
            mainView.BringToFront();
            mainView.Dock = DockStyle.Fill;
            SimulatorController simulatorController = new SimulatorController(mainView, simulator);
            simulatorController.Reload();
        }

        private void LoadConfig_Click(object sender, EventArgs e)
        {
            SimulatorManager newMan = Common.LoadSaveUtils.LoadPIDCConfig(simulatorManager.Board);
            // If loading yields nothing, the current simulator is kept as it is.
            if (newMan != null)
            {
                simulatorManager = newMan;
            }
        }

        internal void ValidCheck()
        {
            // Reloading only happens once a controller has been attached through
            // SetState_FromCurrentSimulator.
            if (mainView.SimulatorController != null)
            {
                mainView.SimulatorController.Reload();
            }
        }

        private bool IsValidADVersion()
        {
            var minVersionNumber = new Version("16.0.8");
            var currentVersionNumber = new Version(DXP.GlobalVars.Client.GetProductVersion());
            // Version compares component by component. For example, 16.1.0 passes, and 16.0.7
            // fails because its third part, 7, is below 8.
            return currentVersionNumber >= minVersionNumber;
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failing check sets the message: client
        /// version, then free-document project, then document kind. A schematic is accepted only
        /// when the project has a loaded PCB. A PCB is always accepted. Any other kind is rejected.
        /// The panel visibility is then set from the result.
        /// </summary>
        internal bool ValidateSimulation(IServerDocument serverDoc)
        {
            bool valid = false;
            // Clears any message left over from an earlier check, so a passing check shows no
            // stale text.
            msgLabel.Text = "";

            IADService adService = PDNAServiceProvider.ADService;
            IProject project = adService.GetCurrentProject();
            if (IsValidADVersion() == false)
            {
                msgLabel.Text = Common.SimulationConstants.InvalidADNumberErrorMessage;
                valid = false;
            }
            else if (adService.IsFreeDocumentProject(project) == true)
            {
                msgLabel.Text = Common.SimulationConstants.FreeProjectErrorMessage;
                valid = false;
            }
            else if (String.Equals(serverDoc.GetKind(), "SCH", StringComparison.OrdinalIgnoreCase))
            {
                valid = GetPcbDocumentFromCurrentProject() != null ? true : false;
                if (valid == false)
                {
                    msgLabel.Text = Common.SimulationConstants.NoPCBFileOpenedErrorMessage;
                }
            }
            else if (String.Equals(serverDoc.GetKind(), "PCB", StringComparison.OrdinalIgnoreCase))
            {
                valid = true;
            }
            else
            {
                valid = false;
                msgLabel.Text = Common.SimulationConstants.NotSupportedDocKindErrorMessage;
            }
            mainView.Visible = valid;
            msgLabel.Visible = !valid;

            return valid;
        }

        /// <summary>
        /// Only a PCB closing can take the panel out of its working state. Closing a schematic
        /// leaves the panel unchanged.
        /// </summary>
        internal void HandleDocumentClosed(IServerDocument serverDoc)
        {
            if (serverDoc == null)
            {
                return;
            }

            if (String.Equals(serverDoc.GetKind(), "PCB", StringComparison.OrdinalIgnoreCase))
            {
                IServerDocument remainingDoc = GetPcbDocumentFromCurrentProject();
                // The lookup can still return the very document being closed. A matching file name
                // therefore counts as no PCB remaining.
                if (remainingDoc == null || String.Equals(remainingDoc.GetFileName(), serverDoc.GetFileName(), StringComparison.OrdinalIgnoreCase))
                {
                    msgLabel.Text = Common.SimulationConstants.NoPCBFileOpenedErrorMessage;
                    mainView.Visible = false;
                    msgLabel.Visible = true;
                }
            }
        }

        public ServerPanelForm GetForm()
        {
            return this;
        }

        private void HandleProjectChanged()
        {
        }

        private void HandleLicenseStatusChanged()
        {
            ValidCheck();
        }

        private SimulatorManager GetCurrentSimulator()
        {
            return simulatorManager;
        }

        /// <summary>
        /// A PCB document is bound directly. A schematic is redirected to the project's loaded PCB.
        /// Nothing happens if validation fails.
        /// </summary>
        private void SetState_FromServerDocument(IServerDocument serverDoc, SimulatorManager simulator = null)
        {
            if (serverDoc == null)
            {
                return;
            }
            if (ValidateSimulation(serverDoc) == true)
            {
                if (String.Equals(serverDoc.GetKind(), "PCB", StringComparison.OrdinalIgnoreCase))
                {
                    SetState_FromBoardDocument(serverDoc, simulator);
                }
                else if (String.Equals(serverDoc.GetKind(), "SCH", StringComparison.OrdinalIgnoreCase))
                {
                    IServerDocument pcbDoc = GetPcbDocumentFromCurrentProject();
                    if (pcbDoc != null)
                    {
                        SetState_FromBoardDocument(pcbDoc, simulator);
                    }
                }
            }
        }
        
        /// <summary>
        /// Uses reflection over the public static fields of the given type and returns the name of
        /// the first field of type T whose value equals the argument. Returns an empty string if
        /// none matches.
        /// </summary>
        private string FindConstantName<T>(Type containingType, T value)
        {
            var comparer = System.Collections.Generic.EqualityComparer<T>.Default;
            foreach (var field in containingType.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                if (field.FieldType == typeof(T) && comparer.Equals(value, (T)field.GetValue(null)))
                {
                    return field.Name;
                }
            }
            return "";
        }

        private void SetState_FromBoardDocument(IServerDocument pcbDoc, SimulatorManager simulator)
        {
            // Documents whose path contains the dummy file name are skipped before any board is
            // loaded.
            if (pcbDoc.GetFileName().Contains(Common.ConstValue.DummyFileName))
            {
                return;
            }

            var board = PCB.GlobalVars.PCBServer.LoadPCBBoardByPath(pcbDoc.GetFileName());
            if(board == null)
            {
                return;
            }

            if (!boardSimulators.ContainsKey(board))
            {
                boardSimulators.Add(board, new SimulatorManager(board));
            }

            // A simulator passed in by the caller replaces the cached one for this board, so later
            // lookups return it.
            if (simulator != null)
            {
                boardSimulators[board] = simulator;
            }

            // The entry is keyed by the simulator's project, not by the panel's current project.
            // An insert or an overwrite both leave this document as the latest.
            if (!projectPCBServerDocs.ContainsKey(boardSimulators[board].Project))
            {
                projectPCBServerDocs.Add(boardSimulators[board].Project, pcbDoc);
            }
            else
            {
                projectPCBServerDocs[boardSimulators[board].Project] = pcbDoc;
            }

            SetState_FromCurrentSimulator(boardSimulators[board]);
        }


        /// <summary>
        /// Only typed notifications can match either branch. For an untyped one the type is null,
        /// so it falls through. The running-simulation check comes before dispatch, so every
        /// notification is dropped while a simulation runs.
        /// </summary>
        public void ReceiveNotification(INotification argNotification)
        {
            if (argNotification == null)
            {
                return;
            }

            string notificationType = (argNotification as ITypedNotification)?.GetNotificationType();
            int notificationCode = argNotification.GetCode();

            if (GetCurrentSimulator() != null && GetCurrentSimulator().IsRunningSimulation)
            {
                return;
            }

            if (notificationType == "melnotro.dxp.document")
            {
                IDataForDocumentNotification dataForDocNotification = (argNotification as ITypedNotification)?.GetNotificationData() as IDataForDocumentNotification;
                if (dataForDocNotification == null)
                {
                    return;
                }
                IServerDocument serverDoc = dataForDocNotification.GetServerDocument();
                if (notificationCode == OpenDocumentNotificationCode)
                {
                    // This is the same document as serverDoc, read again from the notification
                    // data.
                    IServerDocument pcbDoc = dataForDocNotification.GetServerDocument();
                    SetState_FromServerDocument(pcbDoc);
                }
                else if (notificationCode == BeforeCloseDocumentNotificationCode)
                {
                    IServerDocument pcbDoc = dataForDocNotification.GetServerDocument();
                    HandleDocumentClosed(pcbDoc);
                }
                else if (notificationCode == ProjectCloseNotificationCode)
                {
                    IProject project = melnotroDesignerService.GetCurrentProject();
                    HandleProjectChanged();
                }
            }
            else if (notificationType == "melnotro.dxp.view" && notificationCode == FreeFeatureStatusChangedNotificationCode)
            {
                HandleLicenseStatusChanged();
            }
        }

        void IMainUI.SetState_FromServerDocument(IServerDocument pcbDoc, SimulatorManager simulator)
        {
            SetState_FromServerDocument(pcbDoc, simulator);
        }

        /// <summary>
        /// First returns the remembered PCB for the current project, if the project still reports
        /// it as loaded. Any exception in that lookup is swallowed and falls through to a scan. The
        /// scan returns the first loaded document of kind "PCB" in logical-document order. Returns
        /// null when there is no project or no loaded PCB.
        /// </summary>
        public IServerDocument GetPcbDocumentFromCurrentProject()
        {
            IProject project = melnotroDesignerService.GetCurrentProject();
            if (project != null)
            {
                try
                {
                    if (projectPCBServerDocs.ContainsKey(project) && projectPCBServerDocs[project] != null)
                    {
                        IServerDocument knownDoc = projectPCBServerDocs[project];
                        if (knownDoc != null)
                        {
                            IDocument document = project.DM_GetDocumentFromPath(knownDoc.GetFileName());
                            if (document != null && document.DM_DocumentIsLoaded())
                            {
                                return knownDoc;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }

                if (project.DM_LogicalDocumentCount() > 0)
                {
                    for (int i = 0; i < project.DM_LogicalDocumentCount(); i++)
                    {
                        IDocument document = project.DM_LogicalDocuments(i);
                        if (document.DM_DocumentKind() == "PCB" && document.DM_DocumentIsLoaded())
                        {
                            return melnotroDesignerService.GetDocumentByPath(document.DM_FullPath());
                        }
                    }
                }
            }
            return null;
        }

        public void UpdateLayout() { }
        public void SetFocus() { }

        /// <summary>
        /// Releases the designer container's components before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// mainView starts hidden and the message label visible, so a message shows until a
        /// document passes validation.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainView = new PDNAnalyzer.Implementation.View.MainView();
            this.msgLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainView
            // 
            this.mainView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainView.EnableSimulator = true;
            this.mainView.Location = new System.Drawing.Point(0, 0);
            this.mainView.Name = "mainView";
            this.mainView.Size = new System.Drawing.Size(988, 659);
            this.mainView.StatusText = "status";
            this.mainView.StatusTextColor = System.Drawing.SystemColors.ControlText;
            this.mainView.TabIndex = 0;
            this.mainView.Visible = false;
            // 
            // msgLabel
            // 
            this.msgLabel.AutoSize = true;
            this.msgLabel.Location = new System.Drawing.Point(12, 9);
            this.msgLabel.Name = "msgLabel";
            this.msgLabel.Size = new System.Drawing.Size(17, 13);
            this.msgLabel.TabIndex = 1;
            this.msgLabel.Text = "\"\"";
            // 
            // SelvenoPIDCMainPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(988, 659);
            this.Controls.Add(this.mainView);
            this.Controls.Add(this.msgLabel);
            this.KeyPreview = true;
            this.Name = "SelvenoPIDCMainPanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
