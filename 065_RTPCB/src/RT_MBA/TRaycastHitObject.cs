namespace RT_MBA
{
    /// <summary>
    /// The kind of object a ray cast into a multi-board assembly hit; RAYCAST_NONE: nothing.
    /// </summary>
    public enum TRaycastHitObject : int
    {
        RAYCAST_NONE = 0
    }
}
