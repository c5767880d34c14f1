/*
 * File-dialog workflows for loading and saving simulator setups. The setups are .pidc_config
 * files, read through ConfigSerializationService against a board, and .pdna templates, read
 * through PDNASerializtionService. Where a project option is found, its DefaultConfigFolder seeds
 * the dialog's start folder and is updated to the folder the user picked. Errors are caught and
 * shown in a message box, and the caller receives an empty list, null or false instead.
 * SaveModifiedTemplateNotify builds on SaveSimulatorManagerToFile to ask about unsaved template
 * changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using EDP;
using PCB;
using PDNA.Services;
using PDNAnalyzer.Data;
using PDNAnalyzer.Serialization;
using PDNAnalyzer.Source_Code;

namespace PDNAnalyzer.Common
{
    class LoadSaveUtils
    {
        /// <summary>
        /// Returns the chosen paths. It returns an empty list when the dialog is cancelled and
        /// never returns null.
        /// </summary>
        internal static IEnumerable<string> LoadConfigs()
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Multiselect = true;
                openFileDialog.Filter = "*.pidc_config|*.pidc_config";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                    return openFileDialog.FileNames;
            }

            return new List<string>();
        }

        /// <summary>
        /// Imports into an existing simulator. Returns true only when the import succeeds. A failed
        /// import, a cancelled dialog or an exception all return false, and the first and last show
        /// a message.
        /// </summary>
        internal static bool ImportPIDCConfig(SimulatorManager simulator)
        {
            try
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Filter = "*.pidc_config|*.pidc_config";
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        IConfigSerializationService serializeService = new ConfigSerializationService();
                        if (!serializeService.ImportConfigFile(simulator, openFileDialog.FileName))
                        {
                            MessageBox.Show("Can't import the config file : " + openFileDialog.FileName);
                        }
                        else return true;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            return false;
        }

        /// <summary>
        /// Loads a new SimulatorManager for the given board. The start folder comes from the
        /// options of the project that owns the board file, when that project and its option exist.
        /// Returns null on cancel, on a failed load or on an exception.
        /// </summary>
        internal static SimulatorManager LoadPIDCConfig(IPCB_Board board)
        {
            try
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    ProjectOptions projectOption = null;
                    string defaultConfigFolder = "";
                    var project = PDNAServiceProvider.ADService.GetProjectByDocumentName(board.GetState_FileName());
                    if (project != null)
                    {
                        projectOption = CSharpPlugin.PDNAnalyzerServerModule.PDNServerOptions.GetProjectOption(project.DM_ProjectFullPath());
                        if (projectOption != null)
                        {
                            defaultConfigFolder = projectOption.DefaultConfigFolder;
                        }
                    }
                    // An empty or missing folder leaves the dialog's default start location in
                    // place.
                    if (Directory.Exists(defaultConfigFolder))
                    {
                        openFileDialog.InitialDirectory = defaultConfigFolder;
                    }
                    openFileDialog.Filter = "*.pidc_config|*.pidc_config";
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        IConfigSerializationService serializeService = new ConfigSerializationService();
                        var simulator = serializeService.LoadFromFile(openFileDialog.FileName, board);
                        if (simulator != null)
                        {
                            // The remembered folder changes only after a successful load.
                            if (projectOption != null)
                            {
                                projectOption.DefaultConfigFolder = Path.GetDirectoryName(openFileDialog.FileName);
                            }
                            return simulator;
                        }

                        MessageBox.Show("Can't load the config file : " + openFileDialog.FileName);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            return null;
        }

        /// <summary>
        /// Loads every selected file into a SimulatorManager, working from the current project. The
        /// returned list holds only the files that loaded. If an exception stops the loop, the
        /// simulators loaded before it are still returned.
        /// </summary>
        internal static IEnumerable<SimulatorManager> LoadSimulatorManagerFromFile()
        {
            var simulatorList = new List<SimulatorManager>();
            try
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    var project = PDNAServiceProvider.ADService.GetCurrentProject();
                    var projectOption = CSharpPlugin.PDNAnalyzerServerModule.PDNServerOptions.GetProjectOption(project.DM_ProjectFullPath());
                    string defaultConfigFolder = projectOption.DefaultConfigFolder;
                    if (Directory.Exists(defaultConfigFolder))
                    {
                        openFileDialog.InitialDirectory = defaultConfigFolder;
                    }
                    else
                    {
                        // The project file's own folder is used when no valid default folder is
                        // stored.
                        openFileDialog.InitialDirectory = Path.GetDirectoryName(project.DM_ProjectFullPath());
                    }
                    openFileDialog.Multiselect = true;
                    // The first filter entry shows .pdna templates and the second .pidc_config
                    // files.
                    openFileDialog.Filter = "*.pdna|*.pdna|*.pidc_config |*.pidc_config";
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        foreach (var filename in openFileDialog.FileNames)
                        {
                            var extension = Path.GetExtension(filename);
                            // The folder is updated for every selected file, loaded or not, so the
                            // last file's folder is the one kept.
                            projectOption.DefaultConfigFolder = Path.GetDirectoryName(filename);
                            SimulatorManager simulator = null;
                            // The exact extension string decides the loader. Any other extension
                            // leaves simulator null, and the file is skipped.
                            if (extension == ".pdna")
                            {
                                IPDNASerializtionService serializeService = new PDNASerializtionService();
                                simulator = serializeService.LoadSimulatorFromFile(filename);
                            }
                            else if (extension == ".pidc_config")
                            {
                                // Config files are read against the board that is current at the
                                // time each file is loaded.
                                var board = PDNAServiceProvider.ADService.GetCurrentBoard();
                                IConfigSerializationService serializeService = new ConfigSerializationService();
                                simulator = serializeService.LoadFromFile(filename, board);
                            }
                            if (simulator != null)
                            {
                                simulator.Name = Path.GetFileNameWithoutExtension(filename);
                                // The template path always ends in .pdna beside the source file,
                                // even when a .pidc_config was loaded.
                                simulator.CurrentTemplateFile = Path.Combine(Path.GetDirectoryName(filename), simulator.Name + ".pdna");
                                simulatorList.Add(simulator);
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            return simulatorList;
        }

        /// <summary>
        /// Saves directly when the simulator's template already exists under its current name and
        /// saveAs is false. Otherwise it asks for a path with a save dialog. Returns true when a
        /// save happens, and false on cancel or exception.
        /// </summary>
        internal static bool SaveSimulatorManagerToFile(SimulatorManager simulator, bool saveAs = false)
        {
            try
            {
                IPDNASerializtionService serializeService = new PDNASerializtionService();
                string defaultPath = simulator.Name + ".pdna";
                // Example: Name "A" with an existing CurrentTemplateFile "x\B.pdna" gives
                // "x\A.pdna". Without an existing template the path stays the bare "A.pdna" and is
                // resolved against the working directory.
                if (File.Exists(simulator.CurrentTemplateFile))
                    defaultPath = Path.Combine(Path.GetDirectoryName(simulator.CurrentTemplateFile), defaultPath);
                if (!saveAs && File.Exists(defaultPath))
                {
                    // The direct save writes to CurrentTemplateFile, not to defaultPath.
                    serializeService.SaveSimulatorToFile(simulator, simulator.CurrentTemplateFile, false);
                    return true;
                }
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    ProjectOptions projectOption = CSharpPlugin.PDNAnalyzerServerModule.PDNServerOptions.GetProjectOption(simulator.Project.DM_ProjectFullPath());
                    string defaultConfigFolder = projectOption.DefaultConfigFolder;
                    if (Directory.Exists(defaultConfigFolder))
                    {
                        saveFileDialog.InitialDirectory = defaultConfigFolder;
                    }
                    else if (Directory.Exists(simulator.GetDefaultConfigFolder()))
                    {
                        saveFileDialog.InitialDirectory = simulator.GetDefaultConfigFolder();
                    }
                    saveFileDialog.Filter = "*.pdna|*.pdna";
                    saveFileDialog.FileName = simulator.Name;
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // After a dialog save, the folder, the template path and the name all
                        // follow the chosen file.
                        projectOption.DefaultConfigFolder = Path.GetDirectoryName(saveFileDialog.FileName);
                        serializeService.SaveSimulatorToFile(simulator, saveFileDialog.FileName, false);
                        simulator.CurrentTemplateFile = saveFileDialog.FileName;
                        simulator.Name = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return false;
        }

        /// <summary>
        /// Asks only when the template file exists and is marked modified, and otherwise returns
        /// Yes. No and Cancel are passed back untouched. On Yes the modified flag is cleared only
        /// if the save returns true.
        /// </summary>
        internal static DialogResult SaveModifiedTemplateNotify(SimulatorManager simulator)
        {
            DialogResult result = DialogResult.Yes;

            if (File.Exists(simulator.CurrentTemplateFile) && simulator.TemplateModified)
            {
                result = MessageBox.Show($"Do you want to save changes to\r\n {Path.GetFileName(simulator.CurrentTemplateFile)}?", "", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Yes)
                {
                    if (SaveSimulatorManagerToFile(simulator))
                        simulator.TemplateModified = false;
                }
            }
            return result;
        }

        /// <summary>
        /// The empty public constructor allows instances, though every member is static.
        /// </summary>
        public LoadSaveUtils()
        {
        }
    }
}
