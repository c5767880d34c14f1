/*
 * Contract for reading and replacing an object's graphical schematic data.
 */
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Layer2Base.Design.Interfaces
{
    public interface IHasSchData
    {
        ISchDataGraphicalObject GetSchData();

        void SetSchData(ISchDataGraphicalObject schData);
    }
}
