/*
 * Protects strings with Windows DPAPI in current-user scope. EncryptString copies the SecureString
 * into a plain string, encodes it as UTF-16, protects it with the entropy bytes and returns
 * Base64. DecryptString reverses those steps. Only the same Windows user with the same entropy can
 * decrypt the result.
 */
using System;
using System.ComponentModel.Composition;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace Melnotro.Designer.Mechatronic
{
    [Export(typeof(Contracts.ISecurityService))]
    class SecurityService : Contracts.ISecurityService

    {
        #region SecurityService's members

        public string EncryptString(SecureString input)
        {
            return Convert.ToBase64String(
                ProtectedData.Protect(
                    Encoding.Unicode.GetBytes(ToInsecureString(input)),
                    this.entropy,
                    DataProtectionScope.CurrentUser
                )
            );
        }

        /// <summary>
        /// Any failure, such as bad Base64 or data protected by another user or other entropy,
        /// yields an empty SecureString rather than an exception. Callers therefore can't tell an
        /// empty secret from one that could not be decrypted.
        /// </summary>
        public SecureString DecryptString(string encryptedData)
        {
            try
            {
                byte[] temp = ProtectedData.Unprotect(
                    Convert.FromBase64String(encryptedData),
                    this.entropy,
                    DataProtectionScope.CurrentUser
                );

                return this.ToSecureString(Encoding.Unicode.GetString(temp));
            }
            catch
            {
                return new SecureString();
            }
        }

        public SecureString ToSecureString(string input)
        {
            SecureString IntPasswortSec = new SecureString();
            foreach (Char c in input)
            {
                IntPasswortSec.AppendChar(c);
            }
            // Made read-only so holders of the returned value can't append to or change it.
            IntPasswortSec.MakeReadOnly();

            return IntPasswortSec;
        }

        public string ToInsecureString(SecureString input)
        {
            string returnValue = string.Empty;
            // The BSTR is an unmanaged copy of the secret, and ZeroFreeBSTR in the finally block
            // wipes and frees it even if reading fails.
            IntPtr ptr = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(input);

            try
            {
                returnValue = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(ptr);
            }

            return returnValue;
        }

        /// <summary>
        /// Must be identical at encrypt and decrypt time; changing it makes stored data
        /// undecryptable, which DecryptString reports as an empty result.
        /// </summary>
        private byte[] entropy = Encoding.Unicode.GetBytes("ENTROPY_PLACEHOLDER");

        #endregion
    }
}
