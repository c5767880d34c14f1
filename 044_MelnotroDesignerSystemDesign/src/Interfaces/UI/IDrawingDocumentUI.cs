using System;
using System.Windows;
using System.Windows.Input;
using Melnotro.Designer.SdDrawing.Interfaces.Data;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Implementation.Hosting;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using RT_ClientServerInterface;

namespace Melnotro.Designer.SystemDesign.Interfaces.UI
{
    // A drawing document's view as its editors, renderers and server document use it, which no file of the tree held:
    // written from its callers (the server editor form implements it).
    public interface IDrawingDocumentUI
    {
        DrawingDocument DrawingDocument { get; }

        void SetDrawingDocument(DrawingDocument document);

        ISystemDesignServerDocument ServerDocument { get; set; }

        SystemDesignServerDocumentEditorView EditorView { get; set; }

        IDrawingDocumentEditing Editing { get; }

        IDrawingDocumentActions Actions { get; }

        Cursor MouseCursor { get; set; }

        Point CurrentMouseCursorPositionWindowPoint { get; }

        event EventHandler<DxpNotificationEventArgs> OnProjectChangedNotificationReceived;

        /// <summary>
        /// Takes a point in window coordinates; the result gives it on the page that was hit.
        /// </summary>
        DrawingHitTestResult HitTest(Point windowPoint, DrawingHitTestOptions options = DrawingHitTestOptions.None, Func<DrawingDocumentItem, bool> filterFunc = null);

        /// <summary>
    /// All that lies under the point in window coordinates, topmost first.
    /// </summary>
    DrawingHitTestResult[] HitTests(Point windowPoint, DrawingHitTestOptions options = DrawingHitTestOptions.None, Func<DrawingDocumentItem, bool> filterFunc = null);

    IDrawingPageRenderer GetPageRenderer(DrawingDocumentPage page);

    /// <summary>
    /// The host's editor form the view's editor view belongs to.
    /// </summary>
    DXP.ServerEditorForm DxpServerForm { get; }

        void SetStatusBarText(int panel, string text);

        void OnDocumentActivated();

        void DxpNotificationReceived(INotification notification);
    }
}
