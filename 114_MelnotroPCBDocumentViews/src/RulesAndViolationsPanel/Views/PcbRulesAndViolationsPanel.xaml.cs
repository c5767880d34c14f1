/*
 * Code-behind for the rules and violations panel. It shows or collapses the waived-violations grid
 * whenever the view model's HasWaivedViolations changes, and remembers the grid's height so it can
 * be restored. Key presses in each grid tell the view model which grid's selection to process. A
 * context-menu command runs only after its menu closes, and the mouse wheel steps a zoom slider
 * within its range.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.PCB.DocumentViews.Common;
using Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.Models;
using Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.ViewModels;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DataGrid = Melnotro.Controls.Wpf.Grid;

namespace Melnotro.PCB.DocumentViews.RulesAndViolationsPanel.Views
{
	/// <summary>
	/// Interaction logic for PcbRulesAndViolationsPanel.xaml
	/// </summary>
	public partial class PCBRulesAndViolationsPanel : PcbPanelBase, IVisibilityDependentPanel
	{
		/// <summary>
		/// Height of the splitter row while waived violations are visible. Both this row and the
		/// grid row collapse to zero when there are none.
		/// </summary>
		public static readonly GridLength SplitterRowHeight = new GridLength(8);
		public static readonly double GridMinHeight = 75;
		private readonly PCBRulesAndViolationsPanelViewModel viewModel;
		/// <summary>
		/// Starts as the default GridLength, whose unit type is Auto. Until a real height has been
		/// stored, the grid row keeps the height set in XAML.
		/// </summary>
		private GridLength visibleWaivedViolationsGridHeight;
		private ICommand launchCommand;
		private object launchCommandParameter;

		public PCBRulesAndViolationsPanel(PCBRulesAndViolationsPanelViewModel viewModel)
		{
			DataContext = viewModel;
			VisibilityHandler = viewModel;
			this.viewModel = viewModel;
			Loaded += viewModel.OnViewLoaded;
			viewModel.PropertyChanged += ViewModel_PropertyChanged;

			InitializeComponent();
			
			// Must follow InitializeComponent because it uses the named rows that the XAML
			// creates.
			SetWaivedViolationsVisibility();
		}

		public IVisibilityHandler VisibilityHandler { get; private set; }

		private void SetWaivedViolationsVisibility()
		{
			if (viewModel.HasWaivedViolations)
			{
				WaivedViolationsSplitterRow.Height = SplitterRowHeight;

				// When a real height has been remembered, it is restored and the 75-pixel minimum
				// is set again.
				if (!visibleWaivedViolationsGridHeight.IsAuto)
				{
					WaivedViolationsDataGridRow.Height = visibleWaivedViolationsGridHeight;
					WaivedViolationsDataGridRow.MinHeight = GridMinHeight;
				}
			}
			else
			{
				// Stores the current height only when it is not zero. Hiding the grid twice in a
				// row therefore does not overwrite the remembered height with 0.
				if (WaivedViolationsDataGridRow.Height.Value != 0)
				{
					visibleWaivedViolationsGridHeight = WaivedViolationsDataGridRow.Height;
				}

				WaivedViolationsSplitterRow.Height = new GridLength(0);
				WaivedViolationsDataGridRow.Height = new GridLength(0);
				// MinHeight is cleared as well, because a minimum of 75 would keep the row visible
				// even with a height of 0.
				WaivedViolationsDataGridRow.MinHeight = 0;
			}
		}

		private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(PCBRulesAndViolationsPanelViewModel.HasWaivedViolations))
			{
				SetWaivedViolationsVisibility();
			}
		}

		private void ViolationsDataGrid_KeyUp(object sender, KeyEventArgs e)
		{
			// Each KeyUp handler passes its grid type, so the view model knows which grid's
			// selection to handle.
			viewModel.SelectionChangedCommand.Execute(GridTypes.Violations);
		}

		private void WaivedViolationsDataGrid_KeyUp(object sender, KeyEventArgs e)
		{
			viewModel.SelectionChangedCommand.Execute(GridTypes.WaivedViolations);
		}

		private void RulesGrid_KeyUp(object sender, KeyEventArgs e)
		{
			viewModel.SelectionChangedCommand.Execute(GridTypes.Rules);
		}

		private void RuleClassesDataGrid_KeyUp(object sender, KeyEventArgs e)
		{
			viewModel.SelectionChangedCommand.Execute(GridTypes.RuleClasses);
		}

		private void GridSplitter_DragCompleted(object sender, DragCompletedEventArgs e)
		{
			// A star height remembered while there are no waived violations is replaced with a
			// fixed 75 pixels, and that value is used the next time the grid is shown.
			if (visibleWaivedViolationsGridHeight.IsStar && !viewModel.HasWaivedViolations)
			{
				visibleWaivedViolationsGridHeight = new GridLength(GridMinHeight);
			}
		}

		private void ExecuteContextMenuCommand(object sender, RoutedEventArgs routedEventArgs)
		{
			// Unsubscribes itself first, so a stored command runs once per menu item click rather
			// than on every later close of the menu.
			if (sender is System.Windows.Controls.ContextMenu menu)
			{
				menu.Closed -= ExecuteContextMenuCommand;

				if (launchCommand != null && launchCommand.CanExecute(launchCommandParameter))
				{
					launchCommand.Execute(launchCommandParameter);
				}
			}
		}

		private void MenuItemsClick(object sender, RoutedEventArgs e)
		{
			var menuItem = sender as System.Windows.Controls.MenuItem;
			// Only menu items whose Tag holds an ICommand are handled. Any other item is ignored.
			if (menuItem?.Tag is not ICommand command)
			{
				return;
			}

			launchCommand = command;
			launchCommandParameter = menuItem.CommandParameter;

			// The command is not executed here. It is stored, and runs when the parent context
			// menu closes, provided it can still execute.
			if (menuItem.Parent is System.Windows.Controls.ContextMenu menu)
			{
				menu.Closed += ExecuteContextMenuCommand;
			}
		}

		private void OnMagnifyMouseEnter(object sender, MouseEventArgs e)
		{
			// Keeps the magnify popup open while the pointer is over it, and lets it close again
			// when the pointer leaves.
			MagnifyPopup.StaysOpen = true;
		}

		private void OnMagnifyMouseLeave(object sender, MouseEventArgs e)
		{
			MagnifyPopup.StaysOpen = false;
		}

		private void OnZoomMouseWheel(object sender, MouseWheelEventArgs e)
		{
			if (sender is System.Windows.Controls.Slider zoomSlider)
			{
				// A positive wheel delta adds 1 and anything else subtracts 1. With Maximum 10 and
				// Value 10, scrolling up gives 11, which fails the range check and leaves the
				// value unchanged.
				var newValue = e.Delta > 0 ? zoomSlider.Value + 1 : zoomSlider.Value - 1;

				//Workaround to avoid forced sets beyond Minimum / Maximum
				if (newValue >= zoomSlider.Minimum && newValue <= zoomSlider.Maximum)
				{
					zoomSlider.Value = newValue;
				}
			}
		}
	}
}
