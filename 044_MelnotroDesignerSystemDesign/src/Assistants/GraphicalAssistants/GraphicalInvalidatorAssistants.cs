/*
 * Sends each message raised in the document context to the invalidator registered for the exact
 * runtime type of the message's sender and, for specified messages, its target, and falls back to
 * a default invalidator when neither matches. Initialize builds the map from item type to
 * invalidator by resolving each one through the composition service under a contract string
 * derived from the item type. Subscribe and Unsubscribe rely on Initialize having run first,
 * because they use the default invalidator and the map created there. Subscribe attaches the
 * listener and passes the current context to every invalidator. Unsubscribe detaches the listener
 * and passes null instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.Assistants.GraphicalAssistants.Invalidators;

namespace Melnotro.Designer.SystemDesign.Assistants.GraphicalAssistants
{
    public class GraphicalInvalidatorAssistants : Melnotro.Infrastructure.Implementation.Assistants.DocumentContextAssistantBase
    {
        /// <summary>
        /// Imported service used by RegisterInvalidator; it must be filled before Initialize runs,
        /// or the first registration dereferences null.
        /// </summary>
        [Import]
        private Melnotro.Infrastructure.Composition.IComponentCompositionService compositionService;

        /// <summary>
        /// Receives any message that no registered invalidator handled. As an UnhandledInvalidator
        /// it only reacts to the commit-transaction message inherited from InvalidatorBase.
        /// </summary>
        private IGraphicalInvalidator defaultInvalidator;
        /// <summary>
        /// Keys are exact types and lookups use GetType, so an instance of a subclass of a
        /// registered type does not match and goes to the default invalidator.
        /// </summary>
        private Dictionary<Type, IGraphicalInvalidator> itemTypeToInvalidator = null!;

        public override void Initialize()
        {
            base.Initialize();
            
            this.defaultInvalidator = new UnhandledInvalidator();
            this.itemTypeToInvalidator = new Dictionary<Type, IGraphicalInvalidator>();
            // A type with no exported invalidator is skipped without error, and its messages go to
            // the default invalidator.
            this.RegisterInvalidator<GraphicalObjects.Implementation.ModuleDocumentItem>();
            this.RegisterInvalidator<GraphicalObjects.Implementation.VirtualModuleDocumentItem>();
            this.RegisterInvalidator<GraphicalObjects.Implementation.PlaceableComponentDocumentItem>();
            this.RegisterInvalidator<GraphicalObjects.Implementation.ModuleEntryDocumentItem>();
            this.RegisterInvalidator<GraphicalObjects.Implementation.LinkedPropertyDocumentItem>();
            this.RegisterInvalidator<GraphicalObjects.Implementation.Connection.ConnectionGroupDrawingDocumentItem>();
            this.RegisterInvalidator<GraphicalObjects.Implementation.ConnectionDocumentItem>();
            this.RegisterInvalidator<GraphicalObjects.Implementation.Connection.ConnectionPointDocumentItem>();
            this.RegisterInvalidator<LogicalObjects.Implementation.Entries.ModuleEntry>();
        }

        /// <summary>
        /// The contract comes from GraphicalInvalidatorAttribute.GetContractByType, the same method
        /// the attribute uses when exporting, so both sides name the contract the same way.
        /// SatisfyImportsOnce runs after Initialize so that imported fields, such as the
        /// composition service of the module invalidators, are set before the first message
        /// arrives.
        /// </summary>
        private void RegisterInvalidator<T>()
        {
            var itemType = typeof(T);
            // Guards against registering a type twice, which would make Dictionary.Add throw.
            if (this.itemTypeToInvalidator.ContainsKey(itemType))
            {
                return;
            }
            var invalidator = compositionService.TryResolve<IGraphicalInvalidator>(GraphicalInvalidatorAttribute.GetContractByType(itemType));
            if (invalidator != null)
            {
                invalidator.Initialize(this.Context);
                compositionService.SatisfyImportsOnce(invalidator);
                
                this.itemTypeToInvalidator.Add(itemType, invalidator);
            }
        }
        
        /// <summary>
        /// The handled flag is shared by both lookups. For example, a message whose sender is an
        /// unregistered document and whose target is a ConnectionDocumentItem reaches only
        /// ConnectionInvalidator. If neither object is registered, only the default invalidator
        /// sees the message.
        /// </summary>
        private void RouteInvalidationMessage(global::Infrastructure.Messaging.Interfaces.IMessage message)
        {
            var handled = false;
            this.RouteInvalidationMessage(message.Sender, message, ref handled);
            if (message is global::Infrastructure.Messaging.Interfaces.ISpecifiedMessage specifiedMessage)
            {
                this.RouteInvalidationMessage(specifiedMessage.Target, message, ref handled);
            }

            if (!handled)
            {
                defaultInvalidator.ProcessMessage(message);
            }
        }

        /// <summary>
        /// Only ever sets handled to true, never back to false, so one match on either the sender
        /// or the target is enough to skip the default.
        /// </summary>
        private void RouteInvalidationMessage(object? target, global::Infrastructure.Messaging.Interfaces.IMessage message, ref bool handled)
        {
            if (target == null)
            {
                return;
            }
            var targetType = target.GetType();
            if (itemTypeToInvalidator.TryGetValue(targetType, out IGraphicalInvalidator? invalidator))
            {
                invalidator.ProcessMessage(message);
                handled = true;
            }
        }

        protected override void Subscribe()
        {
            this.Context.AddListener<global::Infrastructure.Messaging.Interfaces.IMessage>(this, true, RouteInvalidationMessage);
            defaultInvalidator.Initialize(this.Context);
            foreach (var item in itemTypeToInvalidator)
            {
                item.Value.Initialize(this.Context);
            }
            
        }

        /// <summary>
        /// Passing null clears the context held by each invalidator once the listener is gone.
        /// </summary>
        protected override void Unsubscribe()
        {
            this.Context.RemoveListener<global::Infrastructure.Messaging.Interfaces.IMessage>(this, RouteInvalidationMessage);
            defaultInvalidator.Initialize(null);
            foreach (var item in itemTypeToInvalidator)
            {
                item.Value.Initialize(null);
            }
            
        }
    }
}
