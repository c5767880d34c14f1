using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM.Schema
{
    /// <summary>
    /// Extension methods for schema classes.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// These two maps must stay mirror images and match the switch in CreateParameterDefinition
        /// and CreateParameter.
        /// </summary>
        private static readonly Dictionary<Type, BomParameterType> typeToBomParameterType = new Dictionary<Type, BomParameterType>
        {
            {typeof(string), BomParameterType.String},
            {typeof(bool), BomParameterType.Boolean},
            {typeof(int), BomParameterType.Integer},
            {typeof(double), BomParameterType.Double}
        };

        private static readonly Dictionary<BomParameterType, Type> bomParameterTypeToType = new Dictionary<BomParameterType, Type>
        {
            {BomParameterType.String, typeof(string)},
            {BomParameterType.Boolean, typeof(bool)},
            {BomParameterType.Integer, typeof(int)},
            {BomParameterType.Double, typeof(double)}
        };

        /// <summary>
        /// Gets <see cref="BomParameterType"/> value that corresponds to the given native type.
        /// </summary>
        /// <param name="type">The native type. Supported types are <see cref="string"/>, <see cref="bool"/>, <see cref="int"/>, <see cref="double"/>.</param>
        /// <returns>The corresponding <see cref="BomParameterType"/> value.</returns>
        public static BomParameterType ToBomParameterType(this Type type)
        {
            BomParameterType bomType;
            // Unmapped types such as long or decimal throw instead of returning a default enum
            // value.
            if (!typeToBomParameterType.TryGetValue(type, out bomType))
                throw new BomException($"{nameof(BomParameterType)} mapping not found for type {type}");

            return bomType;
        }

        /// <summary>
        /// Gets native type that corresponds to the given <see cref="BomParameterType"/>.
        /// </summary>
        /// <param name="bomType">BOM parameter type.</param>
        /// <returns>The corresponding native type.</returns>
        public static Type ToType(this BomParameterType bomType)
        {
            Type type;
            if (!bomParameterTypeToType.TryGetValue(bomType, out type))
                throw new BomException($"{nameof(BomParameterType)} mapping not found for type {bomType}");

            return type;
        }

        /// <summary>
        /// Sets the parameter with the given value for each of the specified variants.
        /// </summary>
        /// <param name="parameters">This (target) parameters collection.</param>
        /// <param name="variantNames">Collection with variant names.</param>
        /// <param name="parameterName">The base name of the parameter.</param>
        /// <param name="parameterValue">The value of the parameter.</param>
        /// <param name="source">Parameter source.</param>
        public static void SetForVariants<T>(
            this IBomParameterDictionary parameters, IEnumerable<string> variantNames,
            string parameterName, T parameterValue,
            BomParameterSource source)
        {
            // One parameter per variant-specific name is written, each with the same value and
            // source.
            foreach (var pn in ParameterName.ForVariants(parameterName, variantNames))
                parameters.Set(pn, parameterValue, source);
        }

        /// <summary>
        /// Tries to find a parameter definition with a specific name in a sequence of parameter definitions.
        /// </summary>
        /// <param name="source">The sequence of parameter definitions to search in.</param>
        /// <param name="name">The name of the parameter to search for.</param>
        /// <param name="definition">If the sequence contain a parameter definition with given name, upon function return this parameter will be initialized with this parameter definition. Otherwise it is set to a <c>null</c> reference.</param>
        /// <returns><c>true</c> if a parameter with given <paramref name="name">name</paramref> exists in the sequence, otherwise <c>false</c>.</returns>
        public static bool TryFind(this IEnumerable<IBomParameterDefinition> source, string name,
            out IBomParameterDefinition definition)
        {
            // Case-insensitive; with duplicate names the first match in sequence order wins, and a
            // null Name in the sequence throws.
            definition = source.FirstOrDefault(pd => pd.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            return definition != null;
        }

        /// <summary>
        /// Determines whether this component is alternate, this is whether it has a parent component.
        /// </summary>
        /// <param name="component">The component to check.</param>
        /// <returns><c>true</c> if this component is alternate, this is if this component has a parent component; otherwise false.</returns>
        public static bool IsAlternate(this IBomComponent component)
        {
            return (component.Parent != null);
        }

        /// <summary>
        /// Returns a value to indicate whether this component is fitted or not.
        /// </summary>
        /// <param name="component">The component to check.</param>
        /// <returns><c>true</c> if the component is fitted, <c>false</c> if not, or <c>null</c> when the component has no "Fitted" parameter.</returns>
        public static bool? IsFitted(this IBomComponent component)
        {
            // Some components, e.g. boards or jumpers, do not have "Fitted" parameter defined.
            var fittedText = component.Parameters.Get("Fitted", (string)null);
            // A missing parameter gives null rather than false, so callers can tell "no Fitted
            // parameter" from "not fitted".
            if (fittedText == null)
                return null;

            // Only the exact text "Fitted", in any case, counts as fitted; any other text, e.g.
            // "Not Fitted", gives false.
            return string.Equals(fittedText, "Fitted", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Adds the source definition to the collection, unless the collection already contains this definition.
        /// </summary>
        /// <param name="definitions">The collection of parameter definitions to modify.</param>
        /// <param name="definition">Parameter definition to add to the collection.</param>
        /// <remarks>
        /// If the collection already contains the parameter with the same name and type, it is only added when it has higher priority.
        /// </remarks>
        public static void AddDefinition(this Dictionary<string, IBomParameterDefinition> definitions, IBomParameterDefinition definition)
        {
            var name = definition.Name;
            IBomParameterDefinition existingDefinition;
            if (definitions.TryGetValue(name, out existingDefinition))
            {
                // Same name, type and source already present: keep the existing instance and its
                // comparer and system flag.
                if ((existingDefinition.Type == definition.Type) && (existingDefinition.Source == definition.Source))
                    return;

                // Replace definition if its priority is higher
                if (BomParameterDefinitionComparer.Source.Compare(existingDefinition, definition) <= 0)
                    return;
            }

            // The dictionary's key comparer decides whether names differing only in case count as
            // the same definition.
            definitions[name] = definition;
        }

        /// <summary>
        /// Inserts a parameter definition into the dictionary with the specified name, type, source, comparer and isSystem.
        /// </summary>
        /// <param name="definitions">This (target) collection of parameter definitions.</param>
        /// <param name="name">The name of parameter definition parameter.</param>
        /// <param name="type">The type of parameter definition parameter.</param>
        /// <param name="source">The definition source of parameter definition parameter.</param>
        /// <param name="isSystem">The indicator that shows whether the parameter definition with the specified name should be considered as a system parameter.</param>
        /// <param name="comparer">A comparer that is used to compare the values in the components.</param>
        /// <remarks>
        /// If the collection already contains the parameter definition with the same name and type, it is only overwritten when it has higher priority.
        /// </remarks>
        public static void AddDefinition(this Dictionary<string, IBomParameterDefinition> definitions,
            string name, BomParameterType type,
            BomParameterSource? source = null,
            bool isSystem = false,
            IComparer<IBomParameter> comparer = null)
        {
            IBomParameterDefinition existingDefinition;
            if (definitions.TryGetValue(name, out existingDefinition))
            {
                // Keep the existing definition when it has the same type and source
                if ((existingDefinition.Type == type) && (!source.HasValue || existingDefinition.Source == source.Value))
                    return;

                // With no source given, the new definition inherits the existing source, so the
                // priority check below sees a tie and keeps the existing one.
                if (!source.HasValue)
                    source = existingDefinition.Source;
            }

            // A definition is built even when it may be dropped below, because the priority check
            // compares definition objects.
            var definition = BomSchema.Factory.CreateParameterDefinition(name, type, source ?? BomParameterSource.Default, isSystem, comparer);

            // Replace definition if its priority is higher
            if ((existingDefinition != null) && (BomParameterDefinitionComparer.Source.Compare(existingDefinition, definition) <= 0))
                return;

            definitions[name] = definition;
        }

        /// <summary>
        /// Sets the parameter with given name/value/type/source info. The value with higher priority will be retained.
        /// </summary>
        /// <param name="parameters">This (target) collection of parameters.</param>
        /// <param name="parameter">The parameter to set.</param>
        /// <param name="overwriteIfEmpty">If set to <c>true</c>, parameter from Input will be set into "Output",
        /// when "Output" contains the same parameter with empty value and the Input parameter has non-empty value (and vice-versa).
        /// This the value will be overwritten, even if has lower priority.</param>
        public static void SetParameter(this IBomParameterDictionary parameters, IBomParameter parameter, bool overwriteIfEmpty = false)
        {
            IBomParameter current;
            // With no existing parameter the new one is always set, whatever its priority or
            // emptiness.
            if (parameters.TryGet(parameter.Name, out current))
            {
                if (overwriteIfEmpty)
                {
                    // Emptiness is judged by StrValue, so a numeric 0 counts as non-empty while a
                    // null string counts as empty.
                    if (string.IsNullOrEmpty(current.StrValue) && !string.IsNullOrEmpty(parameter.StrValue))
                    {
                        // A non-empty value replaces an empty one regardless of source priority.
                        parameters.Set(parameter);
                        return;
                    }

                    // An empty value never replaces a non-empty one in this mode, even with higher
                    // priority.
                    if (!string.IsNullOrEmpty(current.StrValue) && string.IsNullOrEmpty(parameter.StrValue))
                        return;
                }

                // The new parameter replaces the current one unless the current ranks strictly
                // lower by source; on a tie the new one wins.
                if (BomParameterDefinitionComparer.Source.Compare(current, parameter) < 0)
                    return;
            }

            parameters.Set(parameter);
        }

        /// <summary>
        /// Sets the parameter from the event data that has a higher priority than the one currently set (experimental).
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="parameters">This (target) collection of parameters.</param>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="value">The value of the parameter.</param>
        /// <param name="source">The definition source of the parameter.</param>
        /// <param name="comparer">A comparer that is used to compare the values in the components.</param>
        public static void SetParameter<T>(this IBomParameterDictionary parameters, 
            string name, T value, BomParameterSource source = BomParameterSource.Default, IComparer<IBomParameter> comparer = null)
        {
            parameters.SetParameter(BomSchema.Factory.CreateParameter(name, value, source, false, comparer));
        }

        /// <summary>
        /// Sets the parameter from the event data that has a higher priority than the one currently set (experimental).
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="parameters">This (target) collection of parameters.</param>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="value">The value of the parameter.</param>
        /// <param name="isSystem"><c>true</c> to indicate that this parameter is system.</param>
        /// <param name="source">The definition source of the parameter.</param>
        /// <param name="comparer">A comparer that is used to compare the values in the components.</param>
        /// <param name="overwriteIfEmpty">If set to <c>true</c>, parameter with lower priority, but empty value will be overwritten
        /// by parameter with higher priority, but non-empty value (and vice-versa).</param>
        public static void SetParameter<T>(this IBomParameterDictionary parameters, 
            string name, T value, bool isSystem, 
            BomParameterSource source = BomParameterSource.Default, IComparer<IBomParameter> comparer = null,
            bool overwriteIfEmpty = false)
        {
            parameters.SetParameter(BomSchema.Factory.CreateParameter(name, value, source, isSystem, comparer), overwriteIfEmpty);
        }

        /// <summary>
        /// Sets the parameter from the event data.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="parameters">This (target) collection of parameters.</param>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="value">The value of the parameter.</param>
        /// <param name="documentReferences">The document references of the parameter.</param>
        /// <param name="source">The definition source of the parameter.</param>
        /// <param name="comparer">A comparer that is used to compare the values in the components.</param>
        /// <param name="isSystem"><c>true</c> to indicate that this parameter is system.</param>
        public static void SetParameter<T>(this IBomParameterDictionary parameters, 
            string name, T value, IList<IDocumentReference> documentReferences, 
            BomParameterSource source, bool isSystem = false, IComparer<IBomParameter> comparer = null)
        {
            parameters.SetParameter(BomSchema.Factory.CreateParameter(name, value, documentReferences, source, isSystem, comparer));
        }

        /// <summary>
        /// Gets the total quantity of the component that needs to be fitted in production(given actual production quantity as specified in options).
        /// </summary>
        /// <param name="component">The component.</param>
        public static int GetProductionQuantity(this IBomComponent component)
        {
            // Multiplies per-board quantity by the production quantity from options; the int
            // product can overflow for very large values.
            return component.Quantity * component.Schema.Manager.Options.ProductionQuantity;
        }

        internal static BomManager AsObject(this IBomManager manager)
        {
            // Direct cast: any other IBomManager implementation throws InvalidCastException.
            return (BomManager)manager;
        }

        internal static BomComponent AsObject(this IBomComponent component)
        {
            // Direct cast: components not derived from BomComponent throw InvalidCastException.
            return (BomComponent)component;
        }
    }
}
