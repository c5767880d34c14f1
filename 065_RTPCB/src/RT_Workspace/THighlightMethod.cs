namespace RT_Workspace;

/// <summary>
/// Highlight methods as plain ordinals, not combinable flags. The values are fixed for interop.
/// </summary>
public enum THighlightMethod
{
    eHighlight_Filter = 0,
    eHighlight_Zoom = 1,
    eHighlight_Select = 2,
    eHighlight_Graph = 3,
    eHighlight_Dim = 4,
    eHighlight_Thicken = 5,
    eHighlight_ZoomCursor = 6,
    eHighlight_ForceSmooth = 7,
    ehlmNotConnected = 8,
    ehlmAlreadyTested = 9,
    ehlmJustTested = 10,
    eHighlightMethod_Solid = 11,
    eHighlightMethod_Shadow = 12,
    eHighlightMethod_HollowOut = 13,
    eHighlight_Mask = 14,
    hmHatch = 15,
    hmUseClassicalHighlighMethod = 16,
    hmUseAlphaBlendingHighliteMethod = 17,
    cHighlightRooms = 18,

    // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
    eZoom = eHighlight_Zoom,
    eSelectPrimitives = eHighlight_Select,
    eDimPrimitives = eHighlight_Dim,
    eParkPrimitives = 19,
    // Highlighted through the panels in the preferences' context and through selection (part 091).
    eHighlightViaPanelsInPrefContext = 20,
    eHighlightViaSelection = 21
}

public static class THighlightMethodConsts
{
    public const THighlightMethod First = THighlightMethod.eHighlight_Filter;
    public const THighlightMethod Last = THighlightMethod.eHighlightViaSelection;
}
