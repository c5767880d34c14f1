/*
 * Describes a parameter by name, source, system flag and an optional value comparer, while the
 * parameter type is fixed by TParamType and computed once per closed generic type. Two definitions
 * are equal when BomParameterDefinitionEqualityComparer says so, which means the same name
 * ignoring case and the same type.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.BOM.Schema
{
    internal class BomParameterDefinition<TParamType> : IBomParameterDefinition
    {
        // Keep a static instance of the parameter type, so it can be used for comparison operations. It won't change at runtime.
        private static readonly BomParameterType type = typeof(TParamType).ToBomParameterType();

        /// <summary>
        /// These comparers are static, so every instance with the same TParamType shares them.
        /// </summary>
        private static readonly IEqualityComparer<IBomParameterDefinition> equalityComparer = BomParameterDefinitionEqualityComparer.Default;
        private static readonly IEqualityComparer<IBomParameter> parameterEqualityComparer = BomParameterEqualityComparer<TParamType>.Default;
        private static readonly IComparer<IBomParameter> parameterDefaultComparer = BomParameterValueComparer<TParamType>.Default;

        /// <summary>
        /// Null unless a comparer was passed in; Comparer then falls back to the shared value
        /// comparer for TParamType.
        /// </summary>
        private readonly IComparer<IBomParameter> parameterComparer;

        public BomParameterDefinition(string name, BomParameterSource source, IComparer<IBomParameter> comparer = null)
            : this(name, source, isSystem: false, comparer)
        {
        }

        public BomParameterDefinition(string name, BomParameterSource source, bool isSystem, IComparer<IBomParameter> comparer = null)
        {
            Name = name.Intern();
            Source = source;
            IsSystem = isSystem;
            parameterComparer = comparer;
        }

        public string Name { get; }

        public BomParameterType Type => type;

        public BomParameterSource Source { get; }

        public bool IsSystem { get; }

        public IEqualityComparer<IBomParameter> EqualityComparer => parameterEqualityComparer;

        /// <summary>
        /// BomParameter.CompareTo checks the returned instance to decide whether two parameters can
        /// be compared with it directly.
        /// </summary>
        public IComparer<IBomParameter> Comparer => parameterComparer ?? parameterDefaultComparer;

        bool IEquatable<IBomParameterDefinition>.Equals(IBomParameterDefinition other) => equalityComparer.Equals(this, other);

        public override bool Equals(object other) => equalityComparer.Equals(this, other as IBomParameterDefinition);

        public override int GetHashCode() => equalityComparer.GetHashCode(this);
    }
}
