/*
 * Exposes layer stack manager features through COM. Most members are one-byte boolean flags. Two
 * members return sub-interfaces that hold further flags, so callers take a second step to reach
 * those settings.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ProductFeatureInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0A092BAA-CA3D-4583-B41B-1DE35A81EFF0")]
    public interface ILayerStackManagerFeatures
    {
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean MaterialLibrary();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean RigidFlex();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Backdrills();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ImpedancePage();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean MicroVia();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PrintedElectronics();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean Visualizer();

        /// <summary>
        /// These two return ILSM_IPP_UIFeatures and ILSMEditorFeatures as interface pointers; the
        /// flags for stackup dialogs and editor commands live there.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILSM_IPP_UIFeatures IPP_UIFeatures();

        [return: MarshalAs(UnmanagedType.Interface)]
        ILSMEditorFeatures EditorFeatures();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean AutoStackSymmetry();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ShowStackupToolbar();
    }
}
