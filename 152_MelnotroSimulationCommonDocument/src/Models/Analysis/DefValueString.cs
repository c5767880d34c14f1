/*
 * Pairs user-entered text with a fallback default, and ActualValue picks between the two. Copy
 * duplicates both strings into a new instance.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis
{
	public class DefValueString
	{
		public DefValueString()
		{
			Value = string.Empty;
			DefaultValue = string.Empty;
		}

		public DefValueString(string value, string defaultValue)
		{
			Value = value;
			DefaultValue = defaultValue;
		}

		public string Value { get; set; }
		public string DefaultValue { get; set; }

		public string ActualValue
		{
			get
			{
				// Both null and "" count as unset; for example, Value "" with default "1K" yields
				// "1K", and Value "2K" yields "2K".
				if (string.IsNullOrEmpty(Value))
				{
					return DefaultValue;
				}

				return Value;
			}
		}

		public DefValueString Copy()
		{
			return new DefValueString(Value, DefaultValue);
		}
	}
}
