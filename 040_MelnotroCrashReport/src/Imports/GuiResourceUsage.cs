namespace Melnotro.CrashReport.Imports
{
    /// <summary>
    /// The uiFlags values of GetGuiResources: the count of GDI objects or of USER objects held by
    /// a process.
    /// </summary>
    internal enum GuiResourceUsage : uint
    {
        Gdi = User32Dll.GR_GDIOBJECTS,
        User = User32Dll.GR_USEROBJECTS,
    }
}
