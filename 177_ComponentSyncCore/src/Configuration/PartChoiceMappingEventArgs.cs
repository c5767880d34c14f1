/*
 * Adds the part choice mapping to the table event details for the PartChoiceMappingAdded,
 * PartChoiceMappingChanged and PartChoiceMappingRemoved events raised by the configuration.
 */
namespace ComponentSync.Core.Configuration
{
    public class PartChoiceMappingEventArgs : DataSourceTableEventArgs
    {
        public PartChoiceMappingEventArgs(DataSource dataSource, DataSourceTable dataSourceTable, PartChoiceMapping partChoiceMapping)
            : base(dataSource, dataSourceTable)
        {
            this.PartChoiceMapping = partChoiceMapping;
        }

        public PartChoiceMapping PartChoiceMapping { get; }
    }
}
