/*
 * A fully settable bag of inputs for one command run: command, DXP and VCS projects, file names,
 * view, document path, parameter list and mode flags. IVcsCommandService takes it in
 * GetVersionControlState, ExecuteVcsCommand and ExecuteAddTagCommand.
 */
using DXP;
using RT_ClientServerInterface;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IVcsCommandData
    {
        TVcsCommand Command { get; set; }
        IDXPProject Project { get; set; }
        IVcsProject VcsProject { get; set; }
        IVcsFileNames FileNames { get; set; }
        IServerDocumentView View { get; set; }
        bool IsCheckoutSVNDBLIBWorkingFolders { get; set; }
        bool IsCopperCompareMode { get; set; }
        bool TestConnection { get; set; }
        bool ExecuteFetch { get; set; }
        bool SilentMode { get; set; }
        string DocumentPath { get; set; }
        ParameterList ParameterList { get; set; }
    }
}
