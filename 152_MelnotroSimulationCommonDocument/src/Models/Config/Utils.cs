using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Results;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Config
{
	/// <summary>
	/// Provides configuration's level utilities methods.
	/// </summary>
	public static class Utils
	{
		/// <summary>
		/// Represents value of empty string for simulation parameters.
		/// </summary>
		private const string EmptyParamValue = " ";

		private const string ResultOp = "Operating Point";
		private const string ResultDc = "DC Sweep";
		private const string ResultTran = "Transient Analysis";
		private const string ResultAc = "AC Analysis";

		/// <summary>
		/// The delimiter is used for data parameters separation.
		/// </summary>
		private const char Delimiter = '|';

		/// <summary>
		/// Instead delimiter is used for data parameters separation.
		/// </summary>
		private const char InsteadDelimiter = '\x8e';

		/// <summary>
		/// Returns parameter value.
		/// </summary>
		/// <param name="config">Configuration value.</param>
		/// <param name="paramName">Parameter name.</param>
		/// <param name="paramValue">Parameter value.</param>
		/// <param name="replaceDelimiter">Need replace delimiters or not.</param>
		/// <returns>True - parameter exists, false - parameter does not exists.</returns>
		public static bool GetParamValue(string config, string paramName, out string paramValue, bool replaceDelimiter = true)
		{
			paramValue = string.Empty;
			if (string.IsNullOrEmpty(config))
			{
				return false;
			}

			// Settings are '|'-separated "name=value" items; a literal '|' inside a value is
			// stored as InsteadDelimiter and restored on read unless replaceDelimiter is false.
			string[] configParams = config.Split(Delimiter);
			foreach (string param in configParams)
			{
				int i = param.IndexOf('=');
				// Names match case-insensitively and the first match wins; an item without '='
				// matches by its whole text and yields an empty value.
				if (string.Equals(i != -1 ? param.Substring(0, i) : param, paramName, StringComparison.OrdinalIgnoreCase))
				{
					// "Name=" and "Name" both give an empty value, yet the method still returns
					// true.
					paramValue = i != -1 && i < param.Length - 1 ? param.Substring(i + 1) : string.Empty;
					if (replaceDelimiter)
					{
						paramValue = paramValue.Replace(InsteadDelimiter, Delimiter);
					}

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Sets parameter value.
		/// </summary>
		/// <param name="config">Configuration string.</param>
		/// <param name="paramName">Parameter name.</param>
		/// <param name="paramValue">Parameter value.</param>
		public static void SetParamValue(ref string config, string paramName, string paramValue)
		{
			// Values are escaped before the lookup below, so a stored value never contains the raw
			// delimiter; null is saved as empty.
			paramValue = paramValue?.Replace(Delimiter, InsteadDelimiter) ?? string.Empty;

			// The raw (still escaped) current value is fetched so the regex pattern matches the
			// text as it sits in the config.
			if (GetParamValue(config, paramName, out string curValue, false))
			{
				// Update simulation parameter value.
				string pattern = Regex.Escape(paramName + "=" + curValue);
				// Word boundaries keep "Gain=1" from matching inside "MaxGain=1" or "Gain=10".
				pattern = RegExpUtils.AddWordBoundaries(pattern);
				config = Regex.Replace(config, pattern, paramName + "=" + paramValue, RegexOptions.IgnoreCase);
				return;
			}

			// A missing parameter with an empty name is not appended, which would otherwise add a
			// bare "=value" item.
			if (string.IsNullOrEmpty(paramName))
			{
				return;
			}

			// Insert a new simulation parameter.
			if (!string.IsNullOrEmpty(config))
			{
				config += Delimiter;
			}

			config += paramName + "=" + paramValue;
		}

		/// <summary>
		/// Gets or sets parameter value depending a save load type.
		/// </summary>
		/// <param name="config">The configuration string.</param>
		/// <param name="paramName">Parameter name.</param>
		/// <param name="paramValue">Parameter value.</param>
		/// <param name="setter">The parameter value setter.</param>
		/// <param name="saveLoadType">Save load type.</param>
		public static void GetOrSetParam(ref string config, string paramName, string paramValue,
			Action<string> setter, ParamSaveLoadType saveLoadType)
		{
			switch (saveLoadType)
			{
				case ParamSaveLoadType.LoadProfile:
				case ParamSaveLoadType.Load:
					GetParamValue(config, paramName, out string newValue);
					// The setter runs only for a loaded value that is non-empty, not the " "
					// placeholder and differs from the current one, so a missing key keeps the
					// current value.
					if (NeedToSetParamValue(paramValue, newValue))
					{
						setter(newValue);
					}

					break;

				case ParamSaveLoadType.Save:
					SetParamValue(ref config, paramName, paramValue);
					break;
			}
		}

		/// <summary>
		/// Gets or sets parameter value depending a save load type.
		/// </summary>
		/// <param name="config">The configuration string.</param>
		/// <param name="paramName">Parameter name.</param>
		/// <param name="paramValue">Parameter value.</param>
		/// <param name="setter">Parameter value setter.</param>
		/// <param name="saveLoadType">Save load type.</param>
		public static void GetOrSetParam(ref string config, string paramName, Models.Analysis.DefValueString paramValue,
			Action<Models.Analysis.DefValueString> setter, ParamSaveLoadType saveLoadType)
		{
			// The user-entered text is stored under "<name>_UserValue" beside the actual value,
			// e.g. "Stop_UserValue=1m|Stop=0.001".
			string postfix = paramName + "_UserValue";
			switch (saveLoadType)
			{
				case ParamSaveLoadType.LoadProfile:
					// Profiles carry only the actual value, which is written into Value directly
					// without the empty check the string overload applies.
					if (GetParamValue(config, paramName, out string loadedValue))
					{
						paramValue.Value = loadedValue;
					}

					break;

				case ParamSaveLoadType.Load:
					// A saved user value takes priority; older configs without it fall back to the
					// plain parameter.
					if (GetParamValue(config, postfix, out string userValue))
					{
						paramValue.Value = userValue;
						break;
					}

					GetOrSetParam(ref config, paramName, paramValue.Value, x => paramValue.Value = x, saveLoadType);
					break;

				case ParamSaveLoadType.Save:
					SetParamValue(ref config, postfix, paramValue.Value);
					SetParamValue(ref config, paramName, paramValue.ActualValue);
					break;
			}
		}

		private static bool NeedToSetParamValue(string curValue, string newValue)
		{
			return !string.IsNullOrEmpty(newValue) && !string.Equals(newValue, EmptyParamValue)
				&& !string.Equals(newValue, curValue);
		}

		/// <summary>
		/// Returns a parameter existance.
		/// </summary>
		/// <param name="config">The configuration string.</param>
		/// <param name="paramName">The parameter name.</param>
		/// <returns>True - parameter exists, false - parameter does not exists.</returns>
		public static bool ParamExists(string config, string paramName)
		{
			return GetParamValue(config, paramName, out string _);
		}

		/// <summary>
		/// Returns existance of parameter which non empty.
		/// </summary>
		/// <param name="config">The configuration string.</param>
		/// <param name="paramName">The parameter name.</param>
		/// <returns>True - parameter exists and not empty, false - otherwise.</returns>
		public static bool IsParamValueNotEmpty(string config, string paramName)
		{
			GetParamValue(config, paramName, out string paramValue);
			return !string.IsNullOrEmpty(paramValue) && !string.Equals(paramValue, EmptyParamValue);
		}

		/// <summary>
		/// Gets or sets parameter value depending a save load type.
		/// </summary>
		/// <param name="config">The configuration string.</param>
		/// <param name="paramName">Parameter name.</param>
		/// <param name="paramValue">Parameter value.</param>
		/// <param name="setter">The parameter value setter.</param>
		/// <param name="saveLoadType">Save load type.</param>
		public static void GetOrSetParam(ref string config, string paramName, bool paramValue,
			Action<bool> setter, ParamSaveLoadType saveLoadType)
		{
			// Any text other than "True" (any case) reads back as false.
			GetOrSetParam(ref config, paramName, BoolToString(paramValue), x => setter(StringToBool(x)), saveLoadType);
		}

		/// <summary>
		/// Gets or sets parameter value depending a save load type.
		/// </summary>
		/// <param name="config">The configuration string.</param>
		/// <param name="paramName">Parameter name.</param>
		/// <param name="paramValue">Parameter value.</param>
		/// <param name="setter">The parameter value setter.</param>
		/// <param name="saveLoadType">Save load type.</param>
		public static void GetOrSetParam(ref string config, string paramName, int paramValue, Action<int> setter, ParamSaveLoadType saveLoadType)
		{
			// Unparsable text leaves the current value unchanged.
			GetOrSetParam(ref config, paramName, paramValue.ToString(), x =>
			{
				if (int.TryParse(x, out int value))
				{
					setter(value);
				}
			}, saveLoadType);
		}

		/// <summary>
		/// Gets or sets parameter value depending a save load type.
		/// </summary>
		/// <param name="config">The configuration string.</param>
		/// <param name="paramName">Parameter name.</param>
		/// <param name="paramValue">Parameter value.</param>
		/// <param name="setter">Parameter value setter.</param>
		/// <param name="saveLoadType">Save load type.</param>
		public static void GetOrSetParam(ref string config, string paramName, uint paramValue, Action<uint> setter, ParamSaveLoadType saveLoadType)
		{
			GetOrSetParam(ref config, paramName, paramValue.ToString(), x =>
			{
				if (uint.TryParse(x, out uint value))
				{
					setter(value);
				}
			}, saveLoadType);
		}

		/// <summary>
		/// Converts bool value to string.
		/// </summary>
		/// <param name="value">Value to convert.</param>
		/// <returns>Converted value.</returns>
		public static string BoolToString(bool value)
		{
			return value ? "True" : "False";
		}

		/// <summary>
		/// Converts string to bool.
		/// </summary>
		/// <param name="value">String representation.</param>
		/// <returns>Bool value.</returns>
		public static bool StringToBool(string value)
		{
			return string.Equals(value, "True", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Removes parameter from config.
		/// </summary>
		/// <param name="config">Configuration value.</param>
		/// <param name="paramName">Parameter name.</param>
		/// <returns>Result of operation.</returns>
		public static bool RemoveParam(ref string config, string paramName)
		{
			if (GetParamValue(config, paramName, out string paramValue, false))
			{
				string pattern = Regex.Escape(paramName + "=" + paramValue);
				// The first pattern removes a non-leading item together with its preceding '|';
				// the second removes a leading item and the '|' after it; the third removes a sole
				// item.
				config = Regex.Replace(config, "\\|" + pattern, string.Empty, RegexOptions.IgnoreCase);
				config = Regex.Replace(config, "^" + pattern + "\\|", string.Empty, RegexOptions.IgnoreCase);
				config = Regex.Replace(config, "^" + pattern + "$", string.Empty, RegexOptions.IgnoreCase);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the first enum member whose display string equals value exactly
		/// (case-sensitive), or defValue if none does.
		/// </summary>
		public static T GetEnumValueFromString<T>(string value, T defValue, Func<T, string> getValueStringFunction)
			where T : IConvertible
		{
			foreach (T measureType in Enum.GetValues(typeof(T)).Cast<T>())
			{
				if (getValueStringFunction(measureType).Equals(value))
				{
					return measureType;
				}
			}

			return defValue;
		}

		#region Config to enum

		public static string GetResultNameByType(this SimulationResultType resultType)
		{
			switch (resultType)
			{
				case SimulationResultType.OperationPoint:
					return ResultOp;
				case SimulationResultType.DCSweep:
					return ResultDc;
				case SimulationResultType.Transient:
					return ResultTran;
				case SimulationResultType.ACSweep:
					return ResultAc;
				default:
					return string.Empty;
			}
		}

		public static SimulationResultType GetResultTypeByName(this string resultName)
		{
			// Unknown names fall back to OperationPoint.
			return GetEnumValueFromString(resultName, SimulationResultType.OperationPoint, GetResultNameByType);
		}

		/// <summary>
		/// Order of the result is OP, DC, AC, TRAN regardless of order in the config.
		/// </summary>
		public static List<SimulationResultType> GetSimulationTypesFromConfig(string config)
		{
			List<SimulationResultType> types = new List<SimulationResultType>();

			if (AnalysisEnabled(config, "OP_Analysis"))
			{
				types.Add(SimulationResultType.OperationPoint);
			}

			if (AnalysisEnabled(config, "DC_Analysis"))
			{
				types.Add(SimulationResultType.DCSweep);
			}

			if (AnalysisEnabled(config, "AC_Analysis"))
			{
				types.Add(SimulationResultType.ACSweep);
			}

			if (AnalysisEnabled(config, "TRAN_Analysis"))
			{
				types.Add(SimulationResultType.Transient);
			}

			return types;
		}
		#endregion

		public static bool AnalysisEnabled(string config, string analysis)
		{
			return GetParamValue(config, analysis, out string enabled) && StringToBool(enabled);
		}

		/// <summary>
		/// Converts date-time to string.
		/// </summary>
		/// <param name="date">The date-time to convert.</param>
		/// <returns>String representation.</returns>
		public static string DateToString(this DateTimeOffset date)
		{
			// The "u" format is invariant, e.g. "2000-01-02 03:04:05Z", so round-tripping does not
			// depend on culture.
			return date.ToString("u", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Converts from string representanion to date-time.
		/// </summary>
		/// <param name="value">The value to parse.</param>
		/// <returns>The instance of date-time.</returns>
		public static DateTimeOffset DateFromString(this string value)
		{
			// AssumeUniversal treats the text as UTC; unparsable text yields the current local
			// time rather than failing.
			if (DateTimeOffset.TryParseExact(value,
				"u",
				CultureInfo.InvariantCulture,
				DateTimeStyles.AssumeUniversal,
				out DateTimeOffset date))
			{
				return date;
			}

			return DateTimeOffset.Now;
		}


		/// <summary>
		/// Creates a new string by removing parameters the String object with a given keyword.
		/// </summary>
		/// <param name="config">The config.</param>
		/// <param name="expressionParamPrefix">Config paramenter prefix</param>
		/// <param name="paramKeyword">Keyword, used to search config parameters to remove.</param>
		/// <returns>The StringBuilder, updated by removal of parameters with given keyword.</returns>
		public static StringBuilder RemoveExpressionParamsByKeyword(string config, string expressionParamPrefix,
			string paramKeyword)
		{
			// Copies config while dropping every item that contains paramKeyword and starts with
			// expressionParamPrefix; other items are copied unchanged.
			StringBuilder updatedConfig = new StringBuilder();

			int prevEndIndex = 0;
			// keyIndex > 0 means a keyword at position 0 is never found, and the loop stops once
			// the scan reaches the end.
			for (
				int endIndex = 0, keyIndex = config.IndexOf(paramKeyword);
				keyIndex > 0 && endIndex < config.Length;
				keyIndex = config.IndexOf(paramKeyword, endIndex))
			{
				// Locate the parameter startIndex and endIndex indexes.
				int startIndex = config.LastIndexOf(Delimiter, keyIndex, keyIndex - prevEndIndex + 1);
				if (startIndex < 0)
				{
					startIndex = prevEndIndex;
				}
				else
				{
					startIndex++;
				}

				endIndex = config.IndexOf(Delimiter, keyIndex + paramKeyword.Length);
				if (endIndex < 0)
				{
					endIndex = config.Length;
				}
				else
				{
					// endIndex includes the trailing '|', so removing the item also removes its
					// delimiter.
					endIndex++;
				}

				// Check expression parameter
				if (config.IndexOf(expressionParamPrefix, startIndex, keyIndex - startIndex) == startIndex)
				{
					// Append part between previous preserved paramerter and current
					if (startIndex > prevEndIndex)
					{
						updatedConfig.Append(config, prevEndIndex, startIndex - prevEndIndex);
					}

					// Items that fail the prefix check are not skipped here; they are copied later
					// as part of the next gap or the tail.
					prevEndIndex = endIndex;
				}
			}

			// Append tail
			if (prevEndIndex < config.Length)
			{
				updatedConfig.Append(config, prevEndIndex, config.Length - prevEndIndex);
			}

			return updatedConfig;
		}

		/// <summary>
		/// Appends the expression parameter.
		/// </summary>
		/// <param name="updatedConfig">The updated configuration.</param>
		/// <param name="expressionParamPrefix">The expression parameter prefix.</param>
		/// <param name="exprNum">The expr number.</param>
		/// <param name="paramName">Name of the parameter.</param>
		/// <param name="paramNum">The parameter number.</param>
		/// <param name="paramValue">The parameter value.</param>
		public static void AppendExpressionParam(StringBuilder updatedConfig, string expressionParamPrefix,
			string exprNum, string paramName, string paramNum, string paramValue)
		{
			// Each appended item is preceded by '|', giving
			// "|<prefix><exprNum>_<paramName><paramNum>=<value>"; the value is not escaped.
			updatedConfig.Append(Delimiter);
			updatedConfig.Append(expressionParamPrefix);
			updatedConfig.Append(exprNum);
			updatedConfig.Append("_");
			updatedConfig.Append(paramName);
			updatedConfig.Append(paramNum);
			updatedConfig.Append('=');
			updatedConfig.Append(paramValue);
		}
	}
}
