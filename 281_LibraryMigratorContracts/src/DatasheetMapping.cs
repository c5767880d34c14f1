/*
 * Names the two source parameters that give a datasheet's description and URL;
 * LibrarySettings.AddDatasheetMapping creates instances and CopySettings copies them through
 * Clone.
 */
using System;

namespace LibraryMigrator.Contracts
{
    public class DatasheetMapping: ICloneable
    {
        public string DescriptionParameter { get; set; }

        public string URLParameter { get; set; }

        /// <summary>
        /// Both names start as empty strings, not null, though the setters can still assign null.
        /// </summary>
        public DatasheetMapping()
        {
            DescriptionParameter = string.Empty;
            URLParameter = string.Empty;
        }

        public object Clone()
        {
            return new DatasheetMapping()
            {
                DescriptionParameter = DescriptionParameter,
                URLParameter = URLParameter,
            };
        }
    }
}
