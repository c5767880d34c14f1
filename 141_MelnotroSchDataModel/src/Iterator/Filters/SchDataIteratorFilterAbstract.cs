/*
 * Base for iterator filters that decide for each data object whether it passes; BoolToInt maps
 * true to 1 and false to 0.
 */
using RT_SchDataModel;
using Rt_Schematic;
using TLoc = rt_basic.TLocation;

namespace Melnotro.Sch.DataModel.Iterator.Filters;

public abstract class SchDataIteratorFilterAbstract : ISchDataIteratorFilter
{
    public static int BoolToInt(bool value) => (value ? 1 : 0);

    public abstract bool ObjectPassFilter(ISchDataObject dataObject);
}
