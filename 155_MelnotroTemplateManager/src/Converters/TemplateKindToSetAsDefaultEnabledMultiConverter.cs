/*
 * Decides whether set-as-default is enabled from five bound values, in this order: busy flag,
 * template kind, location, is-default flag and vault support. It returns false when fewer than
 * five values arrive, when busy is true, or when the kind is in
 * Consts.DisabledForSetAsDefaultKinds. Otherwise it needs vault support plus either a server
 * location or the default flag. For example tkSchematic, Local, default true and vault true gives
 * true, while tkBOM with the same values gives false. Each slot is cast directly, so a value of
 * another type throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using Melnotro.TemplateManager.Common;
using RT = RT_Workspace;

namespace Melnotro.TemplateManager.Converters
{
	public class TemplateKindToSetAsDefaultEnabledMultiConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (values.Length < 5)
			{
				return false;
			}

			var isBusy = (bool)values[0];
			if (isBusy)
			{
				return false;
			}

			var kind = (RT.TTemplateKind)values[1];
			var kindDisabled = Consts.DisabledForSetAsDefaultKinds.Contains(kind);
			var location = (TemplateLocation)values[2];
			var isDefaultTemplate = (bool)values[3];
			var vaultSupport = (bool)values[4];

			return !kindDisabled && vaultSupport && (location == TemplateLocation.Server || location == TemplateLocation.ServerAndLocal || isDefaultTemplate);
		}

		#pragma warning disable SA1201, SA1516, SA1636, RS0016
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			return null;
		}
		#pragma warning restore SA1201, SA1516, SA1636, RS0016
	}
}
