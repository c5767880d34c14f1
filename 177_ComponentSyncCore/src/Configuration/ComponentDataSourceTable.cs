/*
 * Holds one source table's settings for building components: component type, template, folder
 * path, key parameter, lifecycle definition, revision naming scheme and a keep-lifecycle flag. It
 * also holds parameter mappings and part choice mappings. FromStoreData rebuilds a table from
 * serialized data, and ToStoreData writes one back, where two capability flags can drop the
 * lifecycle flag and the part choice list. Every property setter goes through the base change
 * helpers, which notify the owning configuration only when a value really changes. Equality
 * compares every setting, the full name and both mapping collections, while the hash uses the full
 * name alone.
 */
using System.Linq;
using System.Xml.Serialization;

namespace ComponentSync.Core.Configuration
{
    public class ComponentDataSourceTable : DataSourceTable
    {
        private bool keepLifecycleState;

        /// <summary>
        /// Settings are copied through the public setters, so each one passes the base change
        /// check. storeData.ParameterMappings must be non-null, because Select throws on a null
        /// source. PartChoiceMappings may be null and is checked below.
        /// </summary>
        public static ComponentDataSourceTable FromStoreData(DatabaseDataSource dataSource, ComponentDataSourceTableStoreData storeData)
        {
            var componentTable = new ComponentDataSourceTable(dataSource, storeData.Schema, storeData.Name)
            {
                ComponentType = storeData.ComponentType,
                ComponentTemplate = storeData.ComponentTemplate,
                FolderPath = storeData.FolderPath,
                KeyParameter = storeData.KeyParameter,
                LifeCycleDefinition = storeData.LifeCycleDefinition,
                RevisionNamingScheme = storeData.RevisionNamingScheme,
                KeepLifecycleState = storeData.KeepLifecycleState
            };

            componentTable.ParameterMappings.AddRange(storeData.ParameterMappings.Select(pm => ParameterMapping.FromStoreData(pm)));

            // ToStoreData leaves PartChoiceMappings unset when part choice mappings are not
            // supported, so a stored table can come back without this list.
            if (storeData.PartChoiceMappings != null)
            {
                componentTable.PartChoiceMappings.AddRange(storeData.PartChoiceMappings.Select(pcm => PartChoiceMapping.FromStoreData(pcm)));
            }

            return componentTable;
        }

        /// <summary>
        /// These fields start as empty strings, so a new table reports "" rather than null.
        /// SetComponentProperties also turns null arguments into "", but the single-property
        /// setters store whatever they are given.
        /// </summary>
        private string componentType = string.Empty;
        private string componentTemplate = string.Empty;
        private string keyParameter = string.Empty;
        private string folderPath = string.Empty;
        private string lifeCycleDefinition = string.Empty;
        private string revisionNamingScheme = string.Empty;

        public ComponentDataSourceTable(DataSource dataSource, string schema, string name)
            : base(dataSource, schema, name)
        {
            // The base constructor has already created ParameterMappings. Both collections are
            // given this table as their owner.
            PartChoiceMappings = new PartChoiceMappingCollection(this);
        }

        public string ComponentType
        {
            get => componentType;
            set => SetValueAndNotify(ref componentType, value);
        }

        public string ComponentTemplate
        {
            get => componentTemplate;
            set => SetValueAndNotify(ref componentTemplate, value);
        }

        public string FolderPath
        {
            get => folderPath;
            set => SetValueAndNotify(ref folderPath, value);
        }

        public string KeyParameter
        {
            get => keyParameter;
            set => SetValueAndNotify(ref keyParameter, value);
        }

        public string LifeCycleDefinition
        {
            get => lifeCycleDefinition;
            set => SetValueAndNotify(ref lifeCycleDefinition, value);
        }

        public string RevisionNamingScheme
        {
            get => revisionNamingScheme;
            set => SetValueAndNotify(ref revisionNamingScheme, value);
        }

        public bool KeepLifecycleState
        {
            get => keepLifecycleState;
            set => SetValueAndNotify(ref keepLifecycleState, value);
        }

        public PartChoiceMappingCollection PartChoiceMappings { get; }

        /// <summary>
        /// The capability flags let the output match a store format that lacks some fields. For
        /// example, with KeepLifecycleState true and isKeepLifecycleStateSupported false, the
        /// stored value is false. When isPartChoiceMappingsSupported is false, PartChoiceMappings
        /// stays null, and FromStoreData accepts that.
        /// </summary>
        internal override DataSourceTableStoreData ToStoreData(bool isKeepLifecycleStateSupported, bool isPartChoiceMappingsSupported)
        {
            var storeData = new ComponentDataSourceTableStoreData
            {
                Schema = Schema,
                Name = Name,
                ComponentType = ComponentType,
                ComponentTemplate = ComponentTemplate,
                FolderPath = FolderPath,
                KeyParameter = KeyParameter,
                LifeCycleDefinition = LifeCycleDefinition,
                RevisionNamingScheme = RevisionNamingScheme,
                KeepLifecycleState = isKeepLifecycleStateSupported && KeepLifecycleState,
                ParameterMappings = ParameterMappings.Select(p => p.ToStoreData()).ToList()
            };

            if (isPartChoiceMappingsSupported)
                storeData.PartChoiceMappings = PartChoiceMappings.Select(p => p.ToStoreData()).ToList();

            return storeData;
        }

        /// <summary>
        /// Sets all seven settings as one batch and sends at most one change notification, instead
        /// of one notification per property as the individual setters would.
        /// </summary>
        public void SetComponentProperties(
            string componentType, string componentTemplate,
            string folderPath, string keyParameter, string lifeCycleDefinition,
            string revisionNamingScheme, bool keepLifecycleState)
        {
            // The non-short-circuit | is needed here. With ||, the first SetValue that returned
            // true would skip every assignment after it, and those fields would keep their old
            // values.
            var valueChanged =
                SetValue(ref this.componentType, componentType ?? string.Empty) |
                SetValue(ref this.componentTemplate, componentTemplate ?? string.Empty) |
                SetValue(ref this.folderPath, folderPath ?? string.Empty) |
                SetValue(ref this.keyParameter, keyParameter ?? string.Empty) |
                SetValue(ref this.lifeCycleDefinition, lifeCycleDefinition ?? string.Empty) |
                SetValue(ref this.revisionNamingScheme, revisionNamingScheme ?? string.Empty) |
                SetValue(ref this.keepLifecycleState, keepLifecycleState);

            if (valueChanged)
                DataSource?.Configuration?.NotifyDataSourceTablePropertiesChanged(this);
        }

        public override bool Equals(object obj)
        {
            return obj is ComponentDataSourceTable t && Equals(t);
        }

        /// <summary>
        /// Only FullName is hashed. Tables that are equal under Equals share a FullName, so they
        /// also share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return FullName.GetHashCode();
        }

        /// <summary>
        /// The two collections are compared through the static object.Equals, so the result depends
        /// on each collection's own Equals override.
        /// </summary>
        protected bool Equals(ComponentDataSourceTable other) =>
            componentType == other.componentType &&
            componentTemplate == other.componentTemplate &&
            folderPath == other.folderPath &&
            lifeCycleDefinition == other.lifeCycleDefinition &&
            keyParameter == other.keyParameter &&
            revisionNamingScheme == other.revisionNamingScheme &&
            keepLifecycleState == other.keepLifecycleState &&
            FullName == other.FullName &&
            Equals(ParameterMappings, other.ParameterMappings) &&
            Equals(PartChoiceMappings, other.PartChoiceMappings);
    }
}
