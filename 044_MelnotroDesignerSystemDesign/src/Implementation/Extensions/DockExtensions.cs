/*
 * Extension tests that sort Dock values by orientation. Left and Right count as horizontal, and
 * Top and Bottom as vertical. The two-argument forms are true only when both docks share that
 * orientation, and any other value is neither.
 */
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page;

namespace Melnotro.Designer.SystemDesign.Implementation.Extensions;

public static class DockExtensions
{
    public static bool IsHorizontal(this Dock dock)
    {
        return dock == Dock.Left || dock == Dock.Right;
    }

    public static bool IsHorizontal(this Dock dock, Dock dock2)
    {
        return dock.IsHorizontal() && dock2.IsHorizontal();
    }

    public static bool IsVertical(this Dock dock)
    {
        return dock == Dock.Bottom || dock == Dock.Top;
    }

    public static bool IsVertical(this Dock dock, Dock dock2)
    {
        return dock.IsVertical() && dock2.IsVertical();
    }
}
