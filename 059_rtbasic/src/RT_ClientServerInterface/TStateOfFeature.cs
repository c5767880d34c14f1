using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The release stage of an internal option (feature) and how it is shown.
    /// </summary>
    public enum TStateOfFeature
    {
        isUndefined,
        isDev,
        isBeta,
        isOpenBeta,
        isReleased,
        FEATURE_ALPHA,
        FEATURE_ALPHAINPUBLIC,
        FEATURE_BETA,
        FEATURE_OPENBETA,
        sof_Default,
        sof_DefaultOnly,
        sof_Disable,
        sof_Enable,
        sof_ShowInGUI,
    }
}
