/*
 * Connects the advanced constraints view to an IConstraintDocument. It builds
 * AdvancedConstraintModel lists through a model builder and sends most edits through the document
 * and data editors of IEditingService. Services come from the Autofac lifetime scope on first
 * property access and are cached in fields, so the container must stay alive while the repository
 * is in use. Priorities, custom expression scopes and rule types are worked out again from the
 * document on each call by rebuilding the models. Named custom scopes can also be exported to and
 * imported from XML files picked through DevExpress file dialogs.
 */
namespace Melnotro.ConstraintsManager.UI.Repositories.Advanced
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using global::Infrastructure.Messaging.Interfaces;
    using Abstractions;
    using Abstractions.DataModel;
    using Autofac;
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.UI;
    using Helpers;
    using Implementation.Constraints;
    using Implementation.Parsers;
    using Implementation.Scopes;
    using Infrastructure.Repositories;
    using Models;
    using Models.Advanced;
    using Controls.Wpf;
    using Models.Rules;
    using Validation.Interfaces;
    using Violation;
    using Messages;
    using Services;
    using Services.Advanced;

    /// <summary>
    /// Holds the document it edits and the lifetime scope that supplies its services. All other
    /// collaborators are resolved lazily and kept for the life of the repository.
    /// </summary>
    public class AdvancedRepository : BaseRepository<AdvancedConstraintModel>
    {
        /// <summary>
        /// Description and pattern pairs separated by '|'. The open and save dialogs share this
        /// filter, so imports and exports offer the same choices.
        /// </summary>
        private const string CustomScopeOpenSaveDialogFilter = "Scope Database (*.xml)|*.xml|All files (*.*)|*.*";
        private const string CustomScopeDefaultExt = "*.xml";
        private readonly IConstraintDocument document;
        private readonly ILifetimeScope container;
        private IOpenFileDialogService openFileDialogService;
        private ISaveFileDialogService saveFileDialogService;
        private global::Infrastructure.Messaging.Interfaces.IMessenger messenger;
        private AdvancedRuleModelBuilder modelBuilder;
        private IRuleModelService ruleService;
        private IEditingService editingService;
        private IValidationService validationService;
        private IViolationService violationService;

        public AdvancedRepository(IConstraintDocument document, ILifetimeScope container)
        {
            this.document = document;
            this.container = container;
        }

        /// <summary>
        /// Resolved on first use and then cached. RaiseDocumentChanged still uses '?.', so a null
        /// here only skips the change message.
        /// </summary>
        protected global::Infrastructure.Messaging.Interfaces.IMessenger Messenger => this.messenger ?? (this.messenger = container.Resolve<global::Infrastructure.Messaging.Interfaces.IMessenger>());

        /// <summary>
        /// The 'as' cast gives null if the registered IModelBuilder&lt;AdvancedConstraintModel&gt;
        /// is not an AdvancedRuleModelBuilder. Every member that calls ModelBuilder would then
        /// throw NullReferenceException.
        /// </summary>
        protected AdvancedRuleModelBuilder ModelBuilder
            => this.modelBuilder ?? (this.modelBuilder = this.container.Resolve<IModelBuilder<AdvancedConstraintModel>>() as AdvancedRuleModelBuilder);

        protected IRuleModelService RuleService
            => this.ruleService ?? (this.ruleService = this.container.Resolve<IRuleModelService>());

        protected IEditingService EditingService
            => this.editingService ?? (this.editingService = this.container.Resolve<IEditingService>());

        protected IValidationService ValidationService
            => this.validationService ?? (this.validationService = this.container.Resolve<IValidationService>());

        protected IViolationService ViolationService
            => this.violationService ?? (this.violationService = this.container.Resolve<IViolationService>());

        /// <summary>
        /// Builds a new set of models from the document on every call. Changes made to models from
        /// an earlier call are only seen here if they were written to the document.
        /// </summary>
        public override AdvancedConstraintModel[] GetItems()
        {
            return ModelBuilder.Build(this.document).ToArray();
        }

        public AdvancedConstraintModel[] GetItems(AdvancedRuleTypeModel ruleTypeModel)
        {
            return ModelBuilder.Build(this.document, ruleTypeModel.RuleType).ToArray();
        }

        /// <summary>
        /// Gives every managed model the same BasePriority, equal to the number of custom rules of
        /// this rule type, and numbers the models from 1 in enumeration order. With 3 custom rules
        /// and two managed models, both get BasePriority 3, and InternalPriority becomes 1 and 2.
        /// </summary>
        public void ReCalculateManagedOrders(AdvancedRuleTypeModel currentRuleType, IEnumerable<ManagedAdvancedConstraintModel> rules)
        {
            // A rule type with no CustomRules entry gives a base of 0 instead of a
            // KeyNotFoundException.
            uint basePriority = (uint)(this.document.CustomRules.ContainsKey(currentRuleType.RuleType) ? this.document.CustomRules[currentRuleType.RuleType].Count : 0);
            uint internalPriority = 0;
            foreach (var managedAdvancedConstraintModel in rules)
            {
                managedAdvancedConstraintModel.BasePriority = basePriority;
                managedAdvancedConstraintModel.InternalPriority = ++internalPriority;
            }
        }

        /// <summary>
        /// Renumbers the non-custom constraints from 1 and keeps their current relative order.
        /// Custom models are left out and keep their priority.
        /// </summary>
        public void ReCalculateOrders(IReadOnlyList<AdvancedConstraintModel> constraints)
        {
            // Called before any property is set, as RemoveCustomScope also does before its edits.
            this.EditingService.CheckTransaction();

            // Sorting by the existing Priority keeps the order the user sees. The array is a
            // snapshot, so the assignments below cannot change the order during iteration.
            var items = constraints.Where(x => !x.IsCustomModel).OrderBy(x => x.Priority).ToArray();
            uint priority = 0;
            foreach (var model in items)
            {
                // A managed model takes the counter's current value without raising it. For
                // non-managed A(5), managed M(6) and non-managed B(9), the result is A=1,
                // M.BasePriority=1 and B=2.
                if (model.IsManaged)
                {
                    // Managed models get their BasePriority through SetWeakProperty. Non-managed
                    // models get Priority by direct assignment on the next line.
                    this.EditingService.SetWeakProperty<ManagedAdvancedConstraintModel, uint>((ManagedAdvancedConstraintModel)model, priority, obj => obj.BasePriority);
                    continue;
                }
                model.Priority = ++priority;
            }
        }

        public override void Add(AdvancedConstraintModel model)
        {
            this.EditingService.ConstraintDocumentEditor.AddConstraint(this.document, model.Source);
        }

        /// <summary>
        /// Returns true only when something was removed. Returns false for a model that is neither
        /// a managed default nor a constraint of the document, and for a managed model that has no
        /// rule data.
        /// </summary>
        public override bool Delete(AdvancedConstraintModel model)
        {
            // A managed model whose source is the DefaultSet first removes the default for its
            // rule type, then removes its rule data from the constraint.
            if (model.IsManaged && Equals(this.document.DefaultSet, model.Source))
            {
                if (model.Rule?.RuleData == null)
                    return false;
                this.RuleService.GetDefaultService().RemoveDefaultForRule(model.Rule.RuleData.RuleType);
                model.Rule?.RemoveRuleDataFromConstraint(model.Rule.RuleData, true);
                return true;
            }
            if (this.document.Constraints.Contains(model.Source))
            {
                // A managed model in an ordinary constraint removes only its rule data and keeps
                // the constraint. A non-managed model removes the whole constraint.
                if (model.IsManaged)
                {
                    if (model.Rule?.RuleData == null)
                        return false;
                    model.Rule?.RemoveRuleDataFromConstraint(model.Rule.RuleData, true);
                }
                else
                {
                    this.EditingService.ConstraintDocumentEditor.RemoveConstraint(this.document, model.Source);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Groups the default rules by RuleClassType and sorts each group by Title. Each group gets
        /// an order of the enum value times 100, and each rule gets an index from 0 within its
        /// group. A class value of 2 with titles "B" and "A" gives GroupOrder 200, with "A" at 0
        /// and "B" at 1.
        /// </summary>
        public AdvancedRuleTypeModel[] GetRuleTypes()
        {
            var result = new List<AdvancedRuleTypeModel>();
            var modelRules = this.ModelBuilder.GetDefaultRuleCollection();
            var groupByRuleClassType = modelRules
                .GroupBy(x => x.RuleClassType)
                .ToDictionary(x => x.Key,
                    x => x.ToList().OrderBy(r => r.Title).ToList());
            foreach (var collection in groupByRuleClassType)
            {
                var groupBy = EnumHelper.GetDisplayValue(collection.Key);
                int groupOrder = (int)collection.Key * 100;

                int orderInClass = 0;
                foreach (var rule in collection.Value)
                {
                    var model = new AdvancedRuleTypeModel(rule.Name, rule.Title, groupBy, rule.RuleData.RuleType, collection.Key, this.document)
                    {
                        IsBinaryRule = rule.IsBinaryRule,
                        GroupOrder = groupOrder,
                        OrderInGroup = orderInClass
                    };
                    result.Add(model);
                    orderInClass++;
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Writes a given expression into the scope data through the editing service, so the change
        /// goes through the same editing path as other edits.
        /// </summary>
        public void SetExpression(AdvancedScopeExpressionModel model, string newExpression)
        {
            this.EditingService.SetProperty(model.Data, newExpression, obj => obj.Expression);
        }

        /// <summary>
        /// Writes the model's current Expression back to its data, for when the model text was
        /// edited without going through SetExpression.
        /// </summary>
        public void ApplyExpression(AdvancedScopeExpressionModel model)
        {
            this.EditingService.SetProperty(model.Data, model.Expression, obj => obj.Expression);
        }

        /// <summary>
        /// Lists the document's expression custom scopes. Scopes already used by a constraint reuse
        /// that constraint's model and are marked Used. Other scopes get a new model that counts as
        /// Used only when it is a default scope.
        /// </summary>
        public AdvancedScopeExpressionModel[] GetCustomScopes(bool namedOnly = false)
        {
            var constraintModels = ModelBuilder.Build(this.document).ToArray();
            var fromScopeModels = constraintModels.Where(x => x.FromScope != null).Select(x => x.FromScope);
            var toScopeModels = constraintModels.Where(x => x.ToScope != null).Select(x => x.ToScope);

            // Union removes duplicates by the models' equality, so a model used as both the From
            // and the To scope is only searched once.
            var allConstrainScopeModels = fromScopeModels.Union(toScopeModels).ToArray();

            var result = new List<AdvancedScopeExpressionModel>();
            foreach (var customScope in this.document.CustomScopes.OfType<ExpressionScopeData>())
            {
                if (namedOnly && !customScope.IsNamedExpression)
                    continue;

                // Matches by data reference, not by expression text.
                var allreadyExisted = allConstrainScopeModels.FirstOrDefault(x => x.Data == customScope);
                if (allreadyExisted != null)
                {
                    allreadyExisted.Used = true;
                    result.Add(allreadyExisted);
                    continue;
                }
                result.Add(new AdvancedScopeExpressionModel(customScope, this.EditingService){ Used = customScope.IsDefault });
            }
            return result.ToArray();
        }

        /// <summary>
        /// Links every constraint whose From or To expression text equals the named scope's
        /// expression to that scope. The two sides are checked on their own, so one constraint can
        /// have both replaced.
        /// </summary>
        public void ReplaceScopeToNamedScope(AdvancedScopeExpressionModel model)
        {
            foreach (var defaultModel in ModelBuilder.Build(this.document))
            {
                if (defaultModel.FromScope?.Expression == model.Expression)
                {
                    defaultModel.SetFromScope(model);
                }
                if (defaultModel.ToScope?.Expression == model.Expression)
                {
                    defaultModel.SetToScope(model);
                }
            }
        }

        /// <summary>
        /// Before the scope is removed from the document, each constraint that references its data
        /// gets a new scope model with the same name and expression. The constraint keeps its
        /// expression after the shared scope is gone.
        /// </summary>
        public void RemoveCustomScope(AdvancedScopeExpressionModel model)
        {
            this.EditingService.CheckTransaction();

            foreach (var defaultRules in ModelBuilder.Build(this.document))
            {
                if (defaultRules.FromScope?.Data == model.Data)
                {
                    defaultRules.FromScope = this.CreateNewExpression(model.Name, model.Expression);
                }
                if (defaultRules.ToScope?.Data == model.Data)
                {
                    defaultRules.ToScope = this.CreateNewExpression(model.Name, model.Expression);
                }
            }

            this.EditingService.ConstraintDocumentEditor.RemoveCustomScope(this.document, model.Data);
        }

        public void AddCustomScope(AdvancedScopeExpressionModel newModel)
        {
            this.EditingService.ConstraintDocumentEditor.AddCustomScope(this.document, newModel.Data);
        }

        /// <summary>
        /// Both dialog services are created on first access with their validation settings, and the
        /// same instance is reused after that.
        /// </summary>
        public IOpenFileDialogService OpenFileDialogService => this.openFileDialogService ?? (this.openFileDialogService = GetOpenDialogService());

        private IOpenFileDialogService GetOpenDialogService()
        {
            var service = new OpenFileDialogService
            {
                ValidateNames = true,
                CheckFileExists = true,
                CheckPathExists = true,
                Filter = CustomScopeOpenSaveDialogFilter
            };

            return service;
        }

        public ISaveFileDialogService SaveFileDialogService => this.saveFileDialogService ?? (this.saveFileDialogService = GetSaveDialogService());

        private ISaveFileDialogService GetSaveDialogService()
        {
            var service = new SaveFileDialogService
            {
                ValidateNames = true,
                CheckPathExists = true,
                DefaultExt = CustomScopeDefaultExt,
                Filter = CustomScopeOpenSaveDialogFilter
            };
            return service;
        }

        private void RaiseDocumentChanged()
        {
            this.Messenger?.Send(new DocumentDataChangedMessage(this, true));
        }

        /// <summary>
        /// Adds every non-default CustomScope element of the chosen XML file as a named expression
        /// scope. A name that clashes with an existing scope is replaced by a generated unique
        /// name.
        /// </summary>
        public void ImportCustomScopes()
        {
            if (this.OpenFileDialogService.ShowDialog() && this.OpenFileDialogService.File is FileInfoWrapper file)
            {
                // A file name that is empty or does not exist ends the import silently, with no
                // error message.
                if (string.IsNullOrEmpty(file.GetFullName()) || !System.IO.File.Exists(file.GetFullName()))
                    return;

                try
                {
                    using (var xmlStream = XmlReader.Create(file.GetFullName()))
                    {
                        // Only the direct CustomScope children of the root element are read. The
                        // element's text becomes the expression.
                        var xAttributes = XElement.Load(xmlStream);
                        var customScopes = xAttributes.Elements("CustomScope");
                        foreach (var scope in customScopes)
                        {
                            var value = scope.Value;
                            var name = (string)scope.Attribute("Name");
                            // IsUserDefined and IsDefault count as false when the attribute is
                            // missing. A value that cannot be parsed as bool throws and ends up in
                            // the catch below.
                            var isUserDefined = (bool?)scope.Attribute("IsUserDefined") ?? false;
                            if ((bool?)scope.Attribute("IsDefault") ?? false)
                                continue;

                            if (this.document.CustomScopes.Any(x => x.Name == name))
                            {
                                name = this.RuleService.GetDefaultService().GenerateUniqueScopeName(name);
                            }
                            this.document.AddCustomScope(new ExpressionScopeData(name, value, isUserDefined, false) { IsNamedExpression = true });
                        }
                    }
                    // The change message is sent only after all elements were processed. After an
                    // exception it is not sent.
                    this.RaiseDocumentChanged();
                }
                catch (System.Exception ex)
                {
                    // Any exception from reading, parsing or adding is reported to the user in a
                    // message box and not rethrown.
                    MessageBox.ShowError("Can't import custom scopes.\n Error: " + ex.Message, "Error");
                }
            }
        }

        public string GenerateUniqueScopeName()
        {
            return this.RuleService.GetDefaultService().GenerateUniqueScopeName("Custom Scope");
        }

        /// <summary>
        /// Writes every named expression scope as a CustomScope element with Identity, Name,
        /// IsUserDefined and IsDefault attributes. Import reads back Name, IsUserDefined and
        /// IsDefault, and skips the scopes marked default.
        /// </summary>
        public void ExportCustomScopes()
        {
            // The field is non-null here because the property on the left side of '&&' has already
            // created it.
            if (this.SaveFileDialogService.ShowDialog() && this.saveFileDialogService.File is FileInfoWrapper file)
            {
                if (string.IsNullOrEmpty(file.GetFullName()))
                    return;

                var xDoc = new XElement("CustomScopes", this.document
                   .CustomScopes
                   .Where(x => x.IsNamedExpression)
                   .Select(scope => new XElement("CustomScope", scope.Expression,
                            new XAttribute("Identity", scope.Identity.ToString()),
                            new XAttribute("Name", scope.Name),
                            new XAttribute("IsUserDefined", scope.IsUserDefined),
                            new XAttribute("IsDefault", scope.IsDefault)
                   )));
                try
                {
                    // The using declaration disposes the writer at the end of the try block, which
                    // flushes the file. Write errors are caught below.
                    using var xmlWriter = XmlWriter.Create(file.GetFullName());
                    xDoc.Save(xmlWriter);
                }
                catch (System.Exception ex)
                {
                    MessageBox.ShowError("Can't export custom scopes.\n Error: " + ex.Message, "Error");
                }
            }
        }

        /// <summary>
        /// Builds a constraint that is not yet in the document. It has one new rule of the chosen
        /// type, set up as an advanced scope rule, and a scope group named with the default rule
        /// name. The From scope is a named "All" expression. A To scope is added only for binary
        /// rules.
        /// </summary>
        public AdvancedConstraintModel CreateNew(AdvancedRuleTypeModel currentRuleType)
        {
            var rule = this.RuleService.CreateRuleByType(currentRuleType.RuleType, true);
            rule.IsAdvancedRule = true;
            rule.GroupType = ScopeGroupType.Scope;

            rule.ViewType = ConstraintsViewType.Advanced;

            var newConstraint = new AdvancedConstraintModel(new ConstraintData(
                new ScopeGroupData(
                    RuleService.GetDefaultService().GetDefaultRuleName(currentRuleType.RuleType),
                    ScopeGroupType.Scope, false, false, false), new List<IRuleData> { rule.RuleData }), this.EditingService, this.ValidationService, this.ViolationService, rule);
            newConstraint.SetFromScope(this.CreateNewExpression("All", "All"));
            if (currentRuleType.IsBinaryRule)
                newConstraint.SetToScope(this.CreateNewExpression("All", "All"));
            return newConstraint;
        }

        /// <summary>
        /// Turns a managed model into an advanced constraint. It copies the first rule's data and
        /// takes the From and To expressions parsed from the managed source. It returns null when
        /// the managed model has no rules.
        /// </summary>
        public AdvancedConstraintModel CreateFromManaged(ManagedAdvancedConstraintModel managedModel, AdvancedRuleTypeModel currentRuleType)
        {
            var models = managedModel
                        .Rules.FirstOrDefault();
            if (models == null)
                return null;

            var parser = new ScopeGroupExpressionParser();
            var rule = RuleService.CreateRuleByType(currentRuleType.RuleType);
            rule.IsAdvancedRule = true;
            rule.GroupType = ScopeGroupType.Scope;

            rule.ViewType = ConstraintsViewType.Advanced;
            rule.SetRuleData(models.RuleData);

            var newConstraint = new AdvancedConstraintModel(new ConstraintData(
                new ScopeGroupData(
                    managedModel.Name,
                    ScopeGroupType.Scope, false, false, false), new List<IRuleData> { rule.RuleData }),
                EditingService, ValidationService, ViolationService, rule);

            // An empty name makes CreateNewExpression build an unnamed ExpressionScopeData that
            // holds only the parsed expression.
            newConstraint.SetFromScope(this.CreateNewExpression(string.Empty,
                parser.ParseFirstScopeData(managedModel.Source, models.RuleData)));
            if (currentRuleType.IsBinaryRule)
                newConstraint.SetToScope(this.CreateNewExpression(string.Empty,
                    parser.ParseSecondScopeData(managedModel.Source, models.RuleData)));
            return newConstraint;
        }

        /// <summary>
        /// Replaces the managed entries of the list with fresh ones from the builder, and leaves
        /// non-managed entries in place.
        /// </summary>
        public void UpdateManagedRules(IList<AdvancedConstraintModel> items, RuleType ruleType)
        {
            // ToArray takes a snapshot so that items can be removed from the list while looping.
            foreach (var constraint in items.Where(x => x.IsManaged).ToArray())
            {
                items.Remove(constraint);
            }
            this.ModelBuilder.GetManagedRules(this.document, items, ruleType);
        }

        /// <summary>
        /// A null or empty name gives an unnamed expression. Any other name gives a named
        /// ExpressionScopeData created with the extra true flag.
        /// </summary>
        public AdvancedScopeExpressionModel CreateNewExpression(string name, string expression = "")
        {
            return new AdvancedScopeExpressionModel(string.IsNullOrEmpty(name)
                ? new ExpressionScopeData(expression)
                : new ExpressionScopeData(name, expression, true), this.EditingService);
        }

        public AdvancedConstraintModel[] CreateFromAdvanced(AdvancedConstraintModel model, AdvancedRuleTypeModel currentRuleType)
        {
            this.document.DataProvider.GetAvailableToMigrationRules(this.document);
            
            return null;
        }

        public void AddBasicScope(IScopeData scopeData)
        {
            this.EditingService.ConstraintDocumentEditor.AddBasicScope(document, scopeData);
        }

        public void AddScopeGroup(IScopeGroupData scopeGroup)
        {
            this.EditingService.ConstraintDocumentEditor.AddScopeGroup(document, scopeGroup);
        }


        public void AddBasicConstraint(IConstraintData constraintData)
        {
            this.EditingService.ConstraintDocumentEditor.AddConstraint(document, constraintData);
        }

        /// <summary>
        /// Does nothing when either argument is null. For the DefaultSet, the first existing rule
        /// of the same RuleType is removed before the new rule is added, so the set keeps one rule
        /// of that type from this path. Other constraints just get the rule added.
        /// </summary>
        public void AddRuleToBasicConstraint(IConstraintData constraintData, IRuleData rule)
        {
            if (constraintData == null || rule == null)
                return;
            if (constraintData.Equals(document.DefaultSet))
            {
                var oldRule = document.DefaultSet.FindRules(rule.RuleType).FirstOrDefault();
                if (oldRule != null)
                    EditingService.ConstraintDataEditor.RemoveRule(constraintData, oldRule);
                EditingService.ConstraintDataEditor.AddRule(constraintData, rule);
                return;
            }
            EditingService.ConstraintDataEditor.AddRule(constraintData, rule);
        }
    }
}
