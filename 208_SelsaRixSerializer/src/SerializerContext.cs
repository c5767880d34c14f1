/*
 * Builds the BoM output records (document, item and item properties) for a CAD entity from its
 * properties and the shared Configuration. Subclasses supply the source product name and version,
 * and any virtual member can be overridden. GetBoMDocument and GetBoMDocumentItem derive ids and
 * names through GetSourceID and GetPartNumber. GetBoMProperties merges generated file name, type
 * and configuration properties with the entity's own, filters them through the BoM or catalog
 * template, and passes each through GetBoMProperty. Callers set Configuration before use, since
 * GetBoMProperties dereferences it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.Serializer.Model;

namespace SelsaRix.Serializer
{
    public abstract class SerializerContext
    {
        /// <summary>
        /// GetBoMProperty drops the property with this name, and GetPartNumber uses it as its
        /// fallback lookup name.
        /// </summary>
        protected const string PROPERTY_PARTNUMBER_NAME = "Part Number";
        protected const string PROPERTY_FILENAME_ID = "fileName";
        protected const string PROPERTY_FILENAME_NAME = "File Name";
        protected const string PROPERTY_TYPE_ID = "type";
        protected const string PROPERTY_TYPE_NAME = "Type";
        protected const string PROPERTY_CONFIGURATION_ID = "configuration";
        protected const string PROPERTY_CONFIGURATION_NAME = "Configuration Name";
        public abstract string SourceProductVersion { get; }
        public abstract string SourceProductName { get; }
        /// <summary>
        /// Yields null while Configuration is unset.
        /// </summary>
        public BOMTemplate BOMTemplate => Configuration?.GetActiveTemplate();
        public ConfigurationModel Configuration { get; set; }
        public SerializerContext()
        {}

        public virtual string DefaultConfiguration => string.Empty;
        public virtual string ExtractorVersion => Assembly.GetExecutingAssembly().GetName().Version.ToString();

        /// <summary>
        /// For example, sourceId "42" and filePath "C:\cad\bracket.prt" give "42_bracket.prt"; only
        /// the file name part of the path is kept.
        /// </summary>
        public virtual string GetSourceID(string sourceId, string filePath) => $"{sourceId}_{Path.GetFileName(filePath)}";
        public virtual string GetSourceID(ICADEntity curDocument) => $"{curDocument.SourceId}_{Path.GetFileName(curDocument.FilePath)}";
        public virtual string GetName(ICADEntity curDocument) => GetPartNumber(curDocument);

        public virtual string GetBoMDocumentName(ICADEntity curDocument)
        {
            var name = GetPartNumber(curDocument);
            return GetBoMDocumentName(name);
        }

        public virtual string GetBoMDocumentName(string bomDocumentName)
        {
            // With ConfigurationWithParts, "A100" becomes "A100-Parts"; a null Configuration
            // leaves the name unchanged.
            return Configuration?.BOMtype == EBOMType.ConfigurationWithParts
                ? $"{bomDocumentName}-Parts"
                : bomDocumentName;
        }

        public virtual BoMStructure GetBoMStructure(ICADEntity curDocument) => new BoMStructure();

        /// <summary>
        /// The created timestamp is rendered in UTC through GetTimeAsISO8601String, and templateId
        /// is null when Configuration is unset.
        /// </summary>
        public virtual BoMDocument GetBoMDocument(ICADEntity curDocument) => new BoMDocument
        {
            extractorVersion = ExtractorVersion,
            sourceProduct = SourceProductName,
            sourceProductVersion = SourceProductVersion,
            sourceId = GetSourceID(curDocument),
            name = GetBoMDocumentName(curDocument),
            configurationName = curDocument.ConfigurationName,
            createdBy = curDocument.CreatedBy,
            created = GetTimeAsISO8601String(curDocument.CreationTime),
            templateId = Configuration?.SelsaRixTemplate.Value
        } ;

        public virtual BoMDocumentItem GetBoMDocumentItem(ICADEntity curDocument) => new BoMDocumentItem
        {
            sourceId = GetSourceID(curDocument),
            name = GetName(curDocument),
            configurationName = curDocument.ConfigurationName,
            type = curDocument.Type.ToString()
        };

        public virtual BoMDocumentItemProperty GetBoMProperty(ICADEntity curDocument, CADProperty property)
        {
            // Returning null makes GetBoMProperties skip this property; the match ignores case.
            if (string.Equals(property.Name, PROPERTY_PARTNUMBER_NAME, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            // A null value is emitted as an empty string, so template-only placeholders serialize
            // as "".
            string value = property.Value == null ? string.Empty : property.Value.ToString();
            return new BoMDocumentItemProperty(property.Id, property.Name, value, property.Type.ToString());
        }

        public virtual IEnumerable<BoMDocumentItemProperty> GetBoMProperties(ICADEntity curDocument, EBOMType? bomType = null, bool catalogOrSaveItemContext = false)
        {
            if(curDocument == null)
                yield break;

            // When no bomType is passed, Configuration must be set here; the template lookups
            // below need it in every case.
            bomType = bomType ?? Configuration.BOMtype;
            var curDocumentFilenameProperty = new CADProperty(PROPERTY_FILENAME_ID, PROPERTY_FILENAME_NAME, Path.GetFileName(curDocument.FilePath), CADPropertyType.@string);
            var curDocumentConfigurationNameProperty = new CADProperty(PROPERTY_CONFIGURATION_ID, PROPERTY_CONFIGURATION_NAME, curDocument.ConfigurationName, CADPropertyType.@string);
            var curDocumentTypeProperty = new CADProperty(PROPERTY_TYPE_ID, PROPERTY_TYPE_NAME, curDocument.Type, CADPropertyType.@string);

            IEnumerable<CADProperty> curDocumentCADProperties  = curDocument?.Properties ?? Enumerable.Empty<CADProperty>();

            // An explicit "Type" property on the entity overrides the enum-derived type value,
            // while the generated property's id and position are kept.
            var docTypeProperty = curDocumentCADProperties.FirstOrDefault(p => string.Equals(p?.Name, PROPERTY_TYPE_NAME, StringComparison.InvariantCultureIgnoreCase));
            if (docTypeProperty != null)
            {
                curDocumentTypeProperty.Value = docTypeProperty.Value;
            }

            // The generated properties come first, so on a name clash the map below keeps them
            // rather than the entity's own.
            var concatedCadproperties = new[] { curDocumentFilenameProperty, curDocumentTypeProperty, curDocumentConfigurationNameProperty }.Concat(curDocumentCADProperties);

            var bomTemplate = Configuration.GetBoMTemplate();
            var catalogTemplate = Configuration.GetCatalogTemplate();
            // Keys ignore case and the first property added under a name wins; unnamed or null
            // entries are skipped.
            var cadPropertyMap = new Dictionary<string, CADProperty>(StringComparer.OrdinalIgnoreCase);
            foreach (var prop in concatedCadproperties)
            {
                if(prop?.Name != null && !cadPropertyMap.ContainsKey(prop.Name))
                    cadPropertyMap.Add(prop.Name, prop);
            }
            //filter bom properties
            if (bomType == EBOMType.Configuration
                || bomType == EBOMType.ConfigurationWithParts
                || bomType == EBOMType.Item)
            {
                // A missing or default BoM template yields no properties for these BoM types.
                if (bomTemplate == null) yield break; //if null, return empty enumerable

                if (BOMTemplate.Default == bomTemplate)
                    yield break;


                // Output order follows the template; names also listed in a non-default catalog
                // template are left out here.
                foreach (var bomPropName in bomTemplate)
                {
                    //catalog properties are ommitted from bom if present within catalog
                    if (catalogTemplate != null && BOMTemplate.Default != catalogTemplate && catalogTemplate.ContainsProperty(bomPropName))
                        continue;

                    CADProperty prop;
                    // A template name with no matching property still produces an entry, typed as
                    // string with an empty value after GetBoMProperty.
                    if (cadPropertyMap.ContainsKey(bomPropName))
                        prop = cadPropertyMap[bomPropName];
                    else //if property is template but not in properties, it can be added with null value
                        prop = new CADProperty(bomPropName, bomPropName, null, CADPropertyType.@string);

                    var serializedProperty = GetBoMProperty(curDocument, prop);
                    if (serializedProperty != null) yield return serializedProperty;
                }

                yield break;
            }
            //filter the catalog properties also
            if (catalogTemplate != null)
            {
                // A default catalog template yields nothing here.
                if (BOMTemplate.Default == catalogTemplate) yield break; //if full catalog, separate properties not needed adding, will be added with bomtemplate

                foreach (var csatalogPropName in catalogTemplate)
                {
                    if (cadPropertyMap.ContainsKey(csatalogPropName))
                    {
                        var prop = cadPropertyMap[csatalogPropName];
                        var serializedProperty = GetBoMProperty(curDocument, prop);
                        if (serializedProperty != null)
                            yield return serializedProperty;

                    }
                }
            }
        }

        /// <summary>
        /// ToUniversalTime returns a Utc-kind value, so the K specifier renders "Z"; an Unspecified
        /// input is treated as local time first.
        /// </summary>
        public virtual string GetTimeAsISO8601String(DateTime dateTime) =>
            dateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssK", CultureInfo.InvariantCulture);

        protected virtual string GetPartNumber(ICADEntity curDocument)
        {
            // The configured property name is tried first, defaulting to "Part Number" when
            // Configuration or its setting is null.
            string partNumberProp = Configuration?.PartNumberProperty ?? PROPERTY_PARTNUMBER_NAME;
            // The first match is taken if two properties share this name ignoring case.
            var partNumberCadProperty = curDocument.Properties?.FirstOrDefault(prop => string.Equals(prop.Name, partNumberProp, StringComparison.OrdinalIgnoreCase));

            // The retry under "Part Number" runs only when the configured name differs from
            // PartNumberDefault by a case-sensitive comparison; a null PartNumberProperty makes
            // the condition false.
            if (partNumberCadProperty == null && Configuration?.PartNumberProperty?.Equals(Configuration.PartNumberDefault) == false)
            {    //fallback to default name Part Number if default is don't exist
                partNumberCadProperty = curDocument.Properties?.FirstOrDefault(prop => string.Equals(prop.Name, PROPERTY_PARTNUMBER_NAME, StringComparison.InvariantCultureIgnoreCase));
            }

            // Empty or whitespace values count as unresolved and fall through to the file name.
            var partNumber = partNumberCadProperty?.Value?.ToString();
            // For example, "C:\cad\bracket.prt" with no usable part number resolves to "bracket".
            if (!string.IsNullOrWhiteSpace(partNumber))
                return partNumber;

            //fallback method to filename if unable to resolve Part Number
            return Path.GetFileNameWithoutExtension(curDocument.FilePath); 

        }
    }
}
