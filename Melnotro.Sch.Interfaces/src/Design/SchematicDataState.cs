namespace Melnotro.Sch.Interfaces.Design
{
    /// <summary>
    /// Where a project's schematic document stands: not yet read, being read or opened, read from
    /// its file (in the background, detached from the project, or deserialized), open in an
    /// editor, changed, removed, or one of the copies the compiler and the checks work on. A
    /// project lists its documents in step with their files (Sync) unless told otherwise. Names of
    /// another version that mean the same state stand as aliases of it.
    /// </summary>
    public enum SchematicDataState
    {
        Sync,
        NotLoaded,
        Load,
        Loaded,
        BackgroundLoaded,
        OPENING,
        Open,
        Changed,
        NeedsAnyChanges,
        PostCompile,
        LockFreeze,
        DeepCopy,
        ShallowCopy,
        ReadOnlySchData,
        ReadOnlySchDataWithReferences,
        eDeserialized,
        eDetachedLoaded,
        eRemoved,
        eLoaded = Loaded,
        Deep = DeepCopy,
        Shallow = ShallowCopy,
    }
}
