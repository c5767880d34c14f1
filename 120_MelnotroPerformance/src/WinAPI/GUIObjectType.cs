/*
 * Selectors for current or peak GDI and user object counts, with values 0, 1, 2 and 4.
 */
namespace Melnotro.Performance.WinAPI;

public enum GUIObjectType : uint
{
    GR_GDIOBJECTS = 0,
        
    GR_USEROBJECTS = 1,
        
    GR_GDIOBJECTS_PEAK = 2,
        
    GR_USEROBJECTS_PEAK = 4
}
