/*
 * Shared base for properties adapters that read and edit schematic constraints through the owner
 * document's constraints manager. Renames run inside a manager transaction that is finished even
 * if the action throws. Directive rules are stored as parameters named "Rule" whose text is a
 * parameter list. GetDirectiveRuleParameters finds the rules matching a constraint by Name and
 * RuleKind, and both the add/update and the remove methods build on that lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base;
using Melnotro.Sch.Compilation.Adapters.Constraints;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;


namespace Melnotro.Sch.Compilation.Adapters.PropertiesDataModel
{
    public abstract class PropertiesAdapterBase
    {
        protected DocumentBaseAdapter OwnerDocument { get; }

        protected PropertiesAdapterBase(DocumentBaseAdapter ownerDocument)
        {
            OwnerDocument = ownerDocument;
        }

        /// <summary>
        /// Returns true only when no net class, differential pair, differential pair class or
        /// xSignal class already uses the name. It returns false when there is no constraints
        /// manager. Matching ignores case, so "net1" clashes with an existing "NET1".
        /// </summary>
        public bool IsConstraintObjectNameValid(string className)
        {
            var constraintsManager = OwnerDocument.DM_GetSchConstraintsManager() as ConstraintsManagerAdapter;

            if (constraintsManager == null)
                return false;

            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            names.UnionWith(constraintsManager.ConstraintNetClassAdapters
                .Select(constraintClass => constraintClass.GetName()));
            names.UnionWith(constraintsManager.ConstraintDifferentialPairAdapters
                .Select(constraintDiffPair => constraintDiffPair.GetName()));
            names.UnionWith(constraintsManager.ConstraintDifferentialPairClassAdapters
                .Select(constraintClass => constraintClass.GetName()));
            names.UnionWith(constraintsManager.ConstraintxSignalClassAdapters
                .Select(constraintClass => constraintClass.GetName()));

            return !names.Contains(className);
        }

        /// <summary>
        /// Only constraint classes and differential pairs can be renamed. Any other object, or a
        /// document without a constraints manager, leaves the result false, because the action then
        /// never runs.
        /// </summary>
        public bool SetConstraintObjectName(object schConstraintClass, string newName)
        {
            var result = false;

            if (schConstraintClass is RT_SchConstraintsManager.ISchConstraintClass schConstraintClassObject)
            {
                ExecuteInConstraintManagerTransaction(() => { result = schConstraintClassObject.SetName(newName); });
            }
            else if (schConstraintClass is RT_SchConstraintsManager.ISchConstraintDifferentialPair schConstraintDifferentialPair)
            {
                ExecuteInConstraintManagerTransaction(() => { result = schConstraintDifferentialPair.SetName(newName); });
            }

            return result;
        }

        /// <summary>
        /// When there is no constraints manager, the action is skipped silently rather than run
        /// outside a transaction.
        /// </summary>
        protected void ExecuteInConstraintManagerTransaction(global::System.Action action)
        {
            var constraintsManager = OwnerDocument.DM_GetSchConstraintsManager() as ConstraintsManagerAdapter;

            if (constraintsManager == null)
                return;

            constraintsManager.StartTransaction(false);

            try
            {
                action?.Invoke();
            }
            finally
            {
                // FinishTransaction sits in finally, so a throwing action still closes the
                // transaction it opened.
                constraintsManager.FinishTransaction();
            }
        }

        /// <summary>
        /// Keeps "Rule" parameters in step with a constraint. Nothing changes when the document has
        /// no constraints manager, the constraint kind has no rule id string, or the parameter set
        /// is null.
        /// </summary>
        protected void AddOrUpdateDirectiveRulesWithSchConstraint(DocumentBaseAdapter ownerDocument,
            SCHInterfaces.IParameterSet parameterSet, RT_SchConstraintsManager.ISchConstraint schConstraint)
        {
            if (ownerDocument.DM_GetSchConstraintsManager() is not ConstraintsManagerAdapter constraintsManager)
                return;

            // The constraint kind is cast to TRuleKind and mapped to the rule id string that is
            // written as RuleKind and used to find existing rules.
            if (!RT_PCB.Consts.cRuleIdStrings.TryGetValue((RT_PCB.TRuleKind)schConstraint.GetKind(), out var constraintRuleKind))
                return;

            if (parameterSet == null)
                return;

            var constraintParams = new DXP.ParameterList(schConstraint.GetAttributesString());
            var parameters = GetDirectiveRuleParameters(parameterSet, schConstraint.GetName(), constraintRuleKind);

            // With no matching rule, one new "Rule" parameter is created. Its text holds the
            // constraint's attributes plus UnionIndex 0, Name, RuleKind and the manager's unit
            // system.
            if (parameters.Count == 0)
            {
                constraintParams.AddOrReplaceParameter("UnionIndex", "0");
                constraintParams.AddOrReplaceParameter("Name", schConstraint.GetName());
                constraintParams.AddOrReplaceParameter("RuleKind", constraintRuleKind);
                constraintParams.AddOrReplaceParameter("Unit", constraintsManager.GetSettings().GetUnitSystem());

                // When AddParameter returns null, no rule is written.
                if (parameterSet.AddParameter() is { } parameter)
                {
                    parameter.SetState_Name("Rule");
                    parameter.SetState_Description(schConstraint.GetDescription());
                    parameter.SetState_Text(constraintParams.ToString());
                }
            }
            else
            {
                // Each existing matching rule is rewritten from the constraint's current
                // attributes. Only the rule's own parameters whose keys start with one of the
                // default schematic attribute names are carried over onto them.
                foreach (var parameter in parameters)
                {
                    constraintParams = new DXP.ParameterList(schConstraint.GetAttributesString());

                    foreach (var param in ParameterUtils.ParseParametersStateString(parameter.GetState_Text())
                                 .Where(ruleParam => RuleParametersNames.DefaultSchematicAttributes
                                     .Any(x => ruleParam.Key.StartsWith(x, StringComparison.OrdinalIgnoreCase))))
                    {
                        // constraintParams is rebuilt for each match, so attributes copied from
                        // one match are not written into the next.
                        constraintParams.AddOrReplaceParameter(param.Key, param.Value);
                    }

                    parameter.SetState_Text(constraintParams.ToString());
                    parameter.SetState_Description(schConstraint.GetDescription());
                }
            }
        }

        /// <summary>
        /// Deletes every "Rule" parameter whose Name and RuleKind match the constraint. Kinds with
        /// no rule id string, and a null parameter set, leave everything unchanged.
        /// </summary>
        protected void RemoveDirectiveRulesWithSchConstraint(SCHInterfaces.IParameterSet parameterSet,
            RT_SchConstraintsManager.ISchConstraint schConstraint)
        {
            if (!RT_PCB.Consts.cRuleIdStrings.TryGetValue((RT_PCB.TRuleKind)schConstraint.GetKind(), out var constraintRuleKind))
                return;

            if (parameterSet == null)
                return;

            var schConstraintName = schConstraint.GetName();
            var parameters = GetDirectiveRuleParameters(parameterSet, schConstraintName, constraintRuleKind);

            foreach (var parameter in parameters)
            {
                parameterSet.RemoveParameter(parameter);
            }
        }

        /// <summary>
        /// Lazily yields the clearance-matrix constraints of every from-scope whose constraint
        /// object is the same reference as the one given. With collectDefault, each to-scope's
        /// default constraint is yielded before its own constraints. Counts are re-read on every
        /// loop pass, because nothing runs until the sequence is enumerated.
        /// </summary>
        protected IEnumerable<RT_SchConstraintsManager.ISchConstraintClearancesMatrixConstraint>
            CollectConstraintFromClearanceMatrix(RT_SchConstraintsManager.ISchConstraintClearancesMatrix constraintClearancesMatrix,
                RT_SchConstraintsManager.ISchConstraintObject schConstraintObject, bool collectDefault)
        {
            for (var fromScopeIdx = 0; fromScopeIdx < constraintClearancesMatrix.GetClearancesMatrixFromScopeCount(); fromScopeIdx++)
            {
                var fromScope = constraintClearancesMatrix.GetClearancesMatrixFromScope(fromScopeIdx);

                if (fromScope.GetConstraintObject() == schConstraintObject)
                {
                    for (var toScopeIdx = 0; toScopeIdx < fromScope.GetClearancesMatrixToScopeCount(); toScopeIdx++)
                    {
                        var toScope = fromScope.GetClearancesMatrixToScope(toScopeIdx);

                        if (collectDefault)
                            yield return toScope.GetClearancesMatrixDefaultConstraint();

                        for (var constraintIdx = 0;
                             constraintIdx < toScope.GetClearancesMatrixConstraintCount();
                             constraintIdx++)
                        {
                            yield return toScope.GetClearancesMatrixConstraint(constraintIdx);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects the parameters named "Rule" (any case) found at sheet lookup depth whose text
        /// parses to a Name and a RuleKind equal to the arguments, ignoring case.
        /// </summary>
        private List<SchParameter> GetDirectiveRuleParameters(SCHInterfaces.IParameterSet parameterSet, string schConstraintName,
            string schConstraintRuleKind)
        {
            var parameters = new List<SchParameter>();

            // The parameter set must also be an IBasicContainer, or this cast throws
            // InvalidCastException.
            foreach (var parameter in ((SCHInterfaces.IBasicContainer)parameterSet)
                         .GetObjects<SchParameter>(RT_SchDataModel.TLookupDepth.eLookupSheet, Rt_Schematic.TObjectId.eParameter)
                         .Where(parameter => string.Equals(parameter.GetState_Name(), "Rule", global::System.StringComparison.OrdinalIgnoreCase)))
            {
                var directiveRuleParams = new DXP.ParameterList(parameter.GetState_Text());
                var nameParam = directiveRuleParams.FindParameter("Name");
                var ruleKindParam = directiveRuleParams.FindParameter("RuleKind");

                if (string.Equals(schConstraintName, nameParam?.Value, global::System.StringComparison.OrdinalIgnoreCase))
                {
                    if (string.Equals(schConstraintRuleKind, ruleKindParam?.Value, global::System.StringComparison.OrdinalIgnoreCase))
                    {
                        parameters.Add(parameter);
                    }
                }
            }

            return parameters;
        }
    }
}
