/*
 * Reads the boolean internal option "MBS.HarnessSource" once and caches the answer in a nullable
 * static. Later calls return that first answer without asking the client again.
 */
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.Core.Helpers
{
    public static class FeaturesHelper
    {
        private static bool? harnessSourceEnabled;

        public static bool IsHarnessSourceEnabled()
        {
            if (harnessSourceEnabled.HasValue)
            {
                return harnessSourceEnabled.Value;
            }

            const string HarnessSourceOption = "MBS.HarnessSource";

            IInternalOptions internalOptions = GlobalVars.Client.GetInternalOptions();
            // An option that does not exist counts as false, and ReadBoolean runs only when
            // OptionExists is true.
            harnessSourceEnabled = internalOptions.OptionExists(HarnessSourceOption) && internalOptions.ReadBoolean(HarnessSourceOption);

            return harnessSourceEnabled.Value;
        }
    }
}
