/*
 * Extension helpers: a lazy sequence over a schematic iterator, and a test for device-sheet or
 * design-item sheet symbols.
 */
using System.Collections.Generic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Edp.Interfaces.Extensions
{
    public static class SchIteratorExtensions
    {
        public static IEnumerable<T> GetSchObjects<T>(this Rt_Schematic.ISch_Iterator iterator) where T : class, Rt_Schematic.ISch_BasicContainer
        {
            // The loop runs at most once. Each enumeration restarts the walk at FirstSchObject,
            // and the walk stops at the first object that is not a T, null included.
            while (iterator.FirstSchObject() is T firstObject)
            {
                yield return firstObject;

                while (iterator.NextSchObject() is T nextObject)
                    yield return nextObject;

                break;
            }
            
        }
    }

	public static class SchSheetSymbolExtensions
	{
		public static bool IsDeviceSheetSymbol(this ISchSheetSymbol sheetSymbol)
		{
			var symbolType = sheetSymbol.GetState_SymbolType();
			return symbolType == TSheetSymbolType.eSheetSymbolType_DeviceSheet || symbolType == TSheetSymbolType.eSheetSymbolType_DesignItem;
		}
	}
}
