/*
 * A property bag carried with one version-control command: the command, the project, view,
 * document and file names it targets, flags for how it runs, and the raw ParameterList. Nothing
 * here is checked or defaulted, so an unset property reads as null or false.
 */
using DXP;
using Melnotro.VersionControl.Contracts.Interfaces;
using RT_ClientServerInterface;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>A version-control command with what it acts on, as the parameter parser reads it.</summary>
    public class VcsCommandData : IVcsCommandData
    {
        public TVcsCommand Command { get; set; }
        public IDXPProject Project { get; set; }
        public IVcsProject VcsProject { get; set; }
        public IVcsFileNames FileNames { get; set; }
        public IServerDocumentView View { get; set; }
        public bool IsCheckoutSVNDBLIBWorkingFolders { get; set; }
        public bool IsCopperCompareMode { get; set; }
        public bool TestConnection { get; set; }
        public bool ExecuteFetch { get; set; }
        public bool SilentMode { get; set; }
        public string DocumentPath { get; set; }
        public ParameterList ParameterList { get; set; }
    }
}
