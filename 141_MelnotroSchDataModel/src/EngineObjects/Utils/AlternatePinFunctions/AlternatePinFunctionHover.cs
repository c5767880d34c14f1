/*
 * Caches, per pin, the rectangle where that pin's name sits and holds one selected pin, so a
 * pointer location can be mapped back to a pin. Callers fill rectangles with SetPinNameHoverRect,
 * query them with FindPinWithHoveredPinName and wipe them with ClearHoverCache. The selected pin
 * is kept in a separate field and survives a clear.
 */
using System.Collections.Generic;
using Basic;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.AlternatePinFunctions
{
    public class AlternatePinFunctionHover : IAlternatePinFunctionHover
    {
        private readonly Dictionary<ISchPin, TCoordRect> pinNamesAreas = new Dictionary<ISchPin, TCoordRect>();

        private ISchPin? selectedPin;

        /// <summary>
        /// Linear scan over the cache: where rectangles overlap, the first entry the dictionary
        /// enumerates wins. Null means no cached rectangle contains the location.
        /// </summary>
        public ISchPin? FindPinWithHoveredPinName(TLocation location)
        {
            foreach (var pairs in pinNamesAreas)
            {
                if (GeometryUtils.LocationInsideRect(location, pairs.Value))
                {
                    return pairs.Key;
                }
            }
            return null;
        }

        public ISchPin? GetPinWithHoveredPinName()
        {
            return selectedPin;
        }

        public void SetPinWithHoveredPinName(ISchPin schPin)
        {
            selectedPin = schPin;
        }

        public TCoordRect GetPinNameHoverRect(ISchPin schPin)
        {
            if (pinNamesAreas.TryGetValue(schPin, out var rect))
            {
                return rect;
            }
            return default;
        }

        public void SetPinNameHoverRect(ISchPin schPin, TCoordRect pinNameRect)
        {
            // Pins without defined alternate functions are never cached, so hover lookup can't
            // find them and GetPinNameHoverRect returns the default rectangle for them.
            if (schPin.GetDefinedFunctionsCount() == 0)
            {
                return;
            }
            pinNamesAreas[schPin] = pinNameRect;
        }

        public void ClearHoverCache()
        {
            pinNamesAreas.Clear();
        }
    }
}
