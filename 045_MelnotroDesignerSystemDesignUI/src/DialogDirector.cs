/*
 * Shows modal dialog and popup windows for a given dialog or popup type. It resolves the view
 * model registered for that type from the composition service, optionally fills it from a caller
 * model mapped with the SheetData mapper, and blocks in ShowDialog until the window closes. The
 * result is either the window's bool? outcome or the view model's GetResult mapped to TResult.
 * Dialogs, but not popups, also apply size and position remembered by DialogOptionsSaver before
 * showing and record them again after closing.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using AutoMapper;
using Melnotro.Designer.SystemDesign.Common.Constants;
using Melnotro.Designer.SystemDesign.Common.Exceptions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.Infrastructure.Mapping;
using Melnotro.Designer.SystemDesign.Services.DialogDirector;
using Melnotro.Designer.SystemDesign.UI.Controls.DialogWindows;
using Melnotro.Designer.SystemDesign.UI.ViewModels;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Designer.SystemDesign.UI
{
	/// <summary>
	/// Класс для отображения модальных диалоговых окон.
	/// </summary>
	[Export(typeof (IDialogDirector))]
	public class DialogDirector : IDialogDirector
	{
		/// <summary>
		/// Resolves view models by the contract string derived from a dialog or popup type.
		/// </summary>
		private readonly IComponentCompositionService compositionService;
		private readonly IMapperFactory mapperFactory;
		/// <summary>
		/// Shared instance for calls that pass no size; SetDialogDimensions only reads it, so it is
		/// never changed.
		/// </summary>
		private static readonly DialogOptions DefaultOptions = new DialogOptions();

		[ImportingConstructor]
		public DialogDirector([Import] IComponentCompositionService compositionService,
			[Import] IMapperFactory mapperFactory)
		{
			this.compositionService = compositionService;
			this.mapperFactory = mapperFactory;
		}

		public bool? ShowDialog(DialogType dialogType)
		{
			return ShowDialogImpl(dialogType, DefaultOptions);
		}

		public bool? ShowDialog(DialogType dialogType, object model)
		{
			return ShowDialogImpl(dialogType, DefaultOptions, model);
		}

		/// <summary>
		/// Unlike the overload that also takes a model, this one does not check width and height
		/// for negative values.
		/// </summary>
		public bool? ShowDialog(DialogType dialogType, double width, double height)
		{
			var options = new DialogOptions
			{
				Height = height,
				Width = width,
			};
			return ShowDialogImpl(dialogType, options);
		}

		public bool? ShowDialog(DialogType dialogType, object model, double width, double height)
		{
			// Negative sizes are rejected before any window is created.
			Contract.Requires<ArgumentOutOfRangeException>(width >= 0);
			Contract.Requires<ArgumentOutOfRangeException>(height >= 0);

			var options = new DialogOptions
			{
				Height = height,
				Width = width,
			};
			return ShowDialogImpl(dialogType, options, model);
		}

		/// <summary>
		/// The order matters: sizes are set before the window is shown, and the size is saved only
		/// after ShowDialog returns, so the saved size is the one the user left the window with.
		/// </summary>
		private bool? ShowDialogImpl(DialogType dialogType, DialogOptions dialogOptions, object? model = default)
		{
			var dialog = new DialogWindow();

			SetDialogDimensions(dialogOptions, dialog, dialogType);

			// TryResolve can give null when no view model is registered; the window is then shown
			// with a null DataContext.
			var viewModel = this.compositionService.TryResolve<IViewModel>(ViewModelAttribute.GetContractByType(dialogType));

			InitializeViewModel(model, viewModel);

			dialog.DataContext = viewModel;

			// Blocks until the window closes, whether by its own buttons or by a Close
			// DialogMessage.
			var result = dialog.ShowDialog();

			DialogOptionsSaver.Save(dialog, dialogType);

			return result;
		}

		/// <summary>
		/// The model is mapped only when both it and the view model exist. Otherwise the view model
		/// keeps its own initial state.
		/// </summary>
		private void InitializeViewModel(object? model, IViewModel viewModel)
		{
			if (viewModel != null && model != null)
			{
				var mapper = mapperFactory.GetMapper(MapperDestination.SheetData);
				// The source type is the model's runtime type and the target is whatever type the
				// view model declares as expected.
				var mappedModel = mapper.Map(model, model.GetType(), viewModel.ExpectedType);
				viewModel.Initialize(mappedModel);
			}
		}

		/// <summary>
		/// Saved settings for this dialog type replace the caller's options entirely. From the
		/// second showing onward, an explicit width and height are ignored in favour of the last
		/// closed size.
		/// </summary>
		private void SetDialogDimensions(DialogOptions dialogOptions, DialogWindow dialog, DialogType dialogType)
		{
			var dialogSettings = dialogOptions;
			if (DialogOptionsSaver.IsContainsSettings(dialogType))
			{
				dialogSettings = DialogOptionsSaver.GetOptions(dialogType);
			}

			// Each nullable setting is applied only when present, so an unset Width leaves the
			// window's own default width.
			if (dialogSettings.Width != null)
			{
				dialog.Width = (double)dialogSettings.Width;
				dialog.SizeToContent = dialogSettings.SizeToContent;
			}

			if (dialogSettings.Height != null)
			{
				dialog.Height = (double)dialogSettings.Height;
				dialog.SizeToContent = dialogSettings.SizeToContent;
			}

			if (dialogSettings.MinWidth != null)
			{
				dialog.MinWidth = (double)dialogSettings.MinWidth;
				// A minimum with no explicit size becomes the starting size. For example, MinWidth
				// 400 with Width null opens the dialog 400 wide and turns off SizeToContent so the
				// content cannot shrink it.
				if (dialogSettings.Width == null)
				{
					dialog.Width = (double)dialogSettings.MinWidth;
					dialog.SizeToContent = SizeToContent.Manual;
				}
			}

			if (dialogSettings.MinHeight != null)
			{
				dialog.MinHeight = (double)dialogSettings.MinHeight;
				if (dialogSettings.Height == null)
				{
					dialog.Height = (double)dialogSettings.MinHeight;
					dialog.SizeToContent = SizeToContent.Manual;
				}
			}

			// Both coordinates are needed; with only one, the window keeps its default startup
			// location.
			if (dialogSettings.Left != null && dialogSettings.Top != null)
			{
				dialog.Left = (double)dialogSettings.Left;
				dialog.Top = (double)dialogSettings.Top;
				dialog.WindowStartupLocation = WindowStartupLocation.Manual;
			}

			dialog.ResizeMode = dialogSettings.ResizeMode;
		}

		public TResult? ShowDialog<TResult>(DialogType dialogType)
		{
			return ShowDialogWithResult<TResult>(dialogType, DefaultOptions);
		}

		public TResult? ShowDialog<TResult>(DialogType dialogType, object model)
		{
			return ShowDialogWithResult<TResult>(dialogType, DefaultOptions, model);
		}

		public TResult? ShowDialog<TResult>(DialogType dialogType, double width, double height)
		{
			var options = new DialogOptions
			{
				Height = height,
				Width = width,
			};
			return ShowDialogWithResult<TResult>(dialogType, options);
		}

		public TResult? ShowDialog<TResult>(DialogType dialogType, object model, double width, double height)
		{
			Contract.Requires<ArgumentOutOfRangeException>(width >= 0);
			Contract.Requires<ArgumentOutOfRangeException>(height >= 0);

			var options = new DialogOptions
			{
				Height = height,
				Width = width,
			};

			return ShowDialogWithResult<TResult>(dialogType, options, model);
		}

		/// <summary>
		/// Follows the same steps as ShowDialogImpl, but the window's bool? outcome is discarded
		/// and the view model's result is returned instead.
		/// </summary>
		private TResult? ShowDialogWithResult<TResult>(DialogType dialogType, DialogOptions dialogOptions, object? model = default)
		{
			var dialog = new DialogWindow();

			SetDialogDimensions(dialogOptions, dialog, dialogType);

			var viewModel = this.compositionService.TryResolve<IViewModel>(ViewModelAttribute.GetContractByType(dialogType));

			InitializeViewModel(model, viewModel);

			dialog.DataContext = viewModel;

			dialog.ShowDialog();

			var mapper = mapperFactory.GetMapper(MapperDestination.SheetData);

			// Read after the window has closed, whether it was confirmed or cancelled; with no
			// view model the result is null.
			object? result = viewModel?.GetResult();

			DialogOptionsSaver.Save(dialog, dialogType);

			// A null result gives default(TResult); otherwise the result is mapped from its
			// runtime type to TResult.
			return result != null ? (TResult?)mapper.Map(result, result.GetType(), typeof(TResult)) : default;
		}

		public bool? ShowDialog(DialogType dialogType, DialogOptions options)
		{
			return ShowDialogImpl(dialogType, options);
		}

		public bool? ShowDialog(DialogType dialogType, object model, DialogOptions options)
		{
			return ShowDialogImpl(dialogType, options, model);
		}

		public TResult? ShowDialog<TResult>(DialogType dialogType, DialogOptions options)
		{
			return ShowDialogWithResult<TResult>(dialogType, options);
		}

		public TResult? ShowDialog<TResult>(DialogType dialogType, object model, DialogOptions options)
		{
			return ShowDialogWithResult<TResult>(dialogType, options, model);
		}

		public bool? ShowPopup(PopupType popupType)
		{
			return ShowPopupImpl(popupType, default);
		}

		public bool? ShowPopup(PopupType popupType, object model)
		{
			return ShowPopupImpl(popupType, default, model);
		}

		public bool? ShowPopup(PopupType popupType, object model, PopupOptions popupOptions)
		{
			return ShowPopupImpl(popupType, popupOptions, model);
		}

		/// <summary>
		/// Popups neither restore nor save a size; only the optional location point is applied.
		/// </summary>
		private bool? ShowPopupImpl(PopupType popupType, PopupOptions? options, object? model = default)
		{
			var popup = new PopupWindow();

			if (options != null)
			{
				popup.Left = options.LocationPoint.X;
				popup.Top = options.LocationPoint.Y;
				popup.WindowStartupLocation = WindowStartupLocation.Manual;
			}

			var viewModel = this.compositionService.TryResolve<IViewModel>(ViewModelAttribute.GetContractByType(popupType));

			InitializeViewModel(model, viewModel);

			popup.DataContext = viewModel;

			// Blocks until the popup closes, which PopupWindow also does on clicks outside it or
			// on loss of activation.
			return popup.ShowDialog();
		}

		public TResult? ShowPopup<TResult>(PopupType popupType)
		{
			return ShowPopupWithResult<TResult>(popupType, default);
		}

		public TResult? ShowPopup<TResult>(PopupType popupType, object model)
		{
			return ShowPopupWithResult<TResult>(popupType, default, model);
		}

		public TResult? ShowPopup<TResult>(PopupType popupType, object model, PopupOptions popupOptions)
		{
			return ShowPopupWithResult<TResult>(popupType, popupOptions, model);
		}

		private TResult? ShowPopupWithResult<TResult>(PopupType popupType, PopupOptions? options, object? model = default)
		{
			var popup = new PopupWindow();

			if (options != null)
			{
				popup.Left = options.LocationPoint.X;
				popup.Top = options.LocationPoint.Y;
				popup.WindowStartupLocation = WindowStartupLocation.Manual;
			}

			var viewModel = this.compositionService.TryResolve<IViewModel>(ViewModelAttribute.GetContractByType(popupType));

			InitializeViewModel(model, viewModel);

			popup.DataContext = viewModel;

			popup.ShowDialog();

			var mapper = mapperFactory.GetMapper(MapperDestination.SheetData);

			object? result = viewModel?.GetResult();

			return result != null ? (TResult?)mapper.Map(result, result.GetType(), typeof(TResult)) : default;
		}
	}
}
