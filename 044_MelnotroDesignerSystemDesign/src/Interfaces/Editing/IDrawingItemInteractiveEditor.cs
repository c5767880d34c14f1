/*
 * Adds mouse and keyboard handlers to the base editor contract. Each handler takes the cursor
 * position in window coordinates and returns a bool. Flags tell the host when editing stops,
 * whether to capture the mouse or show a grid cursor, and whether creation repeats afterwards.
 */
using System.Windows;
using System.Windows.Input;
using Melnotro.Designer.SystemDesign.Interfaces.UI;

namespace Melnotro.Designer.SystemDesign.Interfaces.Editing
{
    public interface IDrawingItemInteractiveEditor : IDrawingItemEditor
    {
        bool OnLeftMouseButtonDown(Point cursorLocationInWindow);
        bool OnLeftMouseButtonUp(Point cursorLocationInWindow);
        bool OnRightMouseButtonDown(Point cursorLocationInWindow);
        bool OnRightMouseButtonUp(Point cursorLocationInWindow);
        bool OnMouseMove(Point cursorLocationInWindow);
        bool OnMouseWheel(int delta, Point cursorLocationInWindow);
        /// <summary>
        /// Key handlers get the WPF Key together with the cursor position, so a key action can
        /// depend on where the mouse is.
        /// </summary>
        bool OnKeyDown(Key key, Point cursorLocationInWindow);
        bool OnKeyUp(Key key, Point cursorLocationInWindow);
        bool DocumentDeactivationStopsEditing { get; }
        bool EscapePressStopsEditing { get; }
        bool RightMouseClickStopsEditing { get; }
        bool NeedsMouseCapture { get; }
        void OnDocumentDeactivated();
        bool NeedGridCursor { get; }
        /// <summary>
        /// Takes a finished DrawingHitTestResult rather than a point.
        /// </summary>
        bool HasSnapPointsAround(DrawingHitTestResult hitTestResult);
        bool RepeatCreationAfterThisFinishes { get; }
        bool HasEditingStarted { get; }
    }
}
