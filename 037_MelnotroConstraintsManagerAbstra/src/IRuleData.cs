/*
 * Declares a rule as the serializer and scope code use it. Identity, Name, InternalPriority and
 * IsDefault are settable, so a reader can fill them after a kind-specific reader has built the
 * rule. ScopeParts maps each scope kind to its list of scopes.
 */
using System;
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions.DataModel;

namespace Melnotro.ConstraintsManager.Abstractions
{
    /// <summary>
    /// A rule of a constraint: its identity, name, priority, scope parts and the template it follows.
    /// </summary>
    public interface IRuleData
    {
        Guid Identity { get; set; }
        uint? ObjectUniqueId { get; set; }
        string Name { get; set; }
        string OriginalScopeExpression1 { get; set; }
        string OriginalScopeExpression2 { get; set; }
        /// <summary>
        /// The serializer writes this value as the Priority attribute in invariant culture.
        /// </summary>
        uint InternalPriority { get; set; }
        uint TempPriority { get; set; }
        bool IsBinaryRule { get; }
        bool IsMirrorCopy { get; }
        bool IsDefault { get; set; }
        bool IsDirty { get; }
        RuleType RuleType { get; }

        IConstraintData Template { get; set; }
        IRuleData TemplateRule { get; }

        /// <summary>
        /// Exposed read-only. The serializer changes it only through AddScopePart and AddScopeData,
        /// calling ContainsScopePart and ContainsScopeData first so duplicates stay out.
        /// </summary>
        IReadOnlyDictionary<ScopeType, List<IScopeData>> ScopeParts { get; }
        IEnumerable<IScopeData> ScopesData { get; }

        void AddScopePart(ScopeType scopeType);
        void RemoveScopePart(ScopeType scopeType);
        bool ContainsScopePart(ScopeType scopeType);
        void AddScopeData(ScopeType scopeType, IScopeData scopeData);
        void RemoveScopeData(ScopeType scopeType, IScopeData scopeData);
        bool ContainsScopeData(ScopeType scopeType, IScopeData scopeData);
        IScopeData GetDefaultScopeData(ScopeType scopeType);
        bool IsScopesSupported(IEnumerable<ScopeType> availableScopes);

        IRuleData Copy();
        IRuleData Copy(bool skipScope);
        IRuleData Copy(IRuleData defaultSource, bool skipScope);

        bool GetModelStateChanged(string propName);
        void ResetStates();
    }
}
