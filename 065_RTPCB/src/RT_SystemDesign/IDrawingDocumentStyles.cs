/*
 * Manages dash patterns and thickness patterns in parallel: each kind is listed, added with no
 * arguments, removed by int id and reset as a whole.
 */
using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    [Guid("714964C5-849A-4DC3-BA2C-34E93C45C98E")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingDocumentStyles
    {
        IDrawingDocumentDashPattern[] GetDashPatterns();

        void AddDashPattern();

        void RemoveDashPattern(int id);

        void ResetDashPatterns();


        IDrawingDocumentThicknessPattern[] GetThicknessPatterns();

        void AddThicknessPattern();

        void RemoveThicknessPattern(int id);

        void ResetThicknessPatterns();
    }
}
