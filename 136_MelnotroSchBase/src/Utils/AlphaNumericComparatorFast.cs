#if NET8_0_OR_GREATER
#nullable disable
#endif

#pragma warning disable 1591

namespace Melnotro.Sch.Base.Utils
{
	/// <summary>
	/// Compares two strings using ASCII upper/lowercase and with numbers considered
	/// as a whole rather than sorted digit-by-digit.
	/// </summary>
	/// <seealso cref="System.Collections.IComparer" />
	public class AlphaNumericComparatorFast : System.Collections.Generic.IComparer<string>
	{
		/// <summary>
		/// Gets the singleton instance of the <see cref="AlphaNumericComparatorFast"/> type.
		/// </summary>
		/// <value>The <see cref="AlphaNumericComparatorFast"/> instance for all instances of the type.</value>
		public static AlphaNumericComparatorFast Instance { get; } = new AlphaNumericComparatorFast();

		/// <inheritdoc cref="Compare" />
		public int Compare(string s1, string s2) => CompareStr(s1, s2);

		/// <summary>
		/// Compares two strings using ASCII upper/lowercase and with numbers considered
		/// as a whole rather than sorted digit-by-digit.
		/// </summary>
		/// <returns><paramref name="x"/> comes before <paramref name="y"/> (negative number);
		/// <paramref name="x"/> and <paramref name="y"/> are the same (0);
		/// <paramref name="x"/> comes after <paramref name="y"/> (positive number).</returns>
		public static int CompareStr(string x, string y)
		{
			if (x == null)
				return y == null ? 0 : -1;

			if (y == null)
				return +1;

			ReadOnlySpan<char> x_ = x.AsSpan();
			ReadOnlySpan<char> y_ = y.AsSpan();

			int i = 0;
			int j = 0;
			int k = 0;
			int n1 = x_.Length;
			int n2 = y_.Length;

			while (i < n1 && j < n2)
			{
				char c1 = x_[i];
				char c2 = y_[j];

				bool isD1 = char.IsDigit(c1);
				bool isD2 = char.IsDigit(c2);

				if (!isD1 && !isD2)
				{
					if (c1 != c2)
					{
						char lower1 = char.ToLower(c1);
						char lower2 = char.ToLower(c2);
						if (lower1 != lower2)
							return lower1 - lower2;

						if (k == 0)
							k = c1 == lower1 ? -1 : 1;
					}

					++i;
					++j;
					continue;
				}

				if (isD1 && isD2)
				{
					int r;
					int l = i;
					while (++i < n1 && char.IsDigit(x_[i]))
					{
					}

					while (l < i && x_[l] == '0')
						++l;

					int m = j;
					while (++j < n2 && char.IsDigit(y_[j]))
					{
					}

					while (m < j && y_[m] == '0')
						++m;

					if ((r = i - l - (j - m)) != 0)
						return r;

					while (l < i)
					{
						if ((r = x_[l] - y_[m]) != 0)
							return r;

						++l;
						++m;
					}

					continue;
				}

				return isD1 ? -1 : 1;
			}

			if (i < n1)
				return +1;

			if (j < n2)
				return -1;

			return k == 0 ? n1 - n2 : k;
		}
	}
}
