/*
 * Keeps per-project settings and a debug flag, and reads and writes them through the DXP options
 * store under ConstValue.PDNServerName. Load fills the project list from numbered sections
 * "Project|1", "Project|2" and so on, stopping at the first empty name. Save writes the list back
 * in the same order, so projects and recent configs keep their order across a round trip. Both the
 * project list and the config lists are capped, dropping the front entry when a new one pushes
 * them past the limit. The two option structs save and load their own flags in a section named
 * from the server name and a caller-given suffix.
 */
using DXP;
using PDNAnalyzer;
using PDNAnalyzer.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.Data
{
    class ServerOptions
    {
        public DebugModeOptions DebugOptions { get; private set; }
        
        public ServerOptions()
        {
            projectOptionsList = new List<ProjectOptions>();
            DebugOptions = new DebugModeOptions();
        }

        /// <summary>
        /// A null reader from DXP leaves every option as it was.
        /// </summary>
        public void Load()
        {
            var optionsReader = DXP.Utils.ServerOptionsReader(PDNAnalyzer.Common.ConstValue.PDNServerName);
            if (optionsReader == null)
                return;

            // Project options are read before the debug flag; the two use separate sections.
            LoadProjectOptions(optionsReader);
            LoadDebugOptions(optionsReader);
        }

        internal ProjectOptions GetProjectOption(string project)
        {
            // Lookup is by exact name; an unknown project gets a new entry, which the next Save
            // persists.
            ProjectOptions projectOption = projectOptionsList.Find(a => a.Project == project);
            if (projectOption == null)
            {
                projectOption = CreateProjectOption(project);
            }
            return projectOption;
        }

        private ProjectOptions CreateProjectOption(string project)
        {
            ProjectOptions newProjOption = new ProjectOptions(project);
            projectOptionsList.Add(newProjOption);
            // Index 0 holds the earliest-added project and is dropped first. A project that is
            // found is not moved, so the order reflects when each entry was first added.
            if (projectOptionsList.Count > OptionsConstants.MaxRecentProjectCount)
            {
                projectOptionsList.RemoveAt(0);
            }
            return newProjOption;
        }

        private void LoadProjectOptions(IOptionsReader optionsReader)
        {
            // Clearing first means any entries created by GetProjectOption before Load are lost.
            projectOptionsList.Clear();
            for (int i = 1; i <= OptionsConstants.MaxRecentProjectCount; ++i)
            {
                string projectSection = $"Project|{i.ToString()}";
                string project = optionsReader.ReadString(projectSection, "Project", "");
                if (string.IsNullOrEmpty(project))
                {
                    break;
                }

                var projectOption = new ProjectOptions(project);
                projectOptionsList.Add(projectOption);
                projectOption.DefaultConfigFolder = optionsReader.ReadString(projectSection, "DefaultConfigFolder", "");
                for (int j = 1; j <= OptionsConstants.MaxRecentConfigCount; ++j)
                {
                    string recentConfigSection = $"RecentConfig|{j}";
                    // Configs are stored under keys "RecentConfig|1" and up inside the project's
                    // own section and are read until the first empty value. AddConfig applies the
                    // same cap and de-duplication as at run time.
                    string config = optionsReader.ReadString(projectSection, recentConfigSection, "");
                    if (string.IsNullOrEmpty(config))
                    {
                        break;
                    }
                    projectOption.AddConfig(config);
                }
            }
        }

        private void LoadDebugOptions(IOptionsReader optionsReader)
        {
            // A new instance replaces the old one, so code holding the previous DebugOptions
            // object does not see the loaded value.
            DebugOptions = new DebugModeOptions();
            DebugOptions.OutputVRMDebugInfo = optionsReader.ReadBoolean(debugOptionSection, "OutputVRMDebugInfo", false);
        }


        public void Save()
        {
            var optionsWriter = DXP.Utils.ServerOptionsWriter(PDNAnalyzer.Common.ConstValue.PDNServerName);
            if (optionsWriter == null)
                return;

            SaveProjectOptions(optionsWriter);
            SaveDebugOptions(optionsWriter);
        }

        private void SaveProjectOptions(IOptionsWriter optionsWriter)
        {
            // Section numbers restart at 1 and follow list order, matching what LoadProjectOptions
            // expects.
            int projectSectionIdx = 1;
            foreach (var projectOption in projectOptionsList)
            {
                string projectSection = $"Project|{projectSectionIdx.ToString()}";
                optionsWriter.WriteString(projectSection, "Project", projectOption.Project);
                optionsWriter.WriteString(projectSection, "DefaultConfigFolder", projectOption.DefaultConfigFolder);
                ++projectSectionIdx;

                int recentConfigSectionIdx = 1;
                foreach (var recentConfig in projectOption.RecentConfigList)
                {
                    string recentConfigSection = $"RecentConfig|{recentConfigSectionIdx.ToString()}";
                    optionsWriter.WriteString(projectSection, recentConfigSection, recentConfig);
                    ++recentConfigSectionIdx;
                }
            }
        }

        private void SaveDebugOptions(IOptionsWriter optionsWriter)
        {
            optionsWriter.WriteBoolean(debugOptionSection, "OutputVRMDebugInfo", DebugOptions.OutputVRMDebugInfo);
        }

        private List<ProjectOptions> projectOptionsList;
        private string debugOptionSection = "DebugOption";
    }

    internal struct NetSelectOption
    {
        public bool FilterByConnectPoly { get; set; }
        public bool FilterByPinNum { get; set; }
        public int MinPinNum { get; set; }
        public bool FilterByName { get; set; }
        public string NameFilter { get; set; }

        public void Save(IOptionsWriter writer, string sectionName)
        {
            string section = $"{PDNAnalyzer.Common.ConstValue.PDNServerName}_{sectionName}";
            writer.WriteBoolean(section, nameof(FilterByConnectPoly), FilterByConnectPoly);
            writer.WriteBoolean(section, nameof(FilterByPinNum), FilterByPinNum);
            writer.WriteBoolean(section, nameof(FilterByName), FilterByName);
            
            writer.WriteInteger(section, nameof(MinPinNum), MinPinNum);
            writer.WriteString(section, nameof(NameFilter), NameFilter);
        }
        public void Load(IOptionsReader reader, string sectionName)
        {
            string section = $"{PDNAnalyzer.Common.ConstValue.PDNServerName}_{sectionName}";
            // An absent or empty section returns before any read, leaving the struct's current
            // values. With the section present, missing keys fall back to false, 3 and "V". Being
            // a struct method, it changes only the copy it is called on.
            string sectionText = reader.ReadSection(section);
            if(string.IsNullOrEmpty(sectionText))
            {
                return;
            }

            FilterByConnectPoly = reader.ReadBoolean(section, nameof(FilterByConnectPoly), false);
            FilterByPinNum = reader.ReadBoolean(section, nameof(FilterByPinNum), false);
            FilterByName = reader.ReadBoolean(section, nameof(FilterByName), false);

            MinPinNum = reader.ReadInteger(section, nameof(MinPinNum), 3);
            NameFilter = reader.ReadString(section, nameof(NameFilter), "V");
        }
    }

    internal struct CompPinOption
    {
        public bool HidePwrCap { get; set; }
        public bool HideGndCap { get; set; }
        public bool LinkGNDPwrPerPin { get; set; }

        public void Save(IOptionsWriter writer, string sectionName)
        {
            string section = $"{PDNAnalyzer.Common.ConstValue.PDNServerName}_{sectionName}";
            writer.WriteBoolean(section, nameof(HidePwrCap), HidePwrCap);
            writer.WriteBoolean(section, nameof(HideGndCap), HideGndCap);
            writer.WriteBoolean(section, nameof(LinkGNDPwrPerPin), LinkGNDPwrPerPin);
        }
        public void Load(IOptionsReader reader, string sectionName)
        {
            string section = $"{PDNAnalyzer.Common.ConstValue.PDNServerName}_{sectionName}";
            // Same rule as NetSelectOption.Load: without a section nothing changes, and missing
            // keys read as false.
            string sectionText = reader.ReadSection(section);
            if (string.IsNullOrEmpty(sectionText))
            {
                return;
            }

            HidePwrCap = reader.ReadBoolean(section, nameof(HidePwrCap), false);
            HideGndCap = reader.ReadBoolean(section, nameof(HideGndCap), false);
            LinkGNDPwrPerPin = reader.ReadBoolean(section, nameof(LinkGNDPwrPerPin), false);
        }
    }

    class ProjectOptions
    {
        public string Project { get { return project; } }
        public string DefaultConfigFolder { get { return defaultConfigFolder; } set { defaultConfigFolder = value; } }
        public IEnumerable<string> RecentConfigList { get { return recentConfigList; } }

        public ProjectOptions(string project)
        {
            this.project = project;
            recentConfigList = new List<string>();
            DefaultConfigFolder = "";
        }

        /// <summary>
        /// Moves an existing path to the end instead of duplicating it, then drops the front entry
        /// if over the limit. Example: [a, b, c] with AddConfig(b) becomes [a, c, b].
        /// </summary>
        public void AddConfig(string configPath)
        {
            if (recentConfigList.Contains(configPath))
            {
                recentConfigList.Remove(configPath);
            }
            recentConfigList.Add(configPath);

            if (recentConfigList.Count > OptionsConstants.MaxRecentConfigCount)
            {
                recentConfigList.RemoveAt(0);
            }
        }

        private string project;
        private string defaultConfigFolder;
        private List<string> recentConfigList;
    }

    class DebugModeOptions
    {
        public bool OutputVRMDebugInfo
        {
            get; set;
        }
    }
}
