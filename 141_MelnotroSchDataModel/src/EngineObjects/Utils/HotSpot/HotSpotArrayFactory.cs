/*
 * Provides one shared factory, reached through Instance, that owns six fixed hot-spot arrays
 * (whole document, single object, highlighted points, lines and grid spots, main spots). Each
 * accessor returns the same array on every call, so contents persist between callers until someone
 * resets them. Temporary is the scratch array that HotSpotArray.RemoveRedundantLocations resets
 * and refills. CreateHotSpotArray instead returns a new, unshared array, and
 * CreateConnectionsArray builds a ConnectionsArray for the given sheet.
 */
using SCHInterfaces;

using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.Iterator.Filters;
using Melnotro.Sch.DataModel.Utils;

using RT_SchDataModel;
using Rt_Schematic;
using Basic;
using RT_SafeInterfaceList;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot
{
    public class HotSpotArrayFactory : IHotSpotArrayFactory
    {
        static HotSpotArrayFactory instance = new HotSpotArrayFactory();

        readonly HotSpotArray hsaWholeDocument = new HotSpotArray();
        readonly HotSpotArray hsaObject = new HotSpotArray();
        readonly HotSpotArray hsaHighlightedHotSpots = new HotSpotArray();
        readonly HotSpotArray hsaHighlightedLineSpots = new HotSpotArray();
        readonly HotSpotArray hsaHighlightedGridSpots = new HotSpotArray();
        readonly HotSpotArray hsaMainHotSpots = new HotSpotArray();

        public HotSpotArray Temporary { get; } = new();

        public static HotSpotArrayFactory Instance => instance;

        public IHotSpotArray CreateHotSpotArray()
        {
            return new HotSpotArray();
        }

        public IHotSpotArray HotSpotArray_WholeDocument()
        {
            return this.hsaWholeDocument;
        }

        public IHotSpotArray HotSpotArray_Object()
        {
            return this.hsaObject;
        }

        public IHotSpotArray HotSpotArray_HighlightedHotSpots()
        {
            return this.hsaHighlightedHotSpots;
        }

        public IHotSpotArray HotSpotArray_HighlightedLineSpots()
        {
            return this.hsaHighlightedLineSpots;
        }

        public IHotSpotArray HotSpotArray_HighlightedGridSpots()
        {
            return this.hsaHighlightedGridSpots;
        }

        public IHotSpotArray HotSpotArray_MainHotSpots()
        {
            return this.hsaMainHotSpots;
        }

        public Rt_Schematic.IConnectionsArray CreateConnectionsArray(ISheet sheet)
        {
            return new ConnectionsArray(sheet);
        }
    }
}
