/*
 * Reports whether any layer has exactly the given platform id and the given name, compared
 * ignoring case; an empty sequence gives false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public static class BoardCopperLayerUtils
    {
        public static bool HasLayerWithIdAndName(IEnumerable<BoardCopperLayer> layers, int id, string name)
            => layers.Any(layer => layer.PlatformLayerID == id && layer.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
    }
}
