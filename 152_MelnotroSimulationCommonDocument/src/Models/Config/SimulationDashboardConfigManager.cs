/*
 * Moves simulation settings between the stored project/document config strings, the legacy profile
 * store and the dashboard view models. LoadConfig runs a fixed sequence. It refreshes the document
 * list, migrates legacy profiles into one single-config profile (turning them into locked
 * results), upgrades old project configs, picks the data source, and then parses the active config
 * into the analysis, sweep, advanced and preparation models. FillConfig goes the other way: it
 * serializes those models back into a key/value config string. SaveConfig, LoadResult and the
 * repository's save-to-active-profile event keep three copies in step: the active profile's
 * config, GlobalConfig's per-data-source config string and the project-modified flag.
 */
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Models.Config.Xml;
using Melnotro.Simulation.Common.DocumentViews.Models.Profiles;
using Melnotro.Simulation.Common.DocumentViews.Models.Results;
using Melnotro.Simulation.Common.DocumentViews.Repositories;

using Melnotro.Simulation.Common.DocumentViews.ViewModels;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Analysis;
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Preparation;
using System;


namespace Melnotro.Simulation.Common.DocumentViews.Models.Config
{
    class SimulationDashboardConfigManager
    {
        private readonly DXP.ServerDocumentReference documentReference;

        /// <summary>
        /// Subscribes to the repository event at construction, so an analysis save can fire before
        /// the view-model properties are assigned.
        /// </summary>
        public SimulationDashboardConfigManager(IRepository repository, DXP.ServerDocumentReference documentReference)
        {
            this.documentReference = documentReference;
            Repository = repository;
            Repository.OnSaveAnalysisConfigToActiveProfile += OnSaveAnalysisConfigToActiveProfile;
        }

        public IRepository Repository { get; }
        /// <summary>
        /// Re-evaluated on every access. If the document is not a schematic document interface, or
        /// GetIData yields null, it falls back to the last schematic used in simulation.
        /// </summary>
        public SCHInterfaces.ISchDocument SchDocument => (documentReference.Document as SCHInterfaces.ISCH_DocumentInterface)?.GetIData() ?? GlobalConfig.GetLastUsedInSimulationSchDocument(documentReference.Document);
        public SimulationDashboardViewModel DashboardViewModel { get; set; }
        public AdvancedSettingsModel AdvancedSettings { get; set; }
        public AnalysisViewModel AnalysisViewModel { get; set; }
        public PreparationViewModel PreparationViewModel { get; set; }
        public ProjectConfig ProjectConfig { get; set; }
        /// <summary>
        /// Reads and writes the active profile's config. Both accessors reload the profiles first,
        /// so they always work on the stored state. The setter does nothing when there is no active
        /// profile or the value is unchanged, which avoids a needless SaveProfiles.
        /// </summary>
        public string ActiveProfileConfig
        {
            get
            {
                SimulationProfileManager.UpdateProfiles();
                return SimulationProfileManager.ActiveProfile?.Config;
            }

            set
            {
                SimulationProfileManager.UpdateProfiles();
                if (SimulationProfileManager.ActiveProfile == null || SimulationProfileManager.ActiveProfile.Config == value)
                {
                    return;
                }

                SimulationProfileManager.ActiveProfile.Config = value;
                SimulationProfileManager.SaveProfiles();
            }
        }

        /// <summary>
        /// Loads a saved result with allAnalyzes and loadUserValues both false. Only analyses
        /// enabled in the result are read, and DC/AC/TRAN use LoadKeepDefault. The result's config
        /// then becomes the current config, and the project is marked as not modified.
        /// </summary>
        public void LoadResult(string resultName)
        {
            var result = GlobalConfig.GetResultConfig(ProjectConfig, SchDocument, resultName, DashboardViewModel.CurrentDataSource);
            // An unknown result name leaves every model and stored config untouched.
            if (result == null)
            {
                return;
            }

            LoadConfig(result.Config, false, false);
            GlobalConfig.SetConfigString(ProjectConfig, SchDocument, DashboardViewModel.CurrentDataSource, result.Config);
            GlobalConfig.SetProjectConfigModified(SchDocument, false);
        }

        public void UpdateDocumentList()
        {
            ProjectConfig = GlobalConfig.GetProjectConfig(SchDocument);
            GlobalConfig.UpdateDocumentList(ProjectConfig, SchDocument);
        }

        public void UpdateDataSource()
        {
            ProjectConfig = GlobalConfig.GetProjectConfig(SchDocument);
            // A missing project config, or a null data source, falls back to Project.
            DataSource dataSource = (DataSource)(ProjectConfig?.GetDataSource() ?? DataSource.Project);
            if (DashboardViewModel.CurrentDataSource != dataSource)
            {
                DashboardViewModel.CurrentDataSource = dataSource;
            }
        }

        public void UpdateConfig()
        {
            ProjectConfig = GlobalConfig.GetProjectConfig(SchDocument);
            string activeConfiguration = GlobalConfig.GetConfigString(ProjectConfig, SchDocument, DashboardViewModel.CurrentDataSource);
            LoadConfig(activeConfiguration, true, true);
        }

        /// <summary>
        /// Serializes the models over the current stored config. It writes back, and raises the
        /// modified flag, only when FillConfig actually changed the string, so an unchanged save
        /// leaves the project clean.
        /// </summary>
        public void SaveConfig(bool useTempConfig)
        {
            UpdateDocumentList();
            ProjectConfig = GlobalConfig.GetProjectConfig(SchDocument);
            string activeConfiguration = GlobalConfig.GetConfigString(ProjectConfig, SchDocument, DashboardViewModel.CurrentDataSource);
            string configuration = activeConfiguration;
            FillConfig(ref activeConfiguration, SimulationResultType.None, true);
            if (activeConfiguration != configuration)
            {
                ActiveProfileConfig = activeConfiguration;
                GlobalConfig.SetConfigString(ProjectConfig, SchDocument, DashboardViewModel.CurrentDataSource, activeConfiguration);
                GlobalConfig.SetProjectConfigModified(SchDocument, useTempConfig);
            }
        }

        public void SaveDataSource(bool useTempConfig)
        {
            UpdateDocumentList();
            ProjectConfig = GlobalConfig.GetProjectConfig(SchDocument);

            DataSource dataSource = (DataSource)(ProjectConfig?.GetDataSource() ?? DataSource.Project);
            if (dataSource != DashboardViewModel.CurrentDataSource)
            {
                ProjectConfig?.SetDataSource(DashboardViewModel.CurrentDataSource);
                GlobalConfig.SetProjectConfigModified(SchDocument, useTempConfig);
            }
        }

        /// <summary>
        /// Order matters here. Profiles must be migrated and the project config upgraded before the
        /// data source is read, and the data source must be known before UpdateConfig fetches the
        /// config for it.
        /// </summary>
        public void LoadConfig()
        {
            UpdateDocumentList();
            PrepareProfiles();
            PrepareProjectConfig();
            UpdateDataSource();
            UpdateConfig();
        }

        /// <summary>
        /// Profile migration runs once. Its marker is the presence of the single-config profile,
        /// matched by name without regard to case. Until that profile exists, every legacy profile
        /// is merged, converted into results and then deleted.
        /// </summary>
        private void PrepareProfiles()
        {
            SimulationProfileManager.UpdateProfiles();

            if (SimulationProfileManager.Profiles.Exists(IsSingleConfigProfile))
            {
                LoadGlobalParametersFromProjectConfig();
            }
            else
            {
                // The steps must stay in this order. Global parameters are merged from all
                // profiles and written back into each one before conversion, so every generated
                // result carries the combined set.
                LoadAndCombineLegacyGlobalParameters();
                SetProfilesGlobalParameters();
                ConvertProfilesToResults();
                AddSingleConfigProfile();
                RemoveOtherProfiles();
                SimulationProfileManager.SaveProfiles();
            }
        }

        private void LoadGlobalParametersFromProjectConfig()
        {
            string config = GlobalConfig.GetConfigString(ProjectConfig, SchDocument, DashboardViewModel.CurrentDataSource);
            if (!string.IsNullOrEmpty(config))
            {
                GlobalParametersConfig.SetGlobalParameters(ref config, AdvancedSettings, ParamSaveLoadType.Load);
            }
        }

        /// <summary>
        /// A parameter name seen in an earlier profile wins, compared without regard to case. For
        /// example, if profile A defines "Vcc" and profile B defines "VCC", only A's entry is kept.
        /// The scratch model is reused for every profile, so its list is whatever the last load
        /// left in it.
        /// </summary>
        private void LoadAndCombineLegacyGlobalParameters()
        {
            AdvancedSettingsModel advancedSettings = new AdvancedSettingsModel();
            foreach (SimulationProfile profile in SimulationProfileManager.Profiles)
            {
                string config = profile.Config;
                GlobalParametersConfig.SetGlobalParameters(ref config, advancedSettings, ParamSaveLoadType.Load);
                foreach (var param in advancedSettings.GlobalParameters)
                {
                    if (!AdvancedSettings.GlobalParameters.Exists(x => string.Equals(x.Name, param.Name, StringComparison.OrdinalIgnoreCase)))
                    {
                        AdvancedSettings.GlobalParameters.Add(param);
                    }
                }
            }
        }

        private void SetProfilesGlobalParameters()
        {
            foreach (SimulationProfile profile in SimulationProfileManager.Profiles)
            {
                string config = profile.Config;
                GlobalParametersConfig.SetGlobalParameters(ref config, AdvancedSettings, ParamSaveLoadType.Save);
                profile.Config = config;
            }
        }

        /// <summary>
        /// Each legacy profile with a non-empty config becomes a locked result. The single-config
        /// profile is skipped.
        /// </summary>
        private void ConvertProfilesToResults()
        {
            foreach (SimulationProfile profile in SimulationProfileManager.Profiles)
            {
                if (IsSingleConfigProfile(profile))
                    continue;

                if (string.IsNullOrEmpty(profile.Config))
                    continue;

                string config = profile.Config;

                // A null ProjectConfig makes the comparison false, so it counts as a project
                // result with SheetsToNetlist "1". Only exactly one document gives a document
                // result with "0".
                bool documentResult = ProjectConfig?.Documents.Count == 1;
                string sheetsToNetlist = documentResult ? "0" : "1";
                Config.Utils.SetParamValue(ref config, "SheetsToNetlist", sheetsToNetlist);

                LoadLegacyExpressions(ref config);

                var types = Config.Utils.GetSimulationTypesFromConfig(config);
                // A profile with several enabled basic analyses is split into one result per type.
                // For example, a profile "Bias" with DC and Transient enabled yields "Bias_" plus
                // the DC type name and "Bias_" plus the Transient type name. Each result has only
                // that one basic analysis flag on.
                if (types.Count > 1)
                {
                    string name = profile.Name;
                    foreach (SimulationResultType type in types)
                    {
                        // Passing false clears only the OP/DC/AC/TRAN flags and keeps the advanced
                        // ones, so every split result keeps the profile's TF, PZ, noise and sweep
                        // switches.
                        DisableAllAnalyzes(ref config, false);
                        EnableAnalysis(ref config, type);

                        string typeName = Config.Utils.GetResultNameByType(type);
                        string resultName = name + "_" + typeName;
                        AddResultIfNotExists(resultName, typeName, config, documentResult);
                    }
                }
                else
                {
                    // A profile with no recognised types still becomes a result, with an empty
                    // type name.
                    string typeName = types.Count > 0 ? Config.Utils.GetResultNameByType(types[0]) : string.Empty;
                    AddResultIfNotExists(profile.Name, typeName, config, documentResult);
                }
            }
        }

        /// <summary>
        /// Copies the unprefixed Variable0, Variable1 and so on into DC_, AC_ and TRAN_ keys,
        /// stopping at the first index that is missing. For example, with Variable0 and Variable1
        /// present, six keys are written and the loop ends at i = 2. A Variable3 after a gap at 2
        /// is never copied.
        /// </summary>
        private void LoadLegacyExpressions(ref string config)
        {
            int i = 0;
            while (Config.Utils.GetParamValue(config, "Variable" + i, out string value, true))
            {
                Config.Utils.SetParamValue(ref config, "DC_Variable" + i, value);
                Config.Utils.SetParamValue(ref config, "AC_Variable" + i, value);
                Config.Utils.SetParamValue(ref config, "TRAN_Variable" + i, value);
                i += 1;
            }
        }

        /// <summary>
        /// The existence check uses the same data source the result would be added to, so running
        /// migration again does not duplicate names. A result that already exists keeps its old
        /// config.
        /// </summary>
        private void AddResultIfNotExists(string name, string type, string config, bool documentResult)
        {
            DataSource dataSource = documentResult ? DataSource.Document : DataSource.Project;
            if (GlobalConfig.GetResultConfig(ProjectConfig, SchDocument, name, dataSource) != null)
            {
                return;
            }

            string date = Config.Utils.DateToString(DateTimeOffset.Now);
            ResultConfig result = new ResultConfig { Name = name, Type = type, Date = date, IsLocked = true, Config = config };

            if (documentResult)
            {
                GlobalConfig.AddResultToDocument(ProjectConfig, SchDocument, result);
            }
            else
            {
                GlobalConfig.AddResultToProject(ProjectConfig, result);
            }
        }

        /// <summary>
        /// Reconciles the current stored config with the active legacy profile. An empty stored
        /// config is filled from the profile; otherwise the stored config overwrites the profile.
        /// </summary>
        private void AddSingleConfigProfile()
        {
            string config = GlobalConfig.GetConfigString(ProjectConfig, SchDocument, DashboardViewModel.CurrentDataSource);
            if (string.IsNullOrEmpty(config))
            {
                GlobalConfig.SetConfigString(ProjectConfig, SchDocument, DashboardViewModel.CurrentDataSource, ActiveProfileConfig);
                config = ActiveProfileConfig;
            }
            else
            {
                ActiveProfileConfig = config;
            }

            // When both are empty, a default is built with every analysis written and then only
            // Transient enabled.
            if (string.IsNullOrEmpty(config))
            {
                config = string.Empty;
                FillConfig(ref config, SimulationResultType.Transient, true);
                DisableAllAnalyzes(ref config, true);
                EnableAnalysis(ref config, SimulationResultType.Transient);
                ActiveProfileConfig = config;
                GlobalConfig.SetConfigString(ProjectConfig, SchDocument, DashboardViewModel.CurrentDataSource, config);
            }
            else
            {
                // Each *_Enabled key is derived from its matching *_Analysis flag. The empty
                // setters are harmless because the type is Save.
                Config.Utils.GetOrSetParam(ref config, "TF_Enabled", Config.Utils.AnalysisEnabled(config, "TF_Analysis"), x => { }, ParamSaveLoadType.Save);
                Config.Utils.GetOrSetParam(ref config, "PZ_Enabled", Config.Utils.AnalysisEnabled(config, "PZ_Analysis"), x => { }, ParamSaveLoadType.Save);
                Config.Utils.GetOrSetParam(ref config, "Noise_Enabled", Config.Utils.AnalysisEnabled(config, "Noise_Analysis"), x => { }, ParamSaveLoadType.Save);
                Config.Utils.GetOrSetParam(ref config, "TRAN_FourierEnabled", Config.Utils.AnalysisEnabled(config, "TRAN_FourierAnalysis"), x => { }, ParamSaveLoadType.Save);

                string sheetsToNetlist = ProjectConfig?.Documents.Count == 1 ? "0" : "1";
                Config.Utils.SetParamValue(ref config, "SheetsToNetlist", sheetsToNetlist);

                LoadLegacyExpressions(ref config);

                ActiveProfileConfig = config;
                GlobalConfig.SetConfigString(ProjectConfig, SchDocument, DashboardViewModel.CurrentDataSource, config);
            }

            // The profile is added only after its config has been prepared; RemoveOtherProfiles
            // then deletes the rest.
            SimulationProfileManager.AddProfile(SingleConfigProfileName);
        }

        private void RemoveOtherProfiles()
        {
            // Iterates over a copy, because RemoveProfile changes the collection being enumerated.
            foreach (SimulationProfile profile in SimulationProfileManager.Profiles.ToArray())
            {
                if (!IsSingleConfigProfile(profile))
                {
                    SimulationProfileManager.RemoveProfile(profile.Name);
                }
            }
        }

        private void PrepareProjectConfig()
        {
            if (ProjectConfig == null)
            {
                return;
            }

            // An empty Affect setting is treated as "no data source chosen yet".
            if (string.IsNullOrEmpty(ProjectConfig.Settings.Affect))
            {
                SetDefaultDataSource();
            }

            // SetDefaultDataSource must run before the copy below, because the copy rewrites
            // SheetsToNetlist to "1" in the project config.
            if (ProjectConfig.GetVersion() == OldProjectConfigVersion)
            {
                CopyProjectConfigToDocumentConfigs();
            }

            ProjectConfig.UpdateVersion();
        }

        /// <summary>
        /// Chooses Document when the project config is empty or its SheetsToNetlist is "0", and
        /// Project for any other value, including a missing key.
        /// </summary>
        private void SetDefaultDataSource()
        {
            bool sheetsToNetlist;
            if (!string.IsNullOrEmpty(ProjectConfig?.Config))
            {
                Config.Utils.GetParamValue(ProjectConfig.Config, "SheetsToNetlist", out string param, true);
                sheetsToNetlist = string.Equals(param, "0", StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                sheetsToNetlist = true;
            }

            var dataSource = sheetsToNetlist ? DataSource.Document : DataSource.Project;
            ProjectConfig?.SetDataSource(dataSource);
        }

        /// <summary>
        /// Seeds each document that has no config of its own with the project config, marked "0"
        /// (single sheet). The project copy is then marked "1". Documents that already have a
        /// config are not overwritten.
        /// </summary>
        private void CopyProjectConfigToDocumentConfigs()
        {
            string config = ProjectConfig?.Config;
            if (string.IsNullOrEmpty(config))
            {
                return;
            }

            Config.Utils.SetParamValue(ref config, "SheetsToNetlist", "0");
            foreach (DocumentConfig doc in ProjectConfig.Documents)
            {
                if (doc != null && string.IsNullOrEmpty(doc.Config))
                {
                    doc.Config = config;
                }
            }

            Config.Utils.SetParamValue(ref config, "SheetsToNetlist", "1");
            ProjectConfig.Config = config;
        }

        /// <summary>
        /// Case-insensitive, so a profile stored with a different casing still counts as the
        /// single-config profile.
        /// </summary>
        private bool IsSingleConfigProfile(SimulationProfile profile) => string.Equals(profile.Name, SingleConfigProfileName, StringComparison.OrdinalIgnoreCase);

        private const string OldProjectConfigVersion = "1.0";

        /// <summary>
        /// Any non-empty config is first stamped with the dashboard's current data source. An empty
        /// one is replaced by a default built from fresh models. The result is finally written to
        /// the active profile.
        /// </summary>
        private void LoadConfig(string config, bool allAnalyzes, bool loadUserValues)
        {
            if (string.IsNullOrEmpty(config))
            {
                config = GetDefaultConfigString();
            }
            else
            {
                AddDataSourceToConfig(ref config);
            }

            LoadAnalyzesConfig(config, allAnalyzes, loadUserValues);
            LoadSweepConfig(config);
            LoadAdvancedSettingsConfig(config);
            LoadPreparationSettingsConfig(config);
            ActiveProfileConfig = config;
        }

        /// <summary>
        /// config is a value parameter here, so any rewriting done by the Set* calls stays local
        /// and is not seen by the later loaders. OP always uses Load; the other analyses keep
        /// defaults unless loadUserValues is true.
        /// </summary>
        private void LoadAnalyzesConfig(string config, bool allAnalyzes, bool loadUserValues)
        {
            if (AnalysisViewModel == null)
            {
                return;
            }

            if (allAnalyzes || Config.Utils.AnalysisEnabled(config, "OP_Analysis"))
            {
                OperationPointViewModel opViewModel = AnalysisViewModel.OperationPointSimulation;
                AnalysisConfig.SetOp(ref config, opViewModel.Model, ParamSaveLoadType.Load);
                opViewModel.Update();
            }

            var saveLoadType = loadUserValues ? ParamSaveLoadType.Load : ParamSaveLoadType.LoadKeepDefault;

            if (allAnalyzes || Config.Utils.AnalysisEnabled(config, "DC_Analysis"))
            {
                DCSweepViewModel dcViewModel = AnalysisViewModel.DcSweepSimulation;
                AnalysisConfig.SetDc(ref config, dcViewModel.Model, saveLoadType);
                dcViewModel.Update();
            }

            if (allAnalyzes || Config.Utils.AnalysisEnabled(config, "AC_Analysis"))
            {
                ACSweepViewModel acViewModel = AnalysisViewModel.AcSweepSimulation;
                AnalysisConfig.SetAc(ref config, acViewModel.Model, saveLoadType);
                acViewModel.Update();
            }

            if (allAnalyzes || Config.Utils.AnalysisEnabled(config, "TRAN_Analysis"))
            {
                TransientViewModel tranViewModel = AnalysisViewModel.TransientSimulation;
                AnalysisConfig.SetTran(ref config, tranViewModel.Model, saveLoadType);
                tranViewModel.Update();
            }
        }

        private void LoadSweepConfig(string config)
        {
            if (AdvancedSettings == null || AnalysisViewModel == null)
            {
                return;
            }

            SweepConfig.SetTempSweep(ref config, AdvancedSettings, ParamSaveLoadType.Load);
            SweepConfig.SetParamSweep(ref config, AdvancedSettings, ParamSaveLoadType.Load);
            SweepConfig.SetMonteCarlo(ref config, AdvancedSettings, ParamSaveLoadType.Load);
            SweepConfig.SetSensitivity(ref config, AdvancedSettings, ParamSaveLoadType.Load);

            // The four assignments are made with SuppressUpdateAnalysisSettings raised, and the
            // flag is lowered after the last one.
            AnalysisViewModel.SuppressUpdateAnalysisSettings = true;
            AnalysisViewModel.TempSweep = AdvancedSettings.TempSweep;
            AnalysisViewModel.Sweep = AdvancedSettings.Sweep;
            AnalysisViewModel.MonteCarlo = AdvancedSettings.MonteCarlo;
            AnalysisViewModel.Sensitivity = AdvancedSettings.Sensitivity;
            AnalysisViewModel.SuppressUpdateAnalysisSettings = false;
        }

        private void LoadAdvancedSettingsConfig(string config)
        {
            if (AdvancedSettings == null)
            {
                return;
            }

            SpiceOptionsConfig.SetOptions(ref config, AdvancedSettings, ParamSaveLoadType.Load);
            StressDeratingsConfig.SetStressDeratings(ref config, AdvancedSettings, ParamSaveLoadType.Load);
        }

        private void LoadPreparationSettingsConfig(string config)
        {
            if (PreparationViewModel == null)
            {
                return;
            }

            PreparationConfig.SetOptions(ref config, PreparationViewModel, ParamSaveLoadType.Load);
        }

        /// <summary>
        /// Builds a throwaway manager over a new repository and fresh models, so the default
        /// reflects factory settings rather than the current UI. It shares DashboardViewModel so
        /// that the data source stamp matches. Its PreparationViewModel stays null, so no
        /// preparation keys are written.
        /// </summary>
        private string GetDefaultConfigString()
        {
            var repository = new DataRepository(documentReference);
            SimulationModel simModel = repository.ConstructModel();
            var model = repository.ConstructAnalysisSettingsModel(simModel.AnalysisSetupStep);

            var manager = new SimulationDashboardConfigManager(repository, documentReference);
            manager.DashboardViewModel = DashboardViewModel;
            manager.AnalysisViewModel = new AnalysisViewModel(simModel.AnalysisSetupStep, simModel, repository);
            manager.AdvancedSettings = model;

            string config = string.Empty;
            manager.FillConfig(ref config, SimulationResultType.None, true);

            return config;
        }

        /// <summary>
        /// Saves just the analysis that was run, plus a launch timestamp, into the active profile
        /// and the stored config. It does nothing when the active profile has no config yet, and it
        /// marks the project as not modified.
        /// </summary>
        private void OnSaveAnalysisConfigToActiveProfile(object sender, SimulationResultType resultType)
        {
            string config = ActiveProfileConfig;
            if (string.IsNullOrEmpty(config))
            {
                return;
            }

            FillConfig(ref config, resultType, false);
            AddLaunchDateToConfig(ref config);

            ActiveProfileConfig = config;
            GlobalConfig.SetConfigString(ProjectConfig, SchDocument, DashboardViewModel.CurrentDataSource, config);
            GlobalConfig.SetProjectConfigModified(SchDocument, false);
        }

        /// <summary>
        /// Every analysis flag is cleared first, so a flag ends up true only if a later step sets
        /// it. The data source stamp is always written last.
        /// </summary>
        private void FillConfig(ref string config, SimulationResultType resultType, bool allAnalyzes)
        {
            DisableAllAnalyzes(ref config, true);
            AddAnalysisToConfig(ref config, resultType, allAnalyzes);
            AddSweepToConfig(ref config);
            AddAdvancedSettingsToConfig(ref config);
            AddPreparationSettingsToConfig(ref config);
            AddDataSourceToConfig(ref config);
        }

        /// <summary>
        /// With disableAdvanced false, only the four basic flags are reset; this is used when
        /// splitting profiles into per-type results.
        /// </summary>
        private void DisableAllAnalyzes(ref string config, bool disableAdvanced)
        {
            Config.Utils.SetParamValue(ref config, "OP_Analysis", "False");
            Config.Utils.SetParamValue(ref config, "TRAN_Analysis", "False");
            Config.Utils.SetParamValue(ref config, "DC_Analysis", "False");
            Config.Utils.SetParamValue(ref config, "AC_Analysis", "False");

            if (disableAdvanced)
            {
                Config.Utils.SetParamValue(ref config, "TF_Analysis", "False");
                Config.Utils.SetParamValue(ref config, "PZ_Analysis", "False");
                Config.Utils.SetParamValue(ref config, "Noise_Analysis", "False");
                Config.Utils.SetParamValue(ref config, "SP_Analysis", "False");
                Config.Utils.SetParamValue(ref config, "TRAN_FourierAnalysis", "False");
                Config.Utils.SetParamValue(ref config, "TRAN_StressAnalysis", "False");
                Config.Utils.SetParamValue(ref config, "TempSweep_Analysis", "False");
                Config.Utils.SetParamValue(ref config, "ParamSweep_Analysis", "False");
                Config.Utils.SetParamValue(ref config, "MonteCarlo_Analysis", "False");
            }
        }

        /// <summary>
        /// Types other than the four basic analyses, such as None, leave the config unchanged.
        /// </summary>
        private void EnableAnalysis(ref string config, SimulationResultType resultType)
        {
            switch (resultType)
            {
                case SimulationResultType.OperationPoint: Config.Utils.SetParamValue(ref config, "OP_Analysis", "True"); break;
                case SimulationResultType.DCSweep: Config.Utils.SetParamValue(ref config, "DC_Analysis", "True"); break;
                case SimulationResultType.ACSweep: Config.Utils.SetParamValue(ref config, "AC_Analysis", "True"); break;
                case SimulationResultType.Transient: Config.Utils.SetParamValue(ref config, "TRAN_Analysis", "True"); break;
            }
        }

        /// <summary>
        /// With resultType None and allAnalyzes false, no analysis settings are written.
        /// </summary>
        private void AddAnalysisToConfig(ref string config, SimulationResultType resultType, bool allAnalyzes)
        {
            if (AnalysisViewModel == null)
            {
                return;
            }

            if (allAnalyzes || resultType == SimulationResultType.OperationPoint)
            {
                AnalysisConfig.SetOp(ref config, AnalysisViewModel.OperationPointSimulation.Model, ParamSaveLoadType.Save);
            }

            if (allAnalyzes || resultType == SimulationResultType.DCSweep)
            {
                AnalysisConfig.SetDc(ref config, AnalysisViewModel.DcSweepSimulation.Model, ParamSaveLoadType.Save);
            }

            if (allAnalyzes || resultType == SimulationResultType.ACSweep)
            {
                AnalysisConfig.SetAc(ref config, AnalysisViewModel.AcSweepSimulation.Model, ParamSaveLoadType.Save);
            }

            if (allAnalyzes || resultType == SimulationResultType.Transient)
            {
                AnalysisConfig.SetTran(ref config, AnalysisViewModel.TransientSimulation.Model, ParamSaveLoadType.Save);
            }
        }

        private void AddSweepToConfig(ref string config)
        {
            if (AdvancedSettings == null)
            {
                return;
            }

            SweepConfig.SetTempSweep(ref config, AdvancedSettings, ParamSaveLoadType.Save);
            SweepConfig.SetParamSweep(ref config, AdvancedSettings, ParamSaveLoadType.Save);
            SweepConfig.SetMonteCarlo(ref config, AdvancedSettings, ParamSaveLoadType.Save);
            SweepConfig.SetSensitivity(ref config, AdvancedSettings, ParamSaveLoadType.Save);
        }

        /// <summary>
        /// Always writes the fixed OldCfgLoaded and SimViewSetup values alongside the SPICE options
        /// and stress deratings.
        /// </summary>
        private void AddAdvancedSettingsToConfig(ref string config)
        {
            Config.Utils.SetParamValue(ref config, "OldCfgLoaded", "True");
            Config.Utils.SetParamValue(ref config, "SimViewSetup", "ShowActiveSignalsProbes");
            SpiceOptionsConfig.SetOptions(ref config, AdvancedSettings, ParamSaveLoadType.Save);
            StressDeratingsConfig.SetStressDeratings(ref config, AdvancedSettings, ParamSaveLoadType.Save);
        }

        private void AddPreparationSettingsToConfig(ref string config)
        {
            if (PreparationViewModel == null)
            {
                return;
            }

            PreparationConfig.SetOptions(ref config, PreparationViewModel, ParamSaveLoadType.Save);
        }

        /// <summary>
        /// A null DashboardViewModel or a Project source gives "1"; only Document gives "0".
        /// </summary>
        private void AddDataSourceToConfig(ref string config)
        {
            string sheetsToNetlist = DashboardViewModel?.CurrentDataSource == DataSource.Document ? "0" : "1";
            Config.Utils.SetParamValue(ref config, "SheetsToNetlist", sheetsToNetlist);
        }

        private void AddLaunchDateToConfig(ref string config)
        {
            string date = Config.Utils.DateToString(DateTimeOffset.Now);
            Config.Utils.SetParamValue(ref config, "LaunchDate", date);
        }

        /// <summary>
        /// Name of the single profile left after migration; its presence marks migration as done.
        /// </summary>
        private const string SingleConfigProfileName = "Mixed Sim Configuration";
    }
}
