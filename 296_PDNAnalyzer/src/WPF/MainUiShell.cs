/*
 * Hosts one WPF main panel per PCB board inside a Windows Forms server panel, and switches the
 * visible panel as the host application shows, closes or picks documents for simulation. The
 * maiUIMaps dictionary caches a PdnaMainUI for each board. Each time the current panel changes,
 * the PdnaMainUI property tears down the old ElementHost, builds a new one, and remembers the
 * outgoing panel in preMainUI so that UpdateLayout can carry its compact-layout state across.
 * ReceiveNotification handles document-show notifications by looking up an existing panel, and
 * before-close notifications by dropping the panel for that board. SetState_FromServerDocument
 * resolves a board, creates and prepares a panel for it if none is cached, and makes that panel
 * current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Markup;
using DXP;
using EDP;
using PCB;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.WPF;
using PDNAnalyzer.WPF.Dialogs;
using PDNAnalyzer.WPF.ViewModel;
using PDNAnalyzer.WPF.Tools;
using System.Runtime.CompilerServices;
using PDNA.Services;
using System.Windows;
using System.Windows.Input;

namespace PDNAnalyzer.WPF
{
    public class MainUiShell : ServerPanelForm, IMainUI
    {
        /// <summary>
        /// A new host is built on every change of the current panel, and the old one is disposed.
        /// </summary>
        private ElementHost host;
        /// <summary>
        /// Holds the panel that was current before the last change. It is only updated when the
        /// outgoing panel is non-null, so setting null keeps the older value.
        /// </summary>
        private PdnaMainUI preMainUI;
        private PdnaMainUI mainUI;
        private IContainer components = null;
        IADService melnotroDesignerService = PDNA.Services.PDNAServiceProvider.ADService;

        // In order to maintain UI state(document switching) and communicate between multiple views and models
        // Reference: https://www.c-sharpcorner.com/article/implementing-the-model-view-viewmodel-pattern-as-it-applies-to-a-simple/
        private Dictionary<IPCB_Board, PdnaMainUI> maiUIMaps = new Dictionary<IPCB_Board, PdnaMainUI>();

        public MainUiShell()
        {
            InitializeComponent();

            // Visibility changes of this form are mirrored onto the WPF panel.
            this.VisibleChanged += MainUiShell_VisibleChanged;
        }

        private void MainUiShell_VisibleChanged(object sender, EventArgs e)
        {
            if (PdnaMainUI != null)
            {
                //Hidden tool windows must return to Melnotro or it will crash.
                PdnaMainUI.Visibility = this.Visible ? Visibility.Visible : Visibility.Hidden;

                // When the panel is hidden, its result tab runs SetOverlayStandard2DViewCommand if
                // that command can execute.
                if (PdnaMainUI.Visibility != Visibility.Visible)
                {
                    var command = PdnaMainUI.PdnaMainViewModel.ResultTabDataContext.SetOverlayStandard2DViewCommand;
                    if (command.CanExecute(null))
                    {
                        command.Execute(null);
                    }
                }
            }
        }

        public PdnaMainUI PdnaMainUI
        {
            get { return mainUI; }
            set
            {
                // Assigning the current panel again returns early, so the host is not rebuilt
                // needlessly.
                if (mainUI == value)
                    return;

                if (mainUI != null)
                {
                    if (host != null)
                    {
                        // The host is removed and its Child is cleared before disposal, so that a
                        // panel still cached in maiUIMaps can later be placed into a new host.
                        Controls.Remove(host);
                        host.Child = null;
                        host.Dispose();
                        host = null;
                    }
                    preMainUI = mainUI;
                }

                mainUI = value;

                // A host is created even for null, but it is only added to Controls when there is
                // a panel to show.
                host = new ElementHost();
                host.Dock = DockStyle.Fill;

                if (mainUI != null)
                {
                    host.Child = mainUI;
                    Controls.Add(host);
                    host.BringToFront();
                }
            }
        }

        public ServerPanelForm GetForm()
        {
            return this;
        }

        public void ReceiveNotification(INotification argNotification)
        {
            if (argNotification == null)
            {
                return;
            }
            // A notification that is not an ITypedNotification yields null here and matches
            // neither branch below.
            string strNotificationType = (argNotification as ITypedNotification)?.GetNotificationType();
            int iNotificationCode = argNotification.GetCode();

            if (strNotificationType == "melnotro.dxp.document")
            {
                IDataForDocumentNotification docDataObject = (argNotification as ITypedNotification)?.GetNotificationData() as IDataForDocumentNotification;
                IServerDocument argServerDocument = docDataObject?.GetServerDocument();
                // Document notifications without data, or for documents that are not shown, are
                // ignored.
                if (docDataObject == null)
                {
                    return;
                }

                // The main ViewModel functions are mainly designed in terms of open documents, and other unknown document
                // notifications should not be processed.
                if (argServerDocument == null || !argServerDocument.GetIsShown())
                {
                    return;
                }

                string _id_ = string.Format("Document: {0}, Notification: {1}", argServerDocument.GetFileName(), NotificationCode.DocumentNotificationCode.ToString(iNotificationCode));
                System.Diagnostics.Debug.WriteLine("[DEBUG][Shell-ReceiveNotification] " + _id_);

                // Handle the necessary notification
                if (iNotificationCode == 3) // melnotro.dxp.document::onDocumentShow
                {
                    // The current panel becomes the cached one for this document's board, or null
                    // if there is none. The main panel is then shown or hidden to match.
                    PdnaMainUI matched = FindMatchedBoardSimulationUI(argServerDocument);
                    PdnaMainUI = matched;

                    // A missing panel and a hidden panel are both treated as nothing to show.
                    if (matched != null && matched.Visibility == Visibility.Visible)
                    {
                        Commands.ShowMainPanel(argServerDocument);
                        Debug.WriteLine("[Notification] " + string.Format("Notification: {0}, ShowMainPanel", NotificationCode.DocumentNotificationCode.ToString(iNotificationCode)));
                    }
                    else
                    {
                        Commands.HideMainPanel();
                        Debug.WriteLine("[Notification] " + string.Format("Notification: {0}, HideMainPanel", NotificationCode.DocumentNotificationCode.ToString(iNotificationCode)));
                    }
                }
                else if (iNotificationCode == 8) // melnotro.dxp.document::onDocumentBeforeClose
                {
                    HandleDocumentBeforeClose(argServerDocument);
                    Debug.WriteLine("[Notification] " + string.Format("Notification: {0}, HandleDocumentBeforeClose", NotificationCode.DocumentNotificationCode.ToString(iNotificationCode)));
                }
            }
            else if (strNotificationType == "melnotro.dxp.view")
            {
                if (iNotificationCode == 8) // melnotro.dxp.view::onDXPFrameADataPanelChanged
                {
                    HandleLicenseStatusChanged();
                    Debug.WriteLine("[Notification] " + string.Format("Notification: {0}, HandleLicenseStatusChanged", NotificationCode.ViewNotificationCode.ToString(iNotificationCode)));
                }
            }
        }

        private void HandleDocumentBeforeClose(IServerDocument serverDoc)
        {
            // Only PCB documents own a cached panel. Other kinds are ignored.
            if (serverDoc.GetKind() != "PCB")
                return;

            // The UI dropped is the one for the closing PCB board, so reopening that board builds
            // a new UI.
            IPCB_Board motherlyPCBBoard = melnotroDesignerService.GetPCBBoardFromFile(serverDoc.GetFileName());
            if (motherlyPCBBoard != null && maiUIMaps.ContainsKey(motherlyPCBBoard))
            {
                // If the closing board's panel is current, it is detached first so that the host
                // is torn down before the map entry goes.
                if (PdnaMainUI == maiUIMaps[motherlyPCBBoard])
                    PdnaMainUI = null;
                maiUIMaps.Remove(motherlyPCBBoard);
            }
        }

        private void HandleLicenseStatusChanged()
        {
            
        }

        /// <summary>
        /// Only returns panels that already exist and never creates one. A PCB document maps to its
        /// own board. A schematic looks at the project's boards that already have a panel: with
        /// exactly one it takes that board, with several it asks the user, and with none it returns
        /// null. For example, if a project holds boards A and B and only A has a panel, A is
        /// returned without a dialog.
        /// </summary>
        private PdnaMainUI FindMatchedBoardSimulationUI(IServerDocument serverDocument)
        {
            IProject project = melnotroDesignerService.GetProjectByDocumentName(serverDocument.GetFileName());
            if (project == null || melnotroDesignerService.IsFreeDocumentProject(project))
                return null;

            IPCB_Board matchedBoard = null;
            if (serverDocument.GetKind() == "PCB")
            {
                matchedBoard = melnotroDesignerService.GetPCBBoardFromFile(serverDocument.GetFileName());
            }
            else if (serverDocument.GetKind() == "SCH")
            {
                // This query is lazy, so each Count, First and FirstOrDefault call repeats the
                // board lookups.
                var matchedBoards = 
                    melnotroDesignerService.GetProjectBoardDocuments(project)
                                         .Select(x => melnotroDesignerService.GetPCBBoardFromFile(x.DM_FullPath()))
                                         .Where(x => maiUIMaps.ContainsKey(x));
                if (matchedBoards.Count() == 1)
                {
                     matchedBoard = matchedBoards.First();
                }
                else if (matchedBoards.Count() > 1)
                {
                    var boardFiles = matchedBoards.Select(x => Path.GetFileName(x.GetState_FileName()));
                    var vm = new ChooseBoardFileDialogViewModel();
                    vm.BoardFiles = boardFiles;
                    // The dialog opens with the first board preselected. If the user cancels,
                    // matchedBoard stays null and the method returns null.
                    vm.SelectedFile = boardFiles.First();

                    var choose = new ChooseBoardFileDialog();
                    choose.DataContext = vm;
                    if (choose.ShowDialog() == true)
                    {
                        // Boards are matched by file name without folder, so when two boards share
                        // a file name the first one wins.
                        matchedBoard = matchedBoards.FirstOrDefault(x => Path.GetFileName(x.GetState_FileName()) == vm.SelectedFile);
                    }
                }
            }

            if (matchedBoard != null && maiUIMaps.ContainsKey(matchedBoard))
                return maiUIMaps[matchedBoard];

            return null;
        }

        /// <summary>
        /// Unlike FindMatchedBoardSimulationUI, this considers every PCB document in the project
        /// whether or not it has a panel. It also shows the chosen document before resolving its
        /// board.
        /// </summary>
        private IPCB_Board ChooseBoardToSimulate(IServerDocument serverDoc)
        {
            IProject project = melnotroDesignerService.GetProjectByDocumentName(serverDoc.GetFileName());
            if (project == null || melnotroDesignerService.IsFreeDocumentProject(project))
                return null;

            IServerDocument matchedDoc = null;

            if (serverDoc.GetKind() == "PCB")
            {
                matchedDoc = serverDoc;
            }
            else if (serverDoc.GetKind() == "SCH")
            {
                var allBoards = ADHelper.GetPcbDocuments(project);
                if (allBoards.Count() == 1)
                {
                    matchedDoc = melnotroDesignerService.GetDocumentByPath(allBoards.First().DM_FullPath());
                }
                else if (allBoards.Count() > 1)
                {
                    var boardFiles = allBoards.Select(x => Path.GetFileName(x.DM_FullPath()));
                    var vm = new ChooseBoardFileDialogViewModel();
                    vm.BoardFiles = boardFiles;
                    vm.SelectedFile = boardFiles.First();

                    var choose = new ChooseBoardFileDialog();
                    choose.DataContext = vm;
                    if (choose.ShowDialog() == true)
                    {
                        // The selected name comes from the same list of documents, so First finds
                        // a match unless the dialog returns a name outside that list.
                        var document = allBoards.First(x => Path.GetFileName(x.DM_FullPath()) == vm.SelectedFile);
                        matchedDoc = melnotroDesignerService.GetDocumentByPath(document.DM_FullPath());
                    }
                }
            }

            if (matchedDoc != null)
            {
                if (!matchedDoc.GetIsShown())
                {
                    // A document that is not shown is brought up in the client before its board is
                    // resolved.
                    DXP.GlobalVars.Client.ShowDocument(matchedDoc);
                }
                return melnotroDesignerService.GetPCBBoardFromFile(matchedDoc.GetFileName());
            }

            return null;
        }

        // 激活找到选中document对应的simulation
        public void SetState_FromServerDocument(IServerDocument doc, SimulatorManager simulator)
        {
            // This checks the current project, while ChooseBoardToSimulate resolves the project
            // from the document itself.
            IProject project = melnotroDesignerService.GetCurrentProject();
            if (project == null || melnotroDesignerService.IsFreeDocumentProject(project))
            {
                return;
            }

            IPCB_Board targetBoard = ChooseBoardToSimulate(doc);

            if (targetBoard == null)
            {
                // When no board is found or chosen, no panel is shown.
                PdnaMainUI = null;
                return;
            }

            IPCB_Board current = targetBoard;
            if (!maiUIMaps.ContainsKey(current))
            {
                // The wait cursor stays up while the project is looked up, the board info is
                // loaded and the panel is created. It is restored when the using block ends.
                using (new OverrideCursor(System.Windows.Input.Cursors.Wait))
                {
                    // The new panel's view model is given the shared PdnaProject before any of its
                    // commands are queried.
                    PdnaProject pdnaProject = GlobalPdnaProjects.GetPdnaProject(project);
                    pdnaProject.GetBoardInfo(current);

                    maiUIMaps[current] = new PdnaMainUI();
                    maiUIMaps[current].PdnaMainViewModel.PdnaProject = pdnaProject;
                }
                // Before DC-net identification runs, the DC manager gets any model nets it lacks,
                // matched by name, added as unidentified and unrejected with a nominal voltage of
                // 0. For example, if the model has VCC and GND and the manager already has VCC,
                // only GND is added.
                if (maiUIMaps[current].PdnaMainViewModel.IdentifyDCNetsCommand.CanExecute(null))
                {
                    // Update global dc manager
                    DCNetManager dcm = maiUIMaps[current].PdnaMainViewModel.PdnaProject.DcnetManager;
                    var vm = maiUIMaps[current].PdnaMainViewModel.CurrentSimulator;
                    if (vm != null && vm.Model != null)
                    {
                        foreach (var net in vm.Model.Nets)
                        {
                            if (!dcm.TotalNets.Any(x => x.Name == net.Name))
                            {
                                dcm.TotalNets.Add(new DCNetData()
                                {
                                    Connections = net.Connections,
                                    IsIdentified = false,
                                    IsRejected = false,
                                    Name = net.Name,
                                    NominalVoltage = 0
                                });
                            }
                        }
                    }

                    var vmDc = new DCNetIdentificationViewModel();
                    vmDc.SetStateFromModel(maiUIMaps[current].PdnaMainViewModel.PdnaProject.DcnetManager);
                    // The identification command runs only when the freshly built identification
                    // view model reports a potential net.
                    if (vmDc.HasPotentialNet())
                    {
                        maiUIMaps[current].PdnaMainViewModel.IdentifyDCNetsCommand.Execute(null);
                    }
                }

                // A board that still has no simulator after identification gets a new simulation,
                // if that command can execute.
                if (maiUIMaps[current].PdnaMainViewModel.CurrentSimulator == null)
                {
                    if (maiUIMaps[current].PdnaMainViewModel.NewSimulationCommand.CanExecute(null))
                    {
                        maiUIMaps[current].PdnaMainViewModel.NewSimulationCommand.Execute(null);
                    }
                }
            }

            // The current panel becomes either the cached panel or the one just created, which
            // attaches it to a new host.
            PdnaMainUI = maiUIMaps[current];
        }

        // #### 让两个UI保持一致，因为它们由不同的ViewModel控制
        public void UpdateLayout()
        {
            // Layout is copied only when the previous and current panels are different, both have
            // view models, and their compact-mode settings differ.
            if (preMainUI != null && PdnaMainUI != null
             && preMainUI != PdnaMainUI && PdnaMainUI.PdnaMainViewModel != null && preMainUI.PdnaMainViewModel != null
             && PdnaMainUI.PdnaMainViewModel.UseCompactLayoutMode != preMainUI.PdnaMainViewModel.UseCompactLayoutMode)
            {
                // The three stored heights are copied while UseStoreHeightValue is true and before
                // the mode changes, so that the mode switch can use them. The flag is reset
                // afterwards.
                PdnaMainUI.PdnaMainViewModel.UseStoreHeightValue = true;
                PdnaMainUI.PdnaMainViewModel.StoredNormalVisualHeight = preMainUI.PdnaMainViewModel.StoredNormalVisualHeight;
                PdnaMainUI.PdnaMainViewModel.StoredNormalCanvasHeight = preMainUI.PdnaMainViewModel.StoredNormalCanvasHeight;
                PdnaMainUI.PdnaMainViewModel.StoredCompactHeight = preMainUI.PdnaMainViewModel.StoredCompactHeight;

                PdnaMainUI.PdnaMainViewModel.UseCompactLayoutMode = preMainUI.PdnaMainViewModel.UseCompactLayoutMode;
                PdnaMainUI.PdnaMainViewModel.UseStoreHeightValue = false;
            }
        }

        public void SetFocus()
        {
            // Focus goes only to existing main content of the current panel.
            if (PdnaMainUI != null && PdnaMainUI.GetMainContent() != null)
            {
                PdnaMainUI.GetMainContent().Focus();
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

    }
}
