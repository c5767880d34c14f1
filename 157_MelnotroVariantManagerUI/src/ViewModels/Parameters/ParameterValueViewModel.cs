/*
 * Wraps one component parameter for a single variant, reading and writing its state through
 * GetState_ and SetState_ calls and raising change notifications; its list of choices in
 * Parameters is built lazily on first read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.Integration;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.VariantManager.UI.ViewModels.Parameters
{
	public class ParameterValueViewModel : NotifyPropertyChangedBase
	{
		#region {Fields}

		private readonly IComponentParameter componentParameter;
		private readonly IMessenger messenger;
		private ObservableCollection<string> parameters;
		private bool isSuppressChangeValue;
		#endregion

		#region {Constructors}

		public ParameterValueViewModel(IComponentParameter componentParameter, IMessenger messenger)
		{
			this.componentParameter = componentParameter;
			this.messenger = messenger;
		}
		#endregion

		#region {Public Properties}

		public string OriginalValue => componentParameter?.GetState_OriginalValue();

		public string Value
		{
			get => componentParameter?.GetState_Value();
			set
			{
				// A set made while another set on this instance is still running, for example from
				// a change handler, is dropped rather than recursing.
				if (isSuppressChangeValue)
					return;

				isSuppressChangeValue = true;
				try
				{
					// Only differences beyond case count: setting "abc" over "ABC" stores nothing
					// and raises no events.
					if (!string.Equals(Value, value, StringComparison.OrdinalIgnoreCase))
					{
						componentParameter?.SetState_Value(value);
						OnPropertyChanged(nameof(Value));
						OnPropertyChanged(nameof(IsValueDifferentFromOrigin));
					}
				}
				finally
				{
					isSuppressChangeValue = false;
				}
			}
		}

		public bool IsFittedVariant => componentParameter?.GetState_IsFittedVariant() ?? false;

		public bool IsNotFittedVariant => componentParameter?.GetState_IsNotFittedVariant() ?? false;

		/// <summary>
		/// Null and empty text count as equal here, and a parameter reported as not fitted never
		/// counts as changed.
		/// </summary>
		public bool IsValueDifferentFromOrigin => componentParameter?.GetState_IsNotFittedVariant() != true &&
												 !string.Equals(Value ?? string.Empty, OriginalValue ?? string.Empty, StringComparison.OrdinalIgnoreCase);

		public bool IsReadOnly => !(componentParameter?.GetState_IsEditable() ?? false);
		public bool IsEntity => componentParameter?.GetState_ParameterType() == VariantParameterType.Vault;

		public ObservableCollection<string> Parameters
		{
			get
			{
				// The list is cached after the first read, so later changes to Value or to the
				// entities do not refresh it.
				if (parameters != null)
					return parameters;

				if (IsEntity)
				{
					LoadParameters();
				}
				else
				{
					parameters = new ObservableCollection<string> { Value };
				}

				return parameters;
			}
		}

		#endregion

		#region {Private methods}

		private void LoadParameters()
		{
			var valueSet = new HashSet<string>();
			for (int i = 0, cnt = componentParameter.GetState_ParameterEntitiesCount(); i < cnt; i++)
			{
				var parameter = componentParameter.GetState_ParameterEntity(i);
                if (parameter != null)
				valueSet.Add(parameter);
			}
			// A non-empty current value missing from the entities is added, so the shown value
			// stays selectable. Duplicates collapse in the set, whose enumeration order is not
			// guaranteed.
			if (!string.IsNullOrEmpty(Value) && !valueSet.Contains(Value))
				valueSet.Add(Value);
			parameters = new ObservableCollection<string>(valueSet);
			OnPropertyChanged(nameof(Parameters));
        }
		#endregion

		#region Overrides of Object

		/// <summary>Returns a string that represents the current object.</summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString() => Value;

		#endregion
	}
}
