/*
 * Settings gathered for a design vault: name, auth method with both basic and SSH credentials,
 * remote path and working copy.
 */
namespace Melnotro.Vcs.Git.Contracts.Models
{
    public class VaultSettings
    {
        public string Name { get; set; }

        public BasicAuthSettings BasicAuth { get; set; }
        public SshAuthSettings SshAuth { get; set; }    

        public string RemotePath { get; set; }
        public string WorkingCopyPath { get; set; }
        public AuthMethod Auth { get; set; }
    }
}
