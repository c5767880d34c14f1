/*
 * File helpers for Parasolid text models and file names. A header check decides whether a file is
 * a Parasolid model, a hash covers the model text after the header, and a sanitizer rewrites
 * characters that are invalid in file names. The check and the hash both depend on the fixed
 * header constants declared in this class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace Melnotro.Designer.Mechatronic.Core.Utils
{
    public static class FileUtils
    {
        public const string ParasolidFileExtension = ".x_t";
        public const string StepFileExtension = ".step";
        public const string PngFileExtension = ".png";
        public const string SvgFileExtension = ".svg";

        public static bool IsParasolidModel(string fileName)
        {
            // Reads only the first two lines, joins them with CRLF and compares them exactly with
            // the two-line header constant; a file with fewer lines or any difference fails.
            if (string.Join("\r\n", File.ReadLines(fileName).Take(2)).Equals(ParasolidFileDefaultHeader))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Null or empty input is returned unchanged.
        /// </summary>
        public static string RemoveIllegalPathChars(string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                var illegalChars = new List<char>(Path.GetInvalidFileNameChars());

                foreach (var c in illegalChars)
                {
                    var hex = Convert.ToUInt16(c);
                    // Each invalid character becomes its code in uppercase hex without padding;
                    // for example ':' (0x3A) becomes "3A".
                    str = str.Replace(c.ToString(), string.Format("{0:X}", hex));
                }
            }

            return str;
        }

        private const string ParasolidFileDefaultHeader = "**ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz**************************\r\n"
                                                          +
                                                          "**PARASOLID !\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~0123456789**************************";

        private const string EndOfHeaderDefaultHeader = "**END_OF_HEADER*****************************************************************";

        public static string ComputeParasolidModelHash(string filePath)
        {
            using var stream = File.OpenRead(filePath);
            using var reader = new StreamReader(stream);
            var line = string.Empty;

            // Skips lines until one starts with the end-of-header marker; if the marker is never
            // found, ReadLine returns null at end of file and the loop stops.
            while (line is not null && !line.StartsWith(EndOfHeaderDefaultHeader))
            {
                line = reader.ReadLine();
            }

            using var sha1 = new SHA1CryptoServiceProvider();

            // Hashes the text after the marker line, encoded with the reader's current encoding,
            // and returns the SHA-1 digest as 40 uppercase hex characters.
            return string.Concat(sha1.ComputeHash(reader.CurrentEncoding.GetBytes(reader.ReadToEnd())).Select(x => x.ToString("X2")));
        }
    }
}
