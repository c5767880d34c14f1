/*
 * Credential models: AuthSettings pairs an AuthMethod with basic and SSH settings.
 * BasicAuthSettings keeps the password both as a SecureString and as a byte array, and compares by
 * user name and bytes.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using System.Linq;
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;

namespace Melnotro.Vcs.Git.Contracts.Models
{
    [Serializable]
    public class AuthSettings
    {
        public AuthMethod Method { get; set; }
        public BasicAuthSettings BasicSettings { get; set; }
        public SshAuthSettings SshSettings { get; set; }
    }

    [Serializable]
    public class BasicAuthSettings
    {
        /// <summary>
        /// Serialization driven by [Serializable] skips this SecureString; only the SecurePassword
        /// bytes and the user name are written.
        /// </summary>
        [NonSerialized]
        private SecureString password;
        public SecureString Password
        {
            get => password;
            set => password = value;
        }
        public byte[] SecurePassword { get; set; }

        public string UserName { get; set; }


        public override bool Equals(object obj)
        {
            if (!(obj is BasicAuthSettings other))
            {
                return false;
            }
            // Two instances are equal when their user names match and their byte arrays are either
            // the same reference (both null counts) or have equal contents; Password is ignored.
            // For example, {1,2} against {1,2} is equal, but {1,2} against null is not.
            return UserName == other.UserName && (SecurePassword != other.SecurePassword ? (other.SecurePassword != null && (SecurePassword?.SequenceEqual(other.SecurePassword) ?? false))
                : true);
        }

        public override int GetHashCode()
        {
            return UserName?.GetHashCode() ?? SecurePassword?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            return UserName + " " + (SecurePassword == null ? string.Empty : string.Join(", ", SecurePassword));
        }
    }
}
