using System.Globalization;
using System.Text.RegularExpressions;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Utils
{
    /// <summary>
    /// The host's string and file helpers the schematic objects call: designator and text
    /// increments, control strings typed into the grid editor, web links, unique file names,
    /// file dates, the far-east locale test, opposite sides and the library's default sheet size.
    /// </summary>
    public static class RtUtilEx
    {
        private static readonly Regex TrailingNumber = new Regex(@"^(.*?)(\d+)(\D*)$", RegexOptions.Singleline);
        private static readonly Regex LeadingNumber = new Regex(@"^(\D*)(\d+)(.*)$", RegexOptions.Singleline);

        public static bool CurrentLocaleIsFarEast()
        {
            string language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            return language == "zh" || language == "ja" || language == "ko";
        }

        public static TLeftRightSide GetOppositeSide(TLeftRightSide side)
        {
            switch (side)
            {
                case TLeftRightSide.eLeftSide: return TLeftRightSide.eRightSide;
                case TLeftRightSide.eRightSide: return TLeftRightSide.eLeftSide;
                case TLeftRightSide.eTopSide: return TLeftRightSide.eBottomSide;
                case TLeftRightSide.eBottomSide: return TLeftRightSide.eTopSide;
                default: return side;
            }
        }

        /// <summary>
        /// A link with a scheme ("http://...", "mailto:...").
        /// </summary>
        public static bool IsUrl(string text)
        {
            return !string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"^[A-Za-z][A-Za-z0-9+.-]*:(//)?\S+$");
        }

        /// <summary>
        /// A link with a scheme, or a host name such as "www.example.com".
        /// </summary>
        public static bool IsWebsite(string text)
        {
            return IsUrl(text) || (!string.IsNullOrEmpty(text) && Regex.IsMatch(text, @"^(www\.)?[A-Za-z0-9-]+(\.[A-Za-z0-9-]+)+(/\S*)?$"));
        }

        /// <summary>
        /// Steps the text by the increment: a numeric increment adds to the last number in the text
        /// (keeping its width with leading zeros unless removeLeadingZero), a letter increment moves
        /// the last letter on by the letter's place ("A" is one). Text without a number gets the
        /// increment appended.
        /// </summary>
        public static void GeneralStringInc(ref string text, string increment, bool removeLeadingZero)
        {
            text = text ?? string.Empty;
            increment = (increment ?? string.Empty).Trim();
            if (increment.Length == 0)
            {
                return;
            }

            if (int.TryParse(increment, NumberStyles.Integer, CultureInfo.InvariantCulture, out int step))
            {
                Match match = TrailingNumber.Match(text);
                if (!match.Success)
                {
                    text += increment;
                    return;
                }

                string digits = match.Groups[2].Value;
                long value = long.Parse(digits, CultureInfo.InvariantCulture) + step;
                string number = value < 0 ? value.ToString(CultureInfo.InvariantCulture) : value.ToString(CultureInfo.InvariantCulture).PadLeft(removeLeadingZero ? 0 : digits.Length, '0');
                text = match.Groups[1].Value + number + match.Groups[3].Value;
                return;
            }

            if (increment.Length == 1 && char.IsLetter(increment[0]))
            {
                int letterStep = char.ToUpperInvariant(increment[0]) - 'A' + 1;
                for (int i = text.Length - 1; i >= 0; i--)
                {
                    if (char.IsLetter(text[i]))
                    {
                        char first = char.IsUpper(text[i]) ? 'A' : 'a';
                        char next = (char)(first + (text[i] - first + letterStep) % 26);
                        text = text.Substring(0, i) + next + text.Substring(i + 1);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the increment to the number at the end of the text (suffix) or at its start.
        /// </summary>
        public static void IncrementStringAsNumber(ref string text, int increment, bool suffix = true)
        {
            text = text ?? string.Empty;
            Match match = (suffix ? TrailingNumber : LeadingNumber).Match(text);
            if (!match.Success)
            {
                text = suffix ? text + increment : increment + text;
                return;
            }

            string digits = match.Groups[2].Value;
            string number = (long.Parse(digits, CultureInfo.InvariantCulture) + increment).ToString(CultureInfo.InvariantCulture).PadLeft(digits.Length, '0');
            text = match.Groups[1].Value + number + match.Groups[3].Value;
        }

        /// <summary>
        /// The text a grid-editor entry gives an object's current text: an entry "+n" or "-n" steps
        /// the current text's number (as GeneralStringInc does), any other entry replaces it. An
        /// entry of "+" or "-" alone steps by the default increment.
        /// </summary>
        public static string ModifyStringByControlString(string current, string control, string defaultIncrement, bool removeLeadingZero)
        {
            current = current ?? string.Empty;
            control = control ?? string.Empty;
            if (control.Length > 0 && (control[0] == '+' || control[0] == '-'))
            {
                string amount = control.Substring(1).Trim();
                if (amount.Length == 0)
                {
                    amount = string.IsNullOrEmpty(defaultIncrement) ? "1" : defaultIncrement;
                }

                if (int.TryParse(amount, NumberStyles.Integer, CultureInfo.InvariantCulture, out int step))
                {
                    string result = current;
                    GeneralStringInc(ref result, (control[0] == '-' ? -step : step).ToString(CultureInfo.InvariantCulture), removeLeadingZero);
                    return result;
                }
            }

            return control;
        }

        /// <summary>
        /// The file name itself when neither the disk nor the names taken hold it, else the first
        /// "name_1.ext", "name_2.ext" ... that is free.
        /// </summary>
        public static string GetNextUniqueFileName(string fileName, ICollection<string> takenNames)
        {
            string directory = Path.GetDirectoryName(fileName) ?? string.Empty;
            string name = Path.GetFileNameWithoutExtension(fileName);
            string extension = Path.GetExtension(fileName);
            string candidate = fileName;
            for (int i = 1; File.Exists(candidate) || (takenNames != null && takenNames.Contains(candidate)); i++)
            {
                candidate = Path.Combine(directory, name + "_" + i + extension);
            }

            return candidate;
        }

        /// <summary>
        /// The date the file was last written, as the locale writes short dates; empty for no file.
        /// </summary>
        public static string GetFileDateString(string fileName)
        {
            return !string.IsNullOrEmpty(fileName) && File.Exists(fileName)
                ? File.GetLastWriteTime(fileName).ToString("d", CultureInfo.CurrentCulture)
                : string.Empty;
        }

        /// <summary>
        /// A library's default custom sheet size, the sheet's default in the unit system.
        /// </summary>
        public static int GetDefaultCustomSizeX_Library(TUnitSystem unitSystem) => Consts.cDefaultCustomSizeX_Sheet[unitSystem];

        public static int GetDefaultCustomSizeY_Library(TUnitSystem unitSystem) => Consts.cDefaultCustomSizeY_Sheet[unitSystem];

        public static string GetOwnerDocumentFullPath(this SCHInterfaces.IBasicContainer container)
        {
            return container?.GetOwnerDocumentExt()?.GetState_DocumentName();
        }
    }
}
