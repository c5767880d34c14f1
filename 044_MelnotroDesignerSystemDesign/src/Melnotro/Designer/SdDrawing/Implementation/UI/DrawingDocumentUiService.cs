/*
 * Maps each drawing document to its registered UI, supports lookup and removal, and relays
 * incoming notifications to every registered UI.
 */
using Melnotro.Designer.SdDrawing.Interfaces.UI;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using Basic;
using Melnotro.Designer.SdDrawing.Interfaces.Documents;
using Melnotro.Designer.SystemDesign.Interfaces.Designator;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Dxp.ClientServer.Main.SysHelp;
using NLogger;
using RT_ClientServerInterface;

namespace Melnotro.Designer.SdDrawing.Implementation.UI;

[Export(typeof(IDrawingDocumentUiService))]
public class DrawingDocumentUiService : IDrawingDocumentUiService
{
    /// <summary>
    /// One UI per document; registering again replaces the earlier entry.
    /// </summary>
    readonly private Dictionary<DrawingDocument, IDrawingDocumentUI> uiRegistry = new();

    public void RegisterDrawingDocumentUi(DrawingDocument document, IDrawingDocumentUI ui)
    {
        uiRegistry[document] = ui;
    }

    /// <summary>
    /// Unregistering an unknown document does nothing.
    /// </summary>
    public void UnregisterDrawingDocumentUi(DrawingDocument document)
    {
        if (uiRegistry.ContainsKey(document))
        {
            uiRegistry.Remove(document);
        }
    }

    /// <summary>
    /// A UI that registers or unregisters during this loop changes the dictionary mid-enumeration,
    /// which makes the enumerator throw.
    /// </summary>
    public void PropagateDxpNotification(INotification notification)
    {
        foreach (IDrawingDocumentUI drawingDocumentUi in uiRegistry.Values)
        {
            drawingDocumentUi.DxpNotificationReceived(notification);
        }
    }

    /// <summary>
    /// Returns null rather than throwing for a document with no registered UI.
    /// </summary>
    public IDrawingDocumentUI GetDocumentUi(DrawingDocument document)
    {
        return uiRegistry.TryGetValue(document, out var ui) 
            ? ui 
            : null;
    }
}
