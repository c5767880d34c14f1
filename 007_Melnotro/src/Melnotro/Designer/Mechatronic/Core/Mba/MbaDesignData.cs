/*
 * Default IMbaDesignData implementation: a design that holds the project id, folder and name, a
 * board unit, and a list of child MBA objects.
 */
using System.Collections.Generic;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic.Core.Mba
{
    public class MbaDesignData : IMbaDesignData
    {
        /// <summary>
        /// A new design has an empty child list and Mil units, so Children is non-null unless a
        /// caller replaces it.
        /// </summary>
        public MbaDesignData()
        {
            Children = new List<IMbaObject>();
            Unit = BoardUnitType.Mil;
        }

        public BoardUnitType Unit { get; set; }
        public string ProjectId { get; set; }
        public string ProjectFolder { get; set; }
        public List<IMbaObject> Children { get; set; }
        public string ProjectName { get; set; }
    }
}
