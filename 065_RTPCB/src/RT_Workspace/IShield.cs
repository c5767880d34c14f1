using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IShield: a harness shield of a compiled harness document. Besides the design object members
    /// it inherits, the annotation reads its designator location.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShield : IDMObject
    {
        /// <summary>Where the shield's designator stands (the annotation sorts by it).</summary>
        int DM_DesignatorLocationX();
        int DM_DesignatorLocationY();
    }
}
