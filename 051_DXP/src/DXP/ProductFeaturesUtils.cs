/*
 * Reads boolean application feature options from the client's internal options and falls back to
 * the caller's default when there is no client or no options object. In client test mode, a nested
 * manager can replace the read value with an override that the client supplies. The manager's
 * static Enabled flag decides whether overrides are consulted at all. GetOptionValue asks the
 * static Instance for a value only while that flag is set.
 */
using Melnotro.Dxp.Classes;
using DXP;
using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// ProductFeaturesUtils class is used to work with ProductFeatures (new options of application level for release features)
    /// </summary>
    public static class ProductFeaturesUtils
    {

#region Public Interface

        public static bool GetOptionValue(string settingName, bool defaultValue)
        {
            // Starts from the default, so a missing client or options object returns defaultValue
            // unchanged.
            bool ret = defaultValue;

            IClient tmpClient = GlobalVars.Client;
            if (tmpClient != null)
            {

                IInternalOptions tmpOptions = tmpClient.GetInternalOptions();
                if (tmpOptions != null)
                {
                    ret = tmpOptions.ReadFeatureBoolean(settingName, defaultValue);

                    // Check if options are overridden for a test.
                    if (OverriddenOptionsManager.Enabled)
                    {
                        // An override wins only when GetValue reports that it found the setting;
                        // otherwise the value from ReadFeatureBoolean stands.
                        if (OverriddenOptionsManager.Instance.GetValue(settingName, out bool aValue))
                            ret = aValue;
                    }
                }
            }

            return ret;
        }

#endregion

        #region OverriddenOptionsManager

        /// <summary>
        /// OverriddenOptionsManager is used for getting custom options from client to override the existing for testing purposes.
        /// </summary>
        private class OverriddenOptionsManager : Disposable
        {
            /// <summary>
            /// Static and written only by InitializeManager; it becomes true when the client's
            /// options manager also implements IOverriddenOptions.
            /// </summary>
            public static bool Enabled { get; private set; }
            public static OverriddenOptionsManager Instance { get; private set; }

            private IOverriddenOptions fOverriddenOptions;
            private bool fIsListenerRegistered;

            public OverriddenOptionsManager()
            {
                fIsListenerRegistered = false;
                InitializeManager();
            }

            protected override void Dispose(bool disposing)
            {
                FinalizeManager();
                base.Dispose(disposing);
            }

            private void InitializeManager()
            {
                fOverriddenOptions = null;
                // Outside test mode, both fOverriddenOptions and Enabled are left as they were, so
                // no overrides are looked up.
                if (GlobalVars.ClientAPIAgile.StartedInTestMode())
                {
                    IClient tmpClient = GlobalVars.Client;
                    if (tmpClient != null)
                    {
                        IOverriddenOptions tmpOptions = tmpClient.GetOptionsManager() as IOverriddenOptions;
                        if (tmpOptions != null)
                            fOverriddenOptions = tmpOptions;
                    }
                    Enabled = fOverriddenOptions != null;
                }
            }

            private void FinalizeManager()
            {
                // Does nothing when overrides are off or the client is shutting down.
                if (!Enabled || GlobalVars.Client.IsQuitting())
                    return;

                if (fIsListenerRegistered)
                {
                    fOverriddenOptions.UnregisterListenerForServer("WorkspaceManager");
                }
            }

            public bool GetValue(string settingName, out bool aValue)
            {
                // Overrides are consulted only when enabled and not empty; otherwise false is
                // returned with aValue false, so the caller keeps its own value.
                if (Enabled && !fOverriddenOptions.IsEmpty())
                {
                    // get settings from client.
                    return fOverriddenOptions.GetValue(settingName, out aValue);
                }

                aValue = false;
                return false;
            }
        }

        #endregion
    }
}
