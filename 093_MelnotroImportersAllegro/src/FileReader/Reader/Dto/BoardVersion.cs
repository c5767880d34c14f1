/*
 * Identifies the file format version from the first 32-bit word of the stream and checks it
 * against a supported range. Headers below the V172 range fall back to an eight-character text at
 * offset 248, which is recognised only for 16.3, 16.5 and 16.6. Higher headers map to versions
 * through numeric thresholds. ToReadable and ToString turn the result into text for messages, and
 * CheckSupport throws NotSupportedVersionException when the version falls outside the range it is
 * given. Read must run first, since Version, Header and the legacy text are all set there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Melnotro.Importers.Allegro.FileReader.Common;

namespace Melnotro.Importers.Allegro.FileReader.Reader.Dto;

internal class BoardVersion
{
    public const AlgVersion MinVersion = AlgVersion.V163;

    public const AlgVersion MaxVersion = AlgVersion.V241;

    private const int Header163Lo = 1248259;

    private const int Header165Lo = 1249283;

    private const int Header166Lo = 1250563;

    private const int Header166Hi = 1250564;

    private const int Header172Lo = 1311744;

    private const int Header172Hi = 1312256;

    private const int Header174Lo = 1313024;

    private const int Header174Hi = 1313026;

    private const int Header221Lo = 1313026;

    private const int Header174S29 = 1316098;

    private const int Header231Lo = 1376256;

    private const int Header241Lo = 1376768;

    /// <summary>
    /// V174 is shown as "17.4 or 22.1" because Header221Lo equals Header174Hi, so headers of both
    /// releases fall into the V174 range in Read.
    /// </summary>
    private static readonly Dictionary<AlgVersion, string> ReadableVersions = new Dictionary<AlgVersion, string>
    {
        {
            AlgVersion.Oldest,
            "<16.3"
        },
        {
            AlgVersion.V163,
            "16.3"
        },
        {
            AlgVersion.V165,
            "16.5"
        },
        {
            AlgVersion.V166,
            "16.6"
        },
        {
            AlgVersion.V172,
            "17.2"
        },
        {
            AlgVersion.V174,
            "17.4 or 22.1"
        },
        {
            AlgVersion.V174S29,
            "17.4 S029"
        },
        {
            AlgVersion.V231,
            "23.1"
        },
        {
            AlgVersion.V241,
            "24.1"
        },
        {
            AlgVersion.Newest,
            ">24.1"
        }
    };

    /// <summary>
    /// Holds version text such as "16.5" taken from the legacy header. It is set only when the
    /// pattern in ReadObsoleteVersion matches, and it is cleared at the start of each Read.
    /// </summary>
    private string obsolete;

    public uint Header { get; private set; }

    public AlgVersion Version { get; private set; }

    public static string ToReadable(AlgVersion version)
    {
        if (!ReadableVersions.TryGetValue(version, out var value))
        {
            return string.Empty;
        }
        return value;
    }

    /// <summary>
    /// Relies on the numeric order of AlgVersion. The second argument of the exception is 1 when
    /// the version is too old and 2 when it is too new, and it is passed along with this instance's
    /// text and the readable form of the limit.
    /// </summary>
    public void CheckSupport(AlgVersion minVersion, AlgVersion maxVersion)
    {
        if (Version < minVersion)
        {
            string minReadable = ToReadable(minVersion);
            throw new NotSupportedVersionException("Board version less than " + minReadable + " is unsupported", 1, ToString(), minReadable);
        }
        if (Version > maxVersion)
        {
            string maxReadable = ToReadable(maxVersion);
            throw new NotSupportedVersionException("Board version higher than " + maxReadable + " is unsupported", 2, ToString(), maxReadable);
        }
    }

    public void Read(global::System.IO.Stream stream)
    {
        obsolete = null;
        stream.Seek(0L, SeekOrigin.Begin);
        Header = Utils.ReadUInt32(stream);
        // These literals equal the named constants. Below Header172Lo the header alone does not
        // decide the version, and the legacy text at offset 248 is parsed instead.
        if (Header < 1311744)
        {
            Version = ReadObsoleteVersion(stream);
        }
        else if (Header <= 1312256)
        {
            Version = AlgVersion.V172;
        }
        else if (Header < 1316098)
        {
            // Each range's lower bound is the limit of the branch before it. For example, a header
            // one above Header172Hi gives V174, because it is still below Header174S29.
            Version = AlgVersion.V174;
        }
        else if (Header < 1376256)
        {
            Version = AlgVersion.V174S29;
        }
        else if (Header < 1376768)
        {
            Version = AlgVersion.V231;
        }
        else if (Header == 1376768)
        {
            // Only the exact Header241Lo value is V241. Any higher header is Newest, which fails
            // CheckSupport whenever MaxVersion is the upper limit.
            Version = AlgVersion.V241;
        }
        else
        {
            Version = AlgVersion.Newest;
        }
    }

    /// <summary>
    /// For Oldest, the parsed legacy text is shown when one exists. A version with no readable
    /// entry falls back to the header written as eight hex digits.
    /// </summary>
    public override string ToString()
    {
        string readable = ToReadable(Version);
        if (Version == AlgVersion.Oldest)
        {
            if (string.IsNullOrEmpty(obsolete))
            {
                return readable;
            }
            return obsolete;
        }
        if (!string.IsNullOrEmpty(readable))
        {
            return readable;
        }
        return $"0x{Header:X8}";
    }

    private AlgVersion ReadObsoleteVersion(global::System.IO.Stream stream)
    {
        // The version text is read as exactly eight characters starting at offset 248.
        stream.Seek(248L, SeekOrigin.Begin);
        string versionText = Utils.ReadString(stream, 8);
        // The pattern is a prefix, "v", two digits, "-" and one digit. Because the length must be
        // 8, a match covers the whole text. For "allv16-5", major is 16 and minor is 5, which
        // gives V165 and the text "16.5".
        if (string.IsNullOrEmpty(versionText) || versionText.Length != 8 || !Regex.IsMatch(versionText, "(all|vie|dbd|bat)v[\\d]{2}-\\d") || !int.TryParse(versionText.Substring(4, 2), out var major) || !int.TryParse(versionText.Substring(7), out var minor))
        {
            BinaryFileReaderLogger.LogWarn("Unknown version: " + versionText);
            return AlgVersion.Oldest;
        }
        // This is set before the major version is checked. A well-formed text whose major is not
        // 16 therefore still appears in ToString, even though the version is Oldest.
        obsolete = versionText.Substring(4, 2) + "." + versionText.Substring(7);
        if (major != 16)
        {
            return AlgVersion.Oldest;
        }
        if (minor == 3)
        {
            return AlgVersion.V163;
        }
        if (minor == 5)
        {
            return AlgVersion.V165;
        }
        if (minor == 6)
        {
            return AlgVersion.V166;
        }
        // A 16.x minor version other than 3, 5 or 6 also gives Oldest.
        return AlgVersion.Oldest;
    }
}
