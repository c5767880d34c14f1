/*
 * Exposes feature switches for component and part search through COM. Most members return one-byte
 * booleans; one returns a caption string. Because the interface derives only from IUnknown, adding
 * or reordering members shifts the vtable that native implementations must match.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ProductFeatureInterfaces
{  
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A7CEAD35-D0CA-467A-95A8-7DA5D24B1C7A")]
    public interface IComponentAndPartSearchFeatures
    {
      
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsPlaceDefaultCommand();
       
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsSimplifiedMode();
        
        
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean BatchComponentEditor();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PartRequest();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GenericComponents();
        
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean CustomFilters();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean CompareMode();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PromoteLocalSimulationLib();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean CreateAndEditComponent();

        /// <summary>
        /// This is the only member that is not a flag. It returns text marshaled as a BSTR, so the
        /// caller takes ownership of the returned string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String MPSPanelCaption();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean UseAlternativeDataProviders();
    }
}
