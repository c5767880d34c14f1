/*
 * Deletes a selection of several drawing items as one edit. CanEdit accepts a selection only when
 * it has more than one item, each item's exact runtime type is registered, and the editor is in
 * deleting mode. OnBeginEdit reduces the selection to root items using each type's root rule, then
 * asks for confirmation if any root is a connection. Declining the confirmation ends the edit as
 * cancelled. OnEndEdit unselects the items and runs CreateCommands, which adds graphic commands to
 * the given builder and collects logical commands in a separate builder, whose combined command is
 * appended last.
 */
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Rules;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects
{
	/// <summary>
	/// Represents the class for multiple items deletion.
	/// </summary>
	[Export(typeof(IDrawingItemEditor))]
	public class MultiDeleteDrawingItemEditor : DrawingItemEditorBase
	{
		#region ITEM DELETE DESCRIPTOR

		//==============================================================================

		private abstract class TypeEditorDescriptor
		{
			/// <summary>
			/// Type test that guards the cast to T in the subclass before either command action
			/// runs.
			/// </summary>
			public abstract bool IsSameType(DrawingDocumentItem item);
			public abstract void BuildGraphicCommands(CommandBuilder builder, DrawingDocumentItem item);
			public abstract void BuildLogicCommands(LogicalCommandBuilder builder, DrawingDocumentItem item);

			/// <summary>
			/// Key of registeredTypes; ToDictionary throws an ArgumentException when the editor is
			/// constructed if two descriptors share the same T.
			/// </summary>
			public Type EditingType { get; protected set; }
			/// <summary>
			/// Picks the item that stands for a given item when the selection is collapsed to
			/// roots.
			/// </summary>
			public EditorGetRootRule GetRootRule { get; protected set; }
		}

		//==============================================================================

		private class TypeEditorDescription<T> : TypeEditorDescriptor where T : DrawingDocumentItem
		{
			/// <summary>
			/// Either action may be null, and that kind of command is then skipped for T; a null
			/// CanDeleteFunc counts as deletable.
			/// </summary>
			private Action<CommandBuilder, T> GraphicCommandAction { get; }
			private Action<LogicalCommandBuilder, T> LogicCommandAction { get; }
			private Func<T, bool> CanDeleteFunc { get; }

			public override bool IsSameType(DrawingDocumentItem item)
			{
				return item is T;
			}

			public override void BuildGraphicCommands(CommandBuilder builder, DrawingDocumentItem item)
			{
				// A ModuleEntryDocumentItem whose parent is a PlaceableComponentDocumentItem fails
				// CanDeleteFunc, so no graphic command is added for it.
				if (IsSameType(item) && (CanDeleteFunc?.Invoke((T)item) ?? true))
					GraphicCommandAction?.Invoke(builder, (T)item);
			}

			public TypeEditorDescription(Action<CommandBuilder, T> addCommandAction, Action<LogicalCommandBuilder, T> logicCommandAction, EditorGetRootRule getRootRule, Func<T, bool> canDeleteFunc = null)
			{
				GraphicCommandAction = addCommandAction;
				LogicCommandAction = logicCommandAction;
				GetRootRule = getRootRule;
				CanDeleteFunc = canDeleteFunc;
				EditingType = typeof(T);
			}

			public override void BuildLogicCommands(LogicalCommandBuilder builder, DrawingDocumentItem item)
			{
				// Uses the same gate as BuildGraphicCommands, so for types with both actions an
				// item is removed from both models or from neither.
				if (IsSameType(item) && (CanDeleteFunc?.Invoke((T)item) ?? true))
					LogicCommandAction?.Invoke(builder, (T)item);
			}
		}

		//==============================================================================

		#endregion ITEM DELETE DESCRIPTOR

		//==============================================================================

		#region SUPPORTED TYPES

		private readonly Dictionary<Type, TypeEditorDescriptor> registeredTypes = new TypeEditorDescriptor[]
		{
			new TypeEditorDescription<ModuleDocumentItem>((b, m) => b.RemoveBlockObject<LogicalObjects.Implementation.Module>(m), null, new EditGetRootAsParentRule()),
			new TypeEditorDescription<ModuleEntryDocumentItem>((b, m) => b.RemoveModuleEntryGraphic(m), (b, m) => b.RemoveEntry<LogicalObjects.Implementation.Entries.ModuleEntry>(m.LogicalObject, true), new EditGetRootAsParentRule(), m=>m?.Parent is not PlaceableComponentDocumentItem && m?.Parent is not VirtualModuleDocumentItem),
			new TypeEditorDescription<LinkedPropertyDocumentItem>((b, m) => b.HideLinkedPropertyCommand(m), null, new EditGetRootAsParentRule()),
			new TypeEditorDescription<ConnectionPointDocumentItem>(null, null, new EditorGetConnectionRootRule()),
			new TypeEditorDescription<ConnectionDocumentItem>((b, m) => b.DeleteBranchGraphic(m), (b, m) =>
			{
				// With no remaining entries the whole logical connection is removed; otherwise it
				// is updated to keep just those entries.
				if (GraphicConnectionHelper.GetRemainEntries(m).IsNullOrEmpty())
					b.RemoveConnection(m.LogicalConnection);
				else
					b.UpdateConnection(m.LogicalConnection, GraphicConnectionHelper.GetRemainEntries(m));
			}, new EditorGetConnectionRootRule()),
			new TypeEditorDescription<ConnectionGroupDrawingDocumentItem>((b, m) => b.DeleteConnectionGraphic(m), (b, m) => b.RemoveConnection(m.LogicalConnection), new EditGetRootAsParentRule()),
			new TypeEditorDescription<TextDocumentItem>((b, m) => b.RemoveItem(m, Melnotro.Infrastructure.Commands.Types.ModifyAction.Remove), null, new EditGetRootAsParentRule()),
			new TypeEditorDescription<PowerPortDocumentItem>((b, m) => b.RemoveItem(m, Melnotro.Infrastructure.Commands.Types.ModifyAction.Remove), null, new EditGetRootAsParentRule()),
			new TypeEditorDescription<NoteDocumentItem>((b, m) => b.RemoveItem(m, Melnotro.Infrastructure.Commands.Types.ModifyAction.Remove), null, new EditGetRootAsParentRule()),
			new TypeEditorDescription<PictureDocumentItem>((b, m) => b.RemoveItem(m, Melnotro.Infrastructure.Commands.Types.ModifyAction.Remove), null, new EditGetRootAsParentRule()),
			new TypeEditorDescription<LineDocumentItem>((b, m) => b.RemoveItem(m, Melnotro.Infrastructure.Commands.Types.ModifyAction.Remove), null, new EditGetRootAsParentRule()),
			new TypeEditorDescription<CircleDocumentItem>((b, m) => b.RemoveItem(m, Melnotro.Infrastructure.Commands.Types.ModifyAction.Remove), null, new EditGetRootAsParentRule()),
			new TypeEditorDescription<RectangleDocumentItem>((b, m) => b.RemoveItem(m, Melnotro.Infrastructure.Commands.Types.ModifyAction.Remove), null, new EditGetRootAsParentRule()),
			new TypeEditorDescription<RegionDocumentItem>((b, m) => b.RemoveItem(m, Melnotro.Infrastructure.Commands.Types.ModifyAction.Remove), null, new EditGetRootAsParentRule()),
			new TypeEditorDescription<ArcDocumentItem>((b, m) => b.RemoveItem(m, Melnotro.Infrastructure.Commands.Types.ModifyAction.Remove), null, new EditGetRootAsParentRule()),
			new TypeEditorDescription<PlaceableComponentDocumentItem>((b, m) => b.RemoveBlockObject<LogicalObjects.Implementation.PlaceableComponent>(m), null, new EditGetRootAsParentRule()),
			new TypeEditorDescription<VirtualModuleDocumentItem>((b, m) => b.RemoveBlockObject<LogicalObjects.Implementation.VirtualModule>(m), null, new EditGetRootAsParentRule())
		}.ToDictionary(c => c.EditingType);

		#endregion SUPPORTED TYPES

		//==============================================================================

		#region EDITING

		public override bool CanEdit(DrawingDocumentEditingData data)
		{
			// The lookup is by exact GetType, so a subclass of a registered type is not accepted,
			// and any selection of one item is rejected here.
			return data.EditingItems.Length > 1
				&& data.EditingItems.All(item => registeredTypes.ContainsKey(item.Item.GetType()))
				&& data.IsEditingMode(DrawingItemEditingMode.Deleting);
		}

		//==============================================================================

		private DrawingDocumentItem[] EditingItems { get; set; }
		/// <summary>
		/// Both arrays are filled in OnBeginEdit and read by AskConfirmation and CreateCommands, so
		/// OnEndEdit depends on OnBeginEdit having run first.
		/// </summary>
		private DrawingDocumentItem[] EditingRoots { get; set; }

		//==============================================================================

		public override void OnBeginEdit(DrawingDocumentEditingData data)
		{
			base.OnBeginEdit(data);
			// EditingItems must be set before GetEditingRoots, which reads it.
			EditingItems = EditingData.EditingItems.Select(itemData => itemData.Item).ToArray();
			EditingRoots = GetEditingRoots();

			// Declining still goes through OnEndEdit, with cancel set to true, so items are
			// unselected and CreateCommands is passed that flag.
			if (!AskConfirmation())
				OnEndEdit(true);
		}

		//==============================================================================

		/// <summary>
		/// Gets editing roots.
		/// </summary>
		private DrawingDocumentItem[] GetEditingRoots()
		{
			// Repeats root mapping until a pass removes nothing. For example, if A's root is B and
			// B's root is C: pass one gives {B, C}, pass two gives {C}, and pass three gives {C}
			// again, which stops the loop.
			DrawingDocumentItem[] roots = DistinctByItemRoots(EditingItems);
			DrawingDocumentItem[] previousRoots = roots;
			do
			{
				previousRoots = roots;
				// Every root a rule returns must itself be a registered type; otherwise the lookup
				// in GetItemRoot throws on the next pass.
				roots = DistinctByItemRoots(roots);
			} while (previousRoots.Except(roots).Any());

			return roots;
		}

		//==============================================================================

		/// <summary>
		/// Gets distinct roots.
		/// </summary>
		private DrawingDocumentItem[] DistinctByItemRoots(DrawingDocumentItem[] items)
		{
			// Each item is resolved against the current set, so a rule can choose a root only from
			// items in that set; Distinct merges items that resolve to the same root.
			return items.Select(i => GetItemRoot(i, items)).Distinct().ToArray();
		}

		//==============================================================================

		private DrawingDocumentItem GetItemRoot(DrawingDocumentItem item, DrawingDocumentItem[] items)
		{
			// The indexer throws KeyNotFoundException for an unregistered type; CanEdit ensures
			// the initial items are registered.
			TypeEditorDescriptor itemDescriptor = registeredTypes[item.GetType()];
			return itemDescriptor.GetRootRule.GetRoot(item, items);
		}

		//==============================================================================

		private bool AskConfirmation()
		{
			// Counts roots of both connection types; for example, one ConnectionDocumentItem among
			// five notes gives 1, so the prompt is shown.
			var connectionRoots=EditingRoots.OfType<ConnectionGroupDrawingDocumentItem>().Count()
				+EditingRoots.OfType<ConnectionDocumentItem>().Count();

			if (connectionRoots != 0)
				return EditingData.UI.Actions.AskConfirmationToDeleteConnection();

			return true;
		}

		//==============================================================================

		public override void OnEndEdit(bool cancel)
		{
			try
			{
				UnselectItems();
				ExecuteInCurrentContext(CreateCommands, cancel);
			}
			catch (Exception)
			{
				// Rethrows the original exception unchanged, while the finally block still runs
				// base.OnEndEdit when unselecting or building commands fails.
				throw;
			}
			finally
			{
				base.OnEndEdit(cancel);
			}
		}

		//==============================================================================

		private void CreateCommands(CommandBuilder commandBuilder, bool cancel)
		{
			// Logical commands are gathered here and appended to the graphic builder as one
			// command after all graphic commands.
			LogicalCommandBuilder logicalCommandBuilder = new LogicalCommandBuilder(PropertyCommandService, null);
			// First render items and then cleanup logical model. The order is important to take advantage of the spatial query
			foreach (DrawingDocumentItem item in EditingRoots.OrderByDescending(i => i.ItemType == DrawingDocumentItemType.ConnectionGroup))
			{
				// Descending order on a bool puts ConnectionGroup roots first, and because the
				// sort is stable the other roots keep their collapsed order.
				TypeEditorDescriptor editorDescriptor = registeredTypes[item.GetType()];
				editorDescriptor.BuildGraphicCommands(commandBuilder, item);
				editorDescriptor.BuildLogicCommands(logicalCommandBuilder, item);
			}

			// This stays null when no descriptor added a logical command, for example when only
			// notes and shapes are deleted, and then nothing is appended.
			var multiCommand = logicalCommandBuilder.GetMultiCommand();
			if (multiCommand != null)
				commandBuilder.AddCommand(multiCommand);
		}

		#endregion EDITING
	}
}
