using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// Constants of the SDK: the message view's image index of each error level, by the level's
    /// value (no report, warning, error, fatal).
    /// </summary>
    public static class DXPConstant
    {
        public static readonly int[] ImageIndexErrorLevels =
        {
            Utils.GetImageIndexByErrorLevel(TErrorLevel.eErrorLevelNoReport),
            Utils.GetImageIndexByErrorLevel(TErrorLevel.eErrorLevelWarning),
            Utils.GetImageIndexByErrorLevel(TErrorLevel.eErrorLevelError),
            Utils.GetImageIndexByErrorLevel(TErrorLevel.eErrorLevelFatal),
        };
    }
}
