namespace RT_SchDataModel
{
    /// <summary>
    /// How deep a schematic data iterator looks: the first level of a container, the container, or
    /// the whole sheet.
    /// </summary>
    public enum TLookupDepth
    {
        eLookupFirstLevel = 0,
        eLookupContainer = 1,
        eLookupSheet = 2,
        // Another version's names (part 137), read as the depth of the same meaning: the top or one
        // level (a component's own pins), the object's own container, all levels inside.
        eTopLevel = eLookupFirstLevel,
        eLookupAtTopLevel = eLookupFirstLevel,
        eLookupDepth_OneLevel = eLookupFirstLevel,
        ldComponent = eLookupFirstLevel,
        eLookupSameItsObject = eLookupContainer,
        eLookInsideChildren = eLookupSheet,
        eLookupDepthAll = eLookupSheet,
        LOOKUP_DEPTH_ALL_CHILDREN = eLookupSheet,
        EDepth_Full = eLookupSheet,
        eLookDownOneLevel = eLookupFirstLevel,
        // Part 085's names: a component's own objects, all levels of a document.
        eLD_Immediate = eLookupFirstLevel,
        eDeepLookupDepth = eLookupSheet,
        // Part 089's name: a component's child objects.
        ldeChild = eLookupFirstLevel,
        // Part 088's names: the object itself, and the document's own objects without looking into them.
        eLookupSelf = eLookupContainer,
        eDontLookInto = eLookupFirstLevel
    }
}
