/*
 * Three zoom options for cross-selection, numbered 0 to 2, with bounding constants.
 */
namespace RT_Workspace;

public enum TCrossSelectZoomOption
{
    eZoom_None = 0,
    eZoom_Last = 1,
    eZoom_All = 2
}

public static class TCrossSelectZoomOptionConsts
{
    public const TCrossSelectZoomOption First = TCrossSelectZoomOption.eZoom_None;
    public const TCrossSelectZoomOption Last = TCrossSelectZoomOption.eZoom_All;
}
