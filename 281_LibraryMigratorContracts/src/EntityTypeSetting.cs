/*
 * Holds the migration settings for one kind of library entity: whether it is included, its naming
 * scheme, its folder path, its life cycle definition and its revision naming scheme. The kind is
 * fixed at construction. It selects a display name and a content-type identifier, which
 * LibrarySettings passes to its managers to pick a default life cycle definition and revision
 * naming scheme. Clone gives the copy its own setting objects.
 */
using System;

namespace LibraryMigrator.Contracts
{
    public class EntityTypeSetting : ICloneable
    {
        /// <summary>
        /// Defaults are: included, an empty naming scheme and folder path, and new life cycle and
        /// revision scheme holders. LibrarySettings overwrites most of these right after
        /// construction.
        /// </summary>
        public EntityTypeSetting(EntityType entityType)
        {
            this.EntityType = entityType;
            IsIncluded = new ValueSettingsBool(true);
            NamingScheme = new ValueSettingsString(string.Empty);
            FolderPath = new ValueSettingsString(string.Empty);
            this.LifeCycleDefinition = new ValueSettingsLifeCycleDefinition();
            this.RevisionNamingScheme = new ValueSettingsRevisionNamingScheme();
        }

        public EntityType EntityType { get; }

        public ValueSettingsBool IsIncluded { get; set; }
        public ValueSettingsString NamingScheme { get; set; }
        public ValueSettingsString FolderPath { get; set; }
        public ValueSettingsLifeCycleDefinition LifeCycleDefinition { get; set; }
        public ValueSettingsRevisionNamingScheme RevisionNamingScheme { get; set; }

        public string EntityName
        {
            get
            {
                // A kind with no case here yields an empty string, not an exception.
                switch (this.EntityType)
                {
                    case EntityType.etComponent:
                        return "Component";
                    case EntityType.etComponentTemplate:
                        return "Component Template";
                    case EntityType.etSymbol:
                        return "Symbol";
                    case EntityType.etFootprint:
                        return "Footprint";
                    case EntityType.etSimulation:
                        return "Simulation";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns a fixed identifier for each listed kind and an empty string for any other kind.
        /// LibrarySettings passes it to FindFirstLifeCycleDefinition and
        /// FindFirstRevisionNamingScheme.
        /// </summary>
        public string EntityContentTypeGuid
        {
            get
            {
                switch (this.EntityType)
                {
                    case EntityType.etComponent:
                        return "CB3C11C4-E317-11DF-B822-12313F0024A2";
                    case EntityType.etComponentTemplate:
                        return "D26647D6-2546-4945-852E-CDE06B7E55AD";
                    case EntityType.etSymbol:
                        return "CB22DA24-E317-11DF-B822-12313F0024A2";
                    case EntityType.etFootprint:
                        return "CB09A478-E317-11DF-B822-12313F0024A2";
                    case EntityType.etSimulation:
                        return "CB8A2ED6-E317-11DF-B822-12313F0024A2";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// EntityType is get-only, so it goes to the constructor. The initializer then replaces the
        /// constructor's default holders with clones of this instance's holders.
        /// </summary>
        public object Clone()
        {
            return new EntityTypeSetting(this.EntityType)
            {
                IsIncluded = IsIncluded.Clone() as ValueSettingsBool,
                NamingScheme = NamingScheme.Clone() as ValueSettingsString,
                FolderPath = FolderPath.Clone() as ValueSettingsString,
                LifeCycleDefinition = this.LifeCycleDefinition.Clone() as ValueSettingsLifeCycleDefinition,
                RevisionNamingScheme = this.RevisionNamingScheme.Clone() as ValueSettingsRevisionNamingScheme,
            };
        }
    }
}
