/*
 * A named parameter value with a type and flags, cloneable for copying into another variant.
 */
namespace Melnotro.VariantManager.DataModel.Objects
{
    using System;
    using System.Collections.Generic;

    using Melnotro.VariantManager.Contracts.DataModel.Enums;
    using Melnotro.VariantManager.Contracts.DataModel.Objects;

    using JetBrains.Annotations;

    [Serializable]
    internal class Parameter : IParameter, ICloneable
    {
        public Parameter([NotNull] string name, [CanBeNull] string value, VariantParameterType type)
        {
            this.Name = name;
            this.Value = value;
            this.Type = type;
            // Starts empty, with a separate set for each instance.
            this.AvailableEntityValues = new HashSet<string>();
        }

        /// <summary>
        /// Defaults the type to String.
        /// </summary>
        public Parameter([NotNull] string name, [CanBeNull] string value)
            : this(name, value, VariantParameterType.String)
        {
        }

        public HashSet<string> AvailableEntityValues { get; internal set; }

        public string Name { get; internal set; }

        public string Value { get; internal set; }

        public bool IsSystemParameter { get; internal set; }

        public bool IsVaried { get; internal set; }

        public VariantParameterType Type { get; internal set; }

        public bool CanBeVaried { get; internal set; }

        /// <summary>
        /// The copy keeps Name, Value, Type, CanBeVaried and IsSystemParameter. IsVaried is left
        /// false and AvailableEntityValues starts as a new empty set.
        /// </summary>
        public object Clone()
        {
            return new Parameter(this.Name, this.Value, this.Type)
            {
                CanBeVaried = this.CanBeVaried, IsSystemParameter = this.IsSystemParameter
            };
        }
    }
}
