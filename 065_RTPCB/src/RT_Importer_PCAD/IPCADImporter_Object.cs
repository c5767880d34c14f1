namespace RT_Importer_PCAD;

using System.Runtime.InteropServices;

/// <summary>
/// Base of the objects the PCAD importer hands out; I_ObjectAddress is the native object behind the interface. Derived interfaces redeclare it with new to keep it in their first slot.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IPCADImporter_Object
{
    System.IntPtr I_ObjectAddress();
}
