/*
 * Turns enum values into display text and lists an enum's values. GetDescription prefers a
 * DescriptionAttribute on the field. Otherwise it builds the text from the member name by
 * splitting it into words and replacing a few spelled-out symbols.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Melnotro.Designer.SystemDesign.Implementation.Extensions
{
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum value)
        {
            // A value with no named member, such as a cast number that no member defines, gives an
            // empty string.
            if (!Enum.IsDefined(value.GetType(), value))
            {
                return string.Empty;
            }

            var memberInfo = value.GetType().GetField(value.ToString());
            var att = memberInfo.GetCustomAttribute<DescriptionAttribute>();
            if (att != null)
            {
                return att.Description;
            }

            return TransformEnumStringToDescription(value.ToString());
        }

        private static string TransformEnumStringToDescription(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            var stringBuilder = new StringBuilder(name);

            // The scan starts at index 1, so the first character never gets a space before it.
            // Examples: "HighPressure" becomes "High Pressure", "ABCDef" becomes "ABC Def", and
            // "Level2" becomes "Level 2".
            for (var i = 1; i < stringBuilder.Length - 1; i++)
            {
                var fisrtChar = stringBuilder[i];
                var secondChar = stringBuilder[i + 1];

                if (char.IsUpper(fisrtChar) && char.IsLower(secondChar))
                {
                    stringBuilder.Insert(i, ' ');
                    // Each insertion shifts the text right, so the index skips past the added
                    // space.
                    i++;
                }
                else if (char.IsLower(fisrtChar) && char.IsUpper(secondChar))
                {
                    stringBuilder.Insert(i + 1, ' ');
                    i += 2;
                }
                else if (char.IsLetter(fisrtChar) && char.IsDigit(secondChar))
                {
                    stringBuilder.Insert(i + 1, ' ');
                    i += 2;
                }
            }

            // These replacements need the spaces added above. For example, "ASlashB" becomes "A
            // Slash B" and then "A/B".
            stringBuilder.Replace(" Slash ", "/");


            stringBuilder.Replace(" With Less Than ", " < ");
            stringBuilder.Replace(" With Greater Than ", " > ");

            stringBuilder.Replace(" Percent ", "% ");
            stringBuilder.Replace("_", " ");

            return stringBuilder.ToString();
        }

        public static IEnumerable<T> GetValues<T>()
        {
            // Enum.GetValues throws if T is not an enum type.
            return Enum.GetValues(typeof(T)).Cast<T>();
        }
    }
}
