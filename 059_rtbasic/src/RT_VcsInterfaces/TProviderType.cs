using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// Version-control providers, in the order of the provider tables in Consts.
    /// </summary>
    public enum TProviderType : byte
    {
        ptLocalOnly,
        ptCVS,
        ptSVN,
        ptCloudVCS,
        ptSVNU,
        ptGIT,
        ptISR,
        ptGit = ptGIT,
        ePROVIDER_Git = ptGIT,
        ProviderType_FTPProvider = ptISR + 1,
        ProviderType_Webdav,
        LIB_OCTOPART_UI,
        PROVIDER_FILESARCHIVE,
        PROVIDER_ALTIA,
        Unknown,
        cptGIT_SVN,
        cptReadOnly,
    }
}
