/*
 * Declares a COM interface, bound through IUnknown, that asks a native object for an IPCB_ColorID
 * for a drawn item. The GetColorID overloads differ in how the material is named: by layer,
 * geometry type and object id; by layer and a special material id; or by raw diffuse RGBA bytes.
 * Each overload also takes a hatch style, a border flag, an RGBA override and a layer filter
 * object. A view configuration getter and setter sit among them. The native side binds every
 * member by its vtable slot in declaration order, not by name.
 */
using Basic;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The GUID is the identity used when a native object is cast to this interface, so it must
    /// match the one the native side exposes. InterfaceIsIUnknown means calls go through vtable
    /// slots in declaration order, with no IDispatch.
    /// </summary>
    [ComVisibleAttribute(true)]
    [GuidAttribute("EACBFAF3-C7DF-45AC-801A-04459DB70A82")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GeometryMakerMaterialMap
    {
        /// <summary>
        /// Each override channel is a separate byte in R, G, B, A order, so opaque red is 255, 0,
        /// 0, 255. argBordered is marshalled as a one-byte bool rather than a four-byte Win32 BOOL.
        /// The filter logic crosses as a COM interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
         IPCB_ColorID GetColorID([In]TV7_Layer argLayer,
                                TGeometryLayerType argGType,
                                TObjectId argObjectId,
                                TMaterialHatchStyle argHatching,
                                [MarshalAs(UnmanagedType.I1)] bool argBordered,
                                TDRCState argDRCState,
                                byte argColorOverrideR,
                                byte argColorOverrideG,
                                byte argColorOverrideB,
                                byte argColorOverrideA,
                                [In, MarshalAs(UnmanagedType.Interface)] IPCB_GeometryMakerLayerFilterLogic argFilterLogic);

        /// <summary>
        /// Names the material by diffuse RGBA bytes, so no layer, geometry type or DRC state enters
        /// this slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ColorID GetColorID(byte argDiffuseR,
                                byte argDiffuseG,
                                byte argDiffuseB,
                                byte argDiffuseA,
                                TMaterialHatchStyle argHatching,
                                [MarshalAs(UnmanagedType.I1)] bool argBordered,
                                byte argColorOverrideR,
                                byte argColorOverrideG,
                                byte argColorOverrideB,
                                byte argColorOverrideA,
                                [In, MarshalAs(UnmanagedType.Interface)] IPCB_GeometryMakerLayerFilterLogic argFilterLogic);

        /// <summary>
        /// This has the same shape as the first overload, except that a TSpecialMaterials value
        /// replaces the object id. C# chooses between the two by that parameter's type, while the
        /// native side sees two distinct slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ColorID GetColorID([In]TV7_Layer argLayer,
                                TGeometryLayerType argGType,
                                TSpecialMaterials argSpecID,
                                TMaterialHatchStyle argHatching,
                                [MarshalAs(UnmanagedType.I1)] bool argBordered,
                                TDRCState argDRCState,
                                byte argColorOverrideR,
                                byte argColorOverrideG,
                                byte argColorOverrideB,
                                byte argColorOverrideA,
                                [In, MarshalAs(UnmanagedType.Interface)] IPCB_GeometryMakerLayerFilterLogic argFilterLogic);

        /// <summary>
        /// The view configuration pair sits between GetColorID overloads. Moving it would shift
        /// every later slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GM_SimpleViewConfiguration GetState_ViewConfiguration();

        void SetState_ViewConfiguration([In, MarshalAs(UnmanagedType.Interface)] IPCB_GM_SimpleViewConfiguration argValue);

        /// <summary>
        /// Extends the first overload with trailing one-byte keepout and dimension flags. As a
        /// separate slot, it leaves callers of the shorter form unaffected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ColorID GetColorID([In]TV7_Layer argLayer,
                                TGeometryLayerType argGType,
                                TObjectId argObjectId,
                                TMaterialHatchStyle argHatching,
                                [MarshalAs(UnmanagedType.I1)] bool argBordered,
                                TDRCState argDRCState,
                                byte argColorOverrideR,
                                byte argColorOverrideG,
                                byte argColorOverrideB,
                                byte argColorOverrideA,
                                [In, MarshalAs(UnmanagedType.Interface)] IPCB_GeometryMakerLayerFilterLogic argFilterLogic,
                                [MarshalAs(UnmanagedType.I1)] bool argIsKeepout,
                                [MarshalAs(UnmanagedType.I1)] bool argInDimension);

        /// <summary>
        /// This is the special-material form with only the keepout flag appended.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ColorID GetColorID([In]TV7_Layer argLayer,
                                TGeometryLayerType argGType,
                                TSpecialMaterials argSpecID,
                                TMaterialHatchStyle argHatching,
                                [MarshalAs(UnmanagedType.I1)] bool argBordered,
                                TDRCState argDRCState,
                                byte argColorOverrideR,
                                byte argColorOverrideG,
                                byte argColorOverrideB,
                                byte argColorOverrideA,
                                [In, MarshalAs(UnmanagedType.Interface)] IPCB_GeometryMakerLayerFilterLogic argFilterLogic,
                                [MarshalAs(UnmanagedType.I1)] bool argIsKeepout);

        /// <summary>
        /// Carries two RGBA groups, a diffuse override before the colour override, for eight bytes
        /// in total. Swapping the groups compiles but sends the values to the wrong native
        /// parameters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ColorID GetColorID([In]TV7_Layer argLayer,
                                TGeometryLayerType argGType,
                                TSpecialMaterials argSpecID,
                                TMaterialHatchStyle argHatching,
                                [MarshalAs(UnmanagedType.I1)] bool argBordered,
                                TDRCState argDRCState,
                                byte argDiffuseOverrideR,
                                byte argDiffuseOverrideG,
                                byte argDiffuseOverrideB,
                                byte argDiffuseOverrideA,
                                byte argColorOverrideR,
                                byte argColorOverrideG,
                                byte argColorOverrideB,
                                byte argColorOverrideA,
                                [In, MarshalAs(UnmanagedType.Interface)] IPCB_GeometryMakerLayerFilterLogic argFilterLogic,
                                [MarshalAs(UnmanagedType.I1)] bool argIsKeepout);
    }
}
