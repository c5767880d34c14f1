/*
 * Writes the XML configuration file that describes, for each table of each data source, how CSV
 * columns map onto component attributes. Export opens an indented writer on the target path, and
 * WriteDocument then descends through the root DMConfiguration element, an Instance element and a
 * Schema element that holds one Entity per table, each with ToPlm and ToMelnotro children. The two
 * support flags pass down unchanged and decide only whether KeepLifecycleState and MfrMappings
 * appear. Each helper closes every element it opens before returning, so the XML nesting follows
 * the order of the calls.
 */
using ComponentSync.Core.Configuration;
using System.Linq;
using System.Text;
using System.Xml;

namespace ComponentSync.Core.Export
{
    /// <summary>
    /// Generates dm-configuration.xml for Enterprise Integration Service
    /// </summary>
    public static class EisConfigurationExporter
    {
        /// <summary>
        /// Exports configuration to specified file path
        /// </summary>
        public static void Export(ComponentSyncConfiguration componentSyncConfiguration, string eisConfigFilePath, bool isKeepLifecycleStateSupported, bool isPartChoicesSyncSupported)
        {
            // UTF8Encoding(false) writes no byte order mark, and the using block disposes the
            // writer, closing the file even when writing throws partway.
            using (var writer = new XmlTextWriter(eisConfigFilePath, new UTF8Encoding(false)))
            {
                writer.Formatting = Formatting.Indented;
                WriteDocument(writer, componentSyncConfiguration.DataSources, isKeepLifecycleStateSupported, isPartChoicesSyncSupported);
            }
        }

        private static void WriteInstanceElement(XmlTextWriter writer)
        {
            writer.WriteStartElement("Instance");

            // driver
            writer.WriteElementString("Driver", "csv");
            // url
            writer.WriteElementString("Url", string.Empty);

            // eof instance element
            writer.WriteEndElement();
        }

        private static void WriteCreateInfoElement(XmlTextWriter writer, ComponentDataSourceTable table, bool isKeepLifecycleStateSupported)
        {
            writer.WriteStartElement("CreateInfo");

            // component template
            writer.WriteElementString("ComponentTemplate", table.ComponentTemplate);
            // revision naming scheme
            writer.WriteElementString("RevisionNamingScheme", table.RevisionNamingScheme);
            // lifecycle definition
            writer.WriteElementString("LifecycleDefinition", table.LifeCycleDefinition);
            // keep lifecycle state
            if (isKeepLifecycleStateSupported)
            {
                // bool.ToString gives "True" or "False", so ToLower turns them into the lowercase
                // XML boolean text "true" or "false".
                writer.WriteElementString("KeepLifecycleState", table.KeepLifecycleState.ToString().ToLower());
            }
            // folder
            writer.WriteElementString("Folder", table.FolderPath?.Replace('\\', '/'));

            // eof createInfo element
            writer.WriteEndElement();
        }

        /// <summary>
        /// Emits one attribute mapping. Its Key is the parameter name, with ID renamed to HRID. Its
        /// Value is a placeholder built from the column name, e.g. column PartNo gives
        /// "${attribute.PartNo}", because the doubled braces in the interpolated string produce
        /// literal braces.
        /// </summary>
        private static void WriteAttributeElement(XmlTextWriter writer, ParameterMapping parameterMapping, ComponentDataSourceTable table)
        {
            // The ns2 prefix used here and in Key and Value relies on the xmlns:ns2 declaration
            // that WriteDMConfigurationElement puts on the root element.
            writer.WriteStartElement("ns2:Attribute");

            // default data (revision or item)
            if (parameterMapping.IsRevisionParameter)
            {
                writer.WriteAttributeString("attributeType", "revision");
            }
            else
            {
                writer.WriteAttributeString("attributeType", "item");
            }

            // default order (first one)
            if (parameterMapping.ParameterName == table.KeyParameter)
            {
                // Only the mapping whose parameter equals the table's KeyParameter gets this
                // ordinal; every other attribute is written without one.
                writer.WriteAttributeString("primaryKeyOrdinal", "1");
            }

            // HRID is used by EIS instead of ID
            var melnotroAttributeName = parameterMapping.ParameterName == "ID" ? "HRID" : parameterMapping.ParameterName;

            // melnotro attribute
            writer.WriteElementString("ns2:Key", melnotroAttributeName);
            // csv attribute
            writer.WriteElementString("ns2:Value", $"${{attribute.{parameterMapping.ColumnName}}}");

            // eof attribute element
            writer.WriteEndElement();
        }

        private static void WriteAttributesElement(XmlTextWriter writer, ComponentDataSourceTable table)
        {
            writer.WriteStartElement("Attributes");

            // Mappings that are not included produce no Attribute element at all.
            foreach (var parameterMapping in table.ParameterMappings
                .Where(c => c.IsIncluded))
            {
                // skip auto-generated ID
                if ((parameterMapping.ParameterName == "ID") && (parameterMapping.ColumnName == "<Auto>"))
                {
                    // An ID mapped to the "<Auto>" column is left out entirely, while an ID mapped
                    // to a real column is kept and written as HRID.
                    continue;
                }

                WriteAttributeElement(writer, parameterMapping, table);
            }

            // eof attributes element
            writer.WriteEndElement();
        }

        private static void WriteMfrMappingElement(XmlTextWriter writer, PartChoiceMapping partChoiceMapping)
        {
            writer.WriteStartElement("MfrMapping");

            // Both values are column names taken from the mapping, not data values.
            writer.WriteElementString("MfrName", partChoiceMapping.ManufacturerColumnName);
            writer.WriteElementString("MfrPartNumber", partChoiceMapping.ManufacturerPartNumberColumnName);

            writer.WriteEndElement();
        }

        private static void WriteMfrMappingsElement(XmlTextWriter writer, PartChoiceMappingCollection allPartChoiceMappings)
        {
            var partChoiceMappings = allPartChoiceMappings.Where(i => i.IsIncluded);
            // With no included mappings the method returns before opening MfrMappings, so no empty
            // MfrMappings element is written. The Where query is deferred, so it is evaluated once
            // here and again in the loop below.
            if (!partChoiceMappings.Any())
            {
                return;
            }

            writer.WriteStartElement("MfrMappings");
            foreach (var partChoiceMapping in partChoiceMappings)
            {
                WriteMfrMappingElement(writer, partChoiceMapping);
            }
            writer.WriteEndElement();
        }

        private static void WriteToPlmElement(XmlTextWriter writer)
        {
            writer.WriteStartElement("ToPlm");
            // This direction is marked sync="false" and gets only empty Attributes and Options
            // elements, while ToMelnotro carries sync="true" and the real mappings.
            writer.WriteAttributeString("sync", "false");

            writer.WriteElementString("Attributes", string.Empty);
            writer.WriteElementString("Options", string.Empty);

            writer.WriteEndElement();
        }

        private static void WriteToMelnotroElement(XmlTextWriter writer, ComponentDataSourceTable table, bool isKeepLifecycleStateSupported, bool isPartChoicesSyncSupported)
        {
            writer.WriteStartElement("ToMelnotro");
            writer.WriteAttributeString("sync", "true");

            WriteCreateInfoElement(writer, table, isKeepLifecycleStateSupported);
            WriteAttributesElement(writer, table);

            // When part choices are unsupported, MfrMappings is omitted even if the table has
            // included part-choice mappings.
            if (isPartChoicesSyncSupported)
            {
                WriteMfrMappingsElement(writer, table.PartChoiceMappings);
            }

            writer.WriteElementString("Options", string.Empty);

            writer.WriteEndElement();
        }

        private static void WriteEntityElement(XmlTextWriter writer, ComponentDataSourceTable table, bool isKeepLifecycleStateSupported, bool isPartChoicesSyncSupported)
        {
            writer.WriteStartElement("Entity");

            writer.WriteAttributeString("melnotroType", table.ComponentType);
            // plmType takes its value from Utility.ToCsvFileNameWithoutExtension for the table.
            writer.WriteAttributeString("plmType", Utility.ToCsvFileNameWithoutExtension(table));

            WriteToPlmElement(writer);
            WriteToMelnotroElement(writer, table, isKeepLifecycleStateSupported, isPartChoicesSyncSupported);

            writer.WriteEndElement();
        }

        private static void WriteSchemaElement(XmlTextWriter writer, DataSourceCollection dataSources, bool isKeepLifecycleStateSupported, bool isPartChoicesSyncSupported)
        {
            writer.WriteStartElement("Schema");

            foreach (var dataSource in dataSources)
            {
                // The comment comes before each data source's entities, so a data source with no
                // tables still leaves this comment in the Schema element.
                writer.WriteComment($"DataSource: {dataSource.Name}");

                foreach (var table in dataSource.Tables.Cast<ComponentDataSourceTable>())
                {
                    WriteEntityElement(writer, table, isKeepLifecycleStateSupported, isPartChoicesSyncSupported);
                }
            }

            writer.WriteEndElement();
        }

        private static void WriteDMConfigurationElement(XmlTextWriter writer, DataSourceCollection dataSources, bool isKeepLifecycleStateSupported, bool isPartChoicesSyncSupported)
        {
            writer.WriteStartElement("DMConfiguration");

            // These attributes make "dm-config" the default namespace and bind the ns2 prefix to
            // "dm-config-common".
            writer.WriteAttributeString("xmlns", "dm-config");
            writer.WriteAttributeString("xmlns:ns2", "dm-config-common");
            writer.WriteAttributeString("id", "csv-generated");
            writer.WriteAttributeString("version", "1");

            WriteInstanceElement(writer);
            WriteSchemaElement(writer, dataSources, isKeepLifecycleStateSupported, isPartChoicesSyncSupported);

            writer.WriteEndElement();
        }

        private static void WriteDocument(XmlTextWriter writer, DataSourceCollection dataSources, bool isKeepLifecycleStateSupported, bool isPartChoicesSyncSupported)
        {
            // Passing true writes the XML declaration with standalone="yes".
            writer.WriteStartDocument(true);
            WriteDMConfigurationElement(writer, dataSources, isKeepLifecycleStateSupported, isPartChoicesSyncSupported);
            writer.WriteEndDocument();
        }
    }
}
