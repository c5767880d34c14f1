namespace RT_Mesh3D
{
    /// <summary>
    /// The kind of item a mesh hit test found; TMeshHitItemKindSet keeps up to eight of them in
    /// one byte. The tree names no value, so none is declared here.
    /// </summary>
    public enum TMeshHitItemKind : byte
    {
    }
}
