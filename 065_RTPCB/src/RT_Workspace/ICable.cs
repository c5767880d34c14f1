using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface ICable: a harness cable of a compiled harness document. Besides the design object members
    /// it inherits, the annotation reads its designator location.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICable : IDMObject
    {
        /// <summary>Where the cable's designator stands (the annotation sorts by it).</summary>
        int DM_DesignatorLocationX();
        int DM_DesignatorLocationY();
    }
}
