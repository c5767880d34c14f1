/*
 * Plain serializable classes that mirror the configuration for XML storage. A root object holds a
 * version, a kind, a destination server and a list of data sources. Each data source holds tables,
 * and each table holds parameter mappings plus either part choice or price break mappings,
 * depending on its subtype. The domain classes fill these objects in their ToStoreData methods and
 * read them back in their FromStoreData methods. The Type properties are left out of the XML and
 * instead return a constant that names the concrete store class.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ComponentSync.Core.Configuration
{
    public class SyncConfigurationStoreData
    {
        public string Version { get; set; }
        public SynchronizationKindStoreData Kind { get; set; }

        public ServerInfoStoreData Destination { get; set; }
        /// <summary>
        /// Starts as an empty list, so a newly created root never has a null DataSources.
        /// </summary>
        public List<DataSourceStoreData> DataSources { get; set; } = new List<DataSourceStoreData>();
    }

    public class ServerInfoStoreData
    {
        public string Address { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsCloud { get; set; }
        public bool IsSecure { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IsPasswordEncrypted { get; set; }
        public string RefreshToken { get; set; }
        public string AuthServiceUrl { get; set; }
        public string ItarServiceUrl { get; set; }
    }

    public abstract class DataSourceStoreData
    {
        /// <summary>
        /// Marked XmlIgnore because each subclass computes Type from its own constant, and a
        /// getter-only value could not be read back.
        /// </summary>
        [XmlIgnore]
        public abstract string Type { get; }
        public string Name { get; set; }
        /// <summary>
        /// Starts empty, so a data source with no tables still has a usable list.
        /// </summary>
        public List<DataSourceTableStoreData> Tables { get; set; } = new List<DataSourceTableStoreData>();
    }

    public class DatabaseDataSourceStoreData : DataSourceStoreData
    {
        public const string DataSourceType = "DatabaseDataSource";

        public override string Type => DataSourceType;
        public string ConnectionString { get; set; }
    }

    public abstract class DataSourceTableStoreData
    {
        [XmlIgnore]
        public abstract string Type { get; }
        public string Schema { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Has no initializer, so this can be null. ComponentDataSourceTable.FromStoreData reads it
        /// without a null check.
        /// </summary>
        public List<ParameterMappingStoreData> ParameterMappings { get; set; }
    }

    public class ComponentDataSourceTableStoreData : DataSourceTableStoreData
    {
        public const string TableType = "ComponentDataSourceTable";

        public override string Type => TableType;
        public string ComponentType { get; set; }
        public string ComponentTemplate { get; set; }
        public string FolderPath { get; set; }
        public string KeyParameter { get; set; }
        public string LifeCycleDefinition { get; set; }
        public string RevisionNamingScheme { get; set; }
        public bool KeepLifecycleState { get; set; }
        /// <summary>
        /// Left null when a table is written with part choice mappings unsupported.
        /// </summary>
        public List<PartChoiceMappingStoreData> PartChoiceMappings { get; set; }
    }

    public class PartDataSourceTableStoreData : DataSourceTableStoreData
    {
        /// <summary>
        /// Type returns this constant for part tables.
        /// </summary>
        public const string TableType = "PartsDataSourceTable";

        public override string Type => TableType;
        public string PlmInstanceId { get; set; }
        public List<PriceBreakItemMappingStoreData> PriceBreakMappings { get; set; }
    }

    public class ParameterMappingStoreData
    {
        public string ParameterName { get; set; }
        public string ColumnName { get; set; }
        public bool IsRevisionParameter { get; set; }
        public string DataType { get; set; }
    }

    public class PartChoiceMappingStoreData
    {
        public string ManufacturerColumnName { get; set; }
        public string ManufacturerPartNumberColumnName { get; set; }
    }

    public class PriceBreakItemMappingStoreData
    {
        public int Quantity { get; set; }
        public string ColumnName { get; set; }
    }
}
