/*
 * Declares a COM interface, with no behaviour of its own. Its members clear and reset contents,
 * write a report to a named file, export to or import from a parameter object, and form a long
 * family of AddVersion methods that each take one Boolean. Callers reach every member through a
 * vtable slot fixed by declaration order. No member carries PreserveSig, so each becomes an
 * HRESULT-returning call, and a failing HRESULT arrives in .NET as an exception.
 */
using System;
using System.Runtime.InteropServices;
using RT_ParameterList;
using RT_PCB;
using System.Runtime.InteropServices.ComTypes;

namespace PCBInterfaces
{
    /// <summary>
    /// The Guid is the interface identifier that callers pass to QueryInterface, and changing it
    /// stops existing callers from obtaining this interface. InterfaceIsIUnknown places the slots
    /// right after IUnknown's three methods, with no IDispatch support for late-bound callers.
    /// </summary>
    [Guid("EF782E86-5079-4012-80A3-350E0C3C86C5")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_FileVersionInfoList
    {
        void ClearContents();
        /// <summary>
        /// The file name crosses as a BSTR, a length-prefixed wide string, and a null .NET string
        /// arrives as a null BSTR.
        /// </summary>
        void GenerateReport([In][MarshalAs(UnmanagedType.BStr)] String argFilename);
        /// <summary>
        /// UnmanagedType.I1 sends the Boolean as one byte instead of the two-byte VARIANT_BOOL that
        /// COM interop uses by default, so the native side must read a single byte.
        /// </summary>
        void ResetContentsToCurrentVersion([MarshalAs(UnmanagedType.I1)] Boolean argSkipFeatures);
        /// <summary>
        /// An Object marked UnmanagedType.Interface is marshaled as a plain IUnknown pointer, so
        /// any COM object can be passed and the callee has to query it for whatever interface it
        /// uses.
        /// </summary>
        void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] Object argParametera);
        void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] Object argParametera);
        /// <summary>
        /// Every AddVersion method takes one one-byte Boolean. The parameter name varies on
        /// AddVersionSystemPrimitiveParameters, but COM matches arguments only by position and
        /// type, never by name.
        /// </summary>
        void AddVersionImpedanceProfile([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionPrintedElectronics([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionMicroVias([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionThermalRelief([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionSystemPrimitiveParameters([MarshalAs(UnmanagedType.I1)] Boolean argGUIDOnly);
        void AddVersionRotatedAnyAngleEmbeddedBoardArray([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionIPC4761ViaTypesAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionRF20IsUsedNew([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionCustomPadShapesAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionFootprintParametersAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionCustomThermalReliefAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionTHPadPasteAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionCustomMaskAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionClearanceGapByLayerAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionNewConstraintManagerAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionPolygonNeckWidthFromRuleAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionNeckDownRuleAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionSingleLayerUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionCustomPadShapesDonutAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionWirebondsAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionDynamicPhaseMatching([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionExtendedGroupIndicesAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddIncreasedSignalLayersAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionZAxisClearanceRuleAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionAdvancedPolygonPourAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        void AddVersionAdvancedWirebondAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
        /// <summary>
        /// New members belong after this one, because inserting or reordering anything above shifts
        /// the vtable slots that compiled callers already call.
        /// </summary>
        void AddVersionCustomRuleSetsAreUsed([MarshalAs(UnmanagedType.I1)] Boolean argddGUIDOnly);
    }
}
