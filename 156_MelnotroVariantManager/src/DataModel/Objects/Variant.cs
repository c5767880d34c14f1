/*
 * Models a variant: its name and identity, output flags and parameters unique by name regardless
 * of case. Parameters are stored twice, in a list that keeps insertion order and in a
 * case-insensitive map for lookups. Add, clear and the name-keyed lookups go through the map.
 * Clone makes a new variant with the same flags and copied parameters.
 */
namespace Melnotro.VariantManager.DataModel.Objects
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Melnotro.VariantManager.Contracts.DataModel.Objects;
    using Melnotro.VariantManager.UI.Properties;

    using JetBrains.Annotations;

    internal sealed class Variant : IVariant, ISavedDataModel, IRenamedDataModel
    {
        /// <summary>
        /// OrdinalIgnoreCase means "Value" and "VALUE" name the same parameter.
        /// </summary>
        private readonly Dictionary<string, IParameter> parametersMap = new Dictionary<string, IParameter>(StringComparer.OrdinalIgnoreCase);
        private readonly List<IParameter> parameters = new List<IParameter>();

        public Variant([NotNull] string name)
        {
            this.Name = name;

            this.OriginalName = name;
        }

        public string Identity { get; internal set; }

        public string Name { get; internal set; }

        public string OriginalName { get; private set; }

        public bool IsIgnorable { get; internal set; }

        /// <summary>
        /// Both overwrite flags start true; the other flags start false.
        /// </summary>
        public bool OverwriteSchematicSymbol { get; internal set; } = true;

        public bool OverwritePcbFootprint { get; internal set; } = true;

        public bool AllowForFabricationOutputs { get; internal set; }

        public bool AllowForPasteMask { get; internal set; }

        public bool Saved { get; set; }

        public IReadOnlyCollection<IParameter> Parameters
        {
            get
            {
                return this.parameters;
            }
        }

        /// <summary>
        /// Single shared instance built once, named from resources.
        /// </summary>
        public static Variant Origin { get; } = new Variant(Resources.Variant_OriginVariantName);

        /// <summary>
        /// Skips any parameter whose name is already present, ignoring case, so adding "Value"
        /// after "VALUE" keeps the first one; a null array is ignored.
        /// </summary>
        internal void AddParameters(params IParameter[] addParameters)
        {
            if (addParameters == null)
            {
                return;
            }

            foreach (var p in addParameters)
            {
                if (!this.parametersMap.ContainsKey(p.Name))
                {
                    this.parameters.Add(p);
                    this.parametersMap.Add(p.Name, p);
                }
            }
        }

        /// <summary>
        /// Ignores a null array and names not present.
        /// </summary>
        internal void RemoveParameters(params IParameter[] removeParameters)
        {
            if (removeParameters == null)
            {
                return;
            }

            foreach (var p in removeParameters)
            {
                if (this.parametersMap.ContainsKey(p.Name))
                {
                    this.parameters.Remove(p);
                    this.parametersMap.Remove(p.Name);
                }
            }
        }

        /// <summary>
        /// Only renames a parameter whose current name is present; the cast requires the parameter
        /// to be a Parameter.
        /// </summary>
        internal void RenameParameter(IParameter parameter, string newName)
        {
            if (!this.parametersMap.ContainsKey(parameter.Name))
            {
                return;
            }

            // The name is the map key, so the entry is removed and added back under the new name
            // before the rename; Add throws if newName already exists, after the old entry is restored.
            this.parametersMap.Remove(parameter.Name);
            if (this.parametersMap.ContainsKey(newName))
            {
                this.parametersMap.Add(parameter.Name, parameter);
            }

            this.parametersMap.Add(newName, parameter);
            ((Parameter)parameter).Name = newName;
        }

        public void UpdateOriginalName()
        {
            this.OriginalName = this.Name;
        }

        internal void ClearParameters()
        {
            this.parameters.Clear();
            this.parametersMap.Clear();
        }

        /// <summary>
        /// Returns null for an unknown name; the lookup ignores case.
        /// </summary>
        internal IParameter GetParameterByName(string parameterName)
        {
            if (!this.parametersMap.ContainsKey(parameterName))
            {
                return null;
            }

            return this.parametersMap[parameterName];
        }

        /// <summary>
        /// Assigns a new upper-case GUID string and changes nothing else.
        /// </summary>
        public void UpdateIdentity()
        {
            this.Identity = Guid.NewGuid().ToString().ToUpper();
        }

        /// <summary>
        /// Identity and Saved are not copied, so the clone has no identity until UpdateIdentity is
        /// called. Every parameter must be a Parameter, or the cast throws.
        /// </summary>
        public IVariant Clone(string name)
        {
            var variant = new Variant(name)
            {
                IsIgnorable = this.IsIgnorable,
                OverwriteSchematicSymbol = this.OverwriteSchematicSymbol,
                OverwritePcbFootprint = this.OverwritePcbFootprint,
                AllowForFabricationOutputs = this.AllowForFabricationOutputs,
                AllowForPasteMask = this.AllowForPasteMask
            };

            var clonedParameters = this.Parameters.Cast<Parameter>().Select(parameter => parameter.Clone()).Cast<IParameter>().ToArray();
            variant.AddParameters(clonedParameters);

            return variant;
        }

        public void ApplyRename()
        {
            this.OriginalName = this.Name;
        }
    }
}
