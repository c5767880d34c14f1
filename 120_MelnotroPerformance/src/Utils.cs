/*
 * Small static helpers: index validation, local-time tick timestamps, parsing of size strings with
 * K/M/G suffixes, assembly path lookup, a WebException status test and a readable tag for Windows
 * message numbers. The path helpers share private methods that turn an assembly CodeBase URI into
 * a file path.
 */
using Melnotro.Performance.WinAPI;
using System.Net;
using System.Reflection;
using System.Text;

namespace Melnotro.Performance
{
    public static class Utils
    {
        public static void CheckIndex(int index, int count)
        {
            if (index < 0 || index >= count)
            {
                // With count 0 the message reads "0..-1", since no index is valid.
                throw new ArgumentException($"Index {index} is out of range 0..{count - 1}");
            }
        }

        public static long GetCurrentTimestamp()
        {
            // Ticks of local time. GetDateTimeFromTimestamp turns them back into a DateTime of
            // unspecified kind.
            return DateTime.Now.Ticks;
        }

        public static DateTime GetDateTimeFromTimestamp(long timestamp)
        {
            return new DateTime(timestamp);
        }

        public static DateTime? GetDateTimeFromTimestamp(long? timestamp)
        {
            return timestamp != null ? GetDateTimeFromTimestamp(timestamp.Value) : null;
        }

        public static long ToSizeInBytes(this string? value)
        {
            // The input is trimmed and upper-cased, so " 2k " and "2K" parse alike; null or blank
            // input gives 0.
            value = value?.Trim().ToUpper();
            if (string.IsNullOrEmpty(value))
            {
                return 0;
            }

            long multiplier;
            if (value.EndsWith("K"))
            {
                multiplier = 1024;
            }
            else if (value.EndsWith("M"))
            {
                multiplier = 1024 * 1024;
            }
            else if (value.EndsWith("G"))
            {
                multiplier = 1024 * 1024 * 1024;
            }
            else
            {
                multiplier = 1;
            }

            if (multiplier > 1)
            {
                // The suffix is stripped before parsing, so "2K" becomes "2" and yields 2 * 1024 =
                // 2048. A string that does not parse as a whole number, such as "1.5M", gives 0.
                value = value.Remove(value.Length - 1);
            }

            if (long.TryParse(value, out var result))
            {
                return result * multiplier;
            }
            return 0;
        }

        public static string GetCurrentAssemblyDirectory()
        {
            return Path.GetDirectoryName(GetCurrentAssemblyPath());
        }

        public static string GetCurrentAssemblyFileName()
        {
            return Path.GetFileName(GetCurrentAssemblyPath());
        }

        public static string GetEntryAssemblyDirectory()
        {
            return Path.GetDirectoryName(GetEntryAssemblyPath());
        }

        public static string GetEntryAssemblyFileName()
        {
            return Path.GetFileName(GetEntryAssemblyPath());
        }

        public static bool HttpStatusCodeEquals(this WebException e, HttpStatusCode code)
        {
            // True only for a protocol error whose response is an HttpWebResponse with the given
            // status code.
            return e.Status == WebExceptionStatus.ProtocolError && e.Response is HttpWebResponse wr && wr.StatusCode == code;
        }

        /// <summary>
        /// Gets message specific details
        /// <para>
        /// https://docs.microsoft.com/en-us/windows/win32/winmsg/about-messages-and-message-queues
        /// </para>
        /// </summary>
        public static string GetMessageDetails(uint message)
        {
            const uint USER_MAX = 0x7FFF;

            string info;

            // Ranges are tested from the top down: 0xC000 and above are registered messages,
            // 0x8000 to 0xBFFF are offsets from WM_APP, and 0x0400 to 0x7FFF are offsets from
            // WM_USER. Anything lower gets no detail. For example, 0x0405 gives " (WM_USER +
            // 0x0005)".
            if (message >= 0xC000)
            {
                info = " (registered message \"" + GetRegisteredMessageName(message) + "\")";
            }
            else if (message > USER_MAX && message <= 0xBFFF)
            {
                uint code = message - 0x8000;
                info = " (WM_APP + 0x" + code.ToString("X4") + ")";
            }
            else if (message >= 0x0400)
            {
                uint code = message - 0x0400;
                info = " (WM_USER + 0x" + code.ToString("X4") + ")";
            }
            else
            {
                info = string.Empty;
            }

            return info;
        }

        /// <summary>
        /// Gets the registered name of the specified user message
        /// </summary>
        /// <param name="message">message code</param>
        /// <returns>message name or <see cref="string.Empty"/>, if not exists</returns>
        static string GetRegisteredMessageName(uint message)
        {
            StringBuilder name = new StringBuilder(255);
            // Registered message names are read through GetClipboardFormatName into a
            // 255-character buffer, and a zero-length result means no name was found.
            int len = User32.GetClipboardFormatName(message, name, 255);
            if (len == 0)
            {
                return string.Empty;
            }
            else
            {
                return name.ToString();
            }
        }

        static string GetCurrentAssemblyPath()
        {
            var codeBase = Assembly.GetExecutingAssembly().CodeBase;
            var uri = new UriBuilder(codeBase);
            // The CodeBase is a URI, so its path is unescaped to turn sequences such as %20 back
            // into characters.
            return Uri.UnescapeDataString(uri.Path);
        }

        static string GetEntryAssemblyPath()
        {
            var codeBase =  Assembly.GetEntryAssembly()?.CodeBase;
            // With no entry assembly the path is null, and the public wrappers pass that null to
            // Path methods, which return null for it.
            if (codeBase == null)
            {
                return null;
            }
            var uri = new UriBuilder(codeBase);
            return Uri.UnescapeDataString(uri.Path);
        }
    }
}
