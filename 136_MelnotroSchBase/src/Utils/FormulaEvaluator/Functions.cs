/*
 * Table of built-in formula functions, looked up by name ignoring case. Each one takes string
 * arguments and returns a string. Numeric results use invariant formatting. Copy and the character
 * forms of Succ and Pred return text wrapped in single quotes. Wrong argument counts or types
 * raise ArgumentException. InvokeFunction indexes the table directly, so an unknown name throws
 * KeyNotFoundException; IsSupportedFunction lets a caller test first.
 */
namespace Melnotro.Sch.Base.Utils.FormulaEvaluator;

public static class Functions
{
	/// <summary>
	/// One generator shared by every call to the Random function.
	/// </summary>
	private static readonly Random RandomGenerator = new Random();

	private static readonly IDictionary<string, Func<string[], string>> FunctionsImplementation = new Dictionary<string, Func<string[], string>>(StringComparer.OrdinalIgnoreCase)
	{
		{
			"Copy",
			delegate(string[] p)
			{
				ValidateInputParameters(p, "Copy", 3);
				string source = p[0];
				// Copy uses a 1-based start clamped to at least 1, and the length is cut at the
				// end of the string. Copy("Hello","2","3") gives startIndex 1 and length 3,
				// returning "'ell'". A start past the end gives a negative length, so Substring
				// throws ArgumentOutOfRangeException. Non-integer counts make int.Parse throw
				// FormatException.
				int startIndex = Math.Max(int.Parse(p[1]), 1) - 1;
				int length = Math.Min(int.Parse(p[2]), source.Length - startIndex);
				return "'" + source.Substring(startIndex, length) + "'";
			}
		},
		{
			"Length",
			delegate(string[] p)
			{
				ValidateInputParametersForSingleInput(p, "Length");
				return p[0].Length.ToString();
			}
		},
		{
			"Pos",
			delegate(string[] p)
			{
				ValidateInputParameters(p, "Pos", 2);
				// Returns the 1-based position of the first argument inside the second, or 0 when
				// it is absent. Pos("l","Hello") gives 2+1 = "3".
				return (p[1].IndexOf(p[0], StringComparison.Ordinal) + 1).ToString();
			}
		},
		{
			"Succ",
			delegate(string[] p)
			{
				ValidateInputParametersForSingleInput(p, "Succ");
				// Numbers are tried first, so "9" gives "10" rather than the next character. A
				// single non-numeric character such as "a" gives "'b'".
				if (InvariantCultureUtils.TryParseDouble(p[0], out var value))
				{
					return InvariantCultureUtils.ToInvariantString(value + 1.0);
				}
				if (p[0].Length == 1)
				{
					return $"'{(char)(p[0][0] + 1)}'";
				}
				throw new ArgumentException("Function 'Succ' requires parameter of type int or char");
			}
		},
		{
			"Pred",
			delegate(string[] p)
			{
				ValidateInputParametersForSingleInput(p, "Pred");
				// Mirrors Succ: "5" gives "4" and "b" gives "'a'". Text longer than one character
				// throws.
				if (InvariantCultureUtils.TryParseDouble(p[0], out var value))
				{
					return InvariantCultureUtils.ToInvariantString(value - 1.0);
				}
				if (p[0].Length == 1)
				{
					return $"'{(char)(p[0][0] - 1)}'";
				}
				throw new ArgumentException("Function 'Pred' requires parameter of type int or char");
			}
		},
		{
			"Random",
			delegate(string[] p)
			{
				// A single positive integer n yields an integer from 0 to n-1. Anything else,
				// including no arguments or "0", yields a double in [0, 1).
				if (p.Length == 1 && int.TryParse(p[0], out var result) && result > 0)
				{
					return RandomGenerator.Next(result).ToString();
				}
				return InvariantCultureUtils.ToInvariantString(RandomGenerator.NextDouble());
			}
		},
		{
			"Round",
			(string[] p) => ValidateInputAndEvaluateFunction(p, "Round", (double input) => Math.Round(input, MidpointRounding.AwayFromZero))
		},
		{
			"Abs",
			(string[] p) => ValidateInputAndEvaluateFunction(p, "Abs", (double input) => Math.Abs(input))
		},
		{
			"Ceil",
			(string[] p) => ValidateInputAndEvaluateFunction(p, "Ceil", (double input) => Math.Ceiling(input))
		},
		{
			"Floor",
			(string[] p) => ValidateInputAndEvaluateFunction(p, "Floor", (double input) => Math.Floor(input))
		},
		{
			"Frac",
			(string[] p) => ValidateInputAndEvaluateFunction(p, "Frac", (double input) => (double)((decimal)input - (decimal)Math.Truncate(input)))
		},
		{
			"Int",
			(string[] p) => ValidateInputAndEvaluateFunction(p, "Int", (double input) => Math.Truncate(input))
		},
		{
			"Trunc",
			(string[] p) => ValidateInputAndEvaluateFunction(p, "Trunc", (double input) => Math.Truncate(input))
		},
		{
			"Max",
			delegate(string[] p)
			{
				ValidateInputParametersNotEmpty(p, "Max");
				// The first argument must be numeric, and any later non-numeric one throws with
				// its text in the message. Max("3","7","5") returns "7".
				if (InvariantCultureUtils.TryParseDouble(p[0], out var val))
				{
					for (int i = 1; i < p.Length; i++)
					{
						if (InvariantCultureUtils.TryParseDouble(p[i], out var num))
						{
							if (num > val)
							{
								val = num;
							}
							continue;
						}
						throw new ArgumentException("Function 'Max' incorrect parameter: " + p[i]);
					}
					return InvariantCultureUtils.ToInvariantString(val);
				}
				throw new ArgumentException("Function 'Max' requires parameter of type double");
			}
		},
		{
			"Min",
			delegate(string[] p)
			{
				ValidateInputParametersNotEmpty(p, "Min");
				// Same shape as Max, keeping the smallest value: Min("3","7","-1") returns "-1".
				if (InvariantCultureUtils.TryParseDouble(p[0], out var val))
				{
					for (int i = 1; i < p.Length; i++)
					{
						if (InvariantCultureUtils.TryParseDouble(p[i], out var num))
						{
							if (num < val)
							{
								val = num;
							}
							continue;
						}
						throw new ArgumentException("Function 'Min' incorrect parameter: " + p[i]);
					}
					return InvariantCultureUtils.ToInvariantString(val);
				}
				throw new ArgumentException("Function 'Min' requires parameter of type double");
			}
		},
		{
			"Power",
			delegate(string[] p)
			{
				ValidateInputParameters(p, "Power", 2);
				// Power("2","10") returns "1024". Non-integer exponents are allowed and follow
				// Math.Pow, so Power("-8","0.5") gives NaN.
				if (InvariantCultureUtils.TryParseDouble(p[0], out var baseValue) && InvariantCultureUtils.TryParseDouble(p[1], out var exponent))
				{
					return InvariantCultureUtils.ToInvariantString(Math.Pow(baseValue, exponent));
				}
				throw new ArgumentException("Function 'Power' requires parameter of type double");
			}
		},
		{
			"Sign",
			(string[] p) => ValidateInputAndEvaluateFunction(p, "Sign", (double input) => Math.Sign(input))
		},
		{
			"Sqr",
			(string[] p) => ValidateInputAndEvaluateFunction(p, "Sqr", (double input) => Math.Pow(input, 2.0))
		},
		{
			"Sqrt",
			(string[] p) => ValidateInputAndEvaluateFunction(p, "Sqrt", (double input) => Math.Sqrt(input))
		},
		{
			"Zero",
			(string[] p) => ValidateInputAndEvaluateFunction(p, "Zero", delegate(double input)
			{
				// Any non-zero input, negatives included, becomes 1, and zero stays 0. For
				// example, -3 gives "1".
				if (input != 0.0)
				{
					input = 1.0;
				}
				return input;
			})
		}
	};

	/// <summary>
	/// Requires exactly the given count. Extra arguments throw just as missing ones do.
	/// </summary>
	private static void ValidateInputParameters(string[] p, string functionName, int numberOfParameters)
	{
		if (p.Length != numberOfParameters)
		{
			throw new ArgumentException($"Function '{functionName}' requires {numberOfParameters} parameters.");
		}
	}

	private static void ValidateInputParametersForSingleInput(string[] p, string functionName)
	{
		if (p.Length != 1)
		{
			throw new ArgumentException("Function '" + functionName + "' requires 1 parameter.");
		}
	}

	/// <summary>
	/// Accepts one or more arguments.
	/// </summary>
	private static void ValidateInputParametersNotEmpty(string[] p, string functionName)
	{
		if (p.Length == 0)
		{
			throw new ArgumentException("Function '" + functionName + "' requires any parameter.");
		}
	}

	/// <summary>
	/// Shared by the one-argument numeric functions. Round sends halves away from zero (2.5 gives
	/// 3, -2.5 gives -3). Frac subtracts through decimal, so 1.1 gives 0.1 without a binary
	/// remainder. Int and Trunc both cut toward zero.
	/// </summary>
	private static string ValidateInputAndEvaluateFunction(string[] p, string functionName, Func<double, double> executeFunction)
	{
		ValidateInputParametersForSingleInput(p, functionName);
		if (InvariantCultureUtils.TryParseDouble(p[0], out var input))
		{
			return InvariantCultureUtils.ToInvariantString(executeFunction(input));
		}
		throw new ArgumentException("Function '" + functionName + "' requires parameter of type double");
	}

	public static bool IsSupportedFunction(string name)
	{
		return FunctionsImplementation.ContainsKey(name);
	}

	/// <summary>
	/// Throws KeyNotFoundException for a name that IsSupportedFunction would reject.
	/// </summary>
	public static string InvokeFunction(string name, string[] parameters)
	{
		return FunctionsImplementation[name](parameters);
	}
}
