/*
 * Shows an impedance profile's name for a rule property, computed lazily once on first read. When
 * the profile is not marked as changed or the rule is empty, it shows the parent rule's display
 * value for the same property instead.
 */
using System;
using Melnotro.Controls.Wpf;
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Models.Presenters
{
	public class DisplayValueWidthImpedanceProfile : NotifyPropertyChangedBase, IDisplayValue
	{
		private readonly Lazy<string> factoryDisplayValue;
		private readonly string property;

		public DisplayValueWidthImpedanceProfile(BaseRule rule, ImpedanceProfile impedanceProfile, bool isChanged, string propertyName)
		{
			this.factoryDisplayValue = new Lazy<string>(() => this.GetDisplayValue(impedanceProfile, isChanged));
			Rule = rule;
			this.property = propertyName;
		}

		private string GetDisplayValue(ImpedanceProfile impedanceProfile, bool isChanged)
		{
			// An unchanged profile shows the inherited text even when impedanceProfile is set.
			if (!isChanged || this.Rule.IsEmpty)
			{
				return this.GetNotDefinedValue();
			}

			
			// A null profile gives an empty string.
			return $"{impedanceProfile?.Name ?? string.Empty}";
		}

		public string Value => this.factoryDisplayValue.Value;

		public BaseRule Rule { get; }

		public bool IsEmpty => this.Rule?.IsEmpty ?? true;

		public override string ToString()
		{
			return this.Value;
		}

		private string GetNotDefinedValue()
		{
			// Falls back to the parent's display value whenever a parent exists; with no parent
			// the text is empty.
			if (this.Rule?.ParentRule != null)
			{
				return this.Rule.ParentRule.GetDisplayValue(this.property)?.Value ?? string.Empty;
			}

			return string.Empty;
		}
	}
}
