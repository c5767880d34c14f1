using System.Text;

namespace Melnotro.Controls.Wpf.Helpers
{
    /// <summary>
    /// Sort keys for texts shown in lists: case is ignored and each run of digits is padded to the
    /// same width, so "Pad9" comes before "Pad10".
    /// </summary>
    public static class OrderPropertyHelper
    {
        private const int NumberWidth = 10;

        /// <summary>The sort key of a text; empty for null.</summary>
        public static string GetOrderValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            var key = new StringBuilder(value.Length + NumberWidth);
            var index = 0;
            while (index < value.Length)
            {
                if (!char.IsDigit(value[index]))
                {
                    key.Append(char.ToLowerInvariant(value[index++]));
                    continue;
                }

                var start = index;
                while (index < value.Length && char.IsDigit(value[index]))
                {
                    index++;
                }

                var digits = value.Substring(start, index - start).TrimStart('0');
                key.Append('0', System.Math.Max(0, NumberWidth - digits.Length)).Append(digits);
            }

            return key.ToString();
        }
    }
}
