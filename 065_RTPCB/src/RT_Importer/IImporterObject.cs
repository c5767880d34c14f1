namespace RT_Importer;

/// <summary>
/// Base of the objects the importer hands out; I_ObjectAddress is the native object behind the
/// interface.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface IImporterObject
{
    System.IntPtr I_ObjectAddress();
}
