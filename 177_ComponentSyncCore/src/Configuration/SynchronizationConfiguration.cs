using ComponentSync.Core.Extensions;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace ComponentSync.Core.Configuration
{
    /// <summary>
    /// Конфигурация синхронизации.
    /// </summary>
    public abstract class SynchronizationConfiguration : ICloneable
    {
        #region Events.

        /// <summary>
        /// Происходит после изменения конфигурации.
        /// </summary>
        public event EventHandler ConfigurationChanged;

        /// <summary>
        /// Происходит после добавления источника данных.
        /// </summary>
        public event EventHandler<DataSourceEventArgs> DataSourceAdded;

        /// <summary>
        /// Происходит после удаления источника данных.
        /// </summary>
        public event EventHandler<DataSourceEventArgs> DataSourceRemoved;

        /// <summary>
        /// Происходит после добавления таблицы в источник данных.
        /// </summary>
        public event EventHandler<DataSourceTableEventArgs> DataSourceTableAdded;

        /// <summary>
        /// Происходит после удаления таблицы из источника данных.
        /// </summary>
        public event EventHandler<DataSourceTableEventArgs> DataSourceTableRemoved;

        /// <summary>
        /// Происходит после добавления сопоставления параметров.
        /// </summary>
        public event EventHandler<ParameterMappingEventArgs> ParameterMappingAdded;

        /// <summary>
        /// Происходит после удаления сопоставления параметров.
        /// </summary>
        public event EventHandler<ParameterMappingEventArgs> ParameterMappingRemoved;

        /// <summary>
        /// Происходит после добавления сопоставления вариантов поставки.
        /// </summary>
        public event EventHandler<PartChoiceMappingEventArgs> PartChoiceMappingAdded;

        /// <summary>
        /// Происходит после изменения сопоставления вариантов поставки.
        /// </summary>
        public event EventHandler<PartChoiceMappingEventArgs> PartChoiceMappingChanged;

        /// <summary>
        /// Происходит после удаления сопоставления вариантов поставки.
        /// </summary>
        public event EventHandler<PartChoiceMappingEventArgs> PartChoiceMappingRemoved;

        /// <summary>
        /// Происходит после изменения назначения синхронизации.
        /// </summary>
        public event EventHandler DestinationChanged;

        /// <summary>
        /// Происходит после изменения свойств таблицы. 
        /// </summary>
        public event EventHandler<DataSourceTableEventArgs> DataSourceTablePropertiesChanged;

        #endregion

        #region Fields.

        /// <summary>
        /// Backing field for Destination; Equals compares it directly so the property setter's
        /// change check and configuration equality agree.
        /// </summary>
        private ServerInfo destination;

        /// <summary>
        /// Written into every saved file as "Major.Minor" (here "1.0"); VersionChecker refuses to
        /// load any file whose version is greater than this pair.
        /// </summary>
        private const int VersionMajor = 1;
        private const int VersionMinor = 0;
        private const char VersionSeparator = '.';

        #endregion

        #region Private methods.

        /// <summary>
        /// A fresh serializer per load or save. The three store-data converters are read-only
        /// (CanWrite is false), so saving goes through default serialization and only loading picks
        /// concrete types.
        /// </summary>
        private static JsonSerializer CreateJsonSerializer()
        {
            // Null members are left out of saved files, so a null Destination writes no
            // "Destination" property and loads back as null.
            JsonSerializer result = new JsonSerializer()
            {
                NullValueHandling = NullValueHandling.Ignore
            };
            // Enums such as Kind are written as names rather than numbers, so reordering enum
            // members does not change what a saved file means.
            result.Converters.Add(new StringEnumConverter());
            result.Converters.Add(new DataSourceTableConverter());
            result.Converters.Add(new DataSourceConverter());
            result.Converters.Add(new VersionChecker());

            return result;
        }

        /// <summary>
        /// Создает новый источник из данных сохраненной конфигурации.
        /// </summary>
        /// <param name="storeData">Сохраненная конфигурация.</param>
        /// <returns>Новый источник.</returns>
        private static SynchronizationConfiguration FromStoreData(SyncConfigurationStoreData storeData)
        {
            // Kind decides the concrete subclass, which in turn decides which table type
            // CreateTable produces for the loaded sources.
            SynchronizationConfiguration result;
            switch (storeData.Kind)
            {
                case SynchronizationKindStoreData.ComponentsSynchronization:
                    result = new ComponentSyncConfiguration();
                    break;

                case SynchronizationKindStoreData.PartsSynchronization:
                    result = new PartSyncConfiguration();
                    break;

                default:
                    throw new NotSupportedException($"Not supported SynchronizationKindStoreData: {storeData.Kind}");
            }
            // Destination is assigned before sources are added, so DestinationChanged fires on the
            // new instance before any listener can subscribe.
            result.Destination = storeData.Destination != null ? ServerInfo.FromStoreData(storeData.Destination) : null;
            // Each source is built against the new configuration so that its tables and
            // notifications report to this instance.
            IEnumerable<DataSource> sources = storeData.DataSources.Select(dataSourceStoreData => DataSource.FromStoreData(result, dataSourceStoreData));
            result.DataSources.AddRange(sources);

            return result;
        }

        /// <summary>
        /// Создает сохраняемые данные из конфигурации.
        /// </summary>
        private SyncConfigurationStoreData ToStoreData()
        {
            // Only the two known subclasses can be saved; any other subclass throws here instead
            // of writing a file it could not load again.
            SynchronizationKindStoreData kind;

            if (this is ComponentSyncConfiguration)
            {
                kind = SynchronizationKindStoreData.ComponentsSynchronization;
            }
            else if (this is PartSyncConfiguration)
            {
                kind = SynchronizationKindStoreData.PartsSynchronization;
            }
            else
            {
                throw new NotSupportedException($"Not supported type of configuration: {this.GetType()}");
            }

            var storeData = new SyncConfigurationStoreData
            {
                Version = $"{VersionMajor}{VersionSeparator}{VersionMinor}",
                Kind = kind,
                Destination = Destination?.ToStoreData(),
                DataSources = DataSources.Select(s => s.ToStoreData(IsKeepLifecycleStateSupported, IsPartChoicesSyncSupported)).ToList(),
            };

            return storeData;
        }

        /// <summary>
        /// Reads a polymorphic data source by its "Type" discriminator. Only "DatabaseDataSource"
        /// is accepted, and a missing, blank or other value fails the whole load.
        /// </summary>
        private class DataSourceConverter : JsonConverter
        {
            #region Overrides of JsonConverter

            /// <summary>
            /// Determines whether this instance can convert the specified object type.
            /// </summary>
            /// <param name="objectType">Type of the object.</param>
            /// <returns>
            /// 	<c>true</c> if this instance can convert the specified object type; otherwise, <c>false</c>.
            /// </returns>
            public override bool CanConvert(Type objectType)
            {
                return typeof(DataSourceStoreData).IsAssignableFrom(objectType);
            }
            /// <summary>
            /// Gets a value indicating whether this <see cref="T:Newtonsoft.Json.JsonConverter" /> can write JSON.
            /// </summary>
            /// <value><c>true</c> if this <see cref="T:Newtonsoft.Json.JsonConverter" /> can write JSON; otherwise, <c>false</c>.</value>
            public override bool CanWrite => false;

            /// <summary>
            /// Writes the JSON representation of the object.
            /// </summary>
            /// <param name="writer">The <see cref="T:Newtonsoft.Json.JsonWriter" /> to write to.</param>
            /// <param name="value">The value.</param>
            /// <param name="serializer">The calling serializer.</param>
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotImplementedException();
            }

            /// <summary>
            /// Reads the JSON representation of the object.
            /// </summary>
            /// <param name="reader">The <see cref="T:Newtonsoft.Json.JsonReader" /> to read from.</param>
            /// <param name="objectType">Type of the object.</param>
            /// <param name="existingValue">The existing value of object being read.</param>
            /// <param name="serializer">The calling serializer.</param>
            /// <returns>The object value.</returns>
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                // The object is buffered so that the discriminator can be inspected before the
                // concrete instance exists, then replayed into it through Populate.
                JObject props = JObject.Load(reader);

                var type = (string)props.Property("Type");
                if (string.IsNullOrWhiteSpace(type))
                {
                    throw new SerializationException("Data source type not specified");
                }

                if (type != "DatabaseDataSource")
                {
                    throw new SerializationException($"Unknown data source type '{type}'");
                }

                DataSourceStoreData source = new DatabaseDataSourceStoreData();
                serializer.Populate(props.CreateReader(), source);
                return source;
            }
            #endregion
        }

        /// <summary>
        /// Picks the concrete table store type from the "Type" discriminator.
        /// </summary>
        private class DataSourceTableConverter : JsonConverter
        {
            #region Overrides of JsonConverter

            /// <summary>
            /// Determines whether this instance can convert the specified object type.
            /// </summary>
            /// <param name="objectType">Type of the object.</param>
            /// <returns>
            /// 	<c>true</c> if this instance can convert the specified object type; otherwise, <c>false</c>.
            /// </returns>
            public override bool CanConvert(Type objectType)
            {
                return objectType == typeof(DataSourceTableStoreData);
            }
            /// <summary>
            /// Gets a value indicating whether this <see cref="T:Newtonsoft.Json.JsonConverter" /> can write JSON.
            /// </summary>
            /// <value><c>true</c> if this <see cref="T:Newtonsoft.Json.JsonConverter" /> can write JSON; otherwise, <c>false</c>.</value>
            public override bool CanWrite => false;

            /// <summary>
            /// Writes the JSON representation of the object.
            /// </summary>
            /// <param name="writer">The <see cref="T:Newtonsoft.Json.JsonWriter" /> to write to.</param>
            /// <param name="value">The value.</param>
            /// <param name="serializer">The calling serializer.</param>
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotImplementedException();
            }

            /// <summary>
            /// Reads the JSON representation of the object.
            /// </summary>
            /// <param name="reader">The <see cref="T:Newtonsoft.Json.JsonReader" /> to read from.</param>
            /// <param name="objectType">Type of the object.</param>
            /// <param name="existingValue">The existing value of object being read.</param>
            /// <param name="serializer">The calling serializer.</param>
            /// <returns>The object value.</returns>
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                JObject props = JObject.Load(reader);

                var type = (string)props.Property("Type");
                Type actualType;
                switch (type)
                {
                    // Table entries with no "Type" property are read as component tables.
                    case null: // Backward compatibility.
                    case "ComponentDataSourceTable":
                        actualType = typeof(ComponentDataSourceTableStoreData);
                        break;

                    case "PartsDataSourceTable":
                        actualType = typeof(PartDataSourceTableStoreData);
                        break;

                    default:
                        throw new SerializationException($"Unknown data source type '{type}'");
                }

                // Populate is used rather than Deserialize because Deserialize would match
                // CanConvert again and recurse into this converter.
                DataSourceTableStoreData sourceTable = (DataSourceTableStoreData)Activator.CreateInstance(actualType);
                serializer.Populate(props.CreateReader(), sourceTable);
                return sourceTable;
            }
            #endregion
        }

        /// <summary>
        /// Rejects documents with a missing, malformed or newer version before anything is read, so
        /// older code never silently drops fields it does not know.
        /// </summary>
        private class VersionChecker : JsonConverter
        {
            #region Overrides of JsonConverter

            public override bool CanConvert(Type objectType)
            {
                return typeof(SyncConfigurationStoreData).IsAssignableFrom(objectType);
            }

            public override bool CanWrite => false;

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                throw new NotImplementedException();
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                JObject props = JObject.Load(reader);

                var version = (string)props.Property("Version");
                if (string.IsNullOrWhiteSpace(version))
                {
                    throw new SerializationException($"Version is not specified");
                }
                // A value with exactly two integer parts is required: "1.0" passes, while "1",
                // "1.0.0" and "a.b" all fail with "Version format is unknown".
                var versionParts = version.Split(VersionSeparator).ToArray();
                int versionMajor;
                int versionMinor;
                if (
                    versionParts.Length != 2
                    || !int.TryParse(versionParts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out versionMajor)
                    || !int.TryParse(versionParts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out versionMinor)
                )
                {
                    throw new SerializationException($"Version format is unknown");
                }
                // Only newer versions are rejected. For example, with the supported version 1.0, a
                // file marked "1.1" or "2.0" fails, and "0.9" or "1.0" loads.
                if (VersionMajor < versionMajor || (VersionMajor == versionMajor && VersionMinor < versionMinor))
                {
                    throw new SerializationException($"Version of document ({version}) is newer than supported ({VersionMajor}.{VersionMinor}).");
                }

                // The base store type is created directly and populated, again so that this
                // converter is not entered a second time.
                SyncConfigurationStoreData source = (SyncConfigurationStoreData)Activator.CreateInstance(typeof(SyncConfigurationStoreData));
                serializer.Populate(props.CreateReader(), source);
                return source;
            }

            #endregion
        }
        #endregion

        #region Protected methods.

        protected SynchronizationConfiguration()
        {
            // The collection is given its owner so that additions and removals can call the Notify
            // methods on this configuration.
            DataSources = new DataSourceCollection(this);
        }

        /// <summary>
        /// Equal only when the runtime type, destination and sources all match; the two support
        /// flags are not compared. Passing null throws.
        /// </summary>
        protected bool Equals(SynchronizationConfiguration other)
        {
            return GetType() == other.GetType()
                && Equals(destination, other.destination)
                && Equals(DataSources, other.DataSources);
        }
        #endregion
        #region Internal methods.

        /// <summary>
        /// Создает экземпляр таблицы.
        /// </summary>
        /// <param name="dataSource">Источник данных.</param>
        /// <param name="schemaName">Схема данных.</param>
        /// <param name="tableName">Таблица.</param>
        internal abstract DataSourceTable CreateTable(DataSource dataSource, string schemaName, string tableName);

        /// <summary>
        ///     Provides internal notification that a Data Source was added.
        /// </summary>
        /// <param name="dataSource">The data source added.</param>
        internal void NotifyDataSourceAdded(DataSource dataSource)
        {
            // Every specific notification is followed by ConfigurationChanged, so a listener that
            // only wants "something changed" can subscribe to that single event.
            DataSourceAdded?.Invoke(this, new DataSourceEventArgs(dataSource));
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Provides internal notification that a Data Source was removed.
        /// </summary>
        /// <param name="dataSource">The data source removed.</param>
        internal void NotifyDataSourceRemoved(DataSource dataSource)
        {
            DataSourceRemoved?.Invoke(this, new DataSourceEventArgs(dataSource));
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Provides internal notification that a Data Source Table was added to a data source.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="dataSourceTable">The data source table added.</param>
        internal void NotifyDataSourceTableAdded(DataSource dataSource, DataSourceTable dataSourceTable)
        {
            DataSourceTableAdded?.Invoke(this, new DataSourceTableEventArgs(dataSource, dataSourceTable));
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Provides internal notification that a Data Source Table was removed from a data source.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="dataSourceTable">The data source table removed.</param>
        internal void NotifyDataSourceTableRemoved(DataSource dataSource, DataSourceTable dataSourceTable)
        {
            DataSourceTableRemoved?.Invoke(this, new DataSourceTableEventArgs(dataSource, dataSourceTable));
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The data source is taken from the table itself, so the table must already be attached to
        /// a source when this is called.
        /// </summary>
        internal void NotifyDataSourceTablePropertiesChanged(DataSourceTable dataSourceTable)
        {
            DataSourceTablePropertiesChanged?.Invoke(this, new DataSourceTableEventArgs(dataSourceTable.DataSource, dataSourceTable));
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void NotifyParameterMappingAdded(DataSourceTable dataSourceTable, ParameterMapping parameterMapping)
        {
            ParameterMappingAdded?.Invoke(this, new ParameterMappingEventArgs(dataSourceTable.DataSource, dataSourceTable, parameterMapping));
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void NotifyParameterMappingRemoved(DataSourceTable dataSourceTable, ParameterMapping parameterMapping)
        {
            ParameterMappingRemoved?.Invoke(this, new ParameterMappingEventArgs(dataSourceTable.DataSource, dataSourceTable, parameterMapping));
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void NotifyPartChoiceMappingAdded(DataSourceTable dataSourceTable, PartChoiceMapping partChoiceMapping)
        {
            PartChoiceMappingAdded?.Invoke(this, new PartChoiceMappingEventArgs(dataSourceTable.DataSource, dataSourceTable, partChoiceMapping));
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void NotifyPartChoiceMappingChanged(DataSourceTable dataSourceTable, PartChoiceMapping partChoiceMapping)
        {
            PartChoiceMappingChanged?.Invoke(this, new PartChoiceMappingEventArgs(dataSourceTable.DataSource, dataSourceTable, partChoiceMapping));
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void NotifyPartChoiceMappingRemoved(DataSourceTable dataSourceTable, PartChoiceMapping partChoiceMapping)
        {
            PartChoiceMappingRemoved?.Invoke(this, new PartChoiceMappingEventArgs(dataSourceTable.DataSource, dataSourceTable, partChoiceMapping));
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Has no specific event of its own; only the general change is raised.
        /// </summary>
        internal void NotifyPriceBreaksChanged()
        {
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Public methods.

        /// <summary>
        /// Загружает конфигурацию из файла.
        /// </summary>
        /// <param name="fileName">Файл с конфигурацией.</param>
        public static SynchronizationConfiguration LoadFromFile(string fileName)
        {
            // Throws if the file is missing, has a bad version or discriminator, or holds a Kind
            // this code does not handle.
            JsonSerializer serializer = CreateJsonSerializer();
            SyncConfigurationStoreData storeData;
            // A loaded configuration that has no "DataSources" array leaves that member null, and
            // FromStoreData would then fail on it.
            using (var sr = new StreamReader(fileName))
            using (JsonReader reader = new JsonTextReader(sr))
            {
                storeData = serializer.Deserialize<SyncConfigurationStoreData>(reader);
            }

            return FromStoreData(storeData);
        }

        /// <summary>
        /// Сохраняет конфигурацию в файл.
        /// </summary>
        /// <param name="fileName">Файл с конфигурацией.</param>
        public void SaveToFile(string fileName)
        {
            JsonSerializer serializer = CreateJsonSerializer();
            // The file is truncated and rewritten in place, so an exception during serialization
            // leaves a partial file behind.
            using (var sw = new StreamWriter(fileName))
            using (JsonWriter writer = new JsonTextWriter(sw) {Formatting = Formatting.Indented})
                serializer.Serialize(writer, ToStoreData());
        }
        #endregion

        #region Public properties.

        /// <summary>
        ///     Gets the collection of data sources for the synchronization configuration.
        /// </summary>
        public DataSourceCollection DataSources { get; }

        /// <summary>
        ///     Gets or sets the destination CSVDB server for the synchronization configuration.
        /// </summary>
        public ServerInfo Destination
        {
            get { return destination; }
            set
            {
                // Setting an equal value raises no events, so a UI that writes the value back does
                // not produce change loops.
                if (Equals(destination, value))
                {
                    return;
                }

                destination = value;
                DestinationChanged?.Invoke(this, EventArgs.Empty);
                ConfigurationChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Указывает, поддерживается ли сохранение статуса жизненного цикла.
        /// </summary>
        public bool IsKeepLifecycleStateSupported { get; set; }

        /// <summary>
        /// Указывает, поддерживается ли синхронизация вариантов поставки для компонентов.
        /// </summary>
        public bool IsPartChoicesSyncSupported { get; set; }

        #endregion

        #region Overrides of Object

        public override bool Equals(object obj) => obj is SynchronizationConfiguration other && Equals(other);

        /// <summary>
        /// A constant hash keeps hashing consistent with Equals while the configuration stays
        /// mutable, at the cost that every instance lands in the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
        #endregion

        #region Implementation of ICloneable

        /// <summary>
        /// A deep copy made by a round trip through store data, so it keeps only what ToStoreData
        /// saves; event subscribers and the two support flags are not copied.
        /// </summary>
        public object Clone()
        {
            return FromStoreData(ToStoreData());
        }
        #endregion
    }
}
