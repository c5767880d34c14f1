/*
 * Declares an empty abstract editor base for connection items, so every subclass inherits
 * InteractiveDrawingItemEditorBase behaviour unchanged.
 */
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Connection
{
    internal abstract class ConnectionDrawingItemEditorBase : InteractiveDrawingItemEditorBase
    {
    }
}
