/*
 * A list of legacy path items that can report whether any item belongs to a given graphical
 * object, comparing owners by reference.
 */
using System.Collections.Generic;
using System.Linq;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.CoveringPathCalculator.Legacy
{
    /// <summary>
    /// Encompasses <see cref="PathItemBase"/>, with help methods.
    /// </summary>
    [System.Obsolete("Superseded by CoveringTree")]
    public class CoveringPath : List<PathItemBase>
    {
        [System.Obsolete]
        public bool ContainObject(IGraphicalObject graphObject) => this.Any(segment => segment.Owner == graphObject);
    }
}
