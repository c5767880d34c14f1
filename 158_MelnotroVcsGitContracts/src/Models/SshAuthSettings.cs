/*
 * SSH credentials: a key path plus a passphrase, kept both as a SecureString and as bytes.
 */
using System;
using System.Security;

namespace Melnotro.Vcs.Git.Contracts.Models
{
    [Serializable]
    public class SshAuthSettings
    {
        /// <summary>
        /// Serialization skips this field; only the byte form is written.
        /// </summary>
        [NonSerialized]
        private SecureString passphrase;
        public SecureString Passphrase
        {
            get => passphrase;
            set => passphrase = value;
        }

        public byte[] SecurePassphrase { get; set; }
        public string PrivateKeyPath { get; set; }
    }
}
