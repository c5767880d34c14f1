/*
 * Arc of the schematic data model, described by an integer radius, start and end angles as
 * doubles, and a line width, each with a getter and setter.
 */
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects.Harness;

namespace Melnotro.Sch.Interfaces.Objects
{
    /// <summary>
    /// The schematic data model's Arc object (implemented by Melnotro.Sch.DataModel's SchDataArc).
    /// </summary>
    public interface ISchDataArc : ISchDataGraphicalObject
    {
        double GetEndAngle();
        int GetRadius();
        double GetStartAngle();
        void SetEndAngle(double argValue);
        void SetRadius(int argValue);
        void SetStartAngle(double argValue);
        /// <summary>
        /// Line width uses the host's TSize type rather than a plain number.
        /// </summary>
        Rt_Schematic.TSize GetLineWidth();
        void SetLineWidth(Rt_Schematic.TSize argValue);
    }
}
