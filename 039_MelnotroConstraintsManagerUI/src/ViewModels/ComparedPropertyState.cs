/*
 * An immutable result of comparing one property with its original: its name, whether it differs,
 * and the original value. The shared NotDifferent and Different instances have an empty name and a
 * null original value.
 */
using Melnotro.Controls.Wpf;

namespace Melnotro.ConstraintsManager.UI.ViewModels
{
	public class ComparedPropertyState : NotifyPropertyChangedBase
	{
		public static ComparedPropertyState NotDifferent { get; } = new ComparedPropertyState(string.Empty, false, null);
		public static ComparedPropertyState Different { get; } = new ComparedPropertyState(string.Empty, true, null);

		public string PropertyName { get; }
		public bool IsDifferent { get; }
		public object OriginalValue { get; }

		public ComparedPropertyState(string propertyName, bool isDifferent, object originalValue)
		{
			IsDifferent = isDifferent;
			OriginalValue = originalValue;
			PropertyName = propertyName;
		}
	}
}
