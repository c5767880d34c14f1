/*
 * Presents one entries connection of a connection group in the interactive property grid: a
 * designator built from the group's designator and Order, its two end entries as key/value pairs,
 * its child nets and a detail-view flag. Setting an end entry resolves the chosen id among the
 * connection's entries and asks the compound connection editor for a command. That command runs
 * through the document's command context, a primitive-changed message is broadcast, and a harness
 * connection then updates its definition. The detail-view flag lives in the shared
 * IdBookmarkManager, keyed by the entries connection id.
 */
namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Connection
{
	using System.Collections.Generic;
	using System.Linq;
	using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
	using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
	using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
	using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
	using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
	using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
	using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
	using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Entries;
	using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
	using Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;
	using Rt_SystemDesign;
	using Melnotro.Infrastructure.Commands.Interfaces;
	using Melnotro.Infrastructure.Interfaces;
    using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
	using System;
    using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;

    /// <summary>
    /// Represents adapter on interactive net group
    /// </summary>
    public class ConnectionNetGroupDrawingObjectAdapter
		: DrawingObjectSupplementalAdapter<PhysicalConnectionWrapper>
		, IDrawingObjectConnectionNetGroup
	{
		/// <summary>
		/// Null leaves GetIsDetailView returning false and makes SetIsDetailView do nothing.
		/// </summary>
		private readonly IdBookmarkManager idBookmarkManager;
		/// <summary>
		/// Same key as EmptyEntry, so picking the "No Mated Entry" item in the grid clears that
		/// end.
		/// </summary>
		private const int EmptyId = int.MinValue;
		private const string NetGroupName = "group";
		public static readonly KeyValuePair EmptyEntry = new KeyValuePair { Key = int.MinValue, Value = "No Mated Entry" };
		private readonly ConnectionGroupDrawingDocumentItem connectionGroupItem;
		private readonly ConnectionEntriesConnection entriesConnection;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectionNetGroupDrawingObjectAdapter"/> class.
		/// </summary>
		/// <param name="host">The document item drawing host.</param>
		public ConnectionNetGroupDrawingObjectAdapter(ConnectionGroupDrawingDocumentItem host, IdBookmarkManager idBookmarkManager, ConnectionEntriesConnection entryConnection)
			: base(host)
		{
			this.connectionGroupItem = host;
            this.DocumentContext = host?.Document?.Context;
			this.entriesConnection = entryConnection;
			this.idBookmarkManager = idBookmarkManager;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Set by the caller and shown after the dot in the designator.
		/// </summary>
		public int Order { get; set; }

		private IDocumentContext DocumentContext { get; }

		/// <summary>
		/// Resolved through the document context on every access rather than stored.
		/// </summary>
		private ICommandContext CommandContext => this.DocumentContext.CommandContext;

		public int GetId()
		{
			return entriesConnection.Id;
		}

		/// <summary>
		/// Gets the designator.
		/// </summary>
		/// <returns>Designator value.</returns>
		public string GetDesignator()
		{
			// For example, group designator "W1" with Order 3 gives "W1.3"; a null host or
			// designator gives ".3".
			return string.Format("{0}.{1}", this.connectionGroupItem?.Designator ?? string.Empty, this.Order);
		}

		/// <summary>
		/// Gets the net group name.
		/// </summary>
		/// <returns>Net column value.</returns>
		public string GetNetGroupName()
		{
			return ConnectionNetGroupDrawingObjectAdapter.NetGroupName;
		}

		/// <summary>
		/// Gets the entry from.
		/// </summary>
		/// <returns>Entry from.</returns>
		public object GetEntryFrom()
		{
			// An end with no entry, or with an entry that has no owner, shows as EmptyEntry.
			return this.GetEntryKeyValuePair(this.entriesConnection.ConnectionEntry1);
		}

		/// <summary>
		/// Sets the entry from.
		/// </summary>
		/// <param name="value">Entry from.</param>
		public void SetEntryFrom(object value)
		{
			this.SetConnectionEntry(
				this.entriesConnection.ConnectionEntry1,
				value,
				(entry) => CompoundConnectionEditor.GetSetConnectionEntry1Command(this.PropertyCommandService, this.entriesConnection, entry),
				isFromEntry: true);
		}

		/// <summary>
		/// Gets the entry to.
		/// </summary>
		/// <returns>Entry To.</returns>
        public object GetEntryTo()
        {
            return this.GetEntryKeyValuePair(this.entriesConnection.ConnectionEntry2);
        }

        /// <summary>
        /// Sets the entry to.
        /// </summary>
        public void SetEntryTo(object value)
        {
            this.SetConnectionEntry(this.entriesConnection.ConnectionEntry2, value, (entry) => CompoundConnectionEditor.GetSetConnectionEntry2Command(this.PropertyCommandService, this.entriesConnection, entry), isFromEntry: false);
        }

        /// <summary>
        /// Shared by SetEntryFrom and SetEntryTo; commandGenerator receives the resolved entry, or
        /// null to clear that end.
        /// </summary>
        private void SetConnectionEntry(ConnectionEntry connectionEntry, object entryPair, System.Func<ConnectionEntry, ICommand> commandGenerator, bool isFromEntry)
        {
            // A null value means the grid made no selection, so nothing changes.
            if (entryPair == null)
            {
                return;
            }

            KeyValuePair pair = (KeyValuePair)entryPair;
            // Choosing the empty item when this end is already empty needs no command.
            if (connectionEntry == null && pair.Key == ConnectionNetGroupDrawingObjectAdapter.EmptyId)
            {
                return;
            }

            ConnectionEntry createdEntry = null;
            // Any other key is looked up among the connection's entries; an id that is not found
            // leaves createdEntry null, which the generator treats like an explicit clear.
            if (pair.Key != ConnectionNetGroupDrawingObjectAdapter.EmptyId)
            {
                createdEntry = ConnectionHelper.GetConnectionEntries(this.entriesConnection.Connection).FirstOrDefault(e => e.Id == pair.Key);
            }

            // The editor may return null; then nothing executes and no message is sent.
            var command = commandGenerator.Invoke(createdEntry);
            if (command != null)
            {
                this.CommandContext?.Execute(command);
                // The message lets listeners redraw or refresh for this adapter after the command
                // has changed the model.
                this.DocumentContext?.SendMessage(new DrawingPrimitiveChangedMessage(this));
            }

			// Runs whether or not a command executed, so a harness definition is refreshed on
			// every non-trivial selection.
			if (this.entriesConnection.Connection is HarnessConnection harnessConnection)
			{
				harnessConnection.UpdateDefinition(this.PropertyCommandService);
			}
        }

        private KeyValuePair GetEntryKeyValuePair(BaseEntry entry)
		{
			// Owner is checked as well as the entry, so an entry detached from its owner reads as
			// "No Mated Entry".
			if (entry?.Owner == null)
			{
				return ConnectionNetGroupDrawingObjectAdapter.EmptyEntry;
			}

			return new KeyValuePair { Key = entry.Id, Value = NetGroupEntryDescriptionConverter.ConvertTo(entry) };
        }

        /// <summary>
        /// Gets the items.
        /// </summary>
        /// <returns></returns>
        public IDrawingObjectConnectionNet[] GetGroupNets()
        {
            // Wrappers, and the adapters made from them, are built anew on each call rather than
            // cached.
            var physConnWrappers = PhysicalConnectionWrapperFactory.GetEntriesConnections(this.entriesConnection, this.ComponentCompositionService, this.DocumentContext);
            return physConnWrappers.Select(wrapper => this.CreateConnectionNet(this.connectionGroupItem, wrapper)).ToArray();
        }

        private IDrawingObjectConnectionNet CreateConnectionNet(ConnectionGroupDrawingDocumentItem group, PhysicalConnectionWrapper wrapper)
        {
            // Every net adapter shares the group item as its host.
            var adapter = new ConnectionNetDrawingObjectAdapter(group, wrapper);
            // The adapter's imports are filled here, which its constructor alone does not do, so
            // it is ready before it is returned.
            this.ComponentCompositionService.SatisfyImportsOnce(adapter);
            return adapter;
        }

        /// <summary>
        /// Gets if the net group is in detail or non-detail view.
        /// </summary>
        /// <returns></returns>
        public bool GetIsDetailView()
        {
            // A net group is in detail view exactly when its entries connection id is bookmarked.
            return this.idBookmarkManager?.IsBookmarkInList(this.entriesConnection.Id) ?? false;
        }

        /// <summary>
        /// Sets the isDetailView boolean which triggers the graphical change after the idNetGroupBookmarkManager updates.
        /// </summary>
        public void SetIsDetailView(bool value)
        {   
            // Only the bookmark list changes here; this adapter sends no message itself.
            if (value)
            {
                this.idBookmarkManager?.AddBookmark(this.entriesConnection.Id);
            }
            else
            {
                this.idBookmarkManager?.RemoveBookmark(this.entriesConnection.Id);
            }
        }

        #endregion
    }
}
