/*
 * Declares a COM options interface whose sixty-three members occupy vtable slots in the order
 * listed, after IUnknown's three. Getters come first as one block and setters as a second block in
 * the same property order, followed by the section-visibility pairs and the two lens-geometry
 * members. Because binding is positional, inserting, removing or reordering any member shifts
 * every later slot that native callers rely on.
 */
namespace HeadsUpInterface;

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("35C56ACB-82A8-4BFC-AC2A-F6D4D2578AD0")]
public interface IHeadsUpOptions
{
	/// <summary>
	/// Suffix 0 is the first slot after IUnknown, and the suffixes from here through 62 run
	/// unbroken in declaration order.
	/// </summary>
	void DoNotUse_I_ObjectAddress_0();
	void DoNotUse_GetState_Display_1();
	void DoNotUse_GetState_Transparency_2();
	void DoNotUse_GetState_HoverTransparency_3();
	void DoNotUse_GetState_BkColorTop_4();
	void DoNotUse_GetState_BkColorBottom_5();
	void DoNotUse_GetState_BkColorBorder_6();
	void DoNotUse_GetState_UseBkColor_7();
	void DoNotUse_GetState_BrowseMode_HoverTime_8();
	void DoNotUse_GetState_InsertResetsDelta_9();
	void DoNotUse_GetState_ClickResetsDelta_10();
	void DoNotUse_GetState_LensVisible_11();
	void DoNotUse_GetState_LensTracking_12();
	void DoNotUse_GetState_LensElliptical_13();
	void DoNotUse_GetState_LensLocation_14();
	void DoNotUse_GetState_LensOffsetX_15();
	void DoNotUse_GetState_LensOffsetY_16();
	void DoNotUse_GetState_LensRadiusX_17();
	void DoNotUse_GetState_LensRadiusY_18();
	void DoNotUse_GetState_LensZoomMultiplier_19();
	void DoNotUse_GetState_LensSingleLayerMode_20();
	void DoNotUse_GetState_LensAnimateZoom_21();
	void DoNotUse_GetState_LensAutoZoomOnRoute_22();
	void DoNotUse_GetState_LensIncludeShadowPrims_23();
	void DoNotUse_GetState_Tracking_24();
	void DoNotUse_GetState_Location_25();
	void DoNotUse_GetState_OffSetX_26();
	void DoNotUse_GetState_OffSetY_27();
	/// <summary>
	/// Setters repeat the getter order from Display to OffSetY, so each setter's suffix is its
	/// getter's plus 27: Display goes from 1 to 28, and OffSetY from 27 to 54.
	/// </summary>
	void DoNotUse_SetState_Display_28();
	void DoNotUse_SetState_Transparency_29();
	void DoNotUse_SetState_HoverTransparency_30();
	void DoNotUse_SetState_BkColorTop_31();
	void DoNotUse_SetState_BkColorBottom_32();
	void DoNotUse_SetState_BkColorBorder_33();
	void DoNotUse_SetState_UseBkColor_34();
	void DoNotUse_SetState_BrowseMode_HoverTime_35();
	void DoNotUse_SetState_InsertResetsDelta_36();
	void DoNotUse_SetState_ClickResetsDelta_37();
	void DoNotUse_SetState_LensVisible_38();
	void DoNotUse_SetState_LensTracking_39();
	void DoNotUse_SetState_LensElliptical_40();
	void DoNotUse_SetState_LensLocation_41();
	void DoNotUse_SetState_LensOffsetX_42();
	void DoNotUse_SetState_LensOffsetY_43();
	void DoNotUse_SetState_LensRadiusX_44();
	void DoNotUse_SetState_LensRadiusY_45();
	void DoNotUse_SetState_LensZoomMultiplier_46();
	void DoNotUse_SetState_LensSingleLayerMode_47();
	void DoNotUse_SetState_LensAnimateZoom_48();
	void DoNotUse_SetState_LensAutoZoomOnRoute_49();
	void DoNotUse_SetState_LensIncludeShadowPrims_50();
	void DoNotUse_SetState_Tracking_51();
	void DoNotUse_SetState_Location_52();
	void DoNotUse_SetState_OffSetX_53();
	void DoNotUse_SetState_OffSetY_54();
	/// <summary>
	/// Location_X and Location_Y have setters but no matching getters in this list.
	/// </summary>
	void DoNotUse_SetState_Location_X_55();
	void DoNotUse_SetState_Location_Y_56();
	/// <summary>
	/// Section visibility alternates getter and setter, unlike the separate blocks above.
	/// </summary>
	void DoNotUse_GetState_Sections_PopupVisibility_57();
	void DoNotUse_SetState_Sections_PopupVisibility_58();
	void DoNotUse_GetState_Sections_PanelVisibility_59();
	void DoNotUse_SetState_Sections_PanelVisibility_60();
	/// <summary>
	/// PushLensGeometry and PopLensGeometry fill the last two slots, 61 and 62.
	/// </summary>
	void DoNotUse_PushLensGeometry_61();
	void DoNotUse_PopLensGeometry_62();
}
