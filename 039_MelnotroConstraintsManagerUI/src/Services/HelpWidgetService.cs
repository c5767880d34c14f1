/*
 * Drives a first-run help overlay for the constraints views: each view registers a widget element
 * and a target position for its view type, and the service keeps a current step that moves between
 * the Advanced and Design views. ShowHelpWidget shows the overlay only when the stored
 * ShowHelpWidgets flag, a registered step, a first run without saved data and CanShowHelpWidget
 * all allow it. It then places the current step's widget by setting its margin. Listeners learn of
 * visibility changes through HelpWidgetShowStateChanged and of step moves through WidgetChanged,
 * and the flag is stored as text under the UISettings section of the settings service.
 */
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Abstractions.Integrations;
using Melnotro.ConstraintsManager.UI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Melnotro.ConstraintsManager.UI.Services
{
	/// <inheritdoc cref="IHelpWidgetService"/>
	public class HelpWidgetService : IHelpWidgetService
	{
		private const string SettingsKey = "UISettings";
		private const string ShowWidgetsKey = "ShowWidgets";

		private readonly IDataProvider dataProvider;
		private readonly ISettingsService settingsService;
		/// <summary>
		/// Registered widgets keyed by view type, each paired with the top-left offset that becomes
		/// its margin.
		/// </summary>
		private readonly Dictionary<ConstraintsViewType, Tuple<FrameworkElement, Point>> helpWidgetSteps = new Dictionary<ConstraintsViewType, Tuple<FrameworkElement, Point>>();

		public event EventHandler HelpWidgetShowStateChanged;

		public event EventHandler WidgetChanged;

		public bool CanShowHelpWidget { get; set; } = true;

		public HelpWidgetService(IDataProvider documentDataProvider, ISettingsService settingsService)
		{
			this.dataProvider = documentDataProvider;
			this.settingsService = settingsService;
		}
		
		public void RegisterStep(ConstraintsViewType viewType, FrameworkElement widget, Point position)
		{
			// The first view to register becomes the current step, so a later ShowHelpWidget has
			// something to show.
			if (CurrentWidgetStep == null)
			{
				CurrentWidgetStep = viewType;
			}

			// A repeat registration for the same view type is ignored, so the first widget and
			// position are kept.
			if (!this.helpWidgetSteps.ContainsKey(viewType))
			{
				this.helpWidgetSteps.Add(viewType, new Tuple<FrameworkElement, Point>(widget, position));
			}
		}

		/// <inheritdoc/>
		public async void ShowHelpWidget()
		{
			// If any of these conditions fails, the overlay stays hidden and no events are raised.
			if (this.dataProvider == null || !this.ShowHelpWidgets || CurrentWidgetStep == null || !IsViewFirstRun || !this.CanShowHelpWidget)
			{
				return;
			}

			// Waits half a second, then queues the work at Loaded priority: the show-state event
			// goes out first, then the widget is positioned, then WidgetChanged fires.
			await Task.Delay(500);
			await Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
			{
				OnHelpWidgetShowStateChanged();
				ChangeWidgetPosition();
				OnWidgetChanged();
			}));
		}

		private void ChangeWidgetPosition()
		{
			var widgetStepData = CurrentWidgetStep != null ? this.helpWidgetSteps[(ConstraintsViewType)CurrentWidgetStep] : this.helpWidgetSteps.Values.FirstOrDefault();
			if (widgetStepData != null)
			{
				// A position of (120, 40) becomes a margin of left 120, top 40, right 0 and bottom
				// 0.
				widgetStepData.Item1.Margin = new Thickness(widgetStepData.Item2.X, widgetStepData.Item2.Y, 0, 0);
			}
		}

		/// <inheritdoc/>
		public void HideHelpWidget()
		{
			// Stores CanShowHelpWidget as the persisted flag, then clears the step so that
			// IsHelpWidgetShown turns false before listeners are told.
			this.ShowHelpWidgets = CanShowHelpWidget;
			CurrentWidgetStep = null;
			this.OnHelpWidgetShowStateChanged();
		}

		public ConstraintsViewType? CurrentWidgetStep { get; private set; }

		public bool IsHelpWidgetShown => CurrentWidgetStep != null;

		/// <inheritdoc/>
		public bool ShowHelpWidgets
		{
			get => this.GetShowHelpWidgets();
			set => this.SetShowHelpWidgets(value);
		}
		
		/// <summary>
		/// True when there is no data provider, or when the provider does not report saved data as
		/// true.
		/// </summary>
		private bool IsViewFirstRun => this.dataProvider?.HasSavedData != true;

		/// <summary>
		/// Получение значения ShowHelpWidgets.
		/// </summary>
		/// <returns>ShowHelpWidgets.</returns>
		private bool GetShowHelpWidgets()
		{
			if (this.settingsService != null)
			{
				var stringValue = this.settingsService.ReadSection(SettingsKey, ShowWidgetsKey);
				if (!string.IsNullOrEmpty(stringValue))
				{
					// Text that does not parse as a boolean gives false, while a missing or empty
					// value, or no settings service, gives true.
					bool.TryParse(stringValue, out bool result);
					return result;
				}

				return true;
			}

			return true;
		}

		/// <summary>
		/// Запись значения ShowHelpWidgets.
		/// </summary>
		private void SetShowHelpWidgets(bool value)
		{
			this.settingsService?.WriteSection(SettingsKey, ShowWidgetsKey, value.ToString());
		}

		public void MoveNext()
		{
			// Only Advanced advances, moving to Design; from any other step the step stays, but
			// the widget is still repositioned and WidgetChanged still fires.
			if (CurrentWidgetStep == ConstraintsViewType.Advanced)
			{
				CurrentWidgetStep = ConstraintsViewType.Design;
			}

			ChangeWidgetPosition();
			OnWidgetChanged();
		}

		public bool CanMoveNext()
		{
			if (CurrentWidgetStep != null)
			{
				// Design is the last step, so any non-null step other than Design can advance.
				return CurrentWidgetStep != ConstraintsViewType.Design;
			}

			return false;
		}

		public void MovePrev()
		{
			// Only Design steps back, moving to Advanced; otherwise only the reposition and event
			// happen.
			if (CurrentWidgetStep == ConstraintsViewType.Design)
			{
				CurrentWidgetStep = ConstraintsViewType.Advanced;
			}

			ChangeWidgetPosition();
			OnWidgetChanged();
		}

		public bool CanMovePrev()
		{
			if (CurrentWidgetStep != null)
			{
				return CurrentWidgetStep != ConstraintsViewType.Advanced;
			}

			return false;
		}

		public void ClearSteps()
		{
			// Removes all registered widgets but leaves CurrentWidgetStep unchanged.
			this.helpWidgetSteps.Clear();
		}

		private void OnHelpWidgetShowStateChanged()
		{
			HelpWidgetShowStateChanged?.Invoke(this, EventArgs.Empty);
		}
		
		protected virtual void OnWidgetChanged()
		{
			this.WidgetChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
