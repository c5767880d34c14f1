/*
 * Builds and hands out constraint rule objects found by reflection. On first use it scans the
 * assembly that declares BaseRule for exported, non-abstract subclasses marked with
 * ExportRuleAttribute. It creates one prototype of each with default rule data and records, by
 * rule type, the prototype, its CLR type and the design scopes that its supported scope groups map
 * to. Later calls create fresh rule instances from the prototype types and wire in services
 * resolved lazily from the Autofac lifetime scope. Queries about titles and design scopes read
 * these cached tables.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Attributes;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using System;
using System.Reflection;
using Melnotro.ConstraintsManager.ScopeHierarchy;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Violation;
using Autofac;

namespace Melnotro.ConstraintsManager.UI.Services
{
	public class RuleModelService : IRuleModelService
	{
		/// <summary>
		/// One prototype per rule type, built once; GetAvailableRuleCollection returns these
		/// instances directly, while the create methods make new ones.
		/// </summary>
		private Dictionary<RuleType, BaseRule> PatternRules { get; set; }
		private Dictionary<RuleType, Type> RuleTypeCollection { get; set; }
		
		private Dictionary<RuleType, List<ScopeType>> RuleInDesignScopeCollection { get; set; }
		
		protected IDocumentDefaultsService DocumentDefaultsService
		{
			// Resolved from the container on first read and cached in the field; the other service
			// properties below follow the same pattern.
			get => documentDefaultsService ??= container.Resolve<IDocumentDefaultsService>();
		}
		protected IEditingService EditingService
		{
			get => editingService ??= container.Resolve<IEditingService>();
		}
		protected IValidationService ValidationService
		{
			get => validationService ??= container.Resolve<IValidationService>();
		}
		protected IViolationService ViolationService
		{
			get => violationService ??= container.Resolve<IViolationService>();
		}

		protected IScopeHierarchyService ScopeHierarchyManager
		{
			get => scopeHierarchyManager ??= container.Resolve<IScopeHierarchyService>();
		}
		
		/// <summary>
		/// Expands scope groups into concrete scope types; for example, Layers and Net give Layer,
		/// MasterLayer, Net and NetClass. A group without a case adds nothing, and a repeated group
		/// adds its scopes again.
		/// </summary>
		private static List<ScopeType> GetScopeTypeBySupportedGroups(List<ScopeGroupType> ruleSupportedScopeGroups)
		{
			var scopeList = new List<ScopeType>();
			foreach (var scopeGroup in ruleSupportedScopeGroups)
			{
				switch (scopeGroup)
				{
					case ScopeGroupType.Board:
						scopeList.Add(ScopeType.Board);
						break;
					case ScopeGroupType.Layers:
						scopeList.Add(ScopeType.Layer);
						scopeList.Add(ScopeType.MasterLayer);
						break;
					case ScopeGroupType.Net:
						scopeList.Add(ScopeType.Net);
						scopeList.Add(ScopeType.NetClass);
						break;
					case ScopeGroupType.Component:
						scopeList.Add(ScopeType.Component);
						scopeList.Add(ScopeType.ComponentClass);
						break;
					case ScopeGroupType.Pads:
						scopeList.Add(ScopeType.Pad);
						scopeList.Add(ScopeType.PadClass);
						break;
					case ScopeGroupType.NetObjects:
						scopeList.Add(ScopeType.Via);
						scopeList.Add(ScopeType.ViaClass);
						break;
				}
			}

			return scopeList;
		}

		private void FillRuleCollection()
		{
			// A null PatternRules marks the tables as not yet built; they are built once, and
			// every query method calls this first.
			if (PatternRules == null)
			{
				PatternRules = new Dictionary<RuleType, BaseRule>();
				RuleTypeCollection = new Dictionary<RuleType, Type>();
				RuleInDesignScopeCollection = new Dictionary<RuleType, List<ScopeType>>();
				var type = typeof(BaseRule);
				foreach (var t in type.Assembly.GetExportedTypes().Where(p => type.IsAssignableFrom(p) && !p.IsAbstract && Attribute.IsDefined(p, typeof(ExportRuleAttribute))).ToArray())
				{
					// Each exported type needs a public parameterless constructor for
					// Activator.CreateInstance.
					var baseRule = (BaseRule)Activator.CreateInstance(t);
					IRuleData ruleData = baseRule.CreateDefaultRuleData(false);
					baseRule.AddRuleData(ruleData);
					// Types whose default data leave RuleData null are left out of all three
					// tables; if two types report the same RuleType, the one found later replaces
					// the earlier.
					if (baseRule.RuleData != null)
					{
						PatternRules[baseRule.RuleData.RuleType] = baseRule;
						RuleTypeCollection[baseRule.RuleData.RuleType] = t;
						RuleInDesignScopeCollection[baseRule.RuleData.RuleType] = GetScopeTypeBySupportedGroups(baseRule.SupportedScopeGroups);
					}
				}
			}
		}
		
		public IEnumerable<KeyValuePair<RuleType, Type>> GetAllRuleTypes()
		{
			FillRuleCollection();
			return RuleTypeCollection;
		}

		public IEnumerable<BaseRule> CreateRuleCollection(Predicate<BaseRule> filter = null, Action<BaseRule> callBack = null, bool createDataModel = true)
		{
			FillRuleCollection();
			List<BaseRule> ruleCollection = new List<BaseRule>();
			foreach (var pair in PatternRules)
			{
				// The filter is applied to the prototype, but a new instance of the prototype's
				// type is what gets added.
				if (filter == null || filter(pair.Value))
				{
					var rule = CreateRule(pair.Value.GetType(), createDataModel);
					if (callBack != null)
					{
						// The callback runs on every property change of the new rule and receives
						// the sender cast to BaseRule.
						rule.PropertyChanged += (sender, args) => callBack(sender as BaseRule);
					}

					ruleCollection.Add(rule);
				}
			}

			return ruleCollection;
		}
		
		public IEnumerable<BaseRule> GetAvailableRuleCollection()
		{
			FillRuleCollection();
			return PatternRules.Values;
		}

		public BaseRule CreateRuleByType(RuleType ruleType, bool createDataModel)
		{
			FillRuleCollection();
			// A rule type that was never registered makes the dictionary indexer throw
			// KeyNotFoundException, and GetRuleTitleByRuleType behaves the same way.
			var rule = PatternRules[ruleType];
			return CreateRule(rule.GetType(), createDataModel);
		}

		public string GetRuleTitleByRuleType(RuleType ruleType)
		{
			FillRuleCollection();
			return PatternRules[ruleType]?.Title;
		}

		private BaseRule CreateRule(Type ruleType, bool createDataModel = true)
		{
			BaseRule rule = (BaseRule)Activator.CreateInstance(ruleType);
			// Services are injected before any rule data is created, so the data is added to a
			// rule that already holds them.
			rule.InitializeServices(DocumentDefaultsService, EditingService, ValidationService, ViolationService);
			if (createDataModel)
			{
				IRuleData ruleData = rule.CreateDefaultRuleData(false);
				rule.AddRuleData(ruleData);
			}
			return rule;
		}
		public bool IsInDesignScope(RuleType ruleType, ScopeType scope)
		{
			FillRuleCollection();
			// Unknown rule types give false instead of throwing.
			if (RuleInDesignScopeCollection.ContainsKey(ruleType))
			{
				return RuleInDesignScopeCollection[ruleType].Contains(scope);
			}

			return false;
		}

		public IDocumentDefaultsService GetDefaultService()
		{
			return DocumentDefaultsService;
		}

		public IScopeHierarchyService GetScopeHierarchyManager()
		{
			return ScopeHierarchyManager;
		}
		
		public bool IsInDesign(RuleType ruleType)
		{
			FillRuleCollection();
			// A rule counts as in design only when it maps to at least one scope type, so a rule
			// whose groups all lack a case in GetScopeTypeBySupportedGroups is excluded.
			return (RuleInDesignScopeCollection.ContainsKey(ruleType) && RuleInDesignScopeCollection[ruleType].Count > 0);
		}

		private ILifetimeScope container;

		public RuleModelService(ILifetimeScope container)
		{
			this.container = container;
		}

		private IDocumentDefaultsService documentDefaultsService;

		private IEditingService editingService;

		private IValidationService validationService;

		private IViolationService violationService;

		private IScopeHierarchyService scopeHierarchyManager;
	}
}
