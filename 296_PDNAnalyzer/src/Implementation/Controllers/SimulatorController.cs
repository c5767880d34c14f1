/*
 * Connects the main window to the simulator. The constructor registers itself with the view and
 * subscribes to the simulator's progress, result-loaded and template-modified events. Handlers
 * that touch controls go through the view's Invoke, which runs them on the UI thread.
 * UpdateTemplateConfig keeps the shown template title and recent-config list in step with the
 * simulator; the template event and Save As both route through it. NotifyViewUpdated applies a
 * valid flag and status text to the view, then republishes them through MainViewUpdated.
 */
namespace PDNAnalyzer.Implementation.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;


    using PDNA.DataModel;

    using PDNAnalyzer.Common;
    using PDNAnalyzer.Data;
    using PDNAnalyzer.Implementation.View;
    using PDNAnalyzer.Source_Code;
    using PDNAnalyzer.Interfaces.View;
    using PDNAnalyzer.CommonControl;

    using Color = System.Drawing.Color;

    internal class SimulatorController 
    {
        public delegate void MainViewUpdatedEventHandler(object sender, ViewUpdatedEventArgs e);

        public event MainViewUpdatedEventHandler MainViewUpdated;

        private MainView mainView;
        private SimulatorManager simulator;
        private Dictionary<ILoadModelView, CompPinModel> viewToLoadMap = new Dictionary<ILoadModelView, CompPinModel>();

        public SimulatorController(MainView mainView, SimulatorManager simulator)
        {
            mainView.SimulatorController = this;

            this.mainView = mainView;
            this.simulator = simulator;

            simulator.SimulationProgressChanged -= this.Simulator_SimulationProgressChanged;
            simulator.SimulationProgressChanged += this.Simulator_SimulationProgressChanged;
            simulator.ResultLoaded += this.Simulator_ResultLoaded;
            simulator.OnTemplateModified += this.Simulator_OnTemplateModified;
        }

        private void UpdateTemplateConfig()
        {
            // The title is the template file name without extension, e.g. C:\t\board.cfg gives
            // board. It becomes board * when that file exists and the simulator marks it modified,
            // and a null or empty path falls back to Recent configs.
            this.mainView.CurrentTemplate = Path.GetFileNameWithoutExtension(this.simulator.CurrentTemplateFile);

            if (File.Exists(this.simulator.CurrentTemplateFile) && this.simulator.TemplateModified)
            {
                this.mainView.CurrentTemplate = string.Format("{0} *", Path.GetFileNameWithoutExtension(this.simulator.CurrentTemplateFile));
            }
            
            if(string.IsNullOrEmpty(this.mainView.CurrentTemplate))
            {
                this.mainView.CurrentTemplate = "Recent configs";
            }

            // The recent-config list comes from the stored options for the open project's full
            // path, so it is only refreshed while a project is loaded.
            if (this.simulator.Project != null)
            {
                ProjectOptions projectOptions = CSharpPlugin.PDNAnalyzerServerModule.PDNServerOptions.GetProjectOption(this.simulator.Project.DM_ProjectFullPath());
                this.mainView.SetMostRecentTemplate(projectOptions.RecentConfigList);
            }
        }

        private void Simulator_OnTemplateModified(object sender, EventArgs e)
        {
            this.UpdateTemplateConfig();
        }

        public void Reload()
        {
        }

        public void HandleSelectSrcPowerNet(INetNameView netNameView)
        {
        }

        public void HandleSelectLoadPowerNet(INetNameView netNameView)
        {
        }

        public void HandleSelectGroundNet(INetNameView netNameView)
        {
        }

        public void HandleEditPassives(IComponentView componentView)
        {
        }

        public void HandleLoadConfig()
        {
        }

        internal void HandleLoadConfig(string path)
        {
        }

        public void HandleSaveConfig()
        {
            LoadSaveUtils.SaveSimulatorManagerToFile(this.simulator, false);
        }

        public void HandleSaveAsConfig()
        {
            LoadSaveUtils.SaveSimulatorManagerToFile(this.simulator, true);
            // Refreshes the title and recent list so they reflect the simulator's template file
            // and modified flag after the save.
            this.UpdateTemplateConfig();
        }

        private void ClearResultIfNecessary()
        {
        }

        public void HandleSimulate()
        {
        }

        public void HandleCancelSimulate()
        {
            // A failure to cancel is shown to the user in a message box rather than passed to the
            // caller.
            try
            {
                this.simulator.CancelSolver();
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        public bool IsRunning()
        {
            return this.simulator.IsRunningSimulation;
        }

        private void Simulator_SimulationProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Invoke blocks the raising thread until this runs on the UI thread, so progress
            // updates are applied in the order they are raised.
            this.mainView.Invoke(new MethodInvoker(() =>
                {
                    // A non-empty message always resets the color to green. The branches below run
                    // afterwards, so a failure can recolor it orange and a cancel can replace the
                    // text with the ready message.
                    if (!string.IsNullOrEmpty(e.Message))
                    {
                        this.mainView.StatusText = e.Message;
                        this.mainView.StatusTextColor = Color.Green;    // reset to green
                    }

                    if(e.Status == ProgressStatus.StartODB)
                    {
                        this.mainView.EnableSimulator = false;
                    }
                    else if(e.Status == ProgressStatus.FinishODB)
                    {
                        this.mainView.SetAllowCancel(true);
                    }
                    else if(e.Status == ProgressStatus.Cancelled)
                    {
                        this.mainView.EnableSimulator = true;
                        this.mainView.StatusText = SimulationConstants.SimulateReadyMessage;
                    }
                    else if(e.Status == ProgressStatus.EndFailed)
                    {
                        this.mainView.StatusTextColor = Color.Orange;
                    }
                    else if(e.Status == ProgressStatus.EndSuccessfullly)
                    {
                        Commands.ShowResultView();
                    }

                    // These checks run for every status: the busy indicator shows while the
                    // simulator reports it is running, and once it stops the simulate control is
                    // re-enabled whatever the status was.
                    this.mainView.BusyIndicatorVisible = this.IsRunning();

                    if(!this.IsRunning())
                    {
                        this.mainView.EnableSimulator = true;
                    }
                }));
        }

        private void UpdateResultInMainView()
        {
        }

        private void Simulator_ResultLoaded(object sender, EventArgs e)
        {
            // Marshals the result update onto the UI thread and waits until it finishes.
            this.mainView.Invoke(
                new MethodInvoker(
                    () =>
                    this.UpdateResultInMainView()));
        }

        #region Source View Model

        public void HandleEditSource(ISourceModelView sourceView)
        {
        }

        #endregion

        #region Load View Model

        public void HandleEditLoad(ILoadModelView loadView)
        {
        }

        public void HandleAddLoad()
        {
        }

        #endregion

        #region Super Update
        private void UpdateMainView(bool valid, string status)
        {
            // Always hides the busy indicator, then pushes the flag and status into the view
            // before redrawing it with UpdateView.
            this.mainView.EnableSimulator = valid;
            this.mainView.BusyIndicatorVisible = false;
            this.mainView.StatusText = status;

            this.mainView.UpdateView();
        }

        private void NotifyViewUpdated(bool valid, string status)
        {
            // The main view is updated before subscribers hear of the change, and they receive the
            // same valid flag and status text.
            this.UpdateMainView(valid, status);

            if (this.MainViewUpdated != null)
            {
                this.MainViewUpdated(this, new ViewUpdatedEventArgs() { Valid = valid, Status = status });
            }
        }
        #endregion

        internal void HandleDeleteSourceView(ISourceModelView sourceModelView)
        {
        }

        internal void HandleDeleteLoadView(ILoadModelView loadModelView)
        {
        }

        internal void HandleResetAll()
        {
        }

        internal void HandleEditConductivity()
        {
        }

        internal void HandleEditViaWallThickness()
        {
        }

        private void UpdateViaWallThicknessView()
        {
        }
    }

    /// <summary>
    /// Carries the valid flag and status text passed to NotifyViewUpdated.
    /// </summary>
    internal class ViewUpdatedEventArgs : EventArgs
    {
        public bool Valid
        {
            get;
            set;
        }

        public string Status
        {
            get;
            set;
        }
    }
}
