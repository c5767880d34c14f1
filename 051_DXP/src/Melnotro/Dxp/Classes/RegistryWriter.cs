/*
 * Writes option values into the current user's registry under a root key plus one subkey per
 * section, as the registry-backed form of BaseOptionsWriter. Each write opens the section key,
 * creating it if needed, and disposes it at once. Strings are stored as registry strings, integers
 * as DWORDs and doubles as 8-byte binary values. A section key that cannot be opened or created
 * makes the write do nothing.
 */
using Microsoft.Win32;
using RT_ClientServerInterface;
using System.IO;
using BOWriter = RT_ClientServerInterface.BaseOptionsWriter;

namespace Melnotro.Dxp.Classes
{
    internal class RegistryWriter: BOWriter
    {
        private string rootPath;
        public RegistryWriter(string path) : base(path)
        {
            // Leading backslashes are removed so the path is taken relative to HKEY_CURRENT_USER,
            // for example "\Software\X" becomes "Software\X".
            rootPath = path.TrimStart('\\');// make sure the registry path is not a "fully qualified path"
        }

        /// <summary>
        /// Returns a writable key for rootPath, or for rootPath\sectionName when a section is
        /// given, and returns null if the key is missing and creating it throws.
        /// </summary>
        private RegistryKey OpenOrCreateRegKey(string sectionName)
        {
            string keyName = rootPath;
            if (!string.IsNullOrEmpty(sectionName))
            {
                keyName = Path.Combine(rootPath, sectionName);
            }
            RegistryKey regKey;

            regKey = Registry.CurrentUser.OpenSubKey(keyName, true);
            if (regKey == null)
            {
                try
                {
                    regKey = Registry.CurrentUser.CreateSubKey(keyName, true);
                }
                catch
                {
                    regKey = null;
                }
            }

            return regKey;
        }

        /// <summary>
        /// A null value is replaced before writing: an empty string for String, and 0 for DWord.
        /// </summary>
        private void WriteValue(string sectionName, string valueName, object value, RegistryValueKind valueKind)
        {
            RegistryKey regKey = OpenOrCreateRegKey(sectionName);
            if (regKey != null)
            {
                using (regKey)
                {
                    switch (valueKind)
                    {
                        case RegistryValueKind.String:
                            if (value == null) value = string.Empty;
                            break;
                        case RegistryValueKind.DWord:
                            if (value == null) value = 0;   // zero as the default dword value
                            break;
                        case RegistryValueKind.Binary:
                            if (value == null) value = 0;
                            // The double is stored as the 8 bytes from BitConverter, which follow
                            // the machine's byte order, so a reader must convert them back the
                            // same way.
                            value = System.BitConverter.GetBytes((double)value);   // double
                            break;
                    }

                    regKey.SetValue(valueName, value, valueKind);
                }
            }
        }

        public override void EraseSection(string argSectionName)
        {
            RegistryKey regKey = OpenOrCreateRegKey(string.Empty);
            if (regKey != null)
            {
                using (regKey)
                {
                    // Deletes the section key with all its subkeys, and because
                    // throwOnMissingSubKey is false, erasing a section that does not exist is not
                    // an error.
                    regKey.DeleteSubKeyTree(argSectionName, false);
                }
            }
        }

        public override void WriteDouble(string argSectionName, string argValueName, double argValue)
        {
            WriteValue(argSectionName, argValueName, argValue, RegistryValueKind.Binary);
        }

        protected override void InternalWriteInteger(string argSectionName, string argValueName, int argValue)
        {
            WriteValue(argSectionName, argValueName, argValue, RegistryValueKind.DWord);
        }

        public override void WriteString(string argSectionName, string argValueName, string argValue)
        {
            WriteValue(argSectionName, argValueName, argValue, RegistryValueKind.String);
        }
        /// <summary>
        /// Left empty, since each value is written to the registry by SetValue and each key is
        /// disposed right after its write.
        /// </summary>
        public override void Flush()
        {
            // registry automatically flushes
        }
    }
}
