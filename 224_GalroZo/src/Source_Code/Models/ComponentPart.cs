/*
 * Wraps one compiled schematic component together with its variant data and snapshots its
 * parameters into ComponentPartProperty objects at construction. InitProperties walks each
 * component parameter, resolves its value against the component variation through
 * GetVariantParameter, and keeps only names listed in the BOM column selection. It then appends
 * designator entries and the owning sheet's properties. The designator, footprint and library
 * getters read the live component on each call rather than the snapshot. ComponentPartProperty is
 * the immutable name, value and type record used for all of these entries.
 */
using System.Collections.Generic;
using System.Linq;
using EDP;
using SelsaRix;
using SelsaRix.InternalLogger;
using RT_Workspace;

namespace GalroZo.Source_Code.Models
{
    internal class ComponentPart
    {
        private readonly IComponent _component;
        private readonly IComponentVariation _componentVariation;
        /// <summary>
        /// Filled by InitProperties in the constructor. The getter returns this same list instance,
        /// so callers that add to it change this part.
        /// </summary>
        private List<ComponentPartProperty> _properties;

        public IComponent Component
        {
            get { return _component; }
        }

        public IComponentVariation Variation
        {
            get { return _componentVariation; }
        }

        public List<ComponentPartProperty> Properties
        {
            get
            {
                if (_properties == null)
                {
                    _properties = new List<ComponentPartProperty>();
                }
                return _properties;
            }
        }

        public string PhysicalDesignator
        {
            get { return _component.DM_PhysicalDesignator(); }
        }

        public string LogicalDesignator
        {
            get { return _component.DM_LogicalDesignator(); }
        }

        public string Description
        {
            get { return _component.DM_Description(); }
        }

        public string Comment
        {
            get { return _component.DM_Comment(); }
        }

        public string LibraryReference
        {
            get { return _component.DM_LibraryReference(); }
        }

        public string LibraryName
        {
            get { return _component.DM_SourceLibraryName(); }
        }

        public string Footprint
        {
            get { return _component.DM_Footprint(); }
        }

        public string UniqId
        {
            get { return _component.DM_UniqueId(); }
        }

        /// <summary>
        /// neededProperties is the BOM column filter, where null keeps every parameter;
        /// rootProperties are sheet-level entries appended after the component's own.
        /// </summary>
        public ComponentPart(IComponent component, IComponentVariation variation,
            IEnumerable<string> neededProperties = null, List<ComponentPartProperty> rootProperties = null)
        {
            _component = component;
            _componentVariation = variation;
            InitProperties(neededProperties, rootProperties);
        }

        private List<ComponentPartProperty> InitProperties(IEnumerable<string> neededProperties,
            List<ComponentPartProperty> rootProperties)
        {
            _properties = new List<ComponentPartProperty>();
            Log.Trace("ComponentPart InitProperties(). Start. id:'{0}'. description:'{1}'", UniqId, Description);

            int cnt = _component.DM_ParameterCount();
            for (int u = 0; u < cnt; u++)
            {
                IParameter par = _component.DM_Parameters(u);

                string name = par.DM_Name();
                // An Alternate variation blanks the base value, so the parameter ends up empty
                // unless the variation overrides it. For example, a base Value of 10k under an
                // Alternate variation with no override for Value yields an empty string.
                string value = _componentVariation != null && _componentVariation.DM_VariationKind() == TVariationKind.eVariation_Alternate ? string.Empty : par.DM_Value();
                string varvalue = GetVariantParameter(name, value);

                // Matching ignores case here, so a selected column comment keeps a parameter named
                // Comment.
                if (neededProperties != null && !neededProperties.Any(prop => prop.Equals(name, System.StringComparison.InvariantCultureIgnoreCase)))
                {
                    Log.Debug("ComponentPart InitProperties(). Component property is not selected in BOM configuration. name:'{0}'. value:'{1}'", name, varvalue);
                    continue;
                }

                Log.Debug("ComponentPart InitProperties(). Component property has been addd. name:'{0}'. value:'{1}'", name, varvalue);
                // Ids are partProperty_ plus the name, so a parameter Value becomes
                // partProperty_Value; the type comes from Utils.GetParamType.
                var partProperty = new ComponentPartProperty("partProperty_" + name, name, varvalue, Utils.GetParamType(par));
                _properties.Add(partProperty);
            }

            // These two pseudo-columns are matched case-sensitively, unlike the loop above, and
            // are appended after the real parameters.
            if (neededProperties?.Any(p => string.Equals(p, "LogicalDesignator")) == true)
            {
                _properties.Add(new ComponentPartProperty("partProperty_LogicalDesignator", "LogicalDesignator", _component.DM_LogicalDesignator(), "string"));
            }

            if (neededProperties?.Any(p => string.Equals(p, "Designator")) == true)
            {
                _properties.Add(new ComponentPartProperty("partProperty_Designator", "Designator", _component.DM_PhysicalDesignator(), "string"));
            }

            if (rootProperties != null)
            {
                // The sheet's property objects are added by reference, so every component on a
                // sheet holds the same instances.
                _properties.AddRange(rootProperties);
                Log.Debug("ComponentPart InitProperties(). Document properties have been added. count:'{0}'", rootProperties.Count);
            }

            Log.Trace("ComponentPart InitProperties(). Finished.");
            return _properties;
        }

        /// <summary>
        /// Resolves a parameter's value for the active variation. An empty name gives an empty
        /// string, and no variation or no override for this name gives defaultValue; otherwise the
        /// varied value is returned.
        /// </summary>
        private string GetVariantParameter(string name, string defaultValue)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            if (_componentVariation == null)
            {
                return defaultValue;
            }

            var parameterVariation = _componentVariation.DM_FindParameterVariation(name);
            if (parameterVariation == null)
            {
                return defaultValue;
            }

            return parameterVariation.DM_VariedValue();
        }
    }

    /// <summary>
    /// Immutable record of one property; Id, Name, Value and Type are fixed by the constructor and
    /// stored as given, including nulls.
    /// </summary>
    internal class ComponentPartProperty
    {
        private readonly string _id;
        private readonly string _name;
        private readonly string _propValue;
        private readonly string _propType;

        public string Name
        {
            get { return _name; }
        }

        public string Value
        {
            get { return _propValue; }
        }

        public string Type
        {
            get { return _propType; }
        }

        public string Id
        {
            get { return _id; }
        }

        public ComponentPartProperty(string id, string propName, string propValue, string propType)
        {
            _id = id;
            _name = propName;
            _propValue = propValue;
            _propType = propType;
        }
    }
}
