using System.Linq;

namespace Melnotro.Sch.Base.Settings
{
    #region IGlobalSettingsProvider interface

    /// <summary>
    /// Owns the global settings instance and its life cycle.
    /// </summary>
    public interface IGlobalSettingsProvider 
    {
        IGlobalSettings GlobalSettings {get;}

        /// <summary>
        /// Init provider with initial settings
        /// </summary>
        void Init();

        /// <summary>
        /// Refresh settings from user or general settings file
        /// </summary>
        void Refresh();
    }

    #endregion
}
