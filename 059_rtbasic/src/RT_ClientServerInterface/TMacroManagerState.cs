namespace RT_ClientServerInterface
{
    /// <summary>
    /// What the client's macro manager is doing: nothing, playing a macro back, or recording one
    /// (2). Another version's name of the recording state stands as its alias.
    /// </summary>
    public enum TMacroManagerState
    {
        eInactive = 0,
        ePlayer = 1,
        eRecorder = 2,
        MacroManagerState_Record = eRecorder,
    }
}
