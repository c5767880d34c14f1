using System;
using System.Globalization;
using System.Linq;

namespace Melnotro.BOM
{
    /// <summary>
    /// Provides a default implementation of natural order string comparing.
    /// Use next rules:
    /// '.2' &lt; 'A1a' &lt; '0' &lt; '0.1' &lt; 'S1.1' &lt; '0.11 - A0.12' &lt; '0.12A' &lt; '0.31B' &lt; 'A2.2' &lt; 'a0.31' &lt; 'B0.12' &lt; 'b0.31 - b0.32' &lt; '0.31 - b0.32' &lt; 'c001-c0.3' &lt; 'D1' &lt; 'd1 - 0.11' &lt; '4x.4' &lt; '.5x.4' &lt; ' .5'
    ///
    /// </summary>
    public class NaturalStringComparer: AbstractNaturalStringComparer
    {
        /// <summary>
        /// Lazy is thread-safe by default, so Default is built once. It keeps the culture current
        /// at first access, and later culture changes do not reach it.
        /// </summary>
        private static readonly Lazy<NaturalStringComparer> DefaultComparer = new Lazy<NaturalStringComparer>(() => new NaturalStringComparer());

        /// <summary>
        /// Use current culture'.
        /// </summary>
        public NaturalStringComparer() :
            base(CultureInfo.CurrentCulture)
        {
        }

        public NaturalStringComparer(CultureInfo cultureInfo) :
            base(cultureInfo)
        {
        }

        public static NaturalStringComparer Default
        {
            get { return DefaultComparer.Value; }
        }

        /// <summary>
        /// Splits off one run of digits or non-digits starting at index, which must be inside str.
        /// On return, index points just past the run.
        /// </summary>
        protected override Section GetNextSection(ref string str, ref int index)
        {
            bool isNumber = Char.IsDigit(str[index]);
            bool isFractionalNumber = false;
            int sectionBegin = index++;
            int? fractionalSeparatorIndex = null;
            while (index < str.Length)
            {
                char nextChar = str[index];
                if (Char.IsDigit(nextChar) == isNumber)
                {
                    index++;
                }
                else if (isNumber && NumberSeparators.Contains(nextChar) && !isFractionalNumber)
                {
                    // The position is relative to the section start: "12.5" gives 2.
                    fractionalSeparatorIndex = index - sectionBegin;
                    isFractionalNumber = true;
                    index++;
                }
                else
                {
                    break;
                }
            }

            return new Section
            {
                Index = sectionBegin,
                Length = index - sectionBegin,
                IsNumber = isNumber,
                IsFractionalNumber = isFractionalNumber,
                FractionalSeparatorIndex = fractionalSeparatorIndex
            };
        }

    }
}
