using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// The settings the schematic keeps with its constraints: the unit system, by name.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintsManagerSettings
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUnitSystem();
        void SetUnitSystem([MarshalAs(UnmanagedType.BStr)] string argUnitSystem);
    }
}
