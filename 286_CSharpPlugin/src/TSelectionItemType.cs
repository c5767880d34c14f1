namespace CSharpPlugin
{
    /// <summary>
    /// The kinds of item in a selection string for the 3D viewer ("|kind,part,component,face,glyph|"):
    /// a mate's side comes after the assembly, component and face kinds of Utils.Selection.
    /// </summary>
    public enum TSelectionItemType
    {
        mba_sit_MatingParams = 3
    }
}
