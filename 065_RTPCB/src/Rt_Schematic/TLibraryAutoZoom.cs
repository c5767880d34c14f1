/*
 * Four library zoom choices numbered 0 to 3 and bounded by First and Last; the default is
 * lazNoZoomChange.
 */
namespace Rt_Schematic;

public enum TLibraryAutoZoom : int
{
    lazNoZoomChange = 0,

    lazRememberLast = 1,

    lazCenter = 2,
    eLibraryAutoZoom_Disabled = 3

}

public static class TLibraryAutoZoomConsts
{
    public const TLibraryAutoZoom First = TLibraryAutoZoom.lazNoZoomChange;

    public const TLibraryAutoZoom Last = TLibraryAutoZoom.eLibraryAutoZoom_Disabled;

}
