using System;
using System.Collections.Generic;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Config;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Profiles
{
    /// <summary>
    /// Provides functionality for managing simulation profiles.
    /// </summary>
    public static class SimulationProfileManager
    {
        /// <summary>
        /// The process name and action strings form the command protocol to the profile module and
        /// must match what it expects.
        /// </summary>
        private const string ProcessSimulationProfile = "SIM:SimulationProfile";
        
        private const string ActionAddNewProfile = "Action=AddNewProfileCombo";
        private const string ActionRemoveProfile = "Action=RemoveProfile";
        private const string ActionSaveAllProfiles = "Action=SaveToProject";

        private const string ActionEmpty = "";
        
        private const string Value = "_Value_";

        /// <summary>
        /// The list of profiles.
        /// </summary>
        public static List<SimulationProfile> Profiles { get; }

        /// <summary>
        /// The active profile.
        /// </summary>
        public static SimulationProfile ActiveProfile => Profiles.Find(x => x.Profile == SimSupportImports.SimProfileManager?.GetActiveProfile());

        /// <summary>
        /// Initializes static members of the <see cref="SimulationProfileManager"/> class.
        /// </summary>
        static SimulationProfileManager()
        {
            // One shared list for the whole process; UpdateProfiles clears and refills it in
            // place.
            Profiles = new List<SimulationProfile>();
        }
        
        /// <summary>
        /// Creates a new profile with the specified name.
        /// </summary>
        /// <param name="name">The name of the new profile.</param>
        public static void AddProfile(string name)
        {
            // Refreshes first so the duplicate check sees current profiles.
            UpdateProfiles();
            // Names are compared ignoring case, so "Tran" and "tran" count as the same profile and
            // no command is sent.
            if (Profiles.Exists(x => string.Equals(x?.Name, name, StringComparison.OrdinalIgnoreCase)))
            {
                return;
            }
            
            DXP.Utils.MessageRouterSendCommandToModule($"{ProcessSimulationProfile}", $"{ActionAddNewProfile}|{Value}={name}", DXP.GlobalVars.Client?.GetCurrentView());

            // Refreshes again so the new profile is in the list before ActiveProfile is looked up.
            UpdateProfiles();
            if (ActiveProfile == null)
            {
                return;
            }
            
            // Writes the profile name into the config as SimulationName; this edits the active
            // profile, on the assumption that the module made the new one active.
            var config = ActiveProfile.Config;
            Config.Utils.SetParamValue(ref config, "SimulationName", ActiveProfile.Name);
            ActiveProfile.Config = config;
        }
        
        /// <summary>
        /// Removes the specified profile.
        /// </summary>
        /// <param name="name">The name of the profile.</param>
        public static void RemoveProfile(string name)
        {
            DXP.Utils.MessageRouterSendCommandToModule(ProcessSimulationProfile, $"{ActionRemoveProfile}|{Value}={name}", DXP.GlobalVars.Client?.GetCurrentView());

            UpdateProfiles();
        }
        
        /// <summary>
        /// Updates the list of profiles.
        /// </summary>
        public static void UpdateProfiles()
        {
            // Sends an empty action to the module before rebuilding the list from the profile
            // manager.
            DXP.Utils.MessageRouterSendCommandToModule(ProcessSimulationProfile, ActionEmpty, DXP.GlobalVars.Client?.GetCurrentView());
            
            Profiles.Clear();

            // With no profile manager the count is zero and the list ends empty.
            var profilesCount = SimSupportImports.SimProfileManager?.GetProfileCount() ?? 0;
            for (var i = 0; i < profilesCount; i++)
            {
                // Wrappers are rebuilt each time, so earlier SimulationProfile instances are no
                // longer in the list.
                var profile = new SimulationProfile(SimSupportImports.SimProfileManager?.GetProfile(i));
                Profiles.Add(profile);
            }
        }
        
        /// <summary>
        /// Saves profiles into the project.
        /// </summary>
        public static void SaveProfiles()
        {
            DXP.Utils.MessageRouterSendCommandToModule(ProcessSimulationProfile, ActionSaveAllProfiles, DXP.GlobalVars.Client?.GetCurrentView());
        }
    }
}
