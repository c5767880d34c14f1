/*
 * Presents a Teigha line as IAcadLine, with its start and end points coming wholly from
 * CurveWrapper.
 */
namespace Melnotro.Dxf.EntityWrappers
{
    using RT_ExpImpDxf;
    using Teigha.DatabaseServices;

    public class LineWrapper : CurveWrapper, IAcadLine
    {
        public LineWrapper(Line original) : base (original)
        {
        }
    }
}
