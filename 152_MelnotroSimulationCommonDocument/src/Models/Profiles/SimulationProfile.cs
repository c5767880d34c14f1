using Rt_AdvSim;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Profiles
{
    /// <summary>
    /// Represents a model for a single simulation profile.
    /// </summary>
    public class SimulationProfile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SimulationProfile"/> class.
        /// </summary>
        /// <param name="profile">The simulation profile.</param>
        public SimulationProfile(ISimProfile profile)
        {
            // A null profile is accepted; Id, Name and Config then return null and setting Config
            // does nothing.
            Profile = profile;
        }

        /// <summary>
        /// Gets the simulation profile.
        /// </summary>
        public ISimProfile Profile { get; }

        /// <summary>
        /// Gets the profile id.
        /// </summary>
        public string Id => Profile?.GetProfileId();
        
        /// <summary>
        /// Gets the profile name.
        /// </summary>
        public string Name => Profile?.GetProfileName();
        
        /// <summary>
        /// Gets the profile config parameters.
        /// </summary>
        public string Config
        {
            // Reads from the wrapped profile on every access, so the value is never cached here.
            get => Profile?.GetConfigParameters();
            set => Profile?.SetConfigParameters(value);
        }
        
        /// <summary>
        /// Returns a string representation of the simulation profile.
        /// </summary>
        /// <returns>The string value.</returns>
        public override string ToString()
        {
            // Returns the name so the profile shows by name when bound in a list, or null with no
            // profile.
            return Name;
        }
    }
}
