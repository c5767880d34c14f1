using System;
using System.Collections.Generic;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.Sch.Base.Project
{
    /// <summary>
    /// The lines of a project file ("[Section]" headers and "Key=Value" lines) and the values of
    /// its keys. A key's value is the one of its first line in the file: the project's own
    /// section ([Design]) comes first, so a key that document sections repeat (VaultGUID) reads
    /// the project's.
    /// </summary>
    public abstract class PrjContentBase
    {
        /// <summary>
        /// The sections the readers tell apart, by the start of their header; the first that
        /// matches wins, so a folder of device sheets comes before the device sheets. Every other
        /// section is the project's.
        /// </summary>
        protected static readonly List<Tuple<string, ProjectFileState>> ProjectFileStates = new List<Tuple<string, ProjectFileState>>
        {
            Tuple.Create("[DeviceSheetFolder", ProjectFileState.DeviceSheetsFolders),
            Tuple.Create("[DeviceSheet", ProjectFileState.DeviceSheets),
            Tuple.Create("[Document", ProjectFileState.Documents),
            Tuple.Create("[LibraryUpdateOptions", ProjectFileState.LibraryUpdates),
            Tuple.Create("[ProjectVariant", ProjectFileState.ProjectVariants),
            Tuple.Create("[", ProjectFileState.ProjectSection),
        };

        private const string ErrorLevelsSection = "[Electrical Rules Check]";

        private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        protected PrjContentBase(string[] fileLines)
        {
            FileLines = fileLines ?? Array.Empty<string>();
        }

        protected string[] FileLines { get; }

        /// <summary>
        /// The full path of a document from the path the project file names it by.
        /// </summary>
        protected Func<string, string> FullDocumentPath { get; set; }

        protected void Parse()
        {
            values.Clear();
            foreach (string line in FileLines)
            {
                if (!line.StartsWith("[", StringComparison.Ordinal) && TryParseLine(line, out string key, out string value) && !values.ContainsKey(key))
                {
                    values.Add(key, value);
                }
            }
        }

        /// <summary>
        /// Null when the file has no such key.
        /// </summary>
        protected string GetStringValue(string key)
        {
            return values.TryGetValue(key, out string value) ? value : null;
        }

        /// <summary>
        /// Null when the file has no such key or its value is no integer.
        /// </summary>
        protected int? GetIntValue(string key)
        {
            return int.TryParse(GetStringValue(key), out int value) ? value : (int?)null;
        }

        protected static int ConvertToInt(int? value, int defaultValue)
        {
            return value ?? defaultValue;
        }

        protected static bool ConvertToBool(int? value, bool defaultValue)
        {
            return value.HasValue ? value.Value != 0 : defaultValue;
        }

        protected static bool ConvertToBool(int value)
        {
            return value != 0;
        }

        /// <summary>
        /// Flags inside a "|"-separated record are written as True or False.
        /// </summary>
        protected static bool ConvertToBool(string value)
        {
            return bool.TryParse(value, out bool result) && result;
        }

        /// <summary>
        /// A variation's kind is written as its number; anything else is no variation.
        /// </summary>
        protected static TVariationKind ConvertToVariationKind(string value)
        {
            return int.TryParse(value, out int kind) ? (TVariationKind)kind : TVariationKind.eVariation_None;
        }

        /// <summary>
        /// Splits "Key=Value" at the first '='; a line without one, or with nothing before it, is
        /// no key.
        /// </summary>
        protected static bool TryParseLine(string line, out string key, out string value)
        {
            int separatorIndex = line.IndexOf('=');
            if (separatorIndex <= 0)
            {
                key = string.Empty;
                value = string.Empty;
                return false;
            }

            key = line.Substring(0, separatorIndex).Trim();
            value = line.Substring(separatorIndex + 1);
            return true;
        }

        /// <summary>
        /// Hands on the level of each error kind that the error levels section names: TypeN is
        /// the kind numbered N - 1, the multi-channel alternate and alternate item kinds go by
        /// name. Negative levels are not set.
        /// </summary>
        protected void SetErrorLevels(Action<TErrorKind, TErrorLevel> setErrorLevel)
        {
            bool inSection = false;
            foreach (string line in FileLines)
            {
                if (line.StartsWith("[", StringComparison.Ordinal))
                {
                    inSection = line.StartsWith(ErrorLevelsSection, StringComparison.OrdinalIgnoreCase);
                    continue;
                }

                if (!inSection || !TryParseLine(line, out string key, out string value) || !int.TryParse(value, out int level) || level < 0)
                {
                    continue;
                }

                if (TryGetErrorKind(key, out TErrorKind errorKind))
                {
                    setErrorLevel(errorKind, (TErrorLevel)level);
                }
            }
        }

        private static bool TryGetErrorKind(string key, out TErrorKind errorKind)
        {
            if (key.Equals("MultiChannelAlternate", StringComparison.OrdinalIgnoreCase))
            {
                errorKind = TErrorKind.ecChannelAlternate;
                return true;
            }

            if (key.Equals("AlternateItemFail", StringComparison.OrdinalIgnoreCase))
            {
                errorKind = TErrorKind.ecAlternateItemFail;
                return true;
            }

            errorKind = default;
            if (!key.StartsWith("Type", StringComparison.OrdinalIgnoreCase) || !int.TryParse(key.Substring("Type".Length), out int number) ||
                number < 1 || number - 1 > (int)TErrorKindConsts.Last)
            {
                return false;
            }

            errorKind = (TErrorKind)(number - 1);
            return true;
        }
    }
}
