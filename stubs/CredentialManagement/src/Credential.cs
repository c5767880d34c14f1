// Stand-in for CredentialManagement.Credential (the CredentialManagement library, a wrapper of the
// Windows Credential Manager): only the members the tree calls. A credential is looked up by its
// target name among the generic credentials the Windows Credential Manager stores for the user
// (CredReadW of advapi32). Where there is no such store (not Windows), no credential exists.
using System;
using System.Runtime.InteropServices;

namespace CredentialManagement
{
    public class Credential
    {
        private const int CredTypeGeneric = 1;

        public Credential()
        {
        }

        public Credential(string username, string password)
        {
            Username = username;
            Password = password;
        }

        public string Target { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// True when the store holds a credential under Target.
        /// </summary>
        public bool Exists()
        {
            if (string.IsNullOrEmpty(Target) || !IsWindows)
            {
                return false;
            }

            if (!CredRead(Target, CredTypeGeneric, 0, out var handle))
            {
                return false;
            }

            CredFree(handle);
            return true;
        }

        /// <summary>
        /// Reads user name and password of the credential stored under Target; false when there is
        /// none.
        /// </summary>
        public bool Load()
        {
            if (string.IsNullOrEmpty(Target) || !IsWindows)
            {
                return false;
            }

            if (!CredRead(Target, CredTypeGeneric, 0, out var handle))
            {
                return false;
            }

            try
            {
                var native = (NativeCredential)Marshal.PtrToStructure(handle, typeof(NativeCredential));
                Username = native.UserName;
                Password = native.CredentialBlobSize > 0 && native.CredentialBlob != IntPtr.Zero
                    ? Marshal.PtrToStringUni(native.CredentialBlob, (int)native.CredentialBlobSize / 2)
                    : string.Empty;
                return true;
            }
            finally
            {
                CredFree(handle);
            }
        }

        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct NativeCredential
        {
            public uint Flags;
            public uint Type;
            public string TargetName;
            public string Comment;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
            public uint CredentialBlobSize;
            public IntPtr CredentialBlob;
            public uint Persist;
            public uint AttributeCount;
            public IntPtr Attributes;
            public string TargetAlias;
            public string UserName;
        }

        [DllImport("advapi32.dll", EntryPoint = "CredReadW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredRead(string target, int type, int reservedFlag, out IntPtr credential);

        [DllImport("advapi32.dll")]
        private static extern void CredFree(IntPtr buffer);
    }
}
