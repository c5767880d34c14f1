/*
 * Base for stackup editors: it holds the owning document, exposes its services and editor scopes,
 * tracks an editing mode, and routes document post-processing to a virtual hook. It also has a
 * helper that gives a stack its own template when other stacks share it.
 */
using System;
using System.Linq;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.DataSource;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.Editors
{
    public abstract class StackupEntityEditorBase : IStackupEntityEditorInternal
    {
        /// <summary>
        /// EditingMode is set from the virtual DefaultEditingMode during base construction, so an
        /// override must not rely on fields that the derived constructor sets.
        /// </summary>
        public StackupEntityEditorBase(IStackupDocumentInternal document)
        {
            Document = document;
            EditingMode = DefaultEditingMode;
        }

        protected IStackupDocumentInternal Document { get; }
        protected IStackupDocumentServicesProvider DocumentServices => Document.DocumentServices;
        protected IStackupInfoService StackupInfoService => DocumentServices.StackupInfoService;
        protected IEditorScope BeginEditorScope(object context = null) => Document.BeginEditorScope(context);
        /// <summary>
        /// Applies editorConfig to the new scope's settings before returning it; a null
        /// editorConfig keeps the defaults. The caller owns the scope.
        /// </summary>
        protected IEditorScope BeginEditorScope(Action<EditorSettings> editorConfig, object context = null)
        {
            IEditorScope scope = BeginEditorScope(context);
            editorConfig?.Invoke(scope.EditorSettings);

            return scope;
        }

        protected virtual EditingMode DefaultEditingMode => EditingMode.Free;
        public EditingMode EditingMode { get; private set; }

        /// <summary>
        /// Setting the current mode does nothing. Otherwise an empty scope is opened and completed
        /// at once, so the change passes through the document's scope cycle without editing any
        /// data.
        /// </summary>
        public void SetEditingMode(EditingMode editingMode)
        {
            if (EditingMode == editingMode)
                return;

            EditingMode = editingMode;

            using (IEditorScope scope = BeginEditorScope())
                scope.Complete();
        }

        IStackupDocument IStackupEntityEditor.Document => Document;
        IStackupDocumentInternal IStackupEntityEditorInternal.Document => Document;

        /// <summary>
        /// The interface call and this entry both reach PostProcessDataChangesImpl, which does
        /// nothing unless overridden.
        /// </summary>
        protected void PostProcessDataChanges(IStackupDataTransactionContext transactionContext) => PostProcessDataChangesImpl(transactionContext);
        void IStackupEntityEditorInternal.PostProcessDataChanges(IStackupDataTransactionContext transactionContext) => PostProcessDataChanges(transactionContext);

        protected virtual void PostProcessDataChangesImpl(IStackupDataTransactionContext transactionContext) 
        {
        }

        /// <summary>
        /// If stacks A and B share template T, calling this for A builds a template from A and
        /// moves A's TemplateId and Name to it, while B stays on T. Nothing changes if the stack is
        /// missing, is not a LayerStack, has no template, or CreateStackTemplate returns null.
        /// </summary>
        protected virtual void InsertTemplateIfRequired(StackupDataModel stackupDataModel, Guid stackId)
        {
            var stack = stackupDataModel.Stackup.Stacks.GetOrDefault(stackId) as LayerStack;
            if (stack?.TemplateId != null && stackupDataModel.Stackup.Stacks.Where(x => x.TemplateId == stack.TemplateId).ToArray().Length > 1)
            {
                var template = stackupDataModel.CreateStackTemplate(stack);
                if (template != null)
                {
                    stack.TemplateId = template.Id;
                    stack.Name = template.Name;
                }
            }
        }
    }
}
