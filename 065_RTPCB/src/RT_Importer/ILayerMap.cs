namespace RT_Importer;

/// <summary>
/// The layer mappings of an import; Get_MappingCount bounds the indices accepted by Get_Mapping.
/// FindMappingByName returns null when no mapping has that layer name.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface ILayerMap
{
    int Get_MappingCount();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ILayerMapping Get_Mapping(int argIndex);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ILayerMapping AddMapping();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ILayerMapping FindMappingByName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLayerName);

    void Clear();
}
