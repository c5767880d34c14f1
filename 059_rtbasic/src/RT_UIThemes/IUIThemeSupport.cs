/*
 * IUnknown COM contract through which a component is handed a theme object, passed in only and
 * marshaled as an interface pointer, to apply to itself.
 */
using System.Runtime.InteropServices;

namespace RT_UIThemes
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.GuidAttribute("8923148C-4C2E-4A97-9800-3D99B8092BF5")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUIThemeSupport
    {
        void ApplyUITheme([In][MarshalAs(UnmanagedType.Interface)] IUITheme argTheme);
    }
}
