#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Helpers;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.UI.ViewModels.Board.Models;
using Melnotro.LayerStackManager.UI.ViewModels.Board.SectionModels;
using Melnotro.LayerStackManager.UI.ViewModels.Stackup.Models;
using DevExpress.Xpf.Core;

#endregion

namespace Melnotro.LayerStackManager.UI.Controls.BoardSectionGraphics
{
	/// <summary>
	/// Implements a boards section graphical render.
	/// </summary>
	public class BoardBranchSectionRender : System.Windows.Controls.Grid
	{
		#region Constants

		/// <summary>
		/// An outer information column width + margin.
		/// </summary>
		private const double StackInfoColumnWidth = 180d;

		/// <summary>
		/// An outer information column width + margin.
		/// </summary>
		private const double StackInfoColumnWidthWithMargin = 188d;

		/// <summary>
		/// An offset from parent's scroll position at which drag'n'drop starts.
		/// </summary>
		private const double DragDelta = 30d;

		/// <summary>
		/// Stack buffer key.
		/// </summary>
		private const string StackBufferKey = "STACKINFO:";

		#endregion

		#region Dependency Properties

		/// <summary>
		/// Identifies the <see cref="BoardSection"/> property.
		/// </summary>
		public static readonly DependencyProperty BoardSectionProperty =
			DependencyProperty.Register(
				"BoardSection",
				typeof(BoardBranchViewModel),
				typeof(BoardBranchSectionRender),
				new PropertyMetadata(null, OnBoardSectionChanged)
			);

		/// <summary>
		/// Identifies the <see cref="StackSection"/> property.
		/// </summary>
		public static readonly DependencyProperty StackSectionProperty =
			DependencyProperty.Register(
				"StackSection",
				typeof(BranchSectionStackViewModel),
				typeof(BoardBranchSectionRender),
				new PropertyMetadata(null, OnStackSelectionChanged)
			);

		/// <summary>
		/// Identifies the <see cref="BranchSection"/> property.
		/// </summary>
		public static readonly DependencyProperty BranchSectionProperty =
			DependencyProperty.Register(
				"BranchSection",
				typeof(BranchSectionViewModel),
				typeof(BoardBranchSectionRender),
				new PropertyMetadata(null, OnSectionChanged)
			);

		/// <summary>
		/// Identifies the <see cref="ValidationTooltipStyleProperty"/> property.
		/// </summary>
		public static readonly DependencyProperty ValidationTooltipStyleProperty =
			DependencyProperty.Register(
				"ValidationTooltipStyle",
				typeof(Style),
				typeof(BoardBranchSectionRender),
				new PropertyMetadata(new Style(typeof(ToolTip)))
			);

		#endregion

		#region Event Data

		/// <summary>
		/// Identifies the <see cref="NavigateToSelectedItem"/> event.
		/// </summary>
		public static readonly RoutedEvent NavigateToSelectedItemEvent =
			EventManager.RegisterRoutedEvent(
				"NavigateToSelectedItem",
				RoutingStrategy.Direct,
				typeof(RoutedEventHandler),
				typeof(BoardBranchSectionRender)
			);

		#endregion

		#region Section of DependencyProperties

		/// <summary>
		/// Identifies the <see cref="InsertRawStackCommand"/> property.
		/// </summary>
		public static readonly DependencyProperty InsertRawStackCommandProperty =
			DependencyProperty.Register(
				"InsertRawStackCommand",
				typeof(ICommand),
				typeof(BoardBranchSectionRender),
				new PropertyMetadata(null)
			);

		/// <summary>
		/// Identifies the <see cref="InsertStackCommand"/> property.
		/// </summary>
		public static readonly DependencyProperty InsertStackCommandProperty =
			DependencyProperty.Register(
				"InsertStackCommand",
				typeof(ICommand),
				typeof(BoardBranchSectionRender),
				new PropertyMetadata(null)
			);

		/// <summary>
		/// Identifies the <see cref="DeleteStackCommand"/> property.
		/// </summary>
		public static readonly DependencyProperty DeleteStackCommandProperty =
			DependencyProperty.Register(
				"DeleteStackCommand",
				typeof(ICommand),
				typeof(BoardBranchSectionRender),
				new PropertyMetadata(null)
			);

		#endregion

		#region Public fields

		/// <summary>
		/// Occurs when context menu has changed.
		/// </summary>
		public event EventHandler ContextMenuChanged;

		#endregion

		#region Private fields

		/// <summary>
		/// Bare main area.
		/// </summary>
		private readonly Canvas mainArea;

		/// <summary>
		/// Validation overlay area.
		/// </summary>
		private readonly Canvas validationOverlayArea;

		/// <summary>
		/// Overlay area containing selections.
		/// </summary>
		private readonly Canvas selectionOverlayArea;

		/// <summary>
		/// Icons overlay area.
		/// </summary>
		private readonly Canvas iconsOverlayArea;

		/// <summary>
		/// Drag handler canvas zone.
		/// </summary>
		private readonly Canvas dragCanvas;

		/// <summary>
		/// Stack placement canvas zone.
		/// </summary>
		private readonly Canvas placementCanvas;

		/// <summary>
		/// Contains current info columns renders.
		/// </summary>
		private readonly List<InfoCellRender> infoColumnRenders = new List<InfoCellRender>();

		/// <summary>
		/// Contains current layer renders.
		/// </summary>
		private readonly List<LayerStackRender> layerStackRenders = new List<LayerStackRender>();

		/// <summary>
		/// Selection mode identifier.
		/// </summary>
		private SelectionMode selectionMode = SelectionMode.Stack;

		/// <summary>
		/// Layer stack section currently selected.
		/// </summary>
		private readonly List<LayerRender> selectedLayerRenders = new List<LayerRender>();

		/// <summary>
		/// Selected stack to selection overlay map.
		/// </summary>
		private readonly Dictionary<LayerStackRender, SelectionOverlayRender> selectedStackToOverlayMap =
			new Dictionary<LayerStackRender, SelectionOverlayRender>();

		/// <summary>
		/// Contains parent scroll panel.
		/// </summary>
		private Melnotro.Controls.Wpf.ScrollViewer parentScrollViewer;

		/// <summary>
		/// Layer rendered to bunds map.
		/// </summary>
		private readonly Dictionary<LayerStackRender, Rect> layerRenderToBounds =
			new Dictionary<LayerStackRender, Rect>();

		/// <summary>
		/// Current stack offset scroll amount map.
		/// </summary>
		private readonly Dictionary<LayerStackRender, double> stackRendererToOffset =
			new Dictionary<LayerStackRender, double>();

		/// <summary>
		/// Drag operation start timer.
		/// </summary>
		private readonly DispatcherTimer keyDownHandlerTimer = new DispatcherTimer();

		/// <summary>
		/// Controls whether drag mode is enabled.
		/// </summary>
		private bool isDragMode;

		/// <summary>
		/// Controls whether current operation was cancelled.
		/// </summary>
		private bool isCancellationRequested;

		/// <summary>
		/// Drag operation X position.
		/// </summary>
		private double startDragPositionX;

		/// <summary>
		/// Drag operation top offset.
		/// </summary>
		private double topDragOffset;

		/// <summary>
		/// Controls stack selecting.
		/// </summary>
		private bool isStackSelecting;

		/// <summary>
		/// Controls section selecting.
		/// </summary>
		private bool isSectionSelecting;

		#region Context menu renders

		/// <summary>
		/// Insert before menu render.
		/// </summary>
		private MenuItem insertBeforeMenuItem;

		/// <summary>
		/// Insert after menu render.
		/// </summary>
		private MenuItem insertAfterMenuItem;

		/// <summary>
		/// Insert into menu render.
		/// </summary>
		private MenuItem insertIntoMenuItem;

		/// <summary>
		/// Copy menu item.
		/// </summary>
		private MenuItem copySelectionMenuItem;

		/// <summary>
		/// Paste menu item.
		/// </summary>
		private MenuItem pasteSelectionMenuItem;

		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="BoardBranchSectionRender"/> class.
		/// </summary>
		public BoardBranchSectionRender()
		{
			Background = (Brush) ResourceHelper.GetSolidBrushByKey("PanelBackgroundBrush");
			VerticalAlignment = VerticalAlignment.Stretch;
			HorizontalAlignment = HorizontalAlignment.Stretch;
			Focusable = false;

			mainArea = ConstructArea();
			selectionOverlayArea = ConstructArea();
			validationOverlayArea = ConstructArea();
			iconsOverlayArea = ConstructArea();

			// Drag canvases are collapsed until a drag actually starts.
			dragCanvas = new Canvas
			{
				Background = new SolidColorBrush(Colors.Transparent),
				Opacity = 0.7,
				VerticalAlignment = VerticalAlignment.Top,
				HorizontalAlignment = HorizontalAlignment.Left,
				Visibility = Visibility.Collapsed,
			};

			placementCanvas = new Canvas
			{
				Background = new SolidColorBrush(Colors.Transparent),
				Opacity = 0.5,
				VerticalAlignment = VerticalAlignment.Top,
				HorizontalAlignment = HorizontalAlignment.Left,
				Width = StackInfoColumnWidth + 160d,
				Visibility = Visibility.Collapsed,
			};

			Children.Add(mainArea);
			Children.Add(validationOverlayArea);
			Children.Add(selectionOverlayArea);
			Children.Add(iconsOverlayArea);
			Children.Add(dragCanvas);
			Children.Add(placementCanvas);

			// Z order from back to front: validation overlays, selection, icons, placement zone,
			// dragged image. The dragged image always stays on top.
			SetZIndex(validationOverlayArea, int.MaxValue - 20);
			SetZIndex(selectionOverlayArea, int.MaxValue - 10);
			SetZIndex(iconsOverlayArea, int.MaxValue - 5);
			SetZIndex(dragCanvas, int.MaxValue);
			SetZIndex(placementCanvas, int.MaxValue - 1);

			keyDownHandlerTimer.Tick += OnKeyDownTimerTick;
			keyDownHandlerTimer.Interval = TimeSpan.FromMilliseconds(100);

			ContextMenu = ConstructContextMenu();

			PreviewMouseLeftButtonDown += OnPreviewMouseDown;
			PreviewMouseLeftButtonUp += OnPreviewMouseUp;
			PreviewMouseMove += OnPreviewMouseMove;
			ContextMenuOpening += OnContextMenuOpening;
			Loaded += OnLoaded;
			Unloaded += OnUnloaded;
		}

		#endregion

		#region Nested types

		/// <summary>
		/// Selection modes.
		/// </summary>
		private enum SelectionMode
		{
			Layer = 0,
			Stack = 1,
		}

		#endregion

		#region EventHandlers

		/// <summary>
		/// Called when board source data has changed.
		/// </summary>
		/// <param name="d">An item.</param>
		/// <param name="e">Event arguments.</param>
		private static void OnBoardSectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is BoardBranchSectionRender graphicalBoardSection)
			{
				var newValue = e.NewValue as BoardBranchViewModel;
				// Handlers move from the old model to the new one before rebuilding, so only the
				// bound model can trigger a rebuild. Subscriptions are weak, so they do not keep
				// this control alive.
				graphicalBoardSection.UnsubscribeEvents(e.OldValue as BoardBranchViewModel);
				graphicalBoardSection.SubscribeEvents(newValue);
				graphicalBoardSection.InitializeRenders(newValue);
			}
		}

		/// <summary>
		/// Called when validation row has changed.
		/// </summary>
		/// <param name="d">An item.</param>
		/// <param name="e">Event arguments.</param>
		private static void OnSectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is BoardBranchSectionRender graphicalBoardSection)
			{
				// The flag makes TrySelectStack ignore the StackSection change caused by this
				// selection.
				graphicalBoardSection.BeginSectionSelecting();

				try
				{
					var section = e.NewValue as BranchSectionViewModel;
					graphicalBoardSection.TrySelectSection(section);
					graphicalBoardSection.UpdateContextMenuItemsStates(section);
				}
				finally
				{
					graphicalBoardSection.EndSectionSelecting();
				}
			}
		}

		/// <summary>
		/// Called when stack selection has changed.
		/// </summary>
		/// <param name="d">An item.</param>
		/// <param name="e">Event arguments.</param>
		private static void OnStackSelectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is BoardBranchSectionRender graphicalBoardSection)
			{
				graphicalBoardSection.BeginStackSelecting();

				try
				{
					var stack = e.NewValue as BranchSectionStackViewModel;
					graphicalBoardSection.TrySelectStack(stack);
					graphicalBoardSection.UpdateContextMenuItemsStates(stack?.ParentSection);
				}
				finally
				{
					graphicalBoardSection.EndStackSelecting();
				}
			}
		}

		/// <summary>
		/// Called when control has been loaded into the visual tree.
		/// </summary>
		/// <param name="sender">An object, which raised event.</param>
		/// <param name="e">Event arguments.</param>
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// Only a direct logical parent of this ScrollViewer type is tracked. Resizing it
			// cancels any drag in progress.
			if (LogicalTreeHelper.GetParent(this) is Melnotro.Controls.Wpf.ScrollViewer scrollViewer)
			{
				parentScrollViewer = scrollViewer;
				parentScrollViewer.SizeChanged += OnSizeChanged;
			}
		}

		/// <summary>
		/// Called when control has been unloaded into the visual tree.
		/// </summary>
		/// <param name="sender">An object, which raised event.</param>
		/// <param name="e">Event arguments.</param>
		private void OnUnloaded(object sender, RoutedEventArgs e)
		{
			if (parentScrollViewer != null)
			{
				parentScrollViewer.SizeChanged -= OnSizeChanged;
			}
		}

		#endregion

		#region Auxiliary methods

		/// <summary>
		/// Begins stack selection mode.
		/// </summary>
		private void BeginStackSelecting()
		{
			isStackSelecting = true;
		}

		/// <summary>
		/// Ends stack selection mode.
		/// </summary>
		private void EndStackSelecting()
		{
			isStackSelecting = false;
		}

		/// <summary>
		/// Begins section selection mode.
		/// </summary>
		private void BeginSectionSelecting()
		{
			isSectionSelecting = true;
		}

		/// <summary>
		/// Ends section selection mode.
		/// </summary>
		private void EndSectionSelecting()
		{
			isSectionSelecting = false;
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Gets or sets the command to insert stack.
		/// </summary>
		public ICommand InsertStackCommand
		{
			get { return (ICommand) GetValue(InsertStackCommandProperty); }
			set { SetValue(InsertStackCommandProperty, value); }
		}

		/// <summary>
		/// Gets or sets the command to delete stack.
		/// </summary>
		public ICommand DeleteStackCommand
		{
			get { return (ICommand) GetValue(DeleteStackCommandProperty); }
			set { SetValue(DeleteStackCommandProperty, value); }
		}

		/// <summary>
		/// Gets or sets style for validation tooltip.
		/// </summary>
		public Style ValidationTooltipStyle
		{
			get { return (Style) GetValue(ValidationTooltipStyleProperty); }
			set { SetValue(ValidationTooltipStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets insert raw stack command.
		/// </summary>
		public ICommand InsertRawStackCommand
		{
			get { return (ICommand) GetValue(InsertRawStackCommandProperty); }
			set { SetValue(InsertRawStackCommandProperty, value); }
		}

		/// <summary>
		/// Gets or sets board source data.
		/// </summary>
		public BoardBranchViewModel BoardSection
		{
			get { return (BoardBranchViewModel) GetValue(BoardSectionProperty); }
			set { SetValue(BoardSectionProperty, value); }
		}

		/// <summary>
		/// Gets or sets sequence of stacks.
		/// </summary>
		public BranchSectionViewModel BranchSection
		{
			get { return (BranchSectionViewModel) GetValue(BranchSectionProperty); }
			set { SetValue(BranchSectionProperty, value); }
		}

		/// <summary>
		/// Gets or sets selected stack.
		/// </summary>
		public BranchSectionStackViewModel StackSection
		{
			get { return (BranchSectionStackViewModel) GetValue(StackSectionProperty); }
			set { SetValue(StackSectionProperty, value); }
		}

		#endregion

		#region Event declarations

		/// <summary>
		/// Raises when someone clicked double navigation to item.
		/// </summary>
		public event RoutedEventHandler NavigateToSelectedItem
		{
			add => AddHandler(NavigateToSelectedItemEvent, value);
			remove => RemoveHandler(NavigateToSelectedItemEvent, value);
		}

		#endregion

		#region Section of private methods

		/// <summary>
		/// Gets or sets insert stack settings.
		/// </summary>
		private InsertStackSettings GetInsertStackSettings(LayerStackInsertDirection direction, BranchSectionViewModel section)
		{
			// Only enabled layers count. The first one anchors the insert, and the number of
			// enabled layers sets LayersCount. A null result means there is nothing to insert.
			var layerRenders = selectedLayerRenders.Where(x => x.IsEnabled).ToList();
			return layerRenders.Count > 0 ? new InsertStackSettings
			                                {
				                                RefLayer = layerRenders[0].Model,
				                                LayersCount = layerRenders.Count,
				                                Direction = direction,
				                                RefSection = section
			                                } : null;
		}

		/// <summary>
		/// Constructs context menu.
		/// </summary>
		private Melnotro.Controls.Wpf.ContextMenu ConstructContextMenu()
		{
			var menu = new Melnotro.Controls.Wpf.ContextMenu();

			insertBeforeMenuItem = new MenuItem { Header = Properties.Resources.UIBoardRender_InsertBeforeCommand, Tag = LayerStackInsertDirection.Before };
			menu.Items.Add(insertBeforeMenuItem);

			insertAfterMenuItem = new MenuItem { Header = Properties.Resources.UIBoardRender_InsertAfterCommand, Tag = LayerStackInsertDirection.After };
			menu.Items.Add(insertAfterMenuItem);

			insertIntoMenuItem = new MenuItem { Header = Properties.Resources.UIBoardRender_InsertIntoCommand, Tag = LayerStackInsertDirection.In };
			menu.Items.Add(insertIntoMenuItem);

			menu.Items.Add(new Separator());

			copySelectionMenuItem = new MenuItem { Header = Properties.Resources.UIAction_Copy, Command = new SimpleCommand(CopySelection, CanCopySelection) };
			menu.Items.Add(copySelectionMenuItem);

			pasteSelectionMenuItem = new MenuItem { Header = Properties.Resources.UIAction_Paste, Command = new SimpleCommand(PasteSelection, CanPasteSelection) };
			menu.Items.Add(pasteSelectionMenuItem);

			menu.Items.Add(new Separator());

			menu.Items.Add(new MenuItem
			               {
				               Header = Properties.Resources.UIAction_RemoveBoardSubstack,
				               Command = new SimpleCommand(RemoveSelection, CanRemoveSelection)
			               });

			return menu;
		}

		/// <summary>
		/// Update the context menu items states.
		/// </summary>
		private void UpdateContextMenuItemsStates(IBranchSectionData section)
		{
			// Submenus are rebuilt on every selection change, because each item captures the
			// insert settings of the selection at that moment.
			insertAfterMenuItem.Items.Clear();
			insertBeforeMenuItem.Items.Clear();
			insertIntoMenuItem.Items.Clear();

			var isInsertIntoSectionAvailable = selectedLayerRenders.Any(x => x.IsEnabled);
			insertAfterMenuItem.IsEnabled = isInsertIntoSectionAvailable;
			insertBeforeMenuItem.IsEnabled = isInsertIntoSectionAvailable;
			insertIntoMenuItem.IsEnabled = isInsertIntoSectionAvailable;

			var insertAfterGroup = new List<MenuItem>();
			var insertBeforeGroup = new List<MenuItem>();
			var insertIntoGroup = new List<MenuItem>();
			foreach (var stack in layerStackRenders.Where(x => x.IsEnabled))
			{
				var branchSection = stack.Model;
				if (branchSection != null)
				{
					insertBeforeGroup.Add(
						ConstructSubMenuItem(LayerStackInsertDirection.Before, branchSection));

					insertAfterGroup.Add(
						ConstructSubMenuItem(LayerStackInsertDirection.After, branchSection));

					// Into is not offered for the section the selection already belongs to. Before
					// and After are offered for every enabled stack.
					if (branchSection.Id != section?.Id)
					{
						insertIntoGroup.Add(
							ConstructSubMenuItem(LayerStackInsertDirection.In, branchSection));
					}
				}
			}

			FillMenuGroupState(insertAfterMenuItem, insertAfterGroup);
			FillMenuGroupState(insertBeforeMenuItem, insertBeforeGroup);
			FillMenuGroupState(insertIntoMenuItem, insertIntoGroup);

			OnContextMenuChanged();
		}

		/// <summary>
		/// Fills group menu item with available items.
		/// </summary>
		/// <param name="group">A group.</param>
		/// <param name="itemsBefore">Items to check.</param>
		private void FillMenuGroupState(MenuItem group, List<MenuItem> itemsBefore)
		{
			var hasAtLeastOneEnabled = false;
			foreach (var item in itemsBefore)
			{
				// A submenu item is listed only if its command can run now. A group with no
				// runnable item is disabled, even when a selection exists.
				var canExecute = item.Command?.CanExecute(item.CommandParameter) ?? false;
				if (canExecute)
				{
					hasAtLeastOneEnabled = true;
				}

				if (canExecute)
				{
					group.Items.Add(item);
				}
			}

			group.IsEnabled = hasAtLeastOneEnabled;
		}

		/// <summary>
		/// Constructs submenu item.
		/// </summary>
		/// <param name="direction">Direction to insert.</param>
		/// <param name="section">Reference section.</param>
		private MenuItem ConstructSubMenuItem(LayerStackInsertDirection direction, BranchSectionViewModel section)
		{
			// The settings are computed once at construction and do not follow later selection
			// changes until the menu is rebuilt.
			return new MenuItem
			       {
				       Header = section.StackNames ?? "",
				       Command = new RelayCommand<InsertStackSettings>(InsertStack, CanInsertStack),
				       CommandParameter = GetInsertStackSettings(direction, section)
			       };
		}

		/// <summary>
		/// Determines whether paste operation is runnable.
		/// </summary>
		private bool CanPasteSelection()
		{
			if (InsertRawStackCommand == null)
			{
				return false;
			}

			try
			{
				var txt = Clipboard.GetText();

				// Only text carrying the STACKINFO: prefix written by CopySelection counts as
				// pasteable. Clipboard access can throw when another process holds it, and that is
				// treated as nothing to paste.
				return !string.IsNullOrEmpty(txt) && txt.Contains(StackBufferKey);
			}
			catch (Exception)
			{
				// ignored
			}

			return false;
		}

		/// <summary>
		/// Pastes current selection.
		/// </summary>
		private void PasteSelection()
		{
			try {
				// Expected text: "STACKINFO:LayerId=<guid>|StackId=<guid>|Count=<n>". Fields are
				// read by position, not by name, so the order written by CopySelection must not
				// change.
				var txt = Clipboard.GetText().Replace(StackBufferKey, string.Empty);
				var values = txt.Split('|');
				if (values.Length < 3) {
					return;
				}

				var layerPair = values[0].Split('=');
				var stackPair = values[1].Split('=');
				var countPair = values[2].Split('=');
				if (countPair.Length < 2 || layerPair.Length < 2 || stackPair.Length < 2) {
					return;
				}

				
				// Malformed GUIDs or counts throw, and the exception is swallowed below, so a bad
				// clipboard makes paste do nothing.
				var layerId = new LayerId(Guid.Parse(layerPair[1]), Guid.Parse(stackPair[1]));
				var count = int.Parse(countPair[1]);

				var paste = new InsertStackRowData
				            {
					            RefLayerId = layerId,
					            LayersCount = count
				            };

				InsertRawStackCommand.Execute(paste);
			}
			catch (Exception) {
				// ignored
			}
		}

		/// <summary>
		/// Copies current selection.
		/// </summary>
		private void CopySelection()
		{
			try
			{
				var txt = string.Empty;
				if (selectedLayerRenders.Count > 0)
				{
					var model = selectedLayerRenders[0].Model;
					// The reference is the first selected layer, and Count is the selection size.
					// PasteSelection rebuilds an InsertStackRowData from these three fields.
					txt = $"{StackBufferKey}LayerId={model.LayerId.Value.Id:D}|StackId={model.LayerId.Value.StackId:D}|Count={selectedLayerRenders.Count}";
				}

				// With nothing selected, the clipboard is overwritten with an empty string.
				Clipboard.SetText(txt);
			}
			catch (Exception)
			{
				// ignored
			}
		}

		/// <summary>
		/// Determines whether copy operation is runnable.
		/// </summary>
		private bool CanCopySelection()
		{
			return BoardSection != null && BranchSection != null && selectedLayerRenders.Count > 0;
		}

		/// <summary>
		/// Execute stack insert.
		/// </summary>
		/// <param name="settings">Insert settings.</param>
		private void InsertStack(InsertStackSettings settings)
		{
			InsertStackCommand?.Execute(settings);
		}

		/// <summary>
		/// Determines whether insert operation is runnable.
		/// </summary>
		/// <param name="settings">Insert settings.</param>
		private bool CanInsertStack(InsertStackSettings settings)
		{
			return InsertStackCommand != null && InsertStackCommand.CanExecute(settings);
		}

		/// <summary>
		/// Removes current selected layers.
		/// </summary>
		private void RemoveSelection()
		{
			DeleteStackCommand?.Execute(null);
		}

		/// <summary>
		/// Determines whether remove operation is runnable.
		/// </summary>
		private bool CanRemoveSelection()
		{
			return DeleteStackCommand?.CanExecute(null) ?? false;
		}

		/// <summary>
		/// Constructs canvas area.
		/// </summary>
		private Canvas ConstructArea()
		{
			var canvas = new Canvas
			             {
				             VerticalAlignment = VerticalAlignment.Stretch,
				             HorizontalAlignment = HorizontalAlignment.Stretch,
				             ClipToBounds = true,
			             };

			return canvas;
		}

		/// <summary>
		/// Subscribes to model's events.
		/// </summary>
		/// <param name="model">A model.</param>
		private void SubscribeEvents(BoardBranchViewModel model)
		{
			if (model == null)
			{
				return;
			}

			WeakEventManager<BoardBranchViewModel, EventArgs>.AddHandler(
				model,
				nameof(BoardBranchViewModel.BranchSectionChanged),
				OnLayerStacksChanged
			);
		}

		/// <summary>
		/// Unsubscribes from model's events.
		/// </summary>
		/// <param name="model">A model.</param>
		private void UnsubscribeEvents(BoardBranchViewModel model)
		{
			if (model == null)
			{
				return;
			}

			WeakEventManager<BoardBranchViewModel, EventArgs>.RemoveHandler(
				model,
				nameof(BoardBranchViewModel.BranchSectionChanged),
				OnLayerStacksChanged
			);
		}

		/// <summary>
		/// Initializes renders based on the source data.
		/// </summary>
		/// <param name="sender">The source data.</param>
		/// <param name="e">Event arguments.</param>
		private void OnLayerStacksChanged(object sender, EventArgs e)
		{
			InitializeRenders(sender as BoardBranchViewModel);
		}

		/// <summary>
		/// Initializes renders based on the source data.
		/// </summary>
		/// <param name="model">The source data.</param>
		private void InitializeRenders(BoardBranchViewModel model)
		{
			if (model == null)
			{
				return;
			}

			// Any change to the board's sections rebuilds everything from scratch. The selection
			// is restored afterwards from the bound StackSection or BranchSection.
			ClearRenders();

			if (model.BranchSections.Count > 0)
			{
				AddBoardInformation(model);
			}

			for (var idx = 0; idx < model.BranchSections.Count; idx++)
			{
				var stackSegment = model.BranchSections[idx];
				var render = new LayerStackRender(stackSegment, model.BranchSections);

				// Stacks with an intrusion are drawn above their neighbours, so the overlapping
				// part stays visible.
				if (stackSegment.HasIntrusion)
				{
					SetZIndex(render, int.MaxValue);
				}
				
				// Stacks sit side by side after the info column. With width 340, for example, the
				// third stack's left edge is 188 + 2 × 340 = 868.
				Canvas.SetLeft(render, StackInfoColumnWidthWithMargin + layerStackRenders.Count * render.Width);
				Canvas.SetTop(render, 1);

				AddLayerStackRender(render);
				AddValidationOverlayIfRequired(render);
			}

			SelectIfRequired();
		}

		/// <summary>
		/// Selects stack in case of dependency property set.
		/// </summary>
		private void SelectIfRequired()
		{
			if (StackSection != null)
			{
				BeginStackSelecting();
				try
				{
					TrySelectStack(StackSection);
				}
				finally
				{
					EndStackSelecting();
				}
			}
			else if (BranchSection != null)
			{
				BeginSectionSelecting();
				try
				{
					TrySelectSection(BranchSection);
				}
				finally
				{
					EndSectionSelecting();
				}
			}
		}

		/// <summary>
		/// Add additional overlay if stack render contains descendant validation rows.
		/// </summary>
		/// <param name="render">A render.</param>
		private void AddValidationOverlayIfRequired(LayerStackRender render)
		{
			// A stack shows either stack-error overlays or material-mismatch overlays, never both.
			// Errors take precedence.
			if (render.Model.HasStackErrors)
			{
				var overlaySettingsList = render.GetInvalidStacksOverlaySettings();
				foreach (var overlaySettings in overlaySettingsList)
				{
					var validationOverlay = new ValidationOverlayRender(overlaySettings)
					{
						ToolTip = new ToolTip
						          {
							          Style = ValidationTooltipStyle, 
							          Content = overlaySettings.Reason
						          }
					};

					Canvas.SetLeft(validationOverlay, overlaySettings.Left);
					Canvas.SetTop(validationOverlay, overlaySettings.Top);

					validationOverlayArea.Children.Add(validationOverlay);
				}
			}
			else if (render.Model.HasMaterialsMismatchedLayers)
			{
				var overlaySettingsList = render.GetMaterialsMismatchedLayersSettings();
				foreach (var overlaySettings in overlaySettingsList)
				{
					var validationOverlay1 = new MaterialMismatchOverlayRender(
						overlaySettings, overlaySettings.IsCritical, showIcons: false, showBorder: true)
						{
							ToolTip = new ToolTip
						        {
							        Style = ValidationTooltipStyle, 
							        Content = overlaySettings.Reason
						        }
						};

					Canvas.SetLeft(validationOverlay1, overlaySettings.Left);
					Canvas.SetTop(validationOverlay1, overlaySettings.Top);
					validationOverlayArea.Children.Add(validationOverlay1);

					// Each mismatch gets two overlays: the bottom materials in the validation area
					// and the top materials in the icon area above the selection. Together they
					// cover both halves of the indicator.
					var validationOverlay2 = new MaterialMismatchOverlayRender(
						overlaySettings, overlaySettings.IsCritical, showIcons: true, showBorder: false)
						{
							ToolTip = new ToolTip
						         {
							         Style = ValidationTooltipStyle, 
							         Content = overlaySettings.Reason
						         }
					        };

					Canvas.SetLeft(validationOverlay2, overlaySettings.Left);
					Canvas.SetTop(validationOverlay2, overlaySettings.Top);
					iconsOverlayArea.Children.Add(validationOverlay2);
				}
			}
		}

		/// <summary>
		/// Adds required information to board.
		/// </summary>
		private void AddBoardInformation(BoardBranchViewModel model)
		{
			AddColumn(
				new InfoColumnViewModel(Properties.Resources.UIBoard_Substacks)
				{
					Alignment = HorizontalAlignment.Right
				}
			);

			AddColumn(
				new InfoColumnViewModel(Properties.Resources.UIBoard_LayerCount)
				{
					Alignment = HorizontalAlignment.Right
				}
			);

			AddColumn(
				new InfoColumnViewModel(Properties.Resources.UIBoard_ViaStructure)
				{
					Alignment = HorizontalAlignment.Right
				}
			);

			AddColumn(
				new InfoColumnViewModel(Properties.Resources.UIBoard_SurfaceFinish)
				{
					Alignment = HorizontalAlignment.Right
				}
			);

			AddColumn(
				new InfoColumnViewModel(Properties.Resources.UIBoard_TotalThickness)
				{
					Alignment = HorizontalAlignment.Right
				}
			);

			var groupAddStackNames = new InfoCellGroupRender(new Size(StackInfoColumnWidth, 110d));

			SetZIndex(groupAddStackNames, int.MaxValue);
			Canvas.SetTop(
				groupAddStackNames,
				1d);

			mainArea.Children.Add(groupAddStackNames);

			// A layer shared by several stacks is named only in the first row where it appears. A
			// row with no new electric layer gets an empty cell, so rows stay aligned with the
			// stack layers.
			var distinctLayersHash = new HashSet<LayerSectionViewModel>();
			for (var idx = 0; idx < model.LayerRowsCount; idx++)
			{
				var hasElectricLayer = false;
				var names = new List<string>();
				for (var idxStack = 0; idxStack < model.BranchSections.Count; idxStack++)
				{
					var layerByIndex = model.BranchSections[idxStack].GetLayerByIndex(idx);
					if (layerByIndex != null && layerByIndex.IsElectric && !distinctLayersHash.Contains(layerByIndex))
					{
						names.Add(layerByIndex.ShortDisplayName);
						distinctLayersHash.Add(layerByIndex);
						hasElectricLayer = true;
					}
				}

				InfoColumnViewModel columnInfo;
				if (hasElectricLayer)
				{
					columnInfo = new InfoColumnViewModel(string.Join(",", names.Distinct()))
					{
						Alignment = HorizontalAlignment.Right
					};
				}
				else
				{
					columnInfo = new InfoColumnViewModel(string.Empty);
				}
				
				AddColumn(columnInfo);
			}

			var groupAddLayerNames = new InfoCellGroupRender(new Size(StackInfoColumnWidth, 22 * model.LayerRowsCount));

			SetZIndex(groupAddLayerNames, int.MaxValue);
			Canvas.SetTop(
				groupAddLayerNames,
				111d);

			mainArea.Children.Add(groupAddLayerNames);

			// The info cells are stacked in the order added: five header cells, then one cell per
			// layer row. Their total height becomes the control's height.
			var heightOffset = 1d;
			foreach (var infoRenderer in infoColumnRenders)
			{
				Canvas.SetTop(infoRenderer, heightOffset);
				heightOffset += infoRenderer.Height;
			}

			// Width fits the info column, its margin and one extra 340 slot, so the bounce during
			// a drag can shift the last stack without clipping.
			Height = heightOffset;
			Width = StackInfoColumnWidthWithMargin + StackInfoColumnWidth
				     + (model.BranchSections.Count + 1) * 340d;
		}

		/// <summary>
		/// Adds information column to current data set.
		/// </summary>
		/// <param name="model">Column data.</param>
		private void AddColumn(InfoColumnViewModel model)
		{
			var infoRender = new InfoCellRender(model, StackInfoColumnWidth);
			infoColumnRenders.Add(infoRender);
			mainArea.Children.Add(infoRender);
		}

		/// <summary>
		/// Clears all renderers.
		/// </summary>
		private void ClearRenders()
		{
			mainArea.Children.Clear();
			selectionOverlayArea.Children.Clear();
			validationOverlayArea.Children.Clear();
			iconsOverlayArea.Children.Clear();
			infoColumnRenders.Clear();
			layerStackRenders.Clear();
			stackRendererToOffset.Clear();
		}

		/// <summary>
		/// Adds layer stack render.
		/// </summary>
		/// <param name="render">A renderer to add.</param>
		private void AddLayerStackRender(LayerStackRender render)
		{
			layerStackRenders.Add(render);
			stackRendererToOffset.Add(render, 0);
			mainArea.Children.Add(render);
		}

		/// <summary>
		/// Called when on mouse button pushed.
		/// </summary>
		/// <param name="sender">An object, which raised event.</param>
		/// <param name="e">Event arguments.</param>
		private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			var position = e.GetPosition((IInputElement) sender);
			isCancellationRequested = false;
			startDragPositionX = position.X;

			Canvas.SetLeft(dragCanvas, startDragPositionX);
			var currItem = GetCurrentSelectedItem(position);
			if (currItem is LayerRender layerRender)
			{
				// Setting BranchSection and StackSection triggers their property callbacks. The
				// selecting flags make those callbacks skip work this handler does itself.
				BeginStackSelecting();

				try
				{
					BranchSection = layerRender.GetBranchSectionModel();
					StackSection = layerRender.GetStackSectionModel();

					// Shift extends the selection by layer. Coming from stack mode, the old
					// stack-wide selection is dropped first, so the range starts at the clicked
					// layer.
					if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
					{
						if (selectionMode == SelectionMode.Stack)
						{
							selectedLayerRenders.Clear();
						}

						TrySelectLayerSequence(layerRender);
						selectionMode = SelectionMode.Layer;
						UpdateContextMenuItemsStates(BranchSection);
					}
					else
					{
						// Clicking again inside the current selection keeps it and re-arms a drag,
						// rather than replacing it with the whole sub-stack. A double click falls
						// through to normal selection.
						if (selectedLayerRenders.Contains(layerRender) && e.ClickCount < 2)
						{
							var overlaySettings = layerRender.LayerStackRender.GetSelectedLayersGeometry(selectedLayerRenders);
							var overlay = new SelectionOverlayRender(overlaySettings, IsEnabled);

							Canvas.SetLeft(overlay, overlaySettings.Left);
							Canvas.SetTop(overlay, overlaySettings.Top);

							selectionOverlayArea.Children.Add(overlay);

							PrepareForDrag(overlay);
							selectionMode = SelectionMode.Stack;
						}
						else
						{
							selectionMode = SelectionMode.Stack;
							selectedLayerRenders.Clear();
							TrySelectStack(StackSection);
						}
					}
				}
				finally
				{
					EndStackSelecting();
				}
			}
			else if (currItem is LayerStackRender stackRender)
			{
				BeginSectionSelecting();

				try
				{
					selectedLayerRenders.Clear();
					BranchSection = stackRender.Model;
					StackSection = null;
					TrySelectSectionImpl(stackRender);
				}
				finally
				{
					selectionMode = SelectionMode.Stack;
					EndSectionSelecting();
				}
			}

			// A double click on any hit item raises NavigateToSelectedItem after selection has
			// been updated.
			if (e.ClickCount > 1 && currItem != null)
			{
				var args = new RoutedEventArgs(NavigateToSelectedItemEvent, this);
				RaiseEvent(args);
			}
		}

		/// <summary>
		/// Iterates item's hierarchy to retrieve existing one.
		/// </summary>
		/// <param name="position">Position to hit test.</param>
		private BaseItemRenderer GetCurrentSelectedItem(Point position)
		{
			BaseItemRenderer selectedItem = null;
			VisualTreeHelper.HitTest(
				this,
				null,
				result =>
				{
					if (result.VisualHit is LayerRender layerRender)
					{
						if (layerRender.Model != null)
						{
							// Hits on an air gap layer resolve to its whole stack, so air gaps can
							// never be selected as layers. A LayerRender without a model keeps the
							// hit test going.
							selectedItem = !layerRender.Model.IsAirGap ? (BaseItemRenderer) layerRender : layerRender.LayerStackRender;
							return HitTestResultBehavior.Stop;
						}
					}

					if (result.VisualHit is LayerStackRender layerStackRender)
					{
						selectedItem = layerStackRender;
						return HitTestResultBehavior.Stop;
					}

					return HitTestResultBehavior.Continue;
				},
				new PointHitTestParameters(position)
			);

			return selectedItem;
		}

		/// <summary>
		/// Tries to select layer sequence.
		/// </summary>
		/// <param name="layerRender">Start layer render.</param>
		private void TrySelectLayerSequence(LayerRender layerRender)
		{
			if (layerRender.Model == null || layerRender.Model.IsAirGap)
			{
				return;
			}

			if (selectedLayerRenders.Count == 0)
			{
				selectedLayerRenders.Add(layerRender);
			}
			else
			{
				// A shift-click in another stack starts a new selection, because a multi-layer
				// selection must stay within one stack.
				var differentStackLayer = selectedLayerRenders.Any(x => x.Model.StackSectionId != layerRender.Model.StackSectionId);
				if (differentStackLayer)
				{
					// we have been selected another stack - it'll cause additional clear
					selectedLayerRenders.Clear();
				}

				selectedLayerRenders.Add(layerRender);
			}

			// Only one selection overlay exists at a time, so the previous one is removed before
			// the new one is drawn.
			selectionOverlayArea.Children.Clear();

			// The stack fills the selection into a contiguous run between the clicked layers, so
			// the overlay and the copied Count cover a continuous range.
			layerRender.LayerStackRender.FillLayerSequence(selectedLayerRenders);
			var overlaySettings = layerRender.LayerStackRender.GetSelectedLayersGeometry(selectedLayerRenders);
			var overlay = new SelectionOverlayRender(overlaySettings, IsEnabled);

			Canvas.SetLeft(overlay, overlaySettings.Left);
			Canvas.SetTop(overlay, overlaySettings.Top);

			selectionOverlayArea.Children.Add(overlay);

			PrepareForDrag(overlay);
		}

		/// <summary>
		/// Prepares selected layers for DnD operation.
		/// </summary>
		private void PrepareForDrag(SelectionOverlayRender selectionOverlay)
		{
			// Clones of the selected layers are stacked vertically from 0 inside dragCanvas. For
			// example, heights 22 and 22 give tops 0 and 22. The dragged image keeps the layer
			// order of the selection.
			dragCanvas.Children.Clear();
			placementCanvas.Children.Clear();
			var total = 0d;

			for (var idx = 0; idx < selectedLayerRenders.Count; idx++)
			{	
				var layerRender = selectedLayerRenders[idx];
				var clone = layerRender.Clone();
				dragCanvas.Children.Add(clone);

				if (idx == 0)
				{
					Canvas.SetTop(dragCanvas, Canvas.GetTop(layerRender));
				}

				Canvas.SetTop(clone, total);
				total += clone.Height;
			}

			// The Tag holds the pending drop settings. Clearing it means a stale target from an
			// earlier drag cannot be dropped.
			placementCanvas.Tag = null;
			topDragOffset = Canvas.GetTop(selectionOverlay);
			var clonedOverlay = selectionOverlay.Clone();
			dragCanvas.Children.Add(clonedOverlay);
			dragCanvas.Width = selectionOverlay.Width;
			dragCanvas.Height = selectionOverlay.Height;

			placementCanvas.Children.Add(GetPlacementZone(dragCanvas));

			// Only the source stack of the first selected layer is mapped, since one selection
			// spans a single stack (see TrySelectLayerSequence).
			if (selectedLayerRenders.Count > 0)
			{
				selectedStackToOverlayMap.Clear();
				selectedStackToOverlayMap.Add(selectedLayerRenders[0].LayerStackRender, selectionOverlay);
			}
		}

		/// <summary>
		/// Called when "Escape" keyboard key has been pushed.
		/// </summary>
		/// <param name="sender">An object, which raised the event.</param>
		/// <param name="e">Event arguments.</param>
		private void OnKeyDownTimerTick(object sender, EventArgs e)
		{
			if (Keyboard.IsKeyDown(Key.Escape))
			{
				isCancellationRequested = true;
				FinishDragMode();
			}
		}

		/// <summary>
		/// Called when on mouse button released.
		/// </summary>
		/// <param name="sender">An object, which raised event.</param>
		/// <param name="e">Event arguments.</param>
		private void OnPreviewMouseUp(object sender, MouseButtonEventArgs e)
		{
			// A drop runs the insert command only when a drag actually started, nothing cancelled
			// it (Escape, a context menu, a parent resize or SuppressDragEvents), and the
			// placement zone is showing with settings stored in its Tag. Otherwise the mouse-up
			// only tears down the drag visuals.
			if (!isCancellationRequested && isDragMode && placementCanvas.Visibility == Visibility.Visible && placementCanvas.Tag != null
			    && InsertStackCommand != null)
			{
				var settings = placementCanvas.Tag as InsertStackSettings;
				InsertStackCommand.Execute(settings);
			}

			FinishDragMode();
		}

		/// <summary>
		/// Finished drag mode.
		/// </summary>
		private void FinishDragMode()
		{
			keyDownHandlerTimer.Stop();

			dragCanvas.Children.Clear();
			dragCanvas.Visibility = Visibility.Collapsed;

			placementCanvas.Children.Clear();
			placementCanvas.Visibility = Visibility.Collapsed;
			placementCanvas.Tag = null;

			layerRenderToBounds.Clear();
			ClearDragNDropOffsets();

			isDragMode = false;
			validationOverlayArea.Visibility = Visibility.Visible;
			iconsOverlayArea.Visibility = Visibility.Visible;
			selectedStackToOverlayMap.Clear();

		}

		/// <summary>
		/// Restores renderers position to default.
		/// </summary>
		private void ClearDragNDropOffsets()
		{
			var offsetKeys = stackRendererToOffset.Keys.ToList();
			foreach (var rendererToBounce in offsetKeys)
			{
				var prevBounce = stackRendererToOffset[rendererToBounce];
				var currLeft = Canvas.GetLeft(rendererToBounce);

				// This subtracts the recorded shift and restores the stack's original left
				// position. A stack with offset 0 does not move.
				Canvas.SetLeft(rendererToBounce, currLeft - prevBounce);
				stackRendererToOffset[rendererToBounce] = 0; // restore default offset

				if (selectedStackToOverlayMap.ContainsKey(rendererToBounce))
				{
					var overlay = selectedStackToOverlayMap[rendererToBounce];
					var overlayLeft = Canvas.GetLeft(overlay);
					Canvas.SetLeft(overlay, overlayLeft - prevBounce);
				}
			}
		}

		/// <summary>
		/// Called when parent control has changed its size.
		/// </summary>
		/// <param name="sender">An object, which raised event.</param>
		/// <param name="e">Event arguments.</param>
		private void OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Layout changes would make the captured stack bounds stale, so the drag is cancelled.
			// The flag is reset on the next mouse press.
			isCancellationRequested = true;
		}

		/// <summary>
		/// Called when context menu opening.
		/// </summary>
		/// <param name="sender">An object, which raised event.</param>
		/// <param name="e">Event arguments.</param>
		private void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			// Opening the context menu cancels any pending drag, so the mouse-up that follows does
			// not drop.
			isCancellationRequested = true;
		}

		/// <summary>
		/// Called when on mouse move operation performed.
		/// </summary>
		/// <param name="sender">An object, which raised event.</param>
		/// <param name="e">Event arguments.</param>
		private void OnPreviewMouseMove(object sender, MouseEventArgs e)
		{
			if (isCancellationRequested)
			{
				return;
			}

			var pos = e.GetPosition(this);

			// A drag starts only after the pointer moves more than DragDelta (30) horizontally
			// from the press point with a selection present. For example, a press at X=200 starts
			// dragging past X=230 or before X=170. Stack bounds are captured once here, so this
			// branch must run only once per drag, or the Add calls would throw on duplicate keys.
			if (!isDragMode && e.LeftButton == MouseButtonState.Pressed && selectedLayerRenders.Count > 0
			    && Math.Abs(pos.X - startDragPositionX) > DragDelta)
			{
				foreach (var stackChild in layerStackRenders)
				{
					layerRenderToBounds.Add(stackChild, stackChild.GetBounds(this));
				}

				isDragMode = true;
				// Key events may not reach this control during a drag, so the timer polls for
				// Escape every 100 ms.
				keyDownHandlerTimer.Start();
				// Validation and icon overlays are hidden during the drag because their positions
				// would not follow the shifted stacks. FinishDragMode shows them again.
				validationOverlayArea.Visibility = Visibility.Hidden;
				iconsOverlayArea.Visibility = Visibility.Hidden;
			}

			if (isDragMode)
			{
				dragCanvas.Visibility = Visibility.Visible;
				dragCanvas.Margin = new Thickness(pos.X, topDragOffset, 0, 0);

				LayerStackRender targetRender = null;

				// Offsets from the previous mouse move are undone first, so each move starts from
				// the original layout. MoveRendererForDropZone then shifts stacks only for the
				// current hover. Without this reset, shifts would add up by 340 on every move.
				ClearDragNDropOffsets();
				// Hit testing uses bounds captured when the drag started, not the current
				// positions. Because shifted stacks keep their original bounds, the target does
				// not jump while its neighbours are moved aside.
				foreach (var kvp in layerRenderToBounds)
				{
					var bounds = kvp.Value;
					if (bounds.Contains(pos))
					{
						targetRender = kvp.Key;
						break;
					}
				}

				// Left of the info column no stack can be a target, so both the dragged image and
				// the placement zone are hidden. Offsets were already reset above, so no stack is
				// left shifted here.
				if (pos.X < StackInfoColumnWidthWithMargin)
				{
					// we must hide zones if it stays in the start of coord, otherwise it will cause the bug when
					// user can overlap theirs positions, like: Behind/After/Into/Into/After/Behind
					dragCanvas.Visibility = Visibility.Collapsed;
					placementCanvas.Visibility = Visibility.Collapsed;
					return;
				}

				if (targetRender?.Model != null)
				{
					var bounds = layerRenderToBounds[targetRender];
					var middle = bounds.X + bounds.Width / 2d;

					// The left half of the target offers Into first and Behind as the fallback.
					// The right half offers After first and Into as the fallback.
					// SetPlacementZoneSettings keeps the first zone that the command accepts.
					if (pos.X <= middle)
					{
						// insert as INTO or BEHIND - depending on intrusion
						var intoSettings = GetInsertStackSettings(LayerStackInsertDirection.In, targetRender.Model);
						var canInsertInto = InsertStackCommand?.CanExecute(intoSettings) ?? false;

						var behindSettings = GetInsertStackSettings(LayerStackInsertDirection.Before, targetRender.Model);
						var canInsertBehind = InsertStackCommand?.CanExecute(behindSettings) ?? false;

						SetPlacementZoneSettings(
							canInsertInto,
							intoSettings,
							canInsertBehind,
							behindSettings
						);

						placementCanvas.Margin = new Thickness(bounds.TopLeft.X, topDragOffset, 0, 0);

						// When only Behind is possible, the target and every stack after it move
						// right by 340 to open a gap where the placement zone is drawn.
						if (placementCanvas.Visibility == Visibility.Visible && !canInsertInto)
						{
							// INTO scenario is not available - bounce
							MoveRendererForDropZone(targetRender);
						}
					}
					else
					{
						var intoSettingsAfter = GetInsertStackSettings(LayerStackInsertDirection.In, targetRender.Model);
						var canInsertIntoAfter = InsertStackCommand?.CanExecute(intoSettingsAfter) ?? false;

						var settingsAfter = GetInsertStackSettings(LayerStackInsertDirection.After, targetRender.Model);
						var canInsertAfter = InsertStackCommand?.CanExecute(settingsAfter) ?? false;

						SetPlacementZoneSettings(
							canInsertAfter,
							settingsAfter,
							canInsertIntoAfter,
							intoSettingsAfter
						);

						// When After is allowed, the zone sits on the target's right edge. When
						// only Into is allowed, the zone covers the target itself.
						placementCanvas.Margin = canInsertAfter
							                         ? new Thickness(bounds.TopRight.X, topDragOffset, 0, 0)
							                         : new Thickness(bounds.TopLeft.X, topDragOffset, 0, 0);

						// skipFirst keeps the hovered stack in place and shifts only the stacks
						// after it, which opens the gap on its right side.
						if (placementCanvas.Visibility == Visibility.Visible && !canInsertIntoAfter)
						{
							// INTO scenario is not available - bounce
							MoveRendererForDropZone(targetRender, skipFirst: true);
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets placement zone settings to show.
		/// </summary>
		/// <param name="firstZone">A first zone availability.</param>
		/// <param name="firstZoneSettings">A first zone settings.</param>
		/// <param name="secondZone">A second zone availability.</param>
		/// <param name="secondZoneSettings">A second zone settings.</param>
		private void SetPlacementZoneSettings(bool firstZone, InsertStackSettings firstZoneSettings, bool secondZone, InsertStackSettings secondZoneSettings)
		{
			if (firstZone)
			{
				placementCanvas.Visibility = Visibility.Visible;
				placementCanvas.Tag = firstZoneSettings;
			}
			else if (secondZone)
			{
				placementCanvas.Visibility = Visibility.Visible;
				placementCanvas.Tag = secondZoneSettings;
			}
			else
			{
				placementCanvas.Visibility = Visibility.Collapsed;
				placementCanvas.Tag = null;
			}
		}

		/// <summary>
		/// Moves layer stack renderers to right in order to simulate drop zone.
		/// </summary>
		/// <param name="affectedRenderer">A hovered renderer.</param>
		/// <param name="skipFirst">Controls whether need to start from current or next.</param>
		private void MoveRendererForDropZone(LayerStackRender affectedRenderer, bool skipFirst = false)
		{
			var allKeys = stackRendererToOffset.Keys.ToList();
			var isMovingFlagEnabled = false;
			foreach (var reorderRenderer in allKeys)
			{
				// Stacks are visited in the order they were added, which matches their
				// left-to-right layout. Every stack from the hovered one onward is moved.
				if (reorderRenderer == affectedRenderer)
				{
					isMovingFlagEnabled = true;
					if (skipFirst)
					{
						continue;
					}
				}

				if (isMovingFlagEnabled)
				{
					var currLeft = Canvas.GetLeft(reorderRenderer);
					Canvas.SetLeft(reorderRenderer, currLeft + 340d);
					// The offset is stored rather than added to, so ClearDragNDropOffsets can
					// subtract exactly one 340 shift. This relies on offsets having been reset
					// before each call.
					stackRendererToOffset[reorderRenderer] = 340d;

					// The selection overlay belongs to the stack being dragged from, so it must
					// move with that stack to stay aligned.
					if (selectedStackToOverlayMap.ContainsKey(reorderRenderer))
					{
						var overlay = selectedStackToOverlayMap[reorderRenderer];
						var overlayLeft = Canvas.GetLeft(overlay);
						Canvas.SetLeft(overlay, overlayLeft + 340d);
					}
				}
			}
		}

		/// <summary>
		/// Constructs placement zone.
		/// </summary>
		/// <param name="source">A source drag canvas.</param>
		private Rectangle GetPlacementZone(Canvas source)
		{
			var zone = new Rectangle
			           {
				           Width = source.Width,
				           Height = source.Height,
				           Fill = BoardRenderBrushService.LayerStack.LayerStackPlacementBrush,
				           StrokeThickness = 4,
				           StrokeDashArray = new DoubleCollection(new[] { 2d, 2d, 1d, 2d }),
				           Stroke = BoardRenderBrushService.SelectionBrush
			           };
			return zone;
		}

		/// <summary>
		/// Tries to select sub-stack.
		/// </summary>
		/// <param name="stackRender">A stack render.</param>
		private void TrySelectSectionImpl(LayerStackRender stackRender)
		{
			// When a stack selection is in progress, a section change must not wipe the layer
			// selection that is being built.
			if (isStackSelecting)
			{
				return;
			}

			selectedLayerRenders.Clear();

			if (stackRender == null)
			{
				return;
			}

			selectionOverlayArea.Children.Clear();

			var overlaySettings = stackRender.GetSectionOutline();
			var overlay = new SelectionOverlayRender(overlaySettings, IsEnabled);

			Canvas.SetLeft(overlay, Canvas.GetLeft(stackRender));
			Canvas.SetTop(overlay, Canvas.GetTop(stackRender));

			selectionOverlayArea.Children.Add(overlay);
		}

		/// <summary>
		/// Tries to selected specific section.
		/// </summary>
		/// <param name="selectedSection">A section to select.</param>
		private void TrySelectSection(BranchSectionViewModel selectedSection)
		{
			if (selectedSection == null)
			{
				// When the section is cleared as a side effect of stack selection, the new stack
				// overlay is kept.
				if (isStackSelecting)
				{
					return;
				}

				selectionOverlayArea.Children.Clear();
				return;
			}

			var check = layerStackRenders.FirstOrDefault(
				x => x.Model?.Id == selectedSection?.Id
			);

			if (check != null)
			{
				TrySelectSectionImpl(check);
			}
		}

		/// <summary>
		/// Tries to select specific stack.
		/// </summary>
		/// <param name="stack">A stack to select.</param>
		private void TrySelectStack(BranchSectionStackViewModel stack)
		{
			// When a section is selected from a click, the stack change it causes must not replace
			// the section outline with a sub-stack overlay.
			if (isSectionSelecting)
			{
				return;
			}

			selectedLayerRenders.Clear();
			selectionOverlayArea.Children.Clear();

			if (stack == null)
			{
				return;
			}

			var check = layerStackRenders.FirstOrDefault(
				x => x.Model.Id == stack.BranchSectionStackId.BranchSectionId
			);
			if (check != null)
			{
				// This assignment runs OnSectionChanged, which TrySelectSectionImpl ignores
				// because isStackSelecting is set by every caller of this method.
				BranchSection = check.Model;
				var overlaySettings = check.GetSelectedSubStackOverlaySettings(stack);

				if (overlaySettings == null)
				{
					return;
				}

				var overlay = new SelectionOverlayRender(overlaySettings, IsEnabled);

				Canvas.SetLeft(overlay, overlaySettings.Left);
				Canvas.SetTop(overlay, overlaySettings.Top);

				selectionOverlayArea.Children.Add(overlay);

				// The layers are filled after the overlay so that PrepareForDrag clones the layers
				// of the new sub-stack.
				selectedLayerRenders.AddRange(check.GetLayerRenders(stack.Id, true));

				PrepareForDrag(overlay);
			}
		}

		#endregion

		#region Event invokation methods

		/// <summary>
		/// Raises context menu changed event.
		/// </summary>
		protected virtual void OnContextMenuChanged()
		{
			ContextMenuChanged?.Invoke(this, EventArgs.Empty);
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Suppress any DragNDrop events.
		/// </summary>
		public void SuppressDragEvents()
		{
			isCancellationRequested = true;
		}

		#endregion
	}
}
