/*
 * Gives property-editing adapters a shared way to change drawing-document items through commands.
 * Services arrive through MEF imports. A CommandBuilder is created lazily on first read, bound to
 * the document's current page when one exists and to the document otherwise, then cached for the
 * adapter's lifetime. Each ExecutePropertyChangeCommand overload adds commands to that builder,
 * usually a property change followed by a visual invalidation, and then calls ExecuteContext.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters
{
    public abstract class ChangeableObjectAdapter
    {
        #region Custom services

        /// <summary>
        /// Filled by MEF composition. It must be set before CommandBuilder is first read, because
        /// the getter uses it to satisfy the new builder's imports.
        /// </summary>
        [Import] protected IComponentCompositionService? ComponentCompositionService { get; set; }
        [Import] protected IPropertyCommandService? PropertyCommandService { get; set; }

        #endregion

        #region Properties

        /// <summary>Gets the current document.</summary>
        /// <value>The document.</value>
        protected DrawingDocument Document { get; }

        /// <summary>Gets the command builder.</summary>
        /// <value>The command builder.</value>
        protected CommandBuilder CommandBuilder
        {
            get
            {
                // The builder is created only once. Later reads reuse it even if the document's
                // current page changes afterwards.
                if (commandBuilder == null)
                {
                    // With no current page, the builder is constructed over the whole document.
                    commandBuilder = Document.CurrentPage == null
                        ? new CommandBuilder(Document)
                        : new CommandBuilder(Document.CurrentPage);

                    // Gives the new builder its own MEF imports before any command is added to it.
                    ComponentCompositionService.SatisfyImportsOnce(commandBuilder);
                }

                return commandBuilder;
            }
        }

        #endregion

        #region ChangeableObjectAdapter methods

        protected ChangeableObjectAdapter(DrawingDocument document)
        {
            Document = document;
        }

        /// <summary>Executes the property change command.</summary>
        /// <param name="source">The source.</param>
        /// <param name="projection">The projection.</param>
        /// <param name="value">The value.</param>
        protected void ExecutePropertyChangeCommand<TItem, TParam>(TItem source,
            Expression<Func<TItem, TParam>> projection, TParam value)
            where TItem : DrawingDocumentItem
        {
            // The order matters: the property change is added before the invalidation of source,
            // and ExecuteContext is called only after both are added.
            CommandBuilder.AddPropertyChangeCommand(source, projection, value);
            CommandBuilder.AddInvalidateVisualCommand(source);
            CommandBuilder.ExecuteContext();
        }

        /// <summary>Executes the property change command.</summary>
        /// <param name="source">The source.</param>
        /// <param name="command">The command.</param>
        protected void ExecutePropertyChangeCommand<TItem>(TItem source, ICommand command) where TItem : DrawingDocumentItem
        {
            CommandBuilder.AddCommand(command);
            CommandBuilder.AddInvalidateVisualCommand(source);
            CommandBuilder.ExecuteContext();
        }

        /// <summary>Executes the property change command.</summary>
        /// <param name="projection">The projection.</param>
        /// <param name="value">The value.</param>
        protected void ExecutePropertyChangeCommand<TItem, TParam>(ItemsHostDrawingDocumentItem host, TItem source,
            Expression<Func<TItem, TParam>> projection, TParam value, DrawingDocumentItemType? itemType = null)
        {
            // Unlike the two overloads above, invalidation targets host rather than source, and a
            // null itemType is passed through unchanged.
            CommandBuilder.AddPropertyChangeCommand(source, projection, value);
            CommandBuilder.AddInvalidateVisualCommand(host, itemType);
            CommandBuilder.ExecuteContext();
        }

        /// <summary>Executes the property change command.</summary>
        protected void ExecutePropertyChangeCommand(Action<CommandBuilder> commandCreator)
        {
            // The caller adds whatever commands it needs to the shared builder, and ExecuteContext
            // is then called once for all of them.
            commandCreator(CommandBuilder);
            CommandBuilder.ExecuteContext();
        }

        #endregion

        private CommandBuilder? commandBuilder;
    }
}
