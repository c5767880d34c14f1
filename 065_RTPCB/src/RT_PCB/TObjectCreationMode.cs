namespace RT_PCB
{
    public enum TObjectCreationMode : byte
    {
        eCreate_Default,
        eCreate_GlobalCopy,
        // Another version's name the vault explorer's 3D model preview creates its body with.
        ePCB_CreateInterfaceObject,
        // Another version's names the mechatronic platform (009) creates its objects with.
        eObjectCreationMode_WithoutUndo,
        eNoGUIObjectCreation
    }
    public static class TObjectCreationModeConsts
    {
        public const TObjectCreationMode First = TObjectCreationMode.eCreate_Default;
        public const TObjectCreationMode Last = TObjectCreationMode.eNoGUIObjectCreation;
    }
}
