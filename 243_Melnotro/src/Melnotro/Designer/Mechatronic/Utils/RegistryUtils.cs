/*
 * Maps the DoNotDeleteOrigFiles registry setting to a flag that is true only for exactly 1.
 */
using Microsoft.Win32;

namespace Melnotro.Designer.Mechatronic.Utils
{
    public static class RegistryUtils
    {
        #region Other

        public static bool NotDeleteCachedDecals
        {
            get { return LocalSettingsUtils.DoNotDeleteOrigFiles == 1; }
        }

        #endregion
    }
}
