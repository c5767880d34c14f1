/*
 * Loads layer type schema extensions from XML and answers lookups on them. Each Type element under
 * a LayerSchemaExtension root becomes a LayerTypeSchemaExtension holding groups, property
 * extensions and material property maps. Results are stored by layer type id, so loading several
 * documents combines them by type. Property lookups go first to the type named in the PropertyId,
 * then to the property inside it.
 */
using System;
using System.Xml;
using System.Linq;
using System.IO;
using System.Collections.Generic;

using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Collections;
using Melnotro.ExtensibleLibraries;

namespace Melnotro.LayerStackManager.LayerSchema
{
    public class LayerSchemaExtensionProvider : ILayerSchemaExtensionProvider
    {
        /// <summary>
        /// Keyed by each extension's LayerTypeId; AddOrReplace below relies on that key.
        /// </summary>
        private HashedCollection<Guid, LayerTypeSchemaExtension> LayerTypeExtensions { get; }
            = new HashedCollection<Guid, LayerTypeSchemaExtension>(
                lte => lte.LayerTypeId);

        public void Clear()
        {
            LayerTypeExtensions.Clear();
        }

        public void AppendFromXml(Stream stream)
        {
            // With default reader settings, disposing the reader does not close the stream, so the
            // caller still owns it. The false result for a wrong root is dropped, so such a stream
            // adds nothing and raises no error.
            using (var reader = XmlReader.Create(stream))
            {
                AppendFromXml(reader);
            }
        }

        public IEnumerable<ILayerTypeSchemaExtension> GetAllLayerTypeExtensions() => LayerTypeExtensions;

        public ILayerTypeSchemaExtension GetLayerTypeExtension(Guid layerTypeId) =>
            LayerTypeExtensions.Dictionary.GetOrDefault(layerTypeId, null);

        public IEnumerable<ILayerPropertySchemaExtension> GetAllLayerTypePropertyExtensions()
        {
            return LayerTypeExtensions.SelectMany(lte => lte.PropertyExtensions);
        }

        public ILayerPropertySchemaExtension GetLayerPropertyExtension(PropertyId propertyId)
        {
            // A property is found only under the type its id names, so an id whose TypeId has no
            // loaded extension returns null.
            var lse = LayerTypeExtensions.Dictionary.GetOrDefault(propertyId.TypeId);
            if (lse == null)
            {
                return null;
            }

            return lse.PropertyExtensions.Dictionary.GetOrDefault(propertyId);
        }

        private bool AppendFromXml(XmlReader reader)
        {
            reader.MoveToContent();
            if (reader.LocalName != "LayerSchemaExtension" || reader.NamespaceURI != "http://melnotro.com/ns/LayerStackManager")
            {
                return false;
            }

            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "Type")
                {
                    // Guid.Parse throws when the Id attribute is missing or is not a Guid, which
                    // stops the load with earlier types already stored.
                    var layerTypeExtension = new LayerTypeSchemaExtension
                    {
                        LayerTypeId = Guid.Parse(reader.GetAttribute("Id")),
                    }; 

                    reader.ReadChildElements(() =>
                    {
                        if (reader.LocalName == "Groups")
                        {
                            ReadTypeGroups(reader, layerTypeExtension);
                        }
                        else if (reader.LocalName == "Properties")
                        {
                            ReadPropertyExtensions(reader, layerTypeExtension);
                        }
                        else if (reader.LocalName == "MaterialPropertyMap")
                        {
                            ReadMaterialPropertyMap(reader, layerTypeExtension);
                        }
                    });

                    // This replaces rather than merges: a later Type element with the same id
                    // discards everything the earlier one held.
                    LayerTypeExtensions.AddOrReplace(layerTypeExtension);
                }
                else
                {
                    // Unknown elements are skipped together with their content, so the reader
                    // moves on to the next sibling.
                    reader.Skip();
                }
            });

            return true;
        }

        private void ReadTypeGroups(XmlReader reader, LayerTypeSchemaExtension layerTypeExtension)
        {
            // This reads the element to its end, so no Skip is needed afterwards. For example, "A,
            // B,,A" yields {A, B}: the pieces are trimmed, blanks are dropped and repeats collapse
            // in the set.
            string groupsString = reader.ReadElementContentAsString();
            if (!String.IsNullOrEmpty(groupsString))
            {
                layerTypeExtension.Groups.UnionWith(groupsString
                    .Split(',')
                    .Select(s => s.Trim())
                    .Where(s => !String.IsNullOrWhiteSpace(s)));
            }
        }

        private void ReadPropertyExtensions(XmlReader reader, LayerTypeSchemaExtension layerTypeExtension)
        {
            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "Property")
                {
                    var propertyName = reader.GetAttribute("Name");
                    // The id combines the owning layer type and the name, with null for the middle
                    // part; GetLayerPropertyExtension looks up by this same id.
                    var propertyId = new PropertyId(layerTypeExtension.LayerTypeId, null, propertyName);
                    // ExcludeFromStackSymmetry defaults to false when absent, and a value that
                    // bool.Parse rejects, such as "yes", throws.
                    var propertyExtension = new LayerPropertySchemaExtension
                    {
                        PropertyId = propertyId,
                        ExcludeFromStackSymmetry = reader.ReadOptionalAttribute<bool>("ExcludeFromStackSymmetry", a => bool.Parse(a), false)
                    };

                    reader.ReadChildElements(() =>
                    {
                        reader.Skip();
                    });

                    layerTypeExtension.PropertyExtensions.Add(propertyExtension);
                }
                else
                {
                    reader.Skip();
                }
            });
        }

        private void ReadMaterialPropertyMap(XmlReader reader, LayerTypeSchemaExtension layerTypeExtension)
        {
            // Null when the attribute is absent, since GetAttribute returns null in that case.
            layerTypeExtension.MaterialRefPropertyName = reader.GetAttribute("MaterialRefProperty");

            reader.ReadChildElements(() =>
            {
                if (reader.LocalName == "PropertyMap")
                {
                    // Maps are keyed by RefName, the material-side property name; DoNotMap
                    // defaults to false.
                    var propertyMap = new MaterialPropertyMap
                    {
                        MaterialPropertyName = reader.GetAttribute("RefName"),
                        LayerPropertyName = reader.GetAttribute("MapTo"),
                        DoNotMap = reader.ReadOptionalAttribute<bool>("DoNotMap", a => bool.Parse(a), false)
                    };

                    reader.ReadChildElements(() =>
                    {
                        reader.Skip();
                    });

                    layerTypeExtension.MaterialPropertyMaps.Add(propertyMap);
                }
                else
                {
                    reader.Skip();
                }
            });
        }
    }
}
