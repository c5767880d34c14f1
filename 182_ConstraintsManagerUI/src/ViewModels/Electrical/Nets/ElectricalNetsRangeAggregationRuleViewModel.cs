/*
 * Presents the impedance, total length or delay, via count and stub length rules of one net scope
 * as string properties that a table can bind to and edit. Getters read the child rule view models
 * already registered with the base and show a not-available resource text when none exists. Each
 * setter opens an undo transaction, parses the text, fetches or creates the child rule through
 * GetOrCreateRuleViewModel and raises change notifications. AddRuleToConstraintData and
 * IsNonDefaultRuleInheritedByType both look up this scope's entry in the document's
 * ElectricalNetsConstraints map and treat the default net scope as a special case.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.Extensions;
using ConstraintsManager.UI.ViewModels.Common.Rules;
using ConstraintsManager.UI.ViewModels.Common.Rules.HighSpeed;
using ConstraintsManager.UI.ViewModels.Common.Rules.SignalIntegrity;
using ConstraintsManager.UI.ViewModels.Common.ViewModels;

namespace ConstraintsManager.UI.ViewModels.Electrical.Nets
{
	/// <summary>
	/// Range aggregation topology rule ViewModel for the Scoped Rules table in the constraints editor.
	/// </summary>
	public class ElectricalNetsRangeAggregationRuleViewModel : BaseRangeAggregationRuleViewModel
	{
		/// <summary>
		/// Document and scope identify the constraint data that rules are written into and that
		/// inheritance checks are made against.
		/// </summary>
		private readonly IConstraintDocument document;
		private readonly IScopeData scope;

		/// <summary>
		/// Initializes a new instance of the <see cref="ElectricalNetsRangeAggregationRuleViewModel"/> class.
		/// </summary>
		/// <param name="ruleInfoProvider">The current rule info provider.</param>
		/// <param name="document">The constraint document containing the scope to edit.</param>
		/// <param name="scope">The scope to edit.</param>
		/// <param name="baseServices">Represent a view model base services.</param>
		/// <param name="activeRuleType">The default rule type</param>
		public ElectricalNetsRangeAggregationRuleViewModel(IRuleInfoProvider ruleInfoProvider, IConstraintDocument document, IScopeData scope, IViewModelBaseServices baseServices, RuleType activeRuleType) : base(ruleInfoProvider, baseServices, activeRuleType)
		{
			this.document = document;
			this.scope = scope;

			// All nine editable properties are registered here; any new bound property needs to be
			// added to this list as well.
			AddTrackableProperties(nameof(MinImpedance), 
				nameof(MaxImpedance),
				nameof(MinTotalLength),
				nameof(MaxTotalLength),
				nameof(MinTotalDelay),
				nameof(MaxTotalDelay),
				nameof(UseDelayUnits),
				nameof(MaxViaCount),
				nameof(MaxStubLength));

			// Each focus command sets CurrentRuleType to the rule behind the field that received
			// focus.
			ImpedanceGotFocusCommand = new SimpleCommand(OnImpedancePropertyGotFocus);
			LengthGotFocusCommand = new SimpleCommand(OnLengthPropertyGotFocus);
			ViaCountGotFocusCommand = new SimpleCommand(OnViaCountPropertyGotFocus);
			StubLengthGotFocusCommand = new SimpleCommand(OnStubLengthPropertyGotFocus);
		}

		private IElectricalDomainRepository ElectricalRepository => Repository.ElectricalDomain;

		/// <summary>
		/// Limits the selectable rule types to the electrical nets aggregated set.
		/// </summary>
		public override Dictionary<RuleType, string> RuleTypes => EnumToStringDictionaries.ElectricalNetsAggregatedRuleTypes;

		public ICommand ImpedanceGotFocusCommand { get; }
		public ICommand LengthGotFocusCommand { get; }
		public ICommand ViaCountGotFocusCommand { get; }
		public ICommand StubLengthGotFocusCommand { get; }

		public string MinImpedance
		{
			// The null-conditional falls back to the not-available text when no impedance rule is
			// registered, so an empty cell never shows a blank or throws.
			get => TryGetRegisteredRule<MaxMinImpedanceViewModel>(RuleType.AbsoluteImpedance)?.Minimum.ToString() ?? Resources.Data_NotAvailableValue;
			set => SetMinMaxImpedanceValue(value, false);
		}

		public string MaxImpedance
		{
			get => TryGetRegisteredRule<MaxMinImpedanceViewModel>(RuleType.AbsoluteImpedance)?.Maximum.ToString() ?? Resources.Data_NotAvailableValue;
			set => SetMinMaxImpedanceValue(value, true);
		}

		public string MinTotalLength
		{
			get => TryGetRegisteredRule<LengthViewModel>(RuleType.Length)?.Minimum.ToString() ?? Resources.Data_NotAvailableValue;
			set => SetMinMaxTotalLengthValue(value, false);
		}

		public string MaxTotalLength
		{
			get => TryGetRegisteredRule<LengthViewModel>(RuleType.Length)?.Maximum.ToString() ?? Resources.Data_NotAvailableValue;
			set => SetMinMaxTotalLengthValue(value, true);
		}

		public string MinTotalDelay
		{
			// Delay limits are read from the same Length rule as the length limits, so both pairs
			// of fields always reflect one rule instance.
			get => TryGetRegisteredRule<LengthViewModel>(RuleType.Length)?.MinimumDelay.ToString() ?? Resources.Data_NotAvailableValue;
			set => SetMinMaxTotalDelay(value, false);
		}

		public string MaxTotalDelay
		{
			get => TryGetRegisteredRule<LengthViewModel>(RuleType.Length)?.MaximumDelay.ToString() ?? Resources.Data_NotAvailableValue;
			set => SetMinMaxTotalDelay(value, true);
		}

		public bool UseDelayUnits
		{
			get => TryGetRegisteredRule<LengthViewModel>(RuleType.Length)?.UseDelayUnits ?? false;
			set
			{
				// The undo description names the unit being switched to: "ps" when delay units are
				// turned on, "mm" when they are turned off.
				var context = RuleModificationContext.Create(
					string.Format(Resources.UndoCmdDesc_Electrical_TotalLengthUnits, value ? "ps" : "mm"),
					RuleInfoProvider?.GetRuleInfo(),
					RuleType.Length);

				using (UndoManager.StartTransaction(context))
				{
					// Creating the rule inside the transaction lets a single undo step revert both
					// the rule creation and the flag change.
					var rule = GetOrCreateRuleViewModel<LengthViewModel>(RuleType.Length);
					rule.UseDelayUnits = value;
					OnPropertyChanged(nameof(UseDelayUnits));
				}
			}
		}

		public string MaxViaCount
		{
			get => TryGetRegisteredRule<MaximumViaCountViewModel>(RuleType.MaximumViaCount)?.ViaCount.ToString() ?? Resources.Data_NotAvailableValue;
			set
			{
				var context = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Electrical_MaxViaCount, value), RuleInfoProvider?.GetRuleInfo(), RuleType.MaximumViaCount);
				using (UndoManager.StartTransaction(context))
				{
					// Text that is not an integer, such as "abc", leaves the rule unchanged and
					// does not create one. The notification still fires, so the binding re-reads
					// the stored value.
					if (int.TryParse(value, out int maxVia))
					{
						var rule = GetOrCreateRuleViewModel<MaximumViaCountViewModel>(RuleType.MaximumViaCount);
						rule.ViaCount = maxVia;
					}

					OnPropertyChanged(nameof(MaxViaCount));
				}
			}
		}

		public string MaxStubLength
		{
			get => TryGetRegisteredRule<StubLengthViewModel>(RuleType.StubLength)?.Length.ToString() ?? Resources.Data_NotAvailableValue;
			set
			{
				var context = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Electrical_MaxStubLength, value), RuleInfoProvider?.GetRuleInfo(), RuleType.StubLength);
				using (UndoManager.StartTransaction(context))
				{
					// Text that LengthValue cannot parse is ignored in the same way. The property
					// is still re-raised so the displayed text matches the rule again.
					if (LengthValue.TryParse(value, out LengthValue maxStubLength))
					{
						var rule = GetOrCreateRuleViewModel<StubLengthViewModel>(RuleType.StubLength);
						rule.Length = maxStubLength;
					}

					OnPropertyChanged(nameof(MaxStubLength));
				}
			}
		}

		/// <summary>
		/// Returns the class name as the rule type identifier.
		/// </summary>
		public override string RuleTypeName => nameof(ElectricalNetsRangeAggregationRuleViewModel);

		/// <summary>
		/// Maps an edited property name to the data object of the rule that backs it; the four
		/// length and delay fields and UseDelayUnits share the Length rule. Unrecognized names
		/// return null.
		/// </summary>
		public override IRuleData GetSourceObject(string propertyName)
		{
			return propertyName switch
			{
				nameof(MinImpedance) or nameof(MaxImpedance) => TryGetRegisteredRule<MaxMinImpedanceViewModel>(RuleType.AbsoluteImpedance).GetSourceObject(),
				nameof(MinTotalLength) or nameof(MaxTotalLength) or nameof(MinTotalDelay) or nameof(MaxTotalDelay) or nameof(UseDelayUnits) => TryGetRegisteredRule<LengthViewModel>(RuleType.Length).GetSourceObject(),
				nameof(MaxViaCount) => TryGetRegisteredRule<MaximumViaCountViewModel>(RuleType.MaximumViaCount).GetSourceObject(),
				nameof(MaxStubLength) => TryGetRegisteredRule<StubLengthViewModel>(RuleType.StubLength).GetSourceObject(),
				_ => null,
			};
		}

		/// <summary>
		/// Parses the text as picoseconds and sets either MaximumDelay or MinimumDelay on the
		/// shared Length rule, creating that rule on first use.
		/// </summary>
		private void SetMinMaxTotalDelay(string value, bool isMaxValue)
		{
			var description = string.Format(isMaxValue
					? Resources.UndoCmdDesc_Electrical_MaxTotalDelay
					: Resources.UndoCmdDesc_Electrical_MinTotalDelay,
				value);

			var context = RuleModificationContext.Create(description, RuleInfoProvider?.GetRuleInfo(),
				RuleType.Length);

			using (UndoManager.StartTransaction(context))
			{
				if (TimePicosecondValue.TryParse(value, out TimePicosecondValue totalDelay))
				{
					var rule = GetOrCreateRuleViewModel<LengthViewModel>(RuleType.Length);
					if (isMaxValue)
						rule.MaximumDelay = totalDelay;
					else
						rule.MinimumDelay = totalDelay;
				}

				// Both delay properties are raised because they come from the same rule, so a
				// change to one edit can affect how the other is displayed.
				OnPropertyChanged(nameof(MaxTotalDelay));
				OnPropertyChanged(nameof(MinTotalDelay));
			}
		}

		/// <summary>
		/// Mirrors SetMinMaxTotalDelay, but parses a LengthValue and writes Maximum or Minimum on
		/// the Length rule.
		/// </summary>
		private void SetMinMaxTotalLengthValue(string value, bool isMaxValue)
		{
			var description = string.Format(isMaxValue
					? Resources.UndoCmdDesc_Electrical_MaxTotalLength
					: Resources.UndoCmdDesc_Electrical_MinTotalLength,
				value);

			var context = RuleModificationContext.Create(description, RuleInfoProvider?.GetRuleInfo(),
				RuleType.Length);

			using (UndoManager.StartTransaction(context))
			{
				if (LengthValue.TryParse(value, out LengthValue totalDelay))
				{
					var rule = GetOrCreateRuleViewModel<LengthViewModel>(RuleType.Length);
					if (isMaxValue)
						rule.Maximum = totalDelay;
					else
						rule.Minimum = totalDelay;
				}

				OnPropertyChanged(nameof(MaxTotalLength));
				OnPropertyChanged(nameof(MinTotalLength));
			}
		}

		/// <summary>
		/// Parses an ElectricResistanceValue and writes Maximum or Minimum on the AbsoluteImpedance
		/// rule, raising both impedance properties afterwards.
		/// </summary>
		private void SetMinMaxImpedanceValue(string value, bool isMaxValue)
		{
			var description = string.Format(isMaxValue
					? Resources.UndoCmdDesc_Electrical_MaxImpedance
					: Resources.UndoCmdDesc_Electrical_MinImpedance,
				value);
			var context = RuleModificationContext.Create(description, RuleInfoProvider?.GetRuleInfo(),
				RuleType.AbsoluteImpedance);

			using (UndoManager.StartTransaction(context))
			{
				if (ElectricResistanceValue.TryParse(value, out ElectricResistanceValue impedance))
				{
					var rule = GetOrCreateRuleViewModel<MaxMinImpedanceViewModel>(RuleType.AbsoluteImpedance);
					if (isMaxValue)
						rule.Maximum = impedance;
					else
						rule.Minimum = impedance;
				}

				OnPropertyChanged(nameof(MaxImpedance));
				OnPropertyChanged(nameof(MinImpedance));
			}

		}

		/// <summary>
		/// Writes a rule into this scope's constraint data, and for impedance rules also hands it
		/// on to the synchronization helper.
		/// </summary>
		protected override void AddRuleToConstraintData(BaseRuleViewModel ruleVm)
		{
			// The default net scope is looked up so it is never given newly created constraint
			// data.
			IScopeData defaultScope = BaseServices.Repository.Scopes.GetDefaultScope(ScopeType.Net);

			// For a scope with no entry, data is created unless it is the default scope. For the
			// default scope with no entry, constraintData stays null and no rule is added.
			if (!document.ElectricalNetsConstraints.TryGetValue(scope, out IElectricalNetsConstraintData constraintData) && !Equals(scope, defaultScope))
			{
				constraintData = ElectricalRepository.CreateElectricalNetsConstraint(document, scope);
			}

			// Adds the rule only when its type is absent from RulesByTypeMap, so repeated calls
			// for the same type do not add it twice.
			if (constraintData is not null && !constraintData.RulesByTypeMap.ContainsKey(ruleVm.RuleType))
			{
				ElectricalRepository.AddElectricalNetsRule(document, constraintData, ruleVm.GetSourceObject());
			}

			// Only AbsoluteImpedance rules go on to ElectricalRulesSynchronizationHelper, which
			// receives the base services, document, scope and the rule's source object.
			if (ruleVm.RuleType == RuleType.AbsoluteImpedance)
			{
				ElectricalRulesSynchronizationHelper.CreateElectricalDiffPairRuleByDifferentDomainIfRequired(BaseServices, document, scope, ruleVm.GetSourceObject());
			}
		}

		/// <summary>
		/// Re-raises every bound property so the view re-reads them all from the current rules,
		/// then lets the base refresh its own state.
		/// </summary>
		public override void UpdateView()
		{
			OnPropertyChanged(nameof(MinTotalLength));
			OnPropertyChanged(nameof(MaxTotalLength));
			OnPropertyChanged(nameof(MaxStubLength));
			OnPropertyChanged(nameof(MaxViaCount));
			OnPropertyChanged(nameof(UseDelayUnits));
			OnPropertyChanged(nameof(MaxTotalDelay));
			OnPropertyChanged(nameof(MinTotalDelay));
			OnPropertyChanged(nameof(MaxImpedance));
			OnPropertyChanged(nameof(MinImpedance));

			base.UpdateView();
		}

		private void OnImpedancePropertyGotFocus() => OnRulePropertyGotFocus(RuleType.AbsoluteImpedance);
		private void OnLengthPropertyGotFocus() => OnRulePropertyGotFocus(RuleType.Length);
		private void OnViaCountPropertyGotFocus() => OnRulePropertyGotFocus(RuleType.MaximumViaCount);
		private void OnStubLengthPropertyGotFocus() => OnRulePropertyGotFocus(RuleType.StubLength);

		/// <summary>
		/// Raising CurrentRuleType after setting it lets bindings follow the field the user is
		/// working in.
		/// </summary>
		private void OnRulePropertyGotFocus(RuleType ruleType)
		{
			CurrentRuleType = ruleType;
			OnPropertyChanged(nameof(CurrentRuleType));
		}

		/// <summary>
		/// Tells whether a rule type in a non-default scope is inherited rather than set locally.
		/// </summary>
		protected override bool IsNonDefaultRuleInheritedByType(RuleType ruleType)
		{
			IScopeData defaultScope = BaseServices.Repository.Scopes.GetDefaultScope(ScopeType.Net);
			// The default scope is never treated as inheriting, so it always returns false.
			if (Equals(scope, defaultScope))
			{
				return false;
			}
			// Returns true when the scope has no constraint data, or has data without this rule
			// type. For example, a scope whose map holds only Length returns true for StubLength
			// and false for Length.
			return !document.ElectricalNetsConstraints.TryGetValue(scope, out IElectricalNetsConstraintData constraintData) ||
			       !constraintData.RulesByTypeMap.ContainsKey(ruleType);
		}

		/// <summary>
		/// Runs UpdateView, raising the property notifications for each editable field before the
		/// base refresh.
		/// </summary>
		public override void RefreshViewForUndo()
		{
			UpdateView();
		}
	}
}
