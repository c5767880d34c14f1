/*
 * Base view model for the child views of a constraint document. It lazily resolves its services
 * from an Autofac lifetime scope and listens for property-change messages on the document's
 * context. It reports selection, edit, display-unit and validation changes to the integration
 * service, each time through an entity adapter built for GetNotificationObjectType. A search
 * string and an optional search column filter ItemsView; changing either raises
 * SearchStringChanged and refreshes the view. Subclasses supply the analytics display name,
 * unloading, the notification object type and the reactions to document changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Infrastructure.Models;
using Melnotro.ConstraintsManager.Infrastructure.Repositories;
using Melnotro.ConstraintsManager.UI.Messages;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Services;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.Controls.Wpf;
using Melnotro.Core.Presentation.Wpf.Helpers;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Commands.Messages;
using Autofac;
using DevExpress.Mvvm;
using Infrastructure.Messaging.Interfaces;
using Validation.Models;

#nullable enable

namespace Melnotro.ConstraintsManager.UI.ViewModels
{
	public abstract class BaseDocumentViewChildViewModel<T> : Infrastructure.ViewModels.BaseItemsViewModel<T> where T : EntityModel
	{
		private string? searchString;
		private IEditingService? editingService;
		private Abstractions.Integrations.IIntegrationService? integrationService;
		private IValidationService? validationService;
		private Violation.IViolationService? violationService;
		private INavigationService? navigationService;
		private IRepository<T>? repository;
		private IAnalyticsService? analyticsService;
		private IRuleModelService? ruleService;
		private IConstraintDocument document;

		private bool isSelected;

		/// <summary>
		/// The messenger for the base class comes from the container. Document is set through its
		/// setter, which already subscribes to context events. Container is assigned only
		/// afterwards, so an override of SubscribeOnDocumentContextEvents runs before Container and
		/// the subclass fields are set.
		/// </summary>
		protected BaseDocumentViewChildViewModel(IConstraintDocument document, ILifetimeScope container) : base(container.Resolve<global::Infrastructure.Messaging.Interfaces.IMessenger>())
		{
			Document = document;
			Container = container;
		}

		#region Abstract methods

		public abstract string AnaliticDisplayName { get; }
		public abstract void UnloadData();

		#endregion

		public event EventHandler<EventArgs>? UnitSystemChanged;

		public event EventHandler<EventArgs>? SearchStringChanged;

		#region Properties

		protected ILifetimeScope Container { get; }
		/// <summary>
		/// Each service is resolved on its first read and then cached, so the lifetime scope must
		/// still be alive the first time a property is used.
		/// </summary>
		protected IEditingService EditingService => editingService ??= Container.Resolve<IEditingService>();
		public Abstractions.Integrations.IIntegrationService IntegrationService => integrationService ??= Container.Resolve<Abstractions.Integrations.IIntegrationService>();
		protected IValidationService ValidationService => validationService ??= Container.Resolve<IValidationService>();
		protected Violation.IViolationService ViolationService => violationService ??= Container.Resolve<Violation.IViolationService>();
		public INavigationService NavigationService => navigationService ??= Container.Resolve<INavigationService>();
		public IRepository<T> Repository => repository ??= Container.Resolve<IRepository<T>>();
		public IAnalyticsService AnalyticsService => analyticsService ??= Container.Resolve<IAnalyticsService>();
		protected IRuleModelService RuleService => ruleService ??= Container.Resolve<IRuleModelService>();

		public IConstraintDocument Document
		{
			get => document;
			// Assigning the same instance does nothing. The old listeners are removed before the
			// field changes because UnsubscribeFromDocumentContextEvents reads Document; swapping
			// these steps would remove listeners from the new document instead.
			set
			{
				if (document == value)
					return;

				if (document != null)
					UnsubscribeFromDocumentContextEvents();

				document = value;

				if (document != null)
					SubscribeOnDocumentContextEvents();
			}
		}

		public virtual string ViewDisplayName => string.Empty;
		public virtual ConstraintsViewType ViewType => ConstraintsViewType.None;

		public bool IsSelected
		{
			get => isSelected;
			// The OnViewSelectedStateChanged hook is handed to SetAndRun, so subclasses can react
			// to selection through that override.
			set => SetAndRun(ref isSelected, value, OnViewSelectedStateChanged);
		}

		protected virtual void OnViewSelectedStateChanged()
		{ }

		public bool IsLoading { get; protected set; }
		public bool IsLoaded { get; protected set; }

		public string? SearchString
		{
			get => searchString;
			set
			{
				SetAndRun(ref searchString, value, OnSearchStringChanged);
				// ItemsView is refreshed on every assignment, even when the text is unchanged.
				RefreshItemsView(); //update all items view
			}
		}

		/// <summary>
		/// Yields an empty string while no search column is chosen.
		/// </summary>
		public string SearchColumnName => SearchByColumnModel?.ColumnName ?? string.Empty;

		private SearchByColumnModel? searchByColumnModel;

		public SearchByColumnModel? SearchByColumnModel
		{
			get => searchByColumnModel;
			set
			{
				Set(ref searchByColumnModel, value);
			}
		}

		private ICommand? cancelSearchByColumnCommand;

		public ICommand CancelSearchByColumnCommand => cancelSearchByColumnCommand ??= new SimpleCommand(CancelSearchByColumn);

		/// <summary>
		/// Clearing the column raises SearchStringChanged so listeners can search again without a
		/// column restriction.
		/// </summary>
		private void CancelSearchByColumn()
		{
			SearchByColumnModel = null;
			OnSearchStringChanged();
			RefreshItemsView();
		}

		/// <summary>
		/// The setter stores nothing here; it only sends a UnitSystemChangedMessage. The getter
		/// shows the new system only after DimPreferences.Current changes.
		/// </summary>
		public UnitSystem UnitSystem
		{
			get => DimPreferences.Current.System;
			set => Messenger.Send(new UnitSystemChangedMessage(this, value));
		}

		public IEnumerable<IValidationConclusion>? ValidationConclusion { get; set; }

		/// <summary>
		/// A lower-cased copy for case-insensitive matching, using the current culture. It is null
		/// when there is no search.
		/// </summary>
		protected string? LowerSearchString => searchString?.ToLower();

		#endregion

		#region Methods
		protected virtual void OnSearchStringChanged()
		{
			SearchStringChanged?.Invoke(this, EventArgs.Empty);
		}

		public virtual Abstractions.Integrations.IppIntegrations.ObjectType GetNotificationObjectType()
		{
			return Abstractions.Integrations.IppIntegrations.ObjectType.Unknown;
		}

		/// <summary>
		/// Order: the view is marked selected, the integration service gets SelectionChanged, then
		/// search and column are cleared. Clearing SearchString already refreshes ItemsView, so the
		/// final refresh repeats that work.
		/// </summary>
		public virtual void NotifyViewSelected()
		{
			IsSelected = true;
			RefreshViewProperties();
			SearchString = null;
			SearchByColumnModel = null;
			RefreshItemsView();
		}

		public void RefreshViewProperties()
		{
			// In this base class GetNotificationObjectType returns Unknown. No notification is
			// sent when the service builds no adapter for that type.
			var adapter = IntegrationService?.ConstructEntityAdapter(GetNotificationObjectType(), this);

			if (adapter != null)
				IntegrationService.Notify(this, Abstractions.Integrations.IppIntegrations.NotificationType.SelectionChanged, adapter);
		}

		public virtual void ChangeUnitSystem()
		{ }

		protected void NotifyViewChanged()
		{
			// EntityChanged is sent before the items view refreshes.
			var adapter = IntegrationService?.ConstructEntityAdapter(GetNotificationObjectType(), this);

			if (adapter != null)
				IntegrationService.Notify(this, Abstractions.Integrations.IppIntegrations.NotificationType.EntityChanged, adapter);

			RefreshItemsView();
		}

		protected void RefreshItemsView()
		{
			ItemsView.Refresh();
		}

		protected virtual void SubscribeOnDocumentContextEvents()
		{
			// The first listener passes Document as an extra argument, so it is scoped to that
			// document; the second takes property changes of any object. Removal mirrors both
			// registrations.
			Document.DocumentContext.AddListener<IObjectPropertiesChangeMessage>(this, Document, OnDocumentPropertiesChanged);
			Document.DocumentContext.AddListener<IObjectPropertiesChangeMessage>(this, OnAnyObjectPropertiesChanged);
		}

		protected virtual void UnsubscribeFromDocumentContextEvents()
		{
			Document.DocumentContext.RemoveListener<IObjectPropertiesChangeMessage>(this, OnAnyObjectPropertiesChanged);
			Document.DocumentContext.RemoveListener<IObjectPropertiesChangeMessage>(this, Document, OnDocumentPropertiesChanged);
		}

		protected virtual void OnDocumentPropertiesChanged(IObjectPropertiesChangeMessage message)
		{ }

		protected virtual void OnAnyObjectPropertiesChanged(IObjectPropertiesChangeMessage message)
		{ }

		protected void OnUnitSystemChanged()
		{
			// DisplayUnitsChanged goes to the integration service before the local
			// UnitSystemChanged event fires.
			var adapter = IntegrationService?.ConstructEntityAdapter(GetNotificationObjectType(), this);

			if (adapter != null)
				IntegrationService.Notify(this, Abstractions.Integrations.IppIntegrations.NotificationType.DisplayUnitsChanged, adapter);

			UnitSystemChanged?.Invoke(this, EventArgs.Empty);
		}

		protected void NotifyValidationPropertiesPanel()
		{
			var adapter = IntegrationService?.ConstructEntityAdapter(GetNotificationObjectType(), this);

			if (adapter != null)
				IntegrationService.Notify(this, Abstractions.Integrations.IppIntegrations.NotificationType.ValidationChanged, adapter);
		}

		public virtual void Reload()
		{ }

		#endregion
	}
}
