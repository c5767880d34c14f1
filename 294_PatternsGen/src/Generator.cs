/*
 * Drives one pattern run. It shows the options dialog, saves the chosen properties, snapshots the
 * board into ProgramData and runs the tool sequence for the selected working mode. Apply runs that
 * sequence while the dialog stays open, and OK runs it once more after the dialog closes. Every
 * mode brackets its tools with the PCB server's PreProcess and PostProcess. All tools read the
 * data field, which must be built before RunGeneratorImpl is called.
 */
using System;
using Melnotro.Controls.Wpf;
using DXP;
using PatternsGen.Classes;
using PatternsGen.Classes.Tools;
using PCB;
using System.Windows.Interop;

namespace PatternsGen
{
    class Generator
    {
        private readonly Classes.Properties properties = new Classes.Properties();
        private ProgramData data;

        public bool ShowProperties()
        {
            var dlg = new GeneratorOptions(this.properties);

            dlg.ApplyPatchEvent += this.SavePropertiesAndRunGenerator;

            var currentView = DXP.GlobalVars.Client?.GetCurrentView();
            if (currentView != null)
            {
                // Parents the dialog to the host's current view window; setting Owner is all the
                // helper is needed for.
                new WindowInteropHelper(dlg) { Owner = new IntPtr(currentView.GetHandle()) };
            }

            // Loaded after the dialog and its view model exist but before they are shown; the view
            // model reads these properties lazily through its getters.
            this.properties.LoadPropeties();

            try
            {
                // Only an explicit true from OK saves and continues; Cancel and Escape set false,
                // and closing the window also returns false.
                if (dlg.ShowDialog() == true)
                {
                    this.properties.SaveProperties();
                    this.data = new ProgramData(this.properties);
                    return true;
                }

                return false;
            }
            finally
            {
                // Detaches the Apply handler even if showing the dialog throws.
                dlg.ApplyPatchEvent -= this.SavePropertiesAndRunGenerator;
            }
        }

        private void SavePropertiesAndRunGenerator(object sender, EventArgs e)
        {
            this.properties.SaveProperties();
            // A fresh ProgramData on every Apply lets the providers follow the current selection
            // and layer modes.
            this.data = new ProgramData(this.properties);

            this.RunGeneratorImpl();
        }

        public void RunGenerator()
        {
            if (this.ShowProperties())
            {
                this.RunGeneratorImpl();
            }
        }

        /// <summary>
        /// Relies on data being set by ShowProperties or an Apply. A WorkingMode outside these four
        /// cases runs no tool but still resets markers.
        /// </summary>
        private void RunGeneratorImpl()
        {
            switch (this.properties.WorkingMode)
            {
                case Modes.mmGenerate:
                    this.GeneratePatterns();
                    break;

                case Modes.mmUpdate:
                    this.UpdatePatterns();
                    break;

                case Modes.mmMerge:
                    this.MergePatterns();
                    break;

                case Modes.mmDelete:
                    this.RemovePatterns();
                    break;
            }

            // After every mode except delete, the PCB module is told to clear all error markers on
            // the current view.
            if (this.properties.WorkingMode != Modes.mmDelete)
            {
                string pDisplayHandles = null;
                DXP.Utils.MessageRouterSendCommandToModule("PCB:ResetAllErrorMarkers", ref pDisplayHandles, DXP.GlobalVars.Client.GetCurrentView());
            }
        }

        /// <summary>
        /// Runs the delete tool before building, then merge and openings; UpdatePatterns is the
        /// same sequence without the delete step.
        /// </summary>
        public void GeneratePatterns()
        {
            var server = PCB.GlobalVars.PCBServer;
            server.PreProcess();

            try
            {
                this.Delete();
                this.Generate();
                this.Merge();
                this.AddOpenings();
            }
            finally
            {
                // Runs even when a tool throws, so each PreProcess is paired with a PostProcess.
                server.PostProcess();
            }
        }

        public void UpdatePatterns()
        {
            var server = PCB.GlobalVars.PCBServer;
            server.PreProcess();

            try
            {
                this.Generate();
                this.Merge();
                this.AddOpenings();
            }
            finally
            {
                server.PostProcess();
            }
        }

        public void RemovePatterns()
        {
            var server = PCB.GlobalVars.PCBServer;
            server.PreProcess();

            try
            {
                this.Delete();
            }
            finally
            {
                server.PostProcess();
            }
        }

        public void MergePatterns()
        {
            var server = PCB.GlobalVars.PCBServer;
            server.PreProcess();

            try
            {
                this.Merge();
            }
            finally
            {
                server.PostProcess();
            }
        }

        private void Generate()
        {
            new BuildTool(this.data).Run();
        }

        private void Delete()
        {
            new DeleteTool(this.data).Run();
        }

        private void Merge()
        {
            new MergeTool(this.data).Run();
        }

        private void AddOpenings()
        {
            new BuildOpeningsTool(this.data).Run();
        }
    }
}
