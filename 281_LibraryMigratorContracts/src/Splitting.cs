/*
 * Holds splitting settings: a designator-mapping flag with its list of custom mappings, and a
 * parameter-grouping flag with the group parameter name.
 */
using System;
using System.Collections.Generic;

namespace LibraryMigrator.Contracts
{
    public class Splitting : ICloneable
    {
        public bool IsDesignatorMapping { get; set; }

        /// <summary>
        /// Get-only and set in the constructor, so it is never null, though its contents can
        /// change.
        /// </summary>
        public List<CustomDesignatorMapping> MapDesignatorsList { get; }


        public bool IsParameterGrouping { get; set; }

        public string GroupParameterName { get; set; }

        public Splitting()
        {
            MapDesignatorsList = new List<CustomDesignatorMapping>();
        }

        public object Clone()
        {
            Splitting cloneObject = new Splitting();
            cloneObject.IsDesignatorMapping = IsDesignatorMapping;
            // The copy gets its own list holding a Clone of each mapping, so adding to or removing
            // from one list leaves the other as it was.
            MapDesignatorsList.ForEach(i =>
            {
                cloneObject.MapDesignatorsList.Add(i.Clone() as CustomDesignatorMapping);
            });
            cloneObject.IsParameterGrouping = IsParameterGrouping;
            cloneObject.GroupParameterName = GroupParameterName;
            return cloneObject;
        }
    }


}
