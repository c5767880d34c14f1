/*
 * Encrypts and decrypts strings with the Windows Data Protection API under the current user's
 * scope, exported through MEF as ISecurityService. EncryptString turns a SecureString into UTF-16
 * bytes, protects them with the fixed entropy and returns Base64, and DecryptString reverses those
 * steps. ToSecureString and ToInsecureString convert between SecureString and plain string for
 * both directions.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using System;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace Melnotro.Designer.Mechatronic
{
    [Export(typeof(ISecurityService))]
    class SecurityService : ISecurityService
    {
        // the same exact entropy must be passed to EncryptString and DecryptString
        // in order for them to work.
        private byte[] entropy = System.Text.Encoding.Unicode.GetBytes("ENTROPY_PLACEHOLDER");

        public string EncryptString(SecureString input)
        {
            // decrypt the secure data into a standard string format
            var cleartext = Encoding.Unicode.GetBytes(ToInsecureString(input));
            // CurrentUser scope means only the same Windows user account can unprotect the result.
            var data = System.Security.Cryptography.ProtectedData.Protect(cleartext, entropy, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// Any failure, such as text that isn't Base64 or data protected for another user or with
        /// other entropy, returns an empty SecureString instead of throwing, so callers can't tell
        /// a failure from an encrypted empty string.
        /// </summary>
        public SecureString DecryptString(string encryptedData)
        {
            // simple input protection
            try
            {
                var data = System.Convert.FromBase64String(encryptedData);
                var securedData = System.Security.Cryptography.ProtectedData.Unprotect(data, entropy, DataProtectionScope.CurrentUser);
                var cleartext = ToSecureString(System.Text.Encoding.Unicode.GetString(securedData));
                return cleartext;
            }
            catch
            {
                return new SecureString();
            }
        }

        public SecureString ToSecureString(string input)
        {
            var secure = new SecureString();
            foreach (var c in input)
            {
                secure.AppendChar(c);
            }
            // Made read-only after filling, so the returned instance can't be changed later.
            secure.MakeReadOnly();
            return secure;
        }

        public string ToInsecureString(SecureString input)
        {
            string returnValue = string.Empty;
            // The characters are copied into an unmanaged BSTR and from there into a managed
            // string; ZeroFreeBSTR overwrites and frees the unmanaged copy even if the conversion
            // throws.
            IntPtr ptr = Marshal.SecureStringToBSTR(input);
            try
            {
                returnValue = Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                Marshal.ZeroFreeBSTR(ptr);
            }
            return returnValue;
        }
    }
}
