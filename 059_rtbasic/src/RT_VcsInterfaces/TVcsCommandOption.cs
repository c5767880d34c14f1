namespace RT_VcsInterfaces
{
    /// <summary>
    /// What IVcsProject.GetCommandOptions answers for a command: VcsCommand_None when the command
    /// has no options to ask for.
    /// </summary>
    public static class TVcsCommandOption
    {
        public const int VcsCommand_None = 0;
    }
}
