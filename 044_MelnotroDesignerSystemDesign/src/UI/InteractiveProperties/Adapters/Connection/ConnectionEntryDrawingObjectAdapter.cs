namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Connection
{
	using System;
	using System.Linq;
	using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
	using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
	using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
	using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
	using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
	using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
	using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
	using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
	using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
	using Melnotro.Infrastructure.Commands.Interfaces;
	using Rt_SystemDesign;

	/// <summary>
	/// Represents adapter on interactive entry
	/// </summary>
	public class ConnectionEntryDrawingObjectAdapter
		: DrawingObjectSupplementalAdapter<ConnectionPointDocumentItem>
		, IDrawingObjectConnectionEntry
	{
		/// <summary>
		/// Sentinel key for the "no mated entry" choice; it matches the key of EmptyEntry, so
		/// picking that item in the list means unmate.
		/// </summary>
		private const int EmptyId = int.MinValue;
		private readonly LinkedPropertyDocumentItem connectionPointLinkedProperty;
		private readonly ConnectionEntry entry;
		private readonly LogicalConnection connection;
		private readonly ConnectionPointDocumentItem connectionPoint;
		private readonly ItemsHostDrawingDocumentItem connectionHost;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectionEntryDrawingObjectAdapter"/> class.
		/// </summary>
		/// <param name="host">The document item drawing host.</param>
		public ConnectionEntryDrawingObjectAdapter(ItemsHostDrawingDocumentItem host)
			: base(host)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ConnectionEntryDrawingObjectAdapter"/> class.
		/// </summary>
		/// <param name="host">The document item drawing host.</param>
		/// <param name="entry">The connection suuplemental item entry.</param>
		/// <param name="connectionPoint">The connection point item.</param>
		public ConnectionEntryDrawingObjectAdapter(ItemsHostDrawingDocumentItem host, ConnectionEntry entry, ConnectionPointDocumentItem connectionPoint)
			: base(host)
		{
			this.connectionPoint = connectionPoint;
			if (connectionPoint != null)
			{
				// Only the designator linked property is tracked; when the point has none, this
				// stays null and the designator is reported as disabled and hidden.
				this.connectionPointLinkedProperty = connectionPoint.Children.OfType<LinkedPropertyDocumentItem>().FirstOrDefault(i => i.Group == LinkedPropertyGroupType.Designator);
			}

			this.entry = entry;
			// The connection is captured once here, while GetModuleEntries asks the entry again on
			// each call.
			this.connection = entry.GetConnection();
			this.connectionHost = host;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Gets the designator.
		/// </summary>
		/// <returns>Designator value.</returns>
		public string GetDesignator()
		{
			// An empty defined designator falls back to the designators of the entry's parts, so
			// the panel never shows a blank when parts exist.
			return string.IsNullOrEmpty(this.entry.Designator) ? EntryHelper.GetPartsDesignators(this.entry, true) : this.entry.Designator;
		}

		/// <summary>
		/// Determines whether [is designator enabled].
		/// </summary>
		/// <returns>
		///   <c>true</c> if designator is enabled; otherwise, <c>false</c>.
		/// </returns>
		public bool GetDesignatorEnabled()
		{
			return this.connectionPointLinkedProperty != null;
		}

		/// <summary>
		/// Determines whether designator is visible.
		/// </summary>
		/// <returns>
		///   <c>true</c> if designator is visible; otherwise, <c>false</c>.
		/// </returns>
		public bool GetDesignatorVisible()
		{
			return this.connectionPointLinkedProperty?.IsVisible ?? false;
		}

		/// <summary>
		/// Gets the mated.
		/// </summary>
		/// <returns>Mated item.</returns>
		public object GetMated()
		{
			if (this.entry.MatedEntry == null)
			{
				// Returns the shared sentinel item so the list selection matches the first choice
				// offered for "none".
				return EmptyEntry;
			}

			return new KeyValuePair { Key = this.entry.MatedEntry.Id, Value = HarnessPartConverter.ConvertToMated(this.entry.MatedEntry) };
		}

		/// <summary>
		/// Sets the mated.
		/// </summary>
		/// <param name="value">Mated item.</param>
		public void SetMated(object value)
		{
			// A null selection is ignored rather than treated as unmate; only the EmptyId key
			// unmates.
			if (value == null)
			{
				return;
			}

			ICommand command = null;
			var mated = (KeyValuePair)value;
			if (mated.Key == EmptyId)
			{
				// Unmating an entry that is not mated would create a needless undo step, so no
				// command is built.
				if (this.entry.MatedEntry != null)
				{
					command = EntriesConnectionEditor.GetUnmateEntriesCommand(this.PropertyCommandService, new BaseEntry[] { this.entry });
				}
			}
			else
			{
				// The chosen entry is looked up by id among the connection's module entries; if it
				// is not found, null is passed on to the mate command builder.
				var entryToMate = this.GetModuleEntries().FirstOrDefault(c => c.Id == mated.Key);
				command = EntriesConnectionEditor.GetMateEntriesCommand(this.entry, entryToMate, this.connection, true, this.PropertyCommandService);
			}

			if (command != null)
			{
				this.ExecutePropertyChangeCommand(this.connectionHost, command);
			}
		}

		/// <summary>
		/// Gets the available module entries.
		/// </summary>
		/// <returns>Array of key value pairs.</returns>
		public KeyValuePair[] GetAvailableModuleEntries()
		{
			return this.GetModuleEntries().Select(e => new KeyValuePair
			{
				Key = e.Id,
				Value = HarnessPartConverter.ConvertToMated(e)
			}).ToArray();
		}

		/// <summary>
		/// Gets the part column value.
		/// </summary>
		/// <returns>Part item.</returns>
		public string GetPart()
		{
			return EntryHelper.GetPartsComments(this.entry, false);
		}

		/// <summary>
		/// Gets the termination type.
		/// </summary>
		/// <returns>Termination type.</returns>
		public TerminationType GetTerminationType()
		{
			return this.entry.TerminationType;
		}

		/// <summary>
		/// Determines whether can change Termination Type
		/// </summary>
		/// <returns>True if can change</returns>
		public bool CanChangeTerminationType()
		{
			return this.entry.CanChangeTerminationType;
		}

		/// <summary>
		/// Sets the termination type.
		/// </summary>
		/// <param name="terminationType">Termination type.</param>
		public void SetTerminationType(TerminationType terminationType)
		{
			// Without a connection point there is nothing to change, and an unchanged value is
			// skipped to avoid an empty undo step.
			if (this.connectionPoint == null || this.connectionPoint.TerminationType == terminationType)
			{
				return;
			}

			this.ExecutePropertyChangeCommand(
				(builder) =>
				{
					builder.ChangeTerminationType(this.connectionPoint, terminationType);
				});

			// Harness definitions derive from entry data, so they are refreshed after the change
			// and the page is redrawn to show it.
			if (this.connection is HarnessConnection harnessConnection)
			{
				harnessConnection.UpdateDefinition(this.PropertyCommandService);

				this.Document.CurrentPage.InvalidateVisual();
			}
		}

		/// <summary>
		/// Gets the type of the entry.
		/// </summary>
		/// <returns>Entry type.</returns>
		public EntryType GetEntryType()
		{
			if (this.connectionPoint == null)
			{
				// With no connection point the entry is reported as FEMALE.
				return EntryType.Female;
			}

			return this.connectionPoint.EntryType;
		}

		/// <summary>
		/// Sets the type of the entry.
		/// </summary>
		/// <param name="entryType">Entry type.</param>
		public void SetEntryType(EntryType entryType)
		{
			if (this.connectionPoint == null || this.connectionPoint.EntryType == entryType)
			{
				return;
			}

			this.ExecutePropertyChangeCommand(
				(builder) =>
				{
					builder.ChangeEntryType(this.connectionPoint, entryType);
				});

			if (this.connection is HarnessConnection harnessConnection)
			{
				harnessConnection.UpdateDefinition(this.PropertyCommandService);

				this.Document.CurrentPage.InvalidateVisual();
			}
		}

		/// <summary>
		/// Sets the designator.
		/// </summary>
		/// <param name="value">Designator value.</param>
		public void SetDesignator(string value)
		{
			// Ordinal comparison, so a change in case alone still counts as an edit.
			if (this.entry.DefinedDesignator.Equals(value, StringComparison.Ordinal))
			{
				return;
			}

			this.ExecutePropertyChangeCommand(this.entry, c => c.DefinedDesignator, value, DrawingDocumentItemType.ModuleEntry);

			if (this.connection is HarnessConnection harnessConnection)
			{
				harnessConnection.UpdateDefinition(this.PropertyCommandService);

				this.Document.CurrentPage.InvalidateVisual();
			}
		}

		/// <summary>
		/// Sets the linked property designator visibility.
		/// </summary>
		/// <param name="visible">Visibility value.</param>
		public void SetDesignatorVisible(bool visible)
		{
			if (this.connectionPointLinkedProperty != null)
			{
				this.ExecutePropertyChangeCommand(this.connectionPointLinkedProperty, c => c.IsVisible, visible, DrawingDocumentItemType.LinkedProperty);
			}
		}

		#endregion

		#region Private methods

		private BaseEntry[] GetModuleEntries()
		{
			var connection = this.entry.GetConnection();
			// With no connection this yields an empty array, so callers can enumerate without a
			// null check.
			return connection?.ModuleEntries.OfType<BaseEntry>().ToArray() ?? new BaseEntry[0];
		}

		#endregion

		public int GetEntryId()
		{
			// Returns 0 when the entry is null.
			return this.entry?.Id ?? 0;
		}

		/// <summary>
		/// Its key equals EmptyId, which SetMated relies on to detect the unmate choice.
		/// </summary>
		public static readonly KeyValuePair EmptyEntry = new KeyValuePair { Key = int.MinValue, Value = "No Mated Entry" };
	}
}
