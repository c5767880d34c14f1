using System.Text;

namespace Melnotro.Sdk.DxpAppServer.Common
{
    /// <summary>
    /// Names that the vault stores files under: characters a Windows file name cannot hold, and the
    /// escape character itself, are written %XX (their code in hexadecimal).
    /// </summary>
    public static class FileNameEncoder
    {
        private const string IllegalCharacters = "\\/:*?\"<>|%";

        public static string EncodeIllegalFileNameCharacters(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            var result = new StringBuilder(name.Length);
            foreach (var c in name)
            {
                if (c < ' ' || IllegalCharacters.IndexOf(c) >= 0)
                {
                    result.Append('%').Append(((int)c).ToString("X2"));
                }
                else
                {
                    result.Append(c);
                }
            }

            return result.ToString();
        }
    }
}
