/*
 * One-way converter that turns a TPinElectrical value into its localized display name from the
 * resource strings; converting back throws NotSupportedException.
 */
using System;
using System.Windows.Data;
using System.Collections.Generic;
using EDP;
using SchLibGenerationTool.Properties;

namespace SchLibGenerationTool.WpfView.Converters
{
	class ElectricalTypeConverter : IValueConverter
	{
		/// <summary>
		/// Maps eight electrical types; a value not in this table makes the indexer in Convert
		/// throw KeyNotFoundException.
		/// </summary>
		static Dictionary<TPinElectrical, string> displayNames = new Dictionary<TPinElectrical, string>
		{
			{ TPinElectrical.eElectricHiZ, Resources.TPinElectrical_eElectricHiZ },
			{ TPinElectrical.eElectricInput, Resources.TPinElectrical_eElectricInput },
			{ TPinElectrical.eElectricIO, Resources.TPinElectrical_eElectricIO },
			{ TPinElectrical.eElectricOpenCollector, Resources.TPinElectrical_eElectricOpenCollector },
			{ TPinElectrical.eElectricOpenEmitter, Resources.TPinElectrical_eElectricOpenEmitter },
			{ TPinElectrical.eElectricOutput, Resources.TPinElectrical_eElectricOutput },
			{ TPinElectrical.eElectricPassive, Resources.TPinElectrical_eElectricPassive },
			{ TPinElectrical.eElectricPower, Resources.TPinElectrical_eElectricPower },
		};

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// The unboxing cast throws for a null value or for any value that is not a
			// TPinElectrical.
			var electricalType = (TPinElectrical)value;
			
			return displayNames[electricalType];
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
