using System;
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.DrawingTools.Contexts;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.UI;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing
{
    using DrawingTools;

    /// <summary>
    /// An editor that edits its item through a drawing tool: the tool is made for the edited
    /// item's page when the edit begins, with the contexts of the mouse, the host under it and the
    /// document's editing, which the editor updates from its hit tests.
    /// </summary>
    public abstract class DrawingToolEditor<TTool> : DrawingItemEditor<DrawingDocumentItem>
        where TTool : class, IDrawingTool
    {
        protected TTool DrawingTool { get; set; }

        protected DrawingToolContext DrawingToolContext { get; private set; }

        public override void OnBeginEdit(DrawingDocumentEditingData data)
        {
            base.OnBeginEdit(data);

            EditingPage = EditingItem.Page;
            DrawingToolContext = new DrawingToolContext(new MouseDrawingToolContext(), new ItemHostDrawingToolContext(), new DocumentEditingDrawingToolContext());
            DrawingToolContext.UpdateContexts(data.UI);
            InitPage();
        }

        /// <summary>
        /// Makes the drawing tool for the editing page.
        /// </summary>
        protected abstract void InitPage();

        /// <summary>
        /// The items under the window point that the filter lets through, and the page under it.
        /// </summary>
        protected DrawingHitTestResult[] HitTests(Point cursorLocationInWindow, Func<DrawingDocumentItem, bool> filter)
        {
            return EditingData.UI.HitTests(cursorLocationInWindow, DrawingHitTestOptions.None, filter);
        }

        /// <summary>
        /// A cancelled tool puts its items back; an ended one has its change made into commands,
        /// executed in the document (in a transaction of their own when asked). The tool is
        /// released in either case.
        /// </summary>
        protected void EndDrawingTools(IDrawingTool tool, Action<CommandBuilder> prepareCommands, bool implicitTransactions, bool cancel)
        {
            if (tool == null)
            {
                return;
            }

            try
            {
                if (cancel)
                {
                    tool.CancelTool();
                    return;
                }

                tool.EndTool();

                var commandContext = EditingData.Document.CommandContext;
                if (implicitTransactions)
                {
                    commandContext.BeginTransaction();
                }

                try
                {
                    ExecuteInCurrentContext((commandBuilder, _) => prepareCommands(commandBuilder), false);
                    if (implicitTransactions)
                    {
                        commandContext.CommitTransaction();
                    }
                }
                catch
                {
                    if (implicitTransactions)
                    {
                        commandContext.RollbackTransaction();
                    }

                    throw;
                }
            }
            finally
            {
                tool.ReleaseTool();
            }
        }
    }
}
