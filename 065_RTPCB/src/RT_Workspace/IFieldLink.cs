using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// A field link of a database table link: the parameter a field of the linked row gives, its
    /// value and the field's type.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFieldLink
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParameterName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue();
        rt_basic.TFieldType GetFieldType();
    }
}
