namespace RT_VcsInterfaces
{
    /// <summary>
    /// Where the repository of a design vault lives; TRepositoryType_Internal is the one the
    /// connected server hosts.
    /// </summary>
    public enum TRepositoryType : byte
    {
        TRepositoryType_Internal,

        /// <summary>The name the Git merge dialog's comparison check uses for the internal repository.</summary>
        FtInternalRepository = TRepositoryType_Internal,
        eREPO_Internal = TRepositoryType_Internal,
        eREPO_Standard,
        xvcsAzurerRepository,
        xvcsUnknowRepository,
        RT_Git,
        Local,
        kRepositoryType_Unset,
        External,
        RepType_Internal = TRepositoryType_Internal,
        kRepositoryType_Git = RT_Git,
        rtMain = External + 1,
    }
}
