/*
 * Presents one schematic component as a part entity whose property list is built once, on first
 * access, and then changed in place. GetProperties builds that list from the component's
 * parameters, applies variant values, adds the designators, and can fill gaps from the BOM engine.
 * It then moves the configured part-number property into "Part Number" and appends the parent
 * properties. SourceId reads Properties whenever a non-default part-number property is configured,
 * and building the list can set SkipItem. InitPartNumber and ConcantProperties build the list
 * first if needed and then edit the cached copy. ConcatSchematics adds schematic components whose
 * first entry also supplies the thumbnail.
 */
using DXP;
using EDP;
using GalroZo.Source_Code.Adapters;
using GalroZo.Source_Code.Comparers;
using static GalroZo.Source_Code.Utils;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.Serializer;
using SelsaRix.Serializer.Model;
using SCH;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RT_Workspace;
using Rt_Schematic;
using TObjectSet = Rt_Schematic.TObjectSet;

namespace GalroZo.Source_Code.Models
{
    /// <summary>
    /// Wraps one Melnotro component, optionally under a variant, as a part entity whose properties,
    /// part number and thumbnail are built lazily on first access.
    /// </summary>
    internal class PartEntity : ICADEntity
    {
        private readonly IComponent _component;
        private readonly List<ISch_Component> _schematicComponents;
        private readonly ConfigurationModelMelnotro _configuration;
        private readonly IComponentVariation _variation;
        private readonly IEnumerable<CADProperty> _parentProperties;
        /// <summary>
        /// When true, GetProperties fills empty template properties and a missing part-number
        /// property from the BOM engine.
        /// </summary>
        private readonly bool _shouldApplyFilter;

        private string _sourceId;
        private string _name;
        private List<CADProperty> _properties;
        private CADReferenceData _thumbnail;
        /// <summary>
        /// When the configured part-number property has this name, the "Part Number" parameter is
        /// removed and SourceId stays library-based.
        /// </summary>
        private readonly string _defaultPnProperty = "Library Reference (Default)";
        public string GetLibraryReference() => _component.DM_LibraryReference();

        public PartEntity(IComponent component, 
                                IComponentVariation variation,
                                ConfigurationModelMelnotro configuration,
                                IEnumerable<CADProperty> parentProperties, 
                                List<ISch_Component> schematicComponents,
                                bool shouldApplyFilter)
        {
            this._component = component;
            this._configuration = configuration;
            this._parentProperties = parentProperties;
            this._variation = variation;
            this._schematicComponents = schematicComponents;
            this._shouldApplyFilter = shouldApplyFilter;
        }

        /// <summary>
        /// Research for partNumber value, if datasource is different of SCHDocument,
        /// using optional configuration partNumber name
        /// </summary>
        public string SourceId
        {
            get
            {
                if (string.IsNullOrEmpty(this._sourceId))
                {
                    // Example: library "Res.SchLib" and reference "RES_0603" give
                    // "Res.SchLib\RES_0603". Reading Properties below can build the property list
                    // and set SkipItem. The property name is matched case-sensitively.
                    this._sourceId = $"{_component.DM_SourceLibraryName()}\\{this._component.DM_LibraryReference()}";
                    if (!_configuration.PartNumberProperty.Equals(_defaultPnProperty))
                    {
                        var configurationValue = Properties?.FirstOrDefault(p => p.Name.Equals(_configuration.PartNumberProperty));
                        if (configurationValue?.Value != null)
                        {
                            _sourceId = configurationValue.Value.ToString(); 
                        }
                    }
                }
                return _sourceId;
            }
        }

        public string Name
        {
            get
            {
                if (string.IsNullOrEmpty(_name))
                {
                    _name = _component.DM_LibraryReference();
                }

                return this._name;
            }
        }
        /// <summary>
        /// MelnotroSerializerContext takes the text after the last backslash of this path as the
        /// file name. For "Res.SchLib\RES_0603" that is "RES_0603"; an overriding part number
        /// without backslashes is used whole.
        /// </summary>
        public string FilePath { get => SourceId; }
        public CADEntityType Type => CADEntityType.Part;
        public string ConfigurationName => null;
        public bool IsVirtual => false;
        public bool IsPurchased => false;
        public bool IsExcludedFromBOM => false;
        public string BOMExcludReason => null;
        public string CreatedBy => null;
        public DateTime CreationTime => DateTime.MinValue;
        public IEnumerable<CADEntityInstance> Items => null;
        public IEnumerable<CADProperty> Properties
        {
            get
            {
                if(_properties == null)
                {
                    _properties = GetProperties();
                }
                return this._properties;
            }
        }

        public CADReferenceData Thumbnail
        {
            get
            {
                if (this._thumbnail == null)
                {
                    // Returns null without caching when there is no schematic component, so a
                    // later read tries again after ConcatSchematics.
                    var sch = _schematicComponents.FirstOrDefault();
                    if (sch == null)
                    {
                        return null;
                    }
                    this._thumbnail = new MelnotroSchDocThumbnailAdapter(_schematicComponents.FirstOrDefault());
                }
                return this._thumbnail;
            }
        }

        public IEnumerable<CADFileReference> FileReferences { get => null; }
        public bool SkipItem { get; private set; }

        public List<ISch_Component> GetNativeObject() 
        {
            return _schematicComponents;
        }

        public void InitPartNumber()
        {
            // Needs at least one schematic component; First throws on an empty list.
            var schematicComponent = _schematicComponents.First();
            
            var iterator = schematicComponent.SchIterator_Create();
            // The filter limits the iteration to parameter objects.
            var parameterSet = new TObjectSet(TObjectId.eParameter);
            iterator.AddFilter_ObjectSet(ref parameterSet);
            
            var schObject = iterator.FirstSchObject();
            while (schObject != null)
            {
                var parameter = schObject as ISch_Parameter;
                var stateName = parameter.GetState_Name();

                // Only the first parameter with exactly this name is used, and the loop stops
                // there.
                if (stateName.Equals("selsarix_partNumber"))
                {
                    // Reading Properties builds _properties if needed, because the following lines
                    // use the field directly.
                    var partProperties = this.Properties.ToList();
                    string partNumberValue = parameter.GetState_Text();
                    // An existing "Part Number" in any letter case is overwritten; otherwise a new
                    // one is added.
                    var pn = _properties.FirstOrDefault(p => p.Name.Equals("Part Number", StringComparison.InvariantCultureIgnoreCase));
                    if (pn == null)
                    {
                        _properties.Add(new CADProperty("partProperty_" + stateName, "Part Number", partNumberValue, CADPropertyType.@string));
                    }
                    else
                    {
                        pn.Value = partNumberValue;
                    }
                    break;
                }
                schObject = iterator.NextSchObject();
            }

            // The iterator is destroyed after the loop ends, whether it ran out or stopped at the
            // match.
            schematicComponent.SchIterator_Destroy(ref iterator);
        }

        public void ConcatSchematics(List<ISch_Component> schematics)
        {
            // Only the first component of the given list is appended.
            ISch_Component schematic = schematics.FirstOrDefault();
            if(schematic != null)
            {
                _schematicComponents.Add(schematic);
            }
        }

        public void ConcantProperties(IEnumerable<CADProperty> properties)
        {
            if (properties == null) return;
            
            // The merged list starts from this entity's properties. Those objects are changed in
            // place below, and the list then replaces the cache.
            var allProperties = this.Properties.Union(properties, new CadPropertyComparer()).ToList();
            foreach (var cadProperty in allProperties.ToList())
            {
                // Only string properties with an exact name match in the incoming set are merged;
                // all other properties pass through unchanged.
                var currentProperty = properties.FirstOrDefault(p => string.Equals(p.Name, cadProperty.Name));
                if (currentProperty == null
                    || cadProperty.Type != CADPropertyType.@string)
                    continue;

                // An empty or blank current value simply takes the incoming value.
                if (cadProperty.Value == null
                    || string.IsNullOrWhiteSpace(cadProperty.Value.ToString()))
                {
                    cadProperty.Value = currentProperty.Value;
                    continue;
                }

                var value = currentProperty.Value;
                // "Part Number" keeps its first non-blank value.
                if (value != null
                    && !cadProperty.Name.Equals("Part Number")
                    && !string.IsNullOrWhiteSpace(value.ToString()))
                {
                    var cadPropertyValue = cadProperty.Value.ToString();
                    var valueString = value.ToString();

                    if (cadProperty.Name.Equals("Designator", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Designators are merged as a comma list with no repeats and sorted with
                        // NaturalStringComparer. Example: "R1,R10" plus "R2" gives the three
                        // entries in that comparer's order.
                        var parts = cadPropertyValue.Split(',');
                        if (!parts.Contains(valueString))
                        {
                            var arr = new string[parts.Length + 1];
                            Array.Copy(parts, arr, parts.Length);
                            arr[arr.Length - 1] = valueString;
                            Array.Sort(arr, new NaturalStringComparer());
                            cadProperty.Value = string.Join(",", arr);
                        }
                    }
                    else if (!cadPropertyValue.Contains(valueString))
                    {
                        cadProperty.Value = cadPropertyValue + "," + valueString;
                    }
                }
            }
            
            this._properties = allProperties;
        }

        private List<CADProperty> GetProperties()
        {
            List<CADProperty> properties = new List<CADProperty>();
            var propsCount = _component.DM_ParameterCount();
            for (int propIndex = 0; propIndex < propsCount; propIndex++)
            {
                var param = _component.DM_Parameters(propIndex);
                var name = param.DM_Name();
                // For an alternate variation the base value is blanked, so the property holds only
                // a varied value or an empty string.
                var value = _variation != null && _variation.DM_VariationKind() == TVariationKind.eVariation_Alternate ? string.Empty : param.DM_Value();

                var propertyValue = GetVariantParameter(name, value);
                // GetCadParamType supplies each parameter's type; ConcantProperties later merges
                // only the string-typed ones.
                CADPropertyType type = param.GetCadParamType();
                properties.Add(new CADProperty("partProperty_" + name, name, propertyValue, type));
            }

            // The designators are added after all parameters, so a parameter with the same name is
            // found first by FirstOrDefault.
            properties.Add(new CADProperty("partProperty_LogicalDesignator", "LogicalDesignator", _component.DM_LogicalDesignator(), CADPropertyType.@string));
            properties.Add(new CADProperty("partProperty_Designator", "Designator", _component.DM_PhysicalDesignator(), CADPropertyType.@string));

            // The BOM engine fill runs before the part-number step so that a value it adds can
            // serve as the part number.
            if (_shouldApplyFilter)
                ResolveBomEngineProperties(props: properties, partNumberPropertyName: _configuration.PartNumberProperty);

            // Example: with PartNumberProperty "MPN" and MPN "ABC-1", the "Part Number" property
            // ends up as "ABC-1", added with id "bomPartNumber" if it was missing.
            var partNumberProperty = properties.FirstOrDefault(p => p.Name.Equals(_configuration.PartNumberProperty));
            if (!_configuration.PartNumberProperty.Equals(_defaultPnProperty))
            {
                // A value that is empty, null or not a string marks the item to be skipped.
                if (!string.IsNullOrEmpty(partNumberProperty?.Value as string))
                {
                    var pn = properties.FirstOrDefault(p => p.Name.Equals("Part Number"));
                    if (pn != null)
                    {
                        pn.Value = partNumberProperty.Value;
                    }
                    else
                    {
                        properties.Add(new CADProperty("bomPartNumber", "Part Number", partNumberProperty.Value, CADPropertyType.@string));
                    }
                }
                else
                {
                    this.SkipItem = true;
                }
            }
            // Only the first property named exactly "Part Number" is removed.
            if (_configuration.PartNumberProperty.Equals(_defaultPnProperty))
            {
                partNumberProperty = properties.FirstOrDefault(p => p.Name.Equals("Part Number"));
                if (partNumberProperty != null)
                {
                    properties.Remove(partNumberProperty);
                }
            }

            // Parent properties go last, so the component's own properties of the same name are
            // found first.
            if (_parentProperties != null)
            {
                properties.AddRange(_parentProperties);
            }

            return properties;
        }

        /// <summary>
        /// Gives the varied value when the variation defines one for this name, otherwise the value
        /// passed in; an empty name always gives an empty string.
        /// </summary>
        private string GetVariantParameter(string name, string defaultValue)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }

            if (_variation == null)
            {
                return defaultValue;
            }

            var parameterVariation = _variation.DM_FindParameterVariation(name);
            if (parameterVariation == null)
            {
                return defaultValue;
            }

            return parameterVariation.DM_VariedValue();
        }

        /// <summary>
        /// Resolves properties by name (those should present in BoM Template and Catalog Template)
        /// </summary>
        private void ResolveBomEngineProperties(List<CADProperty> props, string partNumberPropertyName)
        {
            // The BOM engine component is looked up by the component's unique id; without a match
            // nothing is added.
            var bomParameters = BomEngineHelper.GetBomEngineHelper().GetBomComponentByUniqueId(this._component.DM_UniqueIdName());
            if (bomParameters != null)
            {
                var bomProperties = GetFilterProperties(this._configuration.BomTemplate);
                var catalogProperties = GetFilterProperties(this._configuration.CatalogTemplate);
                // Distinct compares case-sensitively, but names are matched against existing
                // properties ignoring case.
                var allProperties = bomProperties.Concat(catalogProperties).Distinct();
                foreach (var filterPropertyName in allProperties)
                {
                    var existing = props.FirstOrDefault(p => p.Name.Equals(filterPropertyName, StringComparison.InvariantCultureIgnoreCase))?.Value as string;
                    // A property that is missing, empty or not a string counts as empty, and a
                    // non-empty engine value is then appended under that name.
                    if (string.IsNullOrEmpty(existing))
                    {
                        var value = bomParameters.GetStrValue(filterPropertyName);
                        if (!string.IsNullOrEmpty(value))
                        {
                            props.Add(new CADProperty("partProperty_" + filterPropertyName, filterPropertyName, value, CADPropertyType.@string));
                        }
                    }
                }

                var pn = props.FirstOrDefault(p => p.Name.Equals(partNumberPropertyName, StringComparison.InvariantCultureIgnoreCase));
                // Here the engine value is used only when no property of that name exists at all.
                // Example: with "MPN" absent, the engine's MPN value is added with id
                // "partNumber_MPN".
                if (pn == null)
                {
                    var value = bomParameters.GetStrValue(partNumberPropertyName);
                    if (!string.IsNullOrEmpty(value))
                    {
                        props.Add(new CADProperty("partNumber_" + partNumberPropertyName, partNumberPropertyName, value, CADPropertyType.@string));
                    }
                }
            }
        }

        private List<string> GetFilterProperties(string templateName)
        {
            var props = new List<string>();
            if (!string.IsNullOrEmpty(templateName))
            {
                // Templates without a name are ignored and the name must match exactly; with no
                // match the list of names stays empty.
                var template = this._configuration.Templates.Where(n => n.Name != null).FirstOrDefault(f => f.Name.Equals(templateName));
                if (template != null)
                {
                    props = template.Value.ToList();
                }
            }
            return props;
        }

    }
}
