/*
 * Holds the unit, project ID and child IMbaObject list of one Mba design.
 */
using System.Collections.Generic;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public interface IMbaDesignData
    {
        BoardUnitType Unit { get; set; }

        string ProjectId { get; set; }

        List<IMbaObject> Children { get; set; }
        
    }
}
